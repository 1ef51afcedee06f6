/*
 * Static helpers that write and read the XML used by the IXMLSupport classes: they build child
 * elements and attributes, read attributes and child text with a fallback default, and convert
 * values to and from strings. Writers turn zero, false, empty text and DateTime.MinValue into
 * absent attributes, and readers turn absent or unparsable attributes into the caller's default,
 * so a value equal to that default survives a round trip. Dates use XMLConstants.DateFormat and
 * booleans are written as 1 or 0. Most methods catch exceptions and report failure through a null,
 * false or default result. XMLNodeGet and XMLNodeSet store a collection as a run of child
 * elements.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;
using ZalriLor.Interfaces;
using Security;

namespace ZalriLor
{
    public static class XMLHelper
    {
        /// <summary>
        /// Evaluates nodeName as an XPath relative to parent and returns the first match's text. No
        /// match, a null parent or an invalid XPath all give defaultValue.
        /// </summary>
        public static string GetNodeInnerText(XmlNode parent, string nodeName, string defaultValue)
        {
            string strReturn = defaultValue;

            try
            {
                XmlNode val = parent.SelectSingleNode(nodeName);
                if(val != null) 
                {
                    strReturn = val.InnerText;
                }
            }
            catch (Exception )
            {
                strReturn = defaultValue;
            }

            return strReturn;
        }

        /// <summary>
        /// Appends a child element holding value.ToString() as text; InnerText escapes it, so
        /// markup characters are stored literally. Returns null without appending when parent is
        /// null, or when the text is empty and ignoreEmptyValues is true. With ignoreEmptyValues
        /// false, an empty element is still added. Exceptions are not caught here.
        /// </summary>
        public static XmlElement AddSimpleNodeText(XmlDocument xmlDoc, ref XmlElement parent, string name, object value, bool ignoreEmptyValues)
        {
            string v = "";
            if (value != null)
            {
                v = value.ToString();
            }
            if (parent == null || (string.IsNullOrEmpty(v) && ignoreEmptyValues == true))
                return null;

            
            XmlElement elm = xmlDoc.CreateElement(name);
            elm.InnerText = v;
            XmlNode n = parent.AppendChild(elm);

            return elm;
        }

        /// <summary>
        /// Same contract as AddSimpleNodeText, except the string is parsed as markup through
        /// InnerXml and must be a well-formed fragment. A malformed string throws XmlException to
        /// the caller before anything is appended.
        /// </summary>
        public static XmlElement AddSimpleNodeXML(XmlDocument xmlDoc, ref XmlElement parent, string name, object value, bool ignoreEmptyValues)
        {
            string v = "";
            if (value != null)
            {
                v = value.ToString();
            }
            if (parent == null || (string.IsNullOrEmpty(v) && ignoreEmptyValues == true))
                return null;

            XmlElement elm = xmlDoc.CreateElement(name);
            elm.InnerXml = v;
            XmlNode n = parent.AppendChild(elm);

            return elm;
        }

        /// <summary>
        /// Adds an attribute only when value formats to a non-empty string, and returns whether it
        /// did. Zero numbers, false, DateTime.MinValue, null and empty text produce no attribute,
        /// and so do values whose major type matches none of the cases. Appending a name that
        /// already exists replaces the earlier attribute, as XmlAttributeCollection.Append does.
        /// </summary>
        public static bool AppendNonEmptyAttribute(XmlDocument doc, ref XmlElement elm, string name, object value)
        {
            bool ret = false;
            try
            {
                string s = "";
                if (value != null)
                {
                    switch (value.GetType().GetMajorType())
                    {
                        case Extensions.MajorTypes.NumberInt:
                            // The unboxing cast needs exactly a boxed int. If a value classed as
                            // NumberInt is another integer type, the cast throws and the method
                            // returns false with nothing added.
                            if ((int)value != 0)
                            {
                                long t1 = Convert.ToInt64(value);
                                s = t1.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.NumberDbl:
                            // Formatted with the current culture, so the decimal separator follows
                            // the thread's culture settings.
                            if ((double)value != 0)
                            {
                                s = value.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.Text:
                            s = value.ToString();
                            break;
                        case Extensions.MajorTypes.Boolean:
                            // Only true is written, as "1"; false is treated like zero and
                            // omitted.
                            if ((bool)value)
                            {
                                int i1= Convert.ToInt32((bool)value);
                                s = i1.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.DateTime:
                            // Written as month, day, year, hour, minute and second joined by '|'.
                            // This is the layout GetXMLDateNow produces and GetXMLValue parses.
                            DateTime tVal = (DateTime)value;
                            if (tVal != DateTime.MinValue)
                            {
                                s = tVal.ToString(XMLConstants.DateFormat);
                            }
                            break;
                    }
                    if (!String.IsNullOrEmpty(s))
                    {
                        XmlAttribute att = doc.CreateAttribute(name);
                        att.Value = s;
                        XmlAttribute newAtt = elm.Attributes.Append(att);
                        ret = true;
                    }
                }
            }
            catch (Exception )
            {

            }

            return ret;
        }

        /// <summary>
        /// Formats exactly like the four-argument overload, then compares the finished string with
        /// emptyValue and skips it on a match. For example, emptyValue "1" suppresses both true and
        /// an int 1, since both format to "1".
        /// </summary>
        public static bool AppendNonEmptyAttribute(XmlDocument doc, ref XmlElement elm, string name, object value, string emptyValue)
        {
            bool ret = false;
            try
            {
                string s = "";
                if (value != null)
                {
                    switch (value.GetType().GetMajorType())
                    {
                        case Extensions.MajorTypes.NumberInt:
                            if ((int)value != 0)
                            {
                                long t1 = Convert.ToInt64(value);
                                s = t1.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.NumberDbl:
                            if ((double)value != 0)
                            {
                                s = value.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.Text:
                            s = value.ToString();
                            break;
                        case Extensions.MajorTypes.Boolean:
                            if ((bool)value)
                            {
                                int i1= Convert.ToInt32((bool)value);
                                s = i1.ToString();
                            }
                            break;
                        case Extensions.MajorTypes.DateTime:
                            DateTime tVal = (DateTime)value;
                            if (tVal != DateTime.MinValue)
                            {
                                s = tVal.ToString(XMLConstants.DateFormat);
                            }
                            break;
                    }
                    if (!String.IsNullOrEmpty(s))
                    {
                        // The comparison is ordinal on the formatted text, so a double 1.0, which
                        // formats to "1", also matches "1".
                        if (s != emptyValue)
                        {
                            XmlAttribute att = doc.CreateAttribute(name);
                            att.Value = s;
                            XmlAttribute newAtt = elm.Attributes.Append(att);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception )
            {

            }

            return ret;
        }

        /// <summary>
        /// Asks ignoreValue.GetDefaultValue for a replacement based on value's runtime type. It
        /// appends through the four-argument AppendAttribute only when value differs from that
        /// replacement by Equals. A null value throws on GetType, which the catch turns into false.
        /// </summary>
        public static bool AppendAttribute(XmlDocument doc, ref XmlElement elm, string name, object value, object ignoreValue)
        {
            bool ret = false;
            try
            {
                ignoreValue = ignoreValue.GetDefaultValue(value.GetType());
                if(!value.Equals(ignoreValue))
                {
                    ret = AppendAttribute(doc, ref elm, name, value);
                }
            }
            catch(Exception)
            {

            }

            return ret;
        }

        /// <summary>
        /// Returns the first child of a freshly parsed document, or null when parsing fails. The
        /// node belongs to that temporary document, so inserting it into another XmlDocument needs
        /// ImportNode first.
        /// </summary>
        public static XmlNode GetNodeFromString(string data)
        {
            XmlNode node = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(data);
                node = doc.ChildNodes[0];
            }
            catch(Exception)
            {
            }

            return node;
        }

        /// <summary>
        /// Writes the GUID under the XMLConstants.IMID name in "N" format, 32 hex digits without
        /// hyphens. Guid.Empty writes nothing and returns false.
        /// </summary>
        public static bool IMIDAppendAttribute(XmlDocument doc, ref XmlElement elm, Guid guid)
        {
            bool ret = false;
            try
            {
                if (guid != Guid.Empty)
                {
                    XmlAttribute att = doc.CreateAttribute(XMLConstants.IMID);
                    att.Value = guid.ToString("N");
                    XmlAttribute newAtt = elm.Attributes.Append(att);
                    ret = true;
                }
            }
            catch (Exception )
            {

            }

            return ret;
        }

        /// <summary>
        /// Reverses IMIDAppendAttribute; the Guid string constructor accepts the "N" form as well
        /// as the hyphenated one. A missing, empty or malformed attribute yields Guid.Empty, so a
        /// stored empty GUID and a corrupt value return the same result.
        /// </summary>
        public static Guid IMIDGetAttributeValue(XmlNode node)
        {
            Guid id = Guid.Empty;
            try
            {
                string temp = GetAttributeValue(node, XMLConstants.IMID, ""); 
                if (String.IsNullOrEmpty(temp))
                {
                    id = Guid.Empty;
                }
                else
                {
                    id = new Guid(temp);
                }
            }
            catch (Exception )
            {
                id = Guid.Empty;
            }
            return id;
        }

        /// <summary>
        /// Unlike AppendNonEmptyAttribute, this appends even zero, false and null values. Bools
        /// become "1" or "0" through Convert.ToInt16, and null gives an attribute with an empty
        /// value. Other values use ToString with the current culture.
        /// </summary>
        public static bool AppendAttribute(XmlDocument doc, ref XmlElement elm, string name, object value)
        {
            bool ret = false;
            try
            {
                XmlAttribute att = doc.CreateAttribute(name);
                if (value != null)
                {
                    if (value is bool)
                        att.Value = Convert.ToInt16(value).ToString();
                    else
                        att.Value = value.ToString();

                }
                XmlAttribute newAtt = elm.Attributes.Append(att);
                ret = true;
            }
            catch (Exception )
            {

            }

            return ret;
        }

        /// <summary>
        /// Joins the named attribute of each child of node with '.', skipping children where it is
        /// absent or empty. Text and other non-element children have no attributes, so they are
        /// skipped too. For children with values A and B, the string before the last step is
        /// ".A.B". Exceptions, such as one from a null node, propagate to the caller.
        /// </summary>
        public static string GetValueList(XmlNode node, string name)
        {
            string s = "";
            try
            {
                foreach(XmlNode mItem in node)
                {
                    string m = GetAttributeValue(mItem, name, "");
                    if(!String.IsNullOrEmpty(m))
                    {
                        s = s + "." + m;
                    }
                }
                s = s.RemoveFirstNCharacter(1);
            }
            catch(Exception )
            {
                throw;
            }

            return s;
        }

        /// <summary>
        /// Reads the attribute as an integer through the int overload, passing the default as 0 or
        /// 1, and treats any non-zero result as true. "1" and "-1" give true and "0" gives false.
        /// Text such as "true" fails integer parsing and so returns defaultValue.
        /// </summary>
        public static bool GetAttributeValue(XmlNode node, string name, bool defaultValue)
        {
            bool ret = defaultValue;
            try
            {
                ret =
                    (GetAttributeValue(node, name, Convert.ToInt32(defaultValue)) == 0 ? false : true);
            }
            catch (Exception )
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// A missing attribute returns defaultValue through the string overload. A present but
        /// empty or non-numeric value makes Convert.ToInt32 throw, which also returns defaultValue.
        /// </summary>
        public static int GetAttributeValue(XmlNode node, string name, int defaultValue)
        {
            int ret = defaultValue;
            try
            {
                ret = Convert.ToInt32(GetAttributeValue(node, name, defaultValue.ToString()));
            }
            catch (Exception )
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// Selects the first node matching the XPath name under node. With xml true, the result
        /// keeps the child markup (InnerXml); with xml false, it is the concatenated,
        /// entity-decoded text (InnerText). No match, a null node or a bad XPath return
        /// defaultValue.
        /// </summary>
        public static string GetChildNodeValue(XmlNode node, string name, string defaultValue, bool xml)
        {
            string ret = defaultValue;
            try
            {
                if (node.SelectSingleNode(name) != null)
                {
                    if (xml)
                    {
                        ret = node.SelectSingleNode(name).InnerXml;
                    }
                    else
                    {
                        ret = node.SelectSingleNode(name).InnerText;
                    }
                }
            }
            catch (Exception )
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// Reads the child's text and converts it. An empty child element gives "", which fails
        /// conversion and returns defaultValue just as a missing child does.
        /// </summary>
        public static int GetChildNodeValue(XmlNode node, string name, int defaultValue)
        {
            int ret = defaultValue;
            try
            {

                string tDefaultValue = GetChildNodeValue(node, name, defaultValue.ToString(), false);
                ret = Convert.ToInt32(tDefaultValue);

            }
            catch (Exception )
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// Returns the attribute's value even when it is empty. The result is defaultValue only
        /// when the attribute is absent, when the node has no attribute collection (any non-element
        /// node), or when node is null.
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string name, string defaultValue)
        {
            string ret = defaultValue;
            try
            {
                if (node.Attributes != null)
                {
                    if (node.Attributes.GetNamedItem(name) != null)
                    {
                        ret = node.Attributes.GetNamedItem(name).Value;
                    }
                }
            }
            catch (Exception )
            {
                ret = defaultValue;
            }

            return ret;
        }

        /// <summary>
        /// Like the string GetAttributeValue, but isMissing distinguishes an absent attribute from
        /// one whose value happens to equal defaultValue. A null node lands in the catch, which
        /// returns defaultValue with isMissing left false.
        /// </summary>
        public static string GetAttributeValueAndPresence(XmlNode node, string name, string defaultValue, out bool isMissing)
        {
            isMissing = false;
            string ret = defaultValue;
            try
            {
                if (node.Attributes != null)
                {
                    if (node.Attributes.GetNamedItem(name) != null)
                    {
                        ret = node.Attributes.GetNamedItem(name).Value;
                    }
                    else
                        isMissing = true;
                }
                else
                    isMissing = true;
            }
            catch (Exception )
            {
                ret = defaultValue;
            }

            return ret;
        }


        /// <summary>
        /// Replaces placeholder characters with XML entity references; "^1" is handled before "^",
        /// so "^1" becomes "&amp;lt;".
        /// </summary>
        public static string CorrectXMLString(string text)
        {
            try
            {
                if (text != null)
                {
                    // This step runs before the plain "^" replacement and consumes the caret of
                    // "^1". The resulting "&lt;" holds no caret, so the next step leaves it
                    // unchanged, while a lone "^" becomes "&amp;". No later step targets "&", so
                    // the added ampersands stay as written. Null text is returned as null.
                    text = text.Replace("^1", "&lt;");
                    text = text.Replace("^", "&amp;");
                    text = text.Replace("~", "&gt;");
                    text = text.Replace("\"", "&quot;");
                    text = text.Replace("\'", "&apos;");
                }
            }
            catch (Exception )
            {
            }
            return text;
        }

        /// <summary>
        /// Uses local time, formatted with the same DateFormat that AppendNonEmptyAttribute and
        /// SetXMLValue use for DateTime values.
        /// </summary>
        public static string GetXMLDateNow()
        {
            DateTime now = DateTime.Now;
            return now.ToString(XMLConstants.DateFormat);
        }

        /// <summary>
        /// Adds one entry to collection for each child node, in document order, converting the
        /// child's InnerText into type with DataConvert.ToType. Existing entries are kept. The
        /// collection is created only when node has at least one child, so a null collection stays
        /// null when there are none. A conversion failure propagates and leaves the earlier entries
        /// in place, so the method either returns true or throws.
        /// </summary>
        public static bool XMLNodeSet(XmlNode node, string password, int options, 
            ref Collection<object> collection, Type type, bool checkForVariables)
        {
            bool ret = false;
            try
            {
                foreach (XmlNode item in node)
                {
                    try
                    {
                        if (collection == null)
                        {
                            collection = new Collection<object>();
                        }
                        bool useDecryption = true;
                        if (checkForVariables)
                        {
                            // With checkForVariables set, text containing "$" is stored as the raw
                            // string and skips conversion, so the collection can mix converted
                            // values and strings.
                            if (item.InnerText.Contains("$"))
                            {
                                collection.Add(item.InnerText);
                                useDecryption = false;
                            }
                        }
                        if (useDecryption)
                        {
                            collection.Add(DataConvert.ToType(item.InnerText, type));
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                ret = true;
            }
            catch (Exception )
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Writes each entry as a text child named XMLConstants.Value plus its index, using
        /// ToString rather than SetXMLValue. With ignoreEmptyValues true, empty entries are skipped
        /// without renumbering: entries a, "" and c give V0 and V2. The static XMLNodeSet reads
        /// children by position, not by name, so that list reloads as two entries. A null
        /// collection leaves the new element without children.
        /// </summary>
        public static XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options, Collection<object> collection, bool ignoreEmptyValues)
        {
            XmlElement xmlNode = null;
            try
            {
                xmlNode = xmlDoc.CreateElement(name);

                for (int i = 0; i < collection.Count; i++)
                {
                    XmlElement xNode = AddSimpleNodeText(xmlDoc, ref xmlNode, XMLConstants.Value + i.ToString(), collection[i], ignoreEmptyValues);
                }
            }
            catch (Exception )
            {

            }

            return xmlNode;
        }

        public static XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options, Collection<object> collection)
        {
            // Keeps empty entries as empty elements, so positions survive a reload through
            // XMLNodeSet.
            return XMLNodeGet(xmlDoc, name, password, options, collection, false);
        }

        /// <summary>
        /// Only a type string equal to XMLConstants.DateFormat, ignoring case, takes the
        /// pipe-separated parse below. Every other type string, and numeric date text, goes to the
        /// ToDateTime extension. Any exception, including one for an impossible date, returns null.
        /// </summary>
        public static object GetXMLValue(string value, string type)
        {
            object retValue = null;

            try
            {
                if (type.ToLower() == XMLConstants.DateFormat.ToLower())
                {
                    // IndexOf must be above 0, so text starting with '|' does not take this
                    // branch. Missing trailing parts stay 0, except the year: a year below 100,
                    // including a missing one, gets 2000 added, so 7 becomes 2007 and an absent
                    // year becomes 2000. A missing or zero month or day makes the DateTime
                    // constructor throw, and the result is null.
                    if (value.IndexOf('|') > 0)
                    {
                        string[] vals = value.Split('|');
                        int month = 0, day = 0, year = 0, hour = 0, minute = 0, second = 0;
                        if (vals.Length > 0)
                        {
                            month = Convert.ToInt32(vals[0]);
                        }
                        if (vals.Length > 1)
                        {
                            day = Convert.ToInt32(vals[1]);
                        }
                        if (vals.Length > 2)
                        {
                            year = Convert.ToInt32(vals[2]);
                        }
                        if (year < 100)
                        {
                            year = 2000 + year;
                        }
                        if (vals.Length > 3)
                        {
                            hour = Convert.ToInt32(vals[3]);
                        }
                        if (vals.Length > 4)
                        {
                            minute = Convert.ToInt32(vals[4]);
                        }
                        if (vals.Length > 5)
                        {
                            second = Convert.ToInt32(vals[5]);
                        }

                        DateTime dt = new DateTime(year, month, day, hour, minute, second);
                        retValue = dt;
                    }
                    else if (value.IsNumber())
                    {
                        retValue = value.ToDateTime(type);
                    }
                    else
                    {
                        // Non-numeric text without a pipe is returned unchanged as a string.
                        retValue = value;
                    }
                }
                else
                {
                    retValue = value.ToDateTime(type);
                }
            }
            catch (Exception )
            {
            }

            return retValue;
        }

        public static object GetXMLValue(string value, Type type)
        {
            // Type.ToString gives the full type name, such as "System.Int32", and that is what
            // ToDataType receives.
            return value.ToDataType(type.ToString());
        }

        /// <summary>
        /// Produces the text forms the other helpers use: DateTime in DateFormat, bool as "1" or
        /// "0", enums as their integer value, and everything else through ToString. A null value
        /// fails in ToString and yields an empty string. An enum whose value does not fit in an int
        /// also yields an empty string.
        /// </summary>
        public static string SetXMLValue(object value)
        {
            string strValue = "";
            try
            {
                if (value is DateTime)
                {
                    DateTime val = (DateTime)value;
                    strValue = val.ToString(XMLConstants.DateFormat);
                }
                else if (value is bool)
                {
                    int iVal = Convert.ToInt32((bool)value);
                    strValue = iVal.ToString();
                }
                else if (value is Enum)
                {
                    int iVal = Convert.ToInt32((Enum)value);
                    strValue = iVal.ToString();
                }
                else
                {
                    strValue = value.ToString();
                }
            }
            catch (Exception )
            {
            }

            return strValue;
        }

        /// <summary>
        /// Short names used for XML elements and attributes; stored XML is matched against these
        /// exact strings, so renaming one stops older XML from being found under it.
        /// </summary>
        public class XMLConstants
        {
            public const string Grid = "Grid";
            public const string Pivot = "Pivot";
            public const string Chart = "Chart";

            public const string GroupLayout = "Grp";

            /// <summary>
            /// Serves both as the DateTime.ToString format, where '|' is copied literally, and as
            /// the type name that selects the pipe parser in GetXMLValue.
            /// </summary>
            public const string DateFormat = "MM|dd|yyyy|HH|mm|ss";

            public const string Root = "root";
            public const string Address = "adr";
            public const string CacheFileExt = "cpr";
            public const string IMID = "imid";
            public const string Name = "Nm";

            public const string Formula = "Formula";

            public const string DefaultMethodName = "dfn";
            public const string Default = "dflt";

            public const string Key = "Key";
            public const string Parent = "Parent";
            public const string Title = "Ttl";
            public const string Type = "Tp";
            public const string IsMultiValue = "Mv";
            public const string MultivalueScenario = "Mvs";
            public const string Subscriber = "Sbscr";
            public const string FixedSubscriber = "Fxd";
            public const string ReturnType = "RTp";
            public const string Start = "strt";
            public const string End = "end";
            public const string ParentType = "prtp";
            public const string VisualType = "VTp";
            public const string AlwaysUseDefaultVal = "AwlsDflt";
            public const string ValueSource = "VSrc";
            public const string DataSource = "DSrc";
            public const string DependentFrom = "DFrm";
            public const string DataMember = "DMmb";
            public const string UseExternalDataSource = "eds";
            public const string ListSource = "LSrc";
            public const string Required = "Rqrd";
            public const string CanBeEmpty = "empt";
            public const string IsAdjustable = "adj";
            public const string TagName = "tag";
            public const string InputConditions = "Msk";
            public const string ParameterDefaultValue = "Dflts";
            public const string OutputName = "OutNm";
            public const string Instructions = "Instr";
            public const string OutputFormat = "OutFrmt";
            public const string DateCreated = "Dt";
            /// <summary>
            /// XMLNodeGet appends the entry index to this name, producing V0, V1 and so on.
            /// </summary>
            public const string Value = "V";
            public const string Value1 = "V1";
            public const string Value2 = "V2";
            public const string Values = "Values";
            public const string CacheAction = "Cch";
            public const string Attributess = "Attrb";
            public const string Unique = "unq";
            public const string DBType = "DBtp";
            public const string Size = "sz";
            public const string Precision = "prcsn";
            public const string Scale = "sc";
            public const string Direction = "drctn";
            public const string Template = "tmplt";
            public const string Function = "fnc";
            public const string Alignment = "algnm";
            public const string Width = "wdt";
            public const string IsActive = "act";
            public const string Item = "It";
            public const string Columns = "Columns";
            public const string Parameters = "Parameters";
            public const string Layouts = "Layouts";
            public const string Layout = "Layout";
            public const string ReadOnlyAreas = "RO";
            public const string ReadOnly = "ROAreas";
            public const string Text = "Text";
            public const string ShortName = "snm";
            public const string Parameter = "Prm";
            public const string Event = "Ev";
            public const string Events = "Events";
            public const string DataSources = "DataSources";
            public const string ResultSet = "Result";
            public const string ResultColumn = "RC";
            public const string ID = "ID";
            public const string HasID = "HID";
            public const string Tag = "Tg";
            public const string InheritedTag = "InhTg";
            public const string IsDefault = "isdf";
            public const string Extension = "ext";
            public const string InternalViewer = "Vw";
            public const string Hash = "Hsh";
            public const string Connection = "Cnn";
            public const string Command = "Cmd";
            public const string Index = "ind";
            public const string ViewerCommand = "VCmd";
            public const string EditorCommand = "ECmd";
            public const string Server = "Srvr";
            public const string Database = "Db";
            public const string LocalDatabase = "lclDB";
            public const string User = "Usr";
            public const string Password = "Pss";
            public const string UseIntegratedSecurity = "IScrt";
            public const string Provider = "Prvdr";
            public const string ProviderType = "PrvdTp";
            public const string ConnectionString = "CnnStr";
            public const string CreatedFromWizard = "wzrd";
            public const string Description = "Dscr";
            public const string UseInheritedTags = "inhtag";
            public const string AllowNew = "anew";
            public const string AllVersions = "allv";
            public const string Note = "Nt";
            public const string Delivery = "Delivery";
            public const string Email = "Email";
            public const string Steps = "Steps";
            public const string Step = "Step";
            public const string NumberOfValues = "Nvl";

            public const string Number = "Nmbr";
            public const string VariableTypeName = "Vtn";
            public const string Comparison = "Cmpr";
            public const string LogicalOperator = "Lgcl";
            public const string UnaryOperator = "Unr";
            public const string Data = "Data";
            public const string SettingsControls = "SControls";

            public const string Group = "grp";
            public const string Format = "fmt";
            public const string Field = "fld";
            public const string Subtotal = "sbt";
            public const string Visible = "vsb";
            public const string Order = "ord";
            public const string Enabled = "enbld";
            public const string Permissions = "prmsns";

            public const string ConditionsBefore = "ConditionsBefore";
            public const string ConditionsAfter = "ConditionsAfter";
            public const string Conditions = "Conditions";
            public const string ConditionList = "ConditionList";
            public const string IsBeforeCondition = "bfc";
            public const string GoToStep = "GoTo";
            public const string Action = "Action";
            public const string Report = "Rpt";
            public const string DataField = "df";
            public const string OriginType = "OTp";
            public const string Path = "pth";

            public const string Classes = "Classes";
            public const string Class = "Class";
            public const string Functions = "Functions";
            public const string References = "References";
            public const string HasReturnValue = "hrv";
            public const string IsAttached = "attch";
            public const string Body = "body";
            public const string Modifier = "mdr";
            public const string ReadWriteStatus = "rws";
            public const string Properties = "Properties";
            public const string Constants = "Constants";
            public const string Property = "prpt";
            public const string SourceCode = "SrcCode";
            public const string Subreport = "srpt";
            public const string Subreports = "Srpts";
            public const string DocumentTypes = "doct";
            public const string IsFunction = "isf";
            public const string Folder = "fldr";
            public const string FileName = "file";
            public const string FileType = "fltp";
            public const string FileData = "fd";
            public const string ActionIfFileExist = "ifexst";
            public const string ActionIfFileCheckedOut = "ifchckout";
            public const string Worksheet = "wrksh";
            public const string Compress = "cmprs";

            public const string History = "Hst";
            public const string Language = "Lng";
            public const string Version = "Vrs";

            public const string EmailTo = "eto";
            public const string EmailFrom = "efr";
            public const string EmailCC = "ecc";
            public const string EmailBC = "ebc";
            public const string EmailSubject = "es";
            public const string EmailBody = "eb";
            public const string Html = "html";
            public const string ProcessConditions = "prc";
            public const string EmailSettings = "EmailSettings";
            public const string Port = "port";
            public const string Encryption = "encr";
            public const string UserName = "user";
            public const string Domain = "dmn";
            public const string Record = "rec";
            public const string DataType = "dtp";
            public const string ShowDetails = "shdt";
            public const string Status = "sts";
            public const string AdditionalData = "AData";
            public const string SubFolderData = "SFData";
            public const string UseService = "usrvc";
            public const string UseRefresh = "rfrs";
            public const string RefreshPeriod = "rp";
        }
    }
}
