namespace BSource
{
	using ZalriLor;
    using System;
    using System.Collections.ObjectModel;
    using System.Xml;

    /// <summary>
    /// CodeAreas is a collection of FunctionArea entries.
    /// </summary>
    public class CodeAreas :
        KeyedCollection<string, CodeArea>,
        ZalriLor.Interfaces.IXMLSupport,
        System.ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CodeAreas()
            :
            base()
        {
            ;
        }

        /// <summary>
        /// Used to access a CodeArea by its key.
        /// </summary>
        /// <param name="item">CodeArea to use</param>
        /// <returns>Key of CodeArea</returns>
        protected override string GetKeyForItem(CodeArea item)
        {
            // Items are looked up by Key. Add throws on a duplicate key, and a null key is added
            // but cannot be found by key.
            return item.Key;
        }

        /// <summary>
        /// Adds a CodeArea to the collection by building it from properties 
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="name">Name</param>
        /// <param name="start">Start position</param>
        /// <param name="end">End position</param>
        /// <param name="type">Type</param>
        /// <param name="returnType">Return Type</param>
        /// <param name="parameters">Parameters</param>
        public void AddItem(string key, string name, int start, int end, CodeAreaTypes type, string returnType, string parameters)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                {
                    // An empty key is replaced with the first unused "__handler" plus a counter,
                    // such as "__handler1" or "__handler2".
                    key = GetFreeKey("__handler");
                }
                CodeArea area = new CodeArea();
                area.Key = key;
                area.Name = name;
                area.Start = start;
                area.End = end;
                area.Type = type;
                area.ReturnType = returnType;
                area.Parameters = parameters;
                // Throws ArgumentException when the key is already in the collection.
                Add(area);
            }
            catch
            {
                throw;
            }
        }

		public void AddItem(string key, string name, int start, int end)
        {
            try
            {
                // Type Unknown with an empty return type and empty parameters.
                AddItem(key, name, start, end, CodeAreaTypes.Unknown, "", "");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a free key from the collection based on a suffix.
        /// </summary>
        /// <param name="suffix">Suffix to use</param>
        /// <returns>Free key</returns>
        public string GetFreeKey(string suffix)
        {
            string result = "";
            try
            {
                bool unique = true;
                int i = 0;
                string s = "";
                // Here "unique" means the candidate is already taken. The loop tries suffix+1,
                // suffix+2 and so on, and stops at the first unused key. Each try rescans the
                // whole collection.
                while (unique)
                {
                    unique = false;
                    i++;
                    s = suffix + i.ToString();
                    foreach(CodeArea area in this)
                    {
						if (area.Key == s)
						{
							unique = true;
							break;
						}
                    }
                }
                result = s;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Find a CodeArea by testing its name and type properties.
        /// </summary>
        /// <param name="name">Name to find</param>
        /// <param name="type">Type to find</param>
        /// <returns>CodeArea match</returns>
        public CodeArea FindItem(string name, CodeAreaTypes type)
        {
            CodeArea result = null;
            try
            {
                foreach(CodeArea s in this)
                {
                    // The type must match exactly. The name comparison is ordinal and
                    // case-sensitive, and the first match wins.
                    if (s.Type != type)
                    {
                        continue;
                    }
                    if (s.Name == name)
                    {
                        result = s;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLogHelpers.Entry(e, ErrorTypes.Information);
            }
            return result;
        }

        /// <summary>
        /// Returns a new collection that holds the same CodeArea objects, not copies. Both
        /// collections share the keys.
        /// </summary>
        public CodeAreas FindItems(CodeAreaTypes type, string parameters, string returnType)
        {
			CodeAreas codeAreasResult = new CodeAreas();
            try
            {
                foreach(CodeArea s in this)
                {
                    // A null parameters argument ignores parameters and matches on type and return
                    // type only. Otherwise parameters must match case-sensitively. The return type
                    // always compares ignoring case.
                    if (parameters == null)
                    {
                        if (s.Type == type && (String.Compare(s.ReturnType, returnType, true) == 0))
                        {
							codeAreasResult.Add(s);
                        }
                    }
                    else
                    {
                        if (s.Type == type && (String.Compare(s.Parameters, parameters, false) == 0))
                        {
                            if (String.Compare(s.ReturnType, returnType, true) == 0)
                            {
                                codeAreasResult.Add(s);
                            }
                        }
                    }
                }            
            }
            catch (Exception e)
            {
                ErrorLogHelpers.Entry(e, ErrorTypes.Information);
            }
            return codeAreasResult;
        }

        /// <summary>
        /// Creates a deep clone of the collection.
        /// </summary>
        /// <returns>Deep clone</returns>
        public object Clone()
        {
			// Each item is cloned, so changing the result does not affect this collection.
			CodeAreas result = new CodeAreas();
            foreach (CodeArea c in this)
            {
                result.Add((CodeArea)c.Clone());
            }
            return result;
		}

        /// <summary>
        /// Returns the properties of a CodeAreas as xml
        /// </summary>
        /// <param name="xmlDoc">Document parent</param>
        /// <param name="name">Name of the XML element result</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options (not yet supported)</param>
        /// <returns>XML representation of CodeAreas</returns>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement node = null;
            try
            {
                node = Global.CreateElementToken(xmlDoc, name);
                for (int i = 0; i < this.Count; i++)
                {
                    // Child element names are numbered by position, such as CodeArea0 and
                    // CodeArea1. XMLNodeSet ignores these names and reads children in document
                    // order.
                    XmlNode codeNode =
                        node.AppendChild(
                            this[i].XMLNodeGet(xmlDoc,
                            XMLTokens.CodeArea + i.ToString(),
                            password, options));
                }
            }
            catch
            {
                ;
            }
            return node;
        }

        /// <summary>
        /// Restores the properties of a CodeAreas from xml.
        /// </summary>
        /// <param name="node">Parent node of parameters</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options(not yet supported)</param>
        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool result = false;
            try
            {
                // Every child node is added, even one whose XMLNodeSet failed. A duplicate key
                // throws, the exception is swallowed and the result stays false, and items added
                // before it remain.
                foreach (XmlNode codeNode in node.ChildNodes)
                {
                    CodeArea value = new CodeArea();
                    value.XMLNodeSet(codeNode, password, options);
                    this.Add(value);
                }
                result = true;
            }
            catch
            {
                ;
            }
            return result;
        }
    }
}
