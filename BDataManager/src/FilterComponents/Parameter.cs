using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

namespace FilterComponents
{
    /// <summary>
    /// A variable of the filter framework: its name, the values it holds, where those values come
    /// from (ValueSource) and where its list of choices comes from (DataSourceType).
    /// BDataManager.Parameter derives from it and adds the database side.
    /// </summary>
    [Serializable]
    public partial class Parameter : IAttachedFunctionOwner, IIdentifiedMember, IXMLSupport, IComparable, ICloneable, IDisposable
    {
        /// <summary>
        /// Where the value of a parameter comes from. The code names some values in two ways;
        /// the second spellings are the same values.
        /// </summary>
        public enum ValueSourceTypes
        {
            [Description("NoValue")] NoValue = 0,
            [Description("Constant")] Constant = 1,
            [Description("Formula")] Formula = 2,
            [Description("Parameter")] Parameter = 3,
            [Description("RecordsetRow")] RecordsetRow = 4,
            [Description("PredefinedValues")] PredefinedValues = 5,
            [Description("Tag")] Tag = 6,
            [Description("SourceCode")] SourceCode = 7,

            None = NoValue,
            ValueSourceNone = NoValue,
            ConstantValue = Constant,
            FormulaSourceType = Formula,
            ParameterSourceType = Parameter,
            RecordsetRowSourceType = RecordsetRow,
            PredefinedValuesSourceType = PredefinedValues,
            TagSourceType = Tag,
            UserCode = SourceCode,
            UserFormula = SourceCode,

            // Names used by the controls (ElleNex): a plain value, a field of the record set row,
            // a reference to a parameter, a function (formula), a value from a predefined list;
            // KeepValue keeps the value the control has, EntityCollector takes it from the
            // entities collected by a job.
            Value = Constant,
            Field = RecordsetRow,
            Reference = Parameter,
            Function = Formula,
            List = PredefinedValues,
            KeepValue = 8,
            EntityCollector = 9,

            // Names the local store's command (BSQLCE) uses: a value the client works out when
            // asked (code it runs), a field of the record set row, and a global value.
            ValueSourceClient = SourceCode,
            ValueSourceSQLField = RecordsetRow,
            ValueSourceGlobal = 10,
            // The kinds of formula parts the Crystal report type's record formula resolves
            // (RTCrystalReports2011 FormulaProcessor): literals, code functions, SQL of a variable, parameters,
            // recordset fields, and the values a remote call or the screen gives.
            Literals = Constant,
            Activatables = SourceCode,
            Enclosed = Formula,
            ExpressionParameters = Parameter,
            EnclosedJobFields = RecordsetRow,
            DefaultRemoteCallParameters = 30,
            ScreenFields = 31,
            // A parameter of the job a step belongs to (the job editor's steps).
            [Description("JobParameter")] JobParameter = 11,

            // Names the report part (BReport expressions) uses: a field of the record (Record), a
            // property of the owner's source code and a variable of its compiled code.
            Record = RecordsetRow,
            Property = 11,
            Variable = 12,

            // Kinds the report's parameter filling (BReport GlobalFunctions) uses: the value of a
            // sibling parameter of the command (Query), a column of the passed row (DynamicValue), a
            // report parameter, an expression, the next number of a sequence.
            Query = 13,
            DynamicValue = 14,
            ReportParameter = 15,
            Expression = 16,
            NextSequence = 17,

            // Kinds a delivery's parameters (BReport Extensions.CalculateValue) use: a parameter of
            // the same report, a parameter of the job running the report, a field of the data flow
            // row, a value a query wrote back, the file the file processor is working on.
            ReportProperties = 18,
            SubreportParametersID = 19,
            FromDataFlow = 20,
            FromQueryToDataBase = 21,
            FileProcessorActualFile = 22,

            // Where a document folder's filter takes a value (BDocumentsUI
            // ProcessDocumentFolderDocumentParameterData): the folder's code, the row of the object
            // the folder relates to, an execution of the document class.
            ValueSourceDocument = 32,
            ValueSourceEvent = 33,
            ValueSourceExecution = 34,

            // Where a new document's parameter value comes from (BDocumentsUI frmNewDocumentData):
            // typed in, or taken from a report.
            Input = 35,
            Report = 36,
        }

        /// <summary>
        /// Where the list of selectable values of a parameter comes from.
        /// </summary>
        public enum DataSourceTypes
        {
            [Description("NoDataSource")] NoDataSource = 0,
            [Description("SQLCommand")] SQLCommand = 1,
            [Description("DiscreteValues")] DiscreteValues = 2,

            None = NoDataSource,
            Command = SQLCommand,
        }

        /// <summary>
        /// Sent with ParameterProcessingRequest when a listener must work out a parameter's value.
        /// </summary>
        public class ParameterProcessingEventArgs : EventArgs
        {
            public enum ParameterProcessinTypes
            {
                CalculateValue = 0,
                /// <summary>The listener works the value out from the data the arguments carry.</summary>
                WithArgData = 1,
            }

            public ParameterProcessinTypes ParameterProcessinType { get; set; }
        }

        public delegate void ParameterProcessingRequestEventHandler(object sender, ParameterProcessingEventArgs e);

        protected string _strName = "";
        protected Guid _imid = Guid.Empty;
        protected object _objParent;

        public Parameter()
        {
        }

        public Parameter(string name, Parameters parent)
        {
            _strName = name;
            _objParent = parent;
        }

        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        /// <summary>
        /// The name the parameter has inside a command text (e.g. "@t...").
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Name of the parent the parameter belongs to; Parameters[name, parent] looks it up.
        /// </summary>
        public string Parent { get; set; }

        public Type DataType { get; set; }

        /// <summary>
        /// The value slots; BDataManager.Parameter keeps its value in the first one.
        /// </summary>
        public RowValue RowValue { get; set; }

        /// <summary>
        /// The value in the first slot of RowValue (null when there is none).
        /// </summary>
        public object Value
        {
            get { return RowValue != null && RowValue.Count > 0 ? RowValue[0] : null; }
            set
            {
                if (RowValue == null)
                    RowValue = new RowValue();
                if (RowValue.Count > 0)
                    RowValue[0] = value;
                else
                    RowValue.Add(value);
            }
        }

        public List<object> Values { get; set; } = new List<object>();
        public List<object> DefaultValues { get; set; } = new List<object>();
        public object DefaultValue { get; set; }
        public List<object> ListSource { get; set; } = new List<object>();

        public SimpleTypes JoinerType { get; set; }

        public ValueSourceTypes ValueSource { get; set; }
        public object ValueSourceData { get; set; }

        public DataSourceTypes DataSourceType { get; set; }

        /// <summary>
        /// Holds the state of the parameter when it was given one; XMLNodeGet of
        /// BDataManager.Parameter writes the base element only then.
        /// </summary>
        public object StateHolder { get; set; }

        /// <summary>
        /// The object the parameter takes its values from (a command, a list of parameters …).
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// The parameters this one depends on for its source, and those its values are formed by.
        /// </summary>
        private System.Collections.ArrayList _parameters = new System.Collections.ArrayList();
        public System.Collections.ArrayList Parameters()
        {
            return _parameters;
        }
        public System.Collections.ArrayList ValuesAreFormedBy { get; set; } = new System.Collections.ArrayList();

        /// <summary>
        /// Whether a user running the report may change the parameter.
        /// </summary>
        public bool Adjustable { get; set; } = true;

        public InputOptions InputOptions { get; set; }
        public MultivalueScenarios MultivalueScenario { get; set; }

        public bool Visible { get; set; } = true;
        public bool NonVisual { get; set; }
        public int InternalIndex { get; set; }

        /// <summary>
        /// True when the parameter holds at least one value.
        /// </summary>
        public bool HasValue
        {
            get
            {
                if (this.RowValue != null && this.RowValue.Count > 0 && this.RowValue[0] != null && this.RowValue[0] != DBNull.Value)
                    return true;
                return this.Values != null && this.Values.Count > 0;
            }
        }

        /// <summary>
        /// Sets where the value comes from; the data is the formula, parameter name, tag … the
        /// type names.
        /// </summary>
        public bool SetValueSource(object data, ValueSourceTypes type)
        {
            this.ValueSourceData = data;
            this.ValueSource = type;
            return true;
        }

        public Guid IMID
        {
            get
            {
                // An identity is given on first read, as the other IMID holders do.
                ZalriLor.Core.Instance.VerifyStaticDataInsurance(ref _imid);
                return _imid;
            }
            set { _imid = value; }
        }

        public object ParentObject
        {
            get { return _objParent; }
            set { _objParent = value; }
        }

        public override string ToString()
        {
            return _strName;
        }

        public int CompareTo(object obj)
        {
            Parameter other = obj as Parameter;
            return string.Compare(_strName, other == null ? null : other._strName, StringComparison.Ordinal);
        }

        public virtual void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
            if (this.ValueSource == ValueSourceTypes.Formula && this.ValueSourceData != null)
            {
                if (attachedFunctions == null)
                    attachedFunctions = new Collection<string>();
                attachedFunctions.Add(this.ValueSourceData.ToString());
            }
        }

        public object Clone()
        {
            Parameter parameter = (Parameter)this.MemberwiseClone();
            parameter.Values = new List<object>(this.Values ?? new List<object>());
            parameter.DefaultValues = new List<object>(this.DefaultValues ?? new List<object>());
            parameter.ListSource = new List<object>(this.ListSource ?? new List<object>());
            parameter._parameters = new System.Collections.ArrayList(this._parameters);
            parameter.ValuesAreFormedBy = new System.Collections.ArrayList(this.ValuesAreFormedBy ?? new System.Collections.ArrayList());
            if (this.RowValue != null)
            {
                parameter.RowValue = new RowValue();
                parameter.RowValue.AddRange(this.RowValue);
            }
            return parameter;
        }

        #region IXMLSupport

        /// <summary>
        /// Writes name, value source and its data, and the report parameter it gives its value to,
        /// as attributes of a new element.
        /// </summary>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement xe = xmlDoc.CreateElement(name);
            xe.SetAttribute(BConstants.Attribute_Name, _strName ?? "");
            xe.SetAttribute("ValueSource", ((int)this.ValueSource).ToString());
            if (this.ValueSourceData != null)
                xe.SetAttribute("ValueSourceData", this.ValueSourceData.ToString());
            if (!string.IsNullOrEmpty(this.ReportParameterName))
                xe.SetAttribute("ReportParameterName", this.ReportParameterName);
            return xe;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            if (node == null || node.Attributes == null)
                return false;
            XmlAttribute attribute = node.Attributes[BConstants.Attribute_Name];
            if (attribute != null)
                _strName = attribute.Value;
            attribute = node.Attributes["ValueSource"];
            int valueSource;
            if (attribute != null && int.TryParse(attribute.Value, out valueSource))
                this.ValueSource = (ValueSourceTypes)valueSource;
            attribute = node.Attributes["ValueSourceData"];
            if (attribute != null)
                this.ValueSourceData = attribute.Value;
            attribute = node.Attributes["ReportParameterName"];
            if (attribute != null)
                this.ReportParameterName = attribute.Value;
            return true;
        }

        #endregion

        #region Dispose Pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.RowValue != null)
            {
                this.RowValue.Dispose();
                this.RowValue = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// How a parameter takes input.
    /// </summary>
    [Flags]
    public enum InputOptions
    {
        None = 0,
        Multivalue = 1,
    }

    /// <summary>
    /// The system type of a ValuesList parameter: a list of values.
    /// </summary>
    [Serializable]
    public class BValuesList : List<object>
    {
    }

    /// <summary>
    /// The value slots of a parameter.
    /// </summary>
    [Serializable]
    public class RowValue : List<object>, IDisposable
    {
        public void Dispose()
        {
            this.Clear();
        }
    }

    /// <summary>
    /// Options of the XML writers of FilterComponents (bits of the options argument).
    /// </summary>
    [Flags]
    public enum XMLOptions
    {
        None = 0,
        BSDisplayOnly = 1,
    }

    /// <summary>
    /// Writes and reads one parameter of a Parameters list.
    /// </summary>
    public static class Serialization
    {
        public static XmlNode SerializeParameterNode(Parameter parameter, XmlDocument xmlDoc, string name, string password, int options)
        {
            return parameter.XMLNodeGet(xmlDoc, name, password, options);
        }

        public static Parameter DeserializeParameterNode(XmlNode node, Parameters parameters, string password, int options)
        {
            Parameter parameter = new Parameter(null, parameters);
            parameter.XMLNodeSet(node, password, options);
            return parameter;
        }
    }
}
