/*
 * Stores value sources and function-backed values and moves them to and from XML elements.
 * BValueSources is a keyed collection of BValueSource items, each keyed by its type name joined to
 * its data. Loading creates one item per child node and adds it, and saving writes each item as a
 * "VS" child. BValueSource holds a type and an untyped data object, and its XML methods use option
 * bits to decide whether NoValue entries are read or written and whether loaded data is dropped.
 * ValueFromFunction holds a type, a string value and an identification Guid, resolves the value
 * through the core variable collection, and round-trips type and value as XML attributes.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using ZalriLor;
using FilterComponents;

namespace BDataManager {
	#region VALUESOURCES
    /// <summary>
    /// Items are keyed by BValueSource.Key, so two sources with the same type and data cannot both
    /// be added. The key is read when an item is added, so changing Type or Data of an item already
    /// in the collection leaves it filed under its old key.
    /// </summary>
    public class BValueSources : KeyedCollection<string, BValueSource> {
        public BValueSources() {
        }
        #region XML_NODE_SUPPORT
        /// <summary>
        /// Writes one "VS" child per item in collection order. If creating the element throws, null
        /// is returned; an exception while appending children is swallowed and the element built so
        /// far is returned.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options) {
            XmlElement returnValue = null;
            try {
                returnValue = xmlDoc.CreateElement(name);
                foreach(BValueSource access in this) {
                    returnValue.AppendChild(access.XMLNodeGet(xmlDoc, "VS", password, options));
                }
            } catch(Exception)
            {}
            return returnValue;
        }
        /// <summary>
        /// Appends to the items already present rather than replacing them, turning each child node
        /// into a new BValueSource.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options) {
            bool functionReturnValue = false;
            try {                
                foreach(XmlNode vsNode in node.ChildNodes) {
                    try {
                        BValueSource vs = new BValueSource();
                        // The result is discarded: BValueSource.XMLNodeSet returns false on every
                        // path and catches its own errors.
                        bool success = (bool)vs.XMLNodeSet(vsNode, password, options);
                        // Add throws when the key already exists, for example for two children
                        // with the same Type and text, or for a child matching an item that was
                        // present before loading.
                        this.Add(vs);
                    } catch (Exception ex) {
                        ZalriLor.Core.Instance.LogError(ex);
                        // On the first failure the whole collection is emptied and loading stops.
                        // This removes the items added earlier in this loop and any items that
                        // were there before the call.
                        this.Clear();
                        break;
                    }
                }
                // This line is reached even after the break above, so true is returned whenever
                // node.ChildNodes could be enumerated, whether or not every child loaded.
                functionReturnValue = true;
            } catch(Exception)
            {}
            return functionReturnValue;
        }
        protected override string GetKeyForItem(BValueSource item)
        {
            return item.Key;
        }
        #endregion XML_NODE_SUPPORT
    }
    public partial class BValueSource : ZalriLor.Interfaces.IXMLSupport {
        private Parameter.ValueSourceTypes _type;
        private object _data;
        #region Constructor
        public BValueSource(
        ) {
        }
        #endregion
        public Parameter.ValueSourceTypes Type {
            get { return _type; }
            set { _type = value; }
        }
        public object Data {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// ValueSourceType reads and writes the same _type field as Type, and FunctionData below
        /// uses the same _data field as Data, so each pair is two names for one value.
        /// </summary>
        public Parameter.ValueSourceTypes ValueSourceType {
            get { return _type; }
            set { _type = value; }
        }
        public object FunctionData {
            get { return _data; }
            set { _data = value; }
        }
        public string Key
        {
            // Joins the enum name and the data with no separator. A null Data formats as empty, so
            // a NoValue source with null data has the key "NoValue".
            get { return string.Format("{0}{1}", this.Type.ToString(), this.Data); }
        }
        #region XML_NODE_SUPPORT
        /// <summary>
        /// Data is cleared first, so a node with no text leaves Data null rather than keeping the
        /// previous value.
        /// </summary>
        public virtual bool XMLNodeSet(XmlNode nNode, string password, int options) {
            bool functionReturnValue = false;
            try {
                this.Data = null;
                // Type is read as an integer attribute and cast to the enum, defaulting to 0 when
                // the attribute is absent.
                this.Type = (Parameter.ValueSourceTypes)ZalriLor.XLink.GetXMLAttributeInt(nNode, "Type", 0);
                // A NoValue node is skipped unless the ProcessingForSystemTables bit is set in
                // options; the bitwise AND means other bits in options do not affect this test.
                if (this.Type != Parameter.ValueSourceTypes.NoValue ||
                    (options & (int)ZalriLor.Core.XMLSupportOptions.ProcessingForSystemTables) ==
                    (int)ZalriLor.Core.XMLSupportOptions.ProcessingForSystemTables) {
                    // With DontUpdateOnlyDropSourceAndType set, the node text is ignored and the
                    // source is reset to NoValue with null data, replacing the Type that was just
                    // read.
                    if ((options & (int)ZalriLor.Core.XMLSupportOptions.DontUpdateOnlyDropSourceAndType) ==
                        (int)ZalriLor.Core.XMLSupportOptions.DontUpdateOnlyDropSourceAndType) {
                        this.Data = null;
                        this.Type = Parameter.ValueSourceTypes.NoValue;
                    } else {
                        string data = ZalriLor.XLink.GetXMLText(nNode);
                        if (!ZalriLor.XLink.IsEmptyString(data)) {
                            this.Data = data;
                        }
                    }
                }
            } catch(Exception)
            {}
            // Returns false on every path, including success.
            return functionReturnValue;
        }
        /// <summary>
        /// Uses the same filter as XMLNodeSet: a NoValue source produces an empty element unless
        /// ProcessingForSystemTables is set. Type is written through GetEnumName.
        /// </summary>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options) {
            XmlElement returnValue = null;
            try {
                returnValue = xmlDoc.CreateElement(name);
                if (this.Type != Parameter.ValueSourceTypes.NoValue ||
                    (options & (int)ZalriLor.Core.XMLSupportOptions.ProcessingForSystemTables) ==
                    (int)ZalriLor.Core.XMLSupportOptions.ProcessingForSystemTables) {
                    ZalriLor.XLink.SetXMLAttribute(xmlDoc, ref returnValue, "Type", ZalriLor.XLink.GetEnumName(this.Type));
                    // Data passes through NullNvl and is stored as a CDATA section. Exceptions are
                    // logged and the element built so far is returned.
                    ZalriLor.XLink.SetXMLCDataSection(returnValue, this.Data.NullNvl());
                }
            } catch(Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        #endregion XML_NODE_SUPPORT
    }    
    #endregion VALUESOURCE
    #region VALUEFROMFUNCTION
    public partial class ValueFromFunction : ZalriLor.Interfaces.IAttachedFunctionOwner, ZalriLor.Interfaces.IIdentifiedMember, ZalriLor.Interfaces.IXMLSupport, ICloneable {
        //Value-type
        private Parameter.ValueSourceTypes _valueType;
        //Value
        private string _value = "";
        private ZalriLor.VariableSource _variableSource;
        //Return Type
        private string _returnType = "System.String";
        //Identification
        protected Guid _imid;
        #region Construction
        public ValueFromFunction(
        ) {
        }
        public ValueFromFunction(Parameter.ValueSourceTypes type, string value) : this()
        {
            _valueType = type;
            _value = value;
        }
        /// <summary>
        /// With a null node the value becomes NoValue with empty text. Otherwise XMLNodeSet runs,
        /// and any exception it rethrows escapes this constructor.
        /// </summary>
        public ValueFromFunction(XmlNode node, string password, int options)
            : this()
        {
            if (node != null) {
                bool success = (bool)this.XMLNodeSet(node, password, options);
            } else {
                this.Type = Parameter.ValueSourceTypes.NoValue;
                this.Value = "";
            }
        }
        #endregion Construction
        #region PUBLIC-PROPERTIES
        public ZalriLor.VariableSource VariableSourceData {
            get { return _variableSource; }
            set { _variableSource = value; }
        }
        public Parameter.ValueSourceTypes Type {
            get { return _valueType; }
            set { _valueType = value; }
        }        
        public Parameter.ValueSourceTypes ValueType {
            get { return _valueType; }
            set { _valueType = value; }
        }
        public string ReturnType {
            get { return _returnType; }
            set { _returnType = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public string GetValue()
        {
            // Resolves the stored text through the core variable collection, with
            // VariableSourceData as the source; the raw text stays available through Value.
            return ZalriLor.Core.Instance.VariableCollection.GetVariableValueAsString(_value, _variableSource);
        }
        #endregion PUBLIC-PROPERTIES
        #region Property Guide
        public Guid IMID {
            get {
                // The field is passed by reference, so this call may replace _imid before it is
                // returned. Imid below returns the field without this step.
                ZalriLor.Core.Instance.VerifyStaticDataInsurance(ref _imid);
                return _imid;
            }
            set { _imid = value; }
        }
        public Guid Imid {
            get { return _imid; }
            set { _imid = value; }
        }
        #endregion Property Guide
        #region IAttachedFunctionOwner
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }
        #endregion IAttachedFunctionOwner
        public int GetValueInt()
        {
            // Parses the resolved value, not the raw Value. Anything int.TryParse rejects gives 0,
            // so "42" yields 42 while "4.2" or an empty string yields 0.
            int retValue;
            string value = GetValue();
            if (int.TryParse(value, out retValue)) {
                return retValue;
            }
            return 0;
        }
        #region XML_NODE_SUPPORT
        /// <summary>
        /// Writes only the identification, Type and Value; ReturnType and VariableSourceData are
        /// not part of the XML. Exceptions are swallowed and the partial element, or null, is
        /// returned.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options) {
            XmlElement returnValue = null;
            try {
                returnValue = xmlDoc.CreateElement(name);
                ZalriLor.XLink.SetXMLIdentification(xmlDoc, ref returnValue, _imid);
                // Type is written with ToString, and XMLNodeSet parses it back from that text.
                ZalriLor.XLink.SetXMLAttribute(xmlDoc, ref returnValue, "Type", this.Type.ToString());
                ZalriLor.XLink.SetXMLAttribute(xmlDoc, ref returnValue, "Value", this.Value);
            } catch(Exception)
            {}
            return returnValue;
        }
        /// <summary>
        /// Unlike the other XML readers here, this one rethrows exceptions, so callers such as the
        /// node constructor see them.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options) {
            bool returnValue = false;
            try {
                this.IMID = ZalriLor.XLink.GetIdentificationStructure(node);
                Parameter.ValueSourceTypes type;
                string typeText = ZalriLor.XLink.GetXMLAttributeString(node, "Type", "");
                // Enum.TryParse accepts the names written by XMLNodeGet and also numeric text; any
                // other text falls back to the enum's zero value.
                this.Type = Enum.TryParse(typeText, out type) ? type : (Parameter.ValueSourceTypes)0;
                this.Value = ZalriLor.XLink.GetXMLAttributeString(node, "Value", "");
                returnValue = true;
            } catch(Exception) {
                throw;
            }
            return returnValue;
        }
        #endregion XML_NODE_SUPPORT
        #region ICloneable
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone refers to the same VariableSource
            // object as the original.
            return this.MemberwiseClone();
        }
        public ValueFromFunction CloneData()
        {
            return (ValueFromFunction)this.MemberwiseClone();
        }
        #endregion ICloneable
    }
    #endregion VALUEFROMFUNCTION
}
