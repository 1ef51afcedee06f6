using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using BDataManager;
using BEvents;
using BFilter;
using BReport.Interfaces;
using BSource;
using ElleNex;
using ZalriLor;

namespace BReport
{
    /// <summary>
    /// The base of every report type (the plug-ins derive from it): the report's identity,
    /// definition, parameters, data sources, output formats and viewer, saved as one XML
    /// document. A report type overrides what it does differently (execution, export, cache).
    /// </summary>
    public abstract partial class ReportBase : IRtReport
    {
        #region Fields the report types set

        protected string _strName = "";
        protected string _strReportTypeFullName = "";
        protected string _strReportTypeCategory = "";
        protected double _dblReportTypeVersion;
        protected string[] _arrFileExtensions = new string[0];
        protected ReportOrigins _reportOrigin = ReportOrigins.File;
        protected bool _blnAllowParameterTypeChange = true;
        protected bool _blnRequiresUISynchronizationForExport;
        protected bool _blnRequireViewer;
        protected bool _blnShow;
        protected ConnectionPositions _enConnectionPosition;
        protected System.Drawing.Icon _icon;
        protected ReportViewer _frmViewer;
        protected OutputFormat _format;
        protected Results _result = Results.Unknown;
        protected FilterComponents.Parameters _colParameters;
        protected Commands _dataSources;
        protected BReportSettingsDataCollection _settingsControls;
        protected OutputFormats _colAvailableOutputFormats;
        protected string _strOutputFileName = "";
        protected string _strExportFilePath = "";
        protected string _strPrinterName = "";
        protected Domain _appDomain;

        #endregion

        private int _reportID;
        private Guid _imid = Guid.NewGuid();
        private Guid _instanceKey = Guid.NewGuid();
        private ConnectionData _connection;
        private AdditionalProperties _additionalProperties = new AdditionalProperties();
        private Subreports _subreports = new Subreports();
        private ReportLayouts _layouts;
        private Status _status = Status.Unknown;
        private object _parent;
        private CodeNamespace _sourceCode;
        private CodeNamespace _compiledSource;

        public event ExecutionFinishedHandler ExecutionFinished;

        protected ReportBase()
        {
            _colParameters = new FilterComponents.Parameters(this);
        }

        #region Identity

        public int ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
        }

        public int Id
        {
            get { return _reportID; }
        }

        /// <summary>
        /// The version of the report definition the parameters are saved for.
        /// </summary>
        public int VersionId { get; set; }

        public string ReportName
        {
            get { return _strName; }
            set { _strName = value ?? ""; }
        }

        public string Name
        {
            get { return _strName; }
        }

        public string Title
        {
            get { return string.IsNullOrEmpty(ReportDescription) ? _strName : ReportDescription; }
        }

        public Guid UniqueId
        {
            get { return _imid; }
        }

        public Guid InstanceKey
        {
            get { return _instanceKey; }
            set { _instanceKey = value; }
        }

        public Guid IMID
        {
            get { return _imid; }
            set { _imid = value; }
        }

        public string ReportType
        {
            get { return GetType().FullName; }
        }

        public string ReportTypeFullName
        {
            get { return _strReportTypeFullName; }
        }

        public string ReportTypeCategory
        {
            get { return _strReportTypeCategory; }
        }

        public double ReportTypeVersion
        {
            get { return _dblReportTypeVersion; }
        }

        public virtual object ReportObject
        {
            get { return null; }
        }

        public string[] FileExtensions
        {
            get { return _arrFileExtensions; }
        }

        public ReportOrigins ReportOrigin
        {
            get { return _reportOrigin; }
        }

        public System.Drawing.Icon TreeIcon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public string ReportPath { get; set; }

        public string ReportInstructions { get; set; }

        public string ReportDescription { get; set; }

        /// <summary>
        /// The job step this report runs in, or null outside a job.
        /// </summary>
        public object JobStepOwner { get; set; }

        public int Permissions { get; set; }

        public Form Owner { get; set; }

        public CultureInfo Culture { get; set; }

        #endregion

        #region Definition

        public ConnectionData Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public FilterComponents.Parameters Parameters
        {
            get { return _colParameters; }
            set { _colParameters = value; }
        }

        public BContainer Container { get; protected set; }

        public Commands DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value; }
        }

        public string DataMember { get; set; }

        public Subreports Subreports
        {
            get { return _subreports; }
        }

        public AdditionalProperties AdditionalProperties
        {
            get { return _additionalProperties; }
        }

        public AdditionalData AdditionalData { get; set; }

        public ReportLayouts Layouts
        {
            get { return _layouts; }
            set { _layouts = value; }
        }

        public ReportLayouts ReportLayouts
        {
            get { return _layouts; }
            set { _layouts = value; }
        }

        public EmailSettings DefaultEmailSettings { get; set; }

        public DeliveryList DeliveryList { get; set; }

        public Events Events { get; set; }

        public int DefaultOutputFormat { get; set; }

        public string PrinterName
        {
            get { return _strPrinterName; }
            set { _strPrinterName = value ?? ""; }
        }

        public bool ReplaceExportFileIfExist { get; set; }

        public bool UseExternalSource { get; set; }

        public virtual bool CanUseExternalDataSource
        {
            get { return false; }
        }

        public string Password { protected get; set; }

        public DateTime CacheCreatedDate { get; set; }

        public int JournalID { get; set; }

        public ExecutionModes Mode { get; set; }

        public Control UIHolder { get; set; }

        #endregion

        #region Source code

        public CodeNamespace SourceCode
        {
            get { return _sourceCode; }
            set { _sourceCode = value; }
        }

        public CodeNamespace CodeNamespace
        {
            get { return _sourceCode; }
            set { _sourceCode = value; }
        }

        public CodeNamespace CompiledSource
        {
            get { return _compiledSource; }
            set { _compiledSource = value; }
        }

        public CodeNamespace GetSourceCode()
        {
            return _sourceCode;
        }

        public Domain AppDomain
        {
            get { return _appDomain; }
            set { _appDomain = value; }
        }

        #endregion

        #region Type facts (overridden by the report types)

        public virtual FilterComponents.MultivalueScenarios DefaultMultivalueScenario
        {
            get { return FilterComponents.MultivalueScenarios.Default; }
        }

        public virtual FilterComponents.MultivalueScenarios SupportedMultivalueScenarios
        {
            get { return FilterComponents.MultivalueScenarios.Default; }
        }

        public virtual OutputFormats AvailableOutputFormats
        {
            get { return _colAvailableOutputFormats; }
        }

        public virtual BReportSettingsDataCollection SettingsControls
        {
            get
            {
                if (_settingsControls == null)
                    InitSettingsControls();
                return _settingsControls;
            }
        }

        public virtual void InitSettingsControls()
        {
            _settingsControls = new BReportSettingsDataCollection();
        }

        public virtual bool IsCacheSupported
        {
            get { return false; }
        }

        public virtual bool HasCache
        {
            get { return false; }
        }

        public bool RequiresUISynchronizationForExport
        {
            get { return _blnRequiresUISynchronizationForExport; }
        }

        public bool AllowParameterTypeChange
        {
            get { return _blnAllowParameterTypeChange; }
        }

        public virtual bool ConnectionRequired
        {
            get { return _enConnectionPosition != ConnectionPositions.None; }
        }

        public ConnectionPositions ConnectionPosition
        {
            get { return _enConnectionPosition; }
        }

        public bool RequireViewer
        {
            get { return _blnRequireViewer; }
        }

        public bool HasViewer
        {
            get { return _frmViewer != null; }
        }

        public ReportViewer Viewer
        {
            get { return _frmViewer; }
            set { _frmViewer = value; }
        }

        public Form ViewerForm
        {
            get { return _frmViewer; }
        }

        /// <summary>
        /// The viewer type the host chose for this run (ReportViewers.GetViewerType; 0 = none).
        /// </summary>
        public int ViewerType { get; set; }

        public int DisplayMode { get; set; }

        public Status Status
        {
            get { return _status; }
            protected set { _status = value; }
        }

        public Results Result
        {
            get { return _result; }
        }

        public string OutputFileName
        {
            get { return _strOutputFileName; }
        }

        #endregion

        #region Execution (overridden by the report types)

        public virtual void InitViewer(int format)
        {
        }

        public virtual bool CalculateValues(DataRow values, bool recompile)
        {
            return CalculateParameterValues(_colParameters, values, recompile);
        }

        public virtual bool CalculateParameterValues(FilterComponents.Parameters parameters, DataRow values, bool recompile)
        {
            return true;
        }

        public virtual bool GetParameterLastValue(string key, ref ArrayList value)
        {
            return false;
        }

        public Results Execute()
        {
            return Execute(DefaultOutputFormat, true);
        }

        public abstract Results Execute(int format, bool show);

        public virtual bool CreateInstance(object data)
        {
            return false;
        }

        public virtual bool ProcessDelivery(OutputFormat format, DeliveryData deliveryData)
        {
            return false;
        }

        public virtual bool CreateFile(OutputFormat format, DeliveryData deliveryData, Expressions.DataTable edt, out string file)
        {
            file = null;
            return false;
        }

        public virtual object CacheGet(bool refresh)
        {
            return null;
        }

        public virtual bool CacheSet(object cacheData)
        {
            return false;
        }

        public virtual bool CacheClear()
        {
            return false;
        }

        public virtual string CacheRender(OutputFormat format, DeliveryData deliveryData)
        {
            return null;
        }

        /// <summary>
        /// The report's output on screen (format 0) in its type's viewer, as a control the caller
        /// keeps: the report lets go of its viewer. Null when the report type shows none.
        /// </summary>
        public virtual Control LoadInViewer(string file)
        {
            Execute(0, true);
            ReportViewer viewer = _frmViewer;
            _frmViewer = null;
            if (viewer != null)
            {
                viewer.TopLevel = false;
                viewer.FormBorderStyle = FormBorderStyle.None;
                viewer.Visible = true;
            }
            return viewer;
        }

        /// <summary>
        /// Tells the host the run is over (and whether it was shown).
        /// </summary>
        protected bool OnExecutionFinished(bool show)
        {
            bool isShown = false;
            if (ExecutionFinished != null)
                ExecutionFinished(this, _instanceKey, show, ref isShown);
            return isShown;
        }

        #endregion

        #region Parameters

        public virtual bool ShowParameters(BContainer container, bool updateContainer)
        {
            Container = container;
            return true;
        }

        public virtual bool UpdateDependentParameters(BContainer container, int parameterIndex)
        {
            return true;
        }

        public virtual bool SetParameterValues(bool alwaysUpdateDefaultValues, int limitToParameterIndex)
        {
            return true;
        }

        public virtual bool UpdateParameters()
        {
            return true;
        }

        public virtual void SynchronizeParameters(IRtReport report)
        {
        }

        public virtual bool ParameterValuesClear(string parameterName)
        {
            return false;
        }

        public virtual bool ParameterValueAdd(string parameterName, object value)
        {
            return false;
        }

        public virtual bool ParameterInputConditionsSet(System.Data.DataTable data)
        {
            return false;
        }

        public virtual bool SetDataSource(string name, ConnectionData conn, Command.CommandTypes type)
        {
            return false;
        }

        public virtual bool ImportSubreports(Subreports subreports)
        {
            return false;
        }

        public virtual AdditionalData ChooseReport()
        {
            return null;
        }

        #endregion

        #region XML

        /// <summary>
        /// The report definition as one XML document (what the store keeps as report data).
        /// </summary>
        public string GetXML()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(XMLNodeGet(doc, "Report", Password, 0));
            return doc.OuterXml;
        }

        public string ReportContent
        {
            get { return GetXML(); }
        }

        public bool LoadFromXML(string XML)
        {
            if (string.IsNullOrEmpty(XML))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XML);
            return UpdateFromXMLNode(doc.DocumentElement);
        }

        public bool UpdateFromXMLNode(XmlNode node)
        {
            return XMLNodeSet(node, Password, 0);
        }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("Type", ReportType);
            element.SetAttribute("Name", _strName);
            element.SetAttribute("Description", ReportDescription ?? "");
            element.SetAttribute("Path", ReportPath ?? "");
            element.SetAttribute("Instructions", ReportInstructions ?? "");
            element.SetAttribute("DefaultOutputFormat", DefaultOutputFormat.ToString(CultureInfo.InvariantCulture));
            if (_connection != null)
            {
                XmlElement connection = _connection.XMLNodeGet(xmlDoc, "Connection", password, options);
                if (connection != null)
                    element.AppendChild(connection);
            }
            if (_colParameters != null)
            {
                XmlElement parameters = _colParameters.XMLNodeGet(xmlDoc, "Parameters", password, options);
                if (parameters != null)
                    element.AppendChild(parameters);
            }
            if (_sourceCode != null)
            {
                XmlElement code = _sourceCode.XMLNodeGet(xmlDoc, "SourceCode", password, options);
                if (code != null)
                    element.AppendChild(code);
            }
            if (Events != null)
            {
                XmlElement events = Events.XMLNodeGet(xmlDoc, "Events", password, options);
                if (events != null)
                    element.AppendChild(events);
            }
            return element;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            _strName = element.GetAttribute("Name");
            ReportDescription = element.GetAttribute("Description");
            ReportPath = element.GetAttribute("Path");
            ReportInstructions = element.GetAttribute("Instructions");
            int format;
            if (int.TryParse(element.GetAttribute("DefaultOutputFormat"), NumberStyles.Integer, CultureInfo.InvariantCulture, out format))
                DefaultOutputFormat = format;
            XmlNode child = element.node("Connection");
            if (child != null)
            {
                if (_connection == null)
                    _connection = new ConnectionData();
                _connection.XMLNodeSet(child, password, options);
            }
            child = element.node("Parameters");
            if (child != null)
            {
                if (_colParameters == null)
                    _colParameters = new FilterComponents.Parameters(this);
                _colParameters.XMLNodeSet(child, password, options);
            }
            child = element.node("SourceCode");
            if (child != null)
            {
                if (_sourceCode == null)
                    _sourceCode = new CodeNamespace();
                _sourceCode.XMLNodeSet(child, password, options);
            }
            child = element.node("Events");
            if (child != null)
            {
                Events = new Events();
                Events.XMLNodeSet(child, password, options);
            }
            _status = Status.Initialized;
            return true;
        }

        #endregion

        #region IParent, IAttachedFunctionOwner, ICloneable, IDisposable

        public object ParentObject
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public object GetTopParent()
        {
            return InstanceData.GetTopParent(this);
        }

        public object GetFirstTypeParent(string type)
        {
            return InstanceData.GetFirstTypeParent(this, type);
        }

        public object GetFirstTypeParent(Type type)
        {
            return InstanceData.GetFirstTypeParent(this, type);
        }

        public virtual void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        /// <summary>
        /// A new report of the same type read from this one's XML, with its parameters' values
        /// (the XML carries none).
        /// </summary>
        public virtual object Clone()
        {
            ReportBase copy = (ReportBase)Activator.CreateInstance(GetType());
            copy.ReportID = ReportID;
            copy.Permissions = Permissions;
            copy.LoadFromXML(GetXML());
            foreach (FilterComponents.Parameter parameter in Parameters)
                if (copy.Parameters.Contains(parameter.Name))
                {
                    FilterComponents.Parameter values = (FilterComponents.Parameter)parameter.Clone();
                    copy.Parameters[parameter.Name].RowValue = values.RowValue;
                    copy.Parameters[parameter.Name].Values = values.Values;
                }
            return copy;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _frmViewer != null)
            {
                _frmViewer.Dispose();
                _frmViewer = null;
            }
        }

        #endregion
    }
}
