namespace BSource
{
	using ZalriLor;
    using System;
    using System.Xml;

    /// <summary>
    /// CodeArea stores information about a piece of FunctionArea.
    /// </summary>
    public class CodeArea : ZalriLor.Interfaces.IXMLSupport, System.ICloneable
    {
		private string _text;

		private int _start;
        private int _end;
        private string _key;
        private string _name;
        private string _parameters;
        private string _returnType;
        private CodeAreaTypes _type;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CodeArea()
        {
			;
        }

        /// <summary>
        /// Get or set the starting position.
        /// </summary>
        public int Start { get { return _start; } set { _start = value; } }

        /// <summary>
        /// Get or set the ending position.
        /// </summary>
        public int End { get { return _end; } set { _end = value; } }
        
        /// <summary>
        /// Get or set the key.
        /// </summary>
        public string Key { get { return _key; } set { _key = value; } }

        /// <summary>
        /// Get or set the name.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Get or set the parameters.
        /// </summary>
        public string Parameters { get { return _parameters; } set { _parameters = value; } }

        /// <summary>
        /// Get or set the return type.
        /// </summary>
        public string ReturnType { get { return _returnType; } set { _returnType = value; } }

        /// <summary>
        /// Get or set the type.
        /// </summary>
        public CodeAreaTypes Type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// Updates the start position of the FunctionArea to the new position.
        /// </summary>
        /// <param name="value">New start position</param>
        public void ShiftStart(int value)
        {
            // Moves the area to start at value while keeping its length, so End shifts by the same
            // amount. For example Start 10, End 40, ShiftStart(25) gives End 55 and Start 25. End
            // must be updated first because it reads the old Start.
            End += value - Start;
            Start = value;
        }

        /// <summary>
        /// Returns a string equivalent of the FunctionArea.
        /// </summary>
        /// <returns>FunctionArea string equivalent.</returns>
        public override string ToString()
        {
            // The name is what lists and debug views show for an area.
            return Name;
        }

        /// <summary>
        /// Creates a deep clone of a FunctionArea.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Every copied field is a string, an int or an enum, so the copy shares no mutable
            // state with the source area.
            CodeArea area = new CodeArea();
            area.Key = Key;
            area.Start = Start;
            area.End = End;
            area.Type = Type;
            area.Name = Name;
            area.Parameters = Parameters;
            area.ReturnType = ReturnType;

            return area;
        }

        /// <summary>
        /// Returns the properties of a FunctionArea as xml
        /// </summary>
        /// <param name="xmlDoc">Parent document</param>
        /// <param name="name">Name of XML element to return</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options (not yet supported)</param>
        /// <returns>XML representation of FunctionArea</returns>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            // Stays null if element creation throws, so callers must allow for a null result.
            XmlElement node = null;
            try
            {
                node = Global.CreateElementToken(xmlDoc, name);

                bool result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.Key, this.Key);
                result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.Text, this.Name);
                result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.ReturnType, this.ReturnType);
                // The type is stored as its integer value, and XMLNodeSet casts it back the same
                // way.
                result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.FunctionType, Convert.ToInt32(this.Type));
                result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.Start, this.Start);
                result = Global.CreateAttributeToken
                    (xmlDoc, ref node, XMLTokens.End, this.End);
                // Parameters is written only when present. On reading, a missing attribute comes
                // back as an empty string, so null and empty both load as empty.
                if (!string.IsNullOrEmpty(this.Parameters))
                {
                    result = Global.CreateAttributeToken
                        (xmlDoc, ref node, XMLTokens.Parameters, this.Parameters);
                }
            }
            catch
            {
                // Any failure is swallowed, and a partly filled node or null is returned.
                ;
            }
            return node;
        }

        /// <summary>
        /// Parses the properties of a FunctionArea from xml
        /// </summary>
        /// <param name="node">Parent</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options (not yet supported)</param>
        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool result = false;
            try
            {
                if (node != null)
                {
                    this.Name =
                        Global.GetAttributeTokenString
                        (node, XMLTokens.Text, "");
                    this.Key =
                        Global.GetAttributeTokenString
                        (node, XMLTokens.Key, "");
                    // A missing type attribute yields -1, which is cast to CodeAreaTypes without
                    // checking that it is a defined value.
                    this.Type = (CodeAreaTypes)Global.GetAttributeTokenInt
                        (node, XMLTokens.FunctionType, -1);
                    this.ReturnType =
                        Global.GetAttributeTokenString
                        (node, XMLTokens.ReturnType, "");
                    this.Start =
                        Global.GetAttributeTokenInt
                        (node, XMLTokens.Start, 0);
                    this.End =
                        Global.GetAttributeTokenInt
                        (node, XMLTokens.End, 0);
                    this.Parameters =
                        Global.GetAttributeTokenString
                        (node, XMLTokens.Parameters, "");
                    // True only when node is not null and every attribute read succeeded.
                    result = true;
                }
            }
            catch
            {
                ;
            }
            return result;
        }
    }
}
