namespace BSource
{
	using ZalriLor;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// CodeNamespace is the heart of BSource.  It contains the code of a BSource assembly.
    /// </summary>
    public partial class CodeNamespace : ZalriLor.Interfaces.IXMLSupport, System.ICloneable
    {
        protected Language _language;
        protected CompilerErrorCollection _errors;
        protected uint _crc32;
        protected string _strText;

        // CompilerParameters
        protected CompilerParameters compilerOptions = new CompilerParameters();

		// Version
        protected Version _version = new Version("1.0.0.0");
        protected Version _lastSavedVersion = new Version("1.0.0.0");

        // Areas
        protected CodeAreas _readOnlyAreas = new CodeAreas();
        /// <summary>
        /// ItemAreas are the only areas written to XML. ReadOnlyAreas are neither saved nor loaded.
        /// </summary>
        protected CodeAreas _itemAreas = new CodeAreas();

		// Main
        protected string _strMainClassName = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CodeNamespace()
        {
            ;
        }

        #region accessors
        /// <summary>
        /// Access the editable FunctionAreas.
        /// </summary>
        public CodeAreas ItemAreas { get { return _itemAreas; } set { _itemAreas = value; } }
        /// <summary>
        /// Access the main class name.
        /// </summary>
        public string MainClassName { get { return _strMainClassName; } set { _strMainClassName = value; } }
        /// <summary>
        /// Access the readonly FunctionAreas.
        /// </summary>
        public CodeAreas ReadOnlyAreas { get { return _readOnlyAreas; } set { _readOnlyAreas = value; } }
        /// <summary>
        /// Access the text of the CodeNamespace.
        /// </summary>
        public string Text { get { return _strText; } set { _strText = value; } }
        /// <summary>
        /// Access the version of the code.
        /// </summary>
        public Version Version { get { return _version; } set { _version = value; } }
        /// <summary>
        /// Access the last saved version of the code.
        /// </summary>
        public Version LastSavedVersion { get { return _lastSavedVersion; } set { _lastSavedVersion = value; } }
        /// <summary>
        /// Access the CRC32 of the code.
        /// </summary>
        public uint CRC32 { get { return _crc32; } set { _crc32 = value; } }
        /// <summary>
        /// Access the CompilerErrors of the code.
        /// </summary>
        public CompilerErrorCollection CompilerErrors { get { return _errors; } set { _errors = value; } }
        /// <summary>
        /// Access the language of the code.
        /// </summary>
        public Language Language { get { return _language; } set { _language = value; } }
        /// <summary>
        /// Access the CompilerParameters of the code.
        /// </summary>
        public CompilerParameters CompilerParameters { get { return compilerOptions; } set { compilerOptions = value; } }
        #endregion

        /// <summary>
        /// Determines if a specific FunctionArea is public or private
        /// </summary>
        /// <param name="area">FunctionArea to analyze</param>
        /// <returns>True if public.  False if private.</returns>
        public bool IsItemAreaPublic(CodeArea area)
        {
            bool result = false;
            try
            {
                // Reads the 7 characters at the area start, "public" plus one more, then trims
                // them. Throws when fewer than 7 characters remain after Start.
                string region = Text.Substring(area.Start, 7);
                result = (region.Trim() == "public");
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Synchronizes the assemblies with the usings.
        /// </summary>
		/// <param name="assemblies">Assemblies to check</param>
        public bool SynchronizeReferences(ReferencedAssemblies assemblies)
        {
            bool result = true;
            try
            {
                // First adds every named assembly that the compiler references lack.
                foreach (ReferencedAssembly rae in assemblies)
                {
                    if (!compilerOptions.ReferencedAssemblies.Contains(rae.Name))
                    {
                        if (!string.IsNullOrEmpty(rae.Name))
                        {
                            compilerOptions.ReferencedAssemblies.Add(rae.Name);
                        }
					}
                }

                // remove
                for (int i = compilerOptions.ReferencedAssemblies.Count - 1; i > -1; i--)
                {
					string key = compilerOptions.ReferencedAssemblies[i];
                    if (!assemblies.Contains(key))
                    {
                        compilerOptions.ReferencedAssemblies.Remove(key);
					}
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Saves the code to a file. 
        /// </summary>
        /// <param name="file">File name</param>
        public bool SaveToFile(string file)
        {
            bool result = false;
            try
            {
                // save
                System.IO.StreamWriter w = System.IO.File.CreateText(file);
                w.Write(this.Text);
                w.Flush();
                w.Close();
                result = true;
            }
            catch (System.Exception e)
            {
                ErrorLogHelpers.Entry(e, ErrorTypes.Temporary);
            }
            return result;
        }

        /// <summary>
        /// Creates a deep clone of a CodeNamespace.
        /// </summary>
        /// <returns>A cloned CodeNamespace.</returns>
        public object Clone()
        {
            CodeNamespace clone = new CodeNamespace();

            // basic properties
            clone = (CodeNamespace)this.MemberwiseClone();

            // init
            clone._itemAreas = new CodeAreas();
            clone._readOnlyAreas = new CodeAreas();

            // copy all item areas
            foreach (CodeArea c in this._itemAreas)
            {
                clone._itemAreas.Add((CodeArea)c.Clone());
            }

            // copy all readonly areas
            foreach (CodeArea c in this._readOnlyAreas)
            {
                clone._readOnlyAreas.Add((CodeArea)c.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Sets the version of the current code.
        /// </summary>
        public void SetVersion()
        {
            if (this._lastSavedVersion < this.Version)
            {
                if (this._crc32 != 0)
                {
                    if (this._crc32 != ZalriLor.Algorithms.CRC32.Get(this.Text))
                    {
                        this.Version = new Version(
                            this.Version.Major,
                            this.Version.Minor,
                            this.Version.Build,
                            this.Version.Revision + 1);
                    }
                }
            }
        }

        #region IXMLSupport Implmentation
        /// <summary>
        /// Returns the properties of a CodeNamespace as xml.
        /// </summary>
        /// <param name="xmlDoc">Parent</param>
        /// <param name="name">Name of the XML result element</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options (not yet supported)</param>
        /// <returns>XML representation of CodeNamespace</returns>
        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement node = null;
            try
            {
                node = Global.CreateElementToken(xmlDoc, name);

                // add major properties as attributes
                bool result =
                    Global.CreateAttributeToken(xmlDoc, ref node,
                    XMLTokens.Language, ((int)this.Language).ToString());
                result = Global.CreateAttributeToken(xmlDoc, ref node,
                    XMLTokens.MainClassName, this.MainClassName);
                // Writing the XML may change Version as a side effect.
                this.SetVersion();
                result = Global.CreateAttributeToken(xmlDoc, ref node,
                    XMLTokens.Version, this.Version.ToString());
                result = Global.CreateAttributeToken(xmlDoc, ref node,
                    XMLTokens.Text, this.Text);

                // add using childnodes
                XmlElement usingsNode = Global.CreateElementToken(xmlDoc, ref node,
                    XMLTokens.Usings, "", false);
                for (int u = 0; u < this.compilerOptions.ReferencedAssemblies.Count; u++)
                {
                    string assemblyName = this.compilerOptions.ReferencedAssemblies[u];
                    // Removes the current directory and its separator from paths so that local
                    // assemblies are saved relative. This depends on the working directory at the
                    // time of the save.
                    assemblyName = assemblyName.Replace(System.Environment.CurrentDirectory + Path.DirectorySeparatorChar, "");
                    XmlElement usingNode = Global.CreateElementToken(
                        xmlDoc, ref usingsNode,
                        XMLTokens.Using + u.ToString(),
                        assemblyName, true);
                }

                // add areas
                XmlNode namePropertiesNode =
                    node.AppendChild(
                    this.ItemAreas.XMLNodeGet(xmlDoc,
                    XMLTokens.CodeArea + "s",
                    password, options));
            }
            catch
            {
                ;
            }
            return node;
        }

        /// <summary>
        /// Restores the properties of a CodeNamespace from xml.
        /// </summary>
        /// <param name="node">Parent node of parameters</param>
        /// <param name="password">Password (not yet supported)</param>
        /// <param name="options">Options (not yet supported)</param>
        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool result = false;
            try
            {
                if (node != null)
                {
                    // A malformed version string throws here. The load then stops and returns
                    // false, with the earlier fields left as they were.
                    this.Version = new Version(Global.GetAttributeTokenString(node,
                        XMLTokens.Version, "1.0.0.0"));
                    // Loaded state counts as saved, and the CRC below is the baseline SetVersion
                    // compares against.
                    this.LastSavedVersion = this.Version;
                    this.MainClassName = Global.GetAttributeTokenString(node,
                        XMLTokens.MainClassName, "");
                    this.Language = (Language)Global.GetAttributeTokenInt(node,
                        XMLTokens.Language, 0);
                    this.Text = Global.GetAttributeTokenString(node,
                        XMLTokens.Text, "");
                    this.CRC32 = ZalriLor.Algorithms.CRC32.Get(this.Text);

                    // get usings
                    this.CompilerParameters.ReferencedAssemblies.Clear();

                    XmlNode namePropertiesNode = node.SelectSingleNode(XMLTokens.Usings);
                    if (namePropertiesNode != null)
                    {
                        foreach (XmlNode usingNode in namePropertiesNode.ChildNodes)
                        {
                            int i = this.CompilerParameters.ReferencedAssemblies.Add(
                                usingNode.InnerText);
                        }
                    }

                    // get areas
                    namePropertiesNode = node.SelectSingleNode(XMLTokens.CodeArea + "s");
                    if (namePropertiesNode != null)
                    {
						// Existing item areas are replaced only when the XML has an areas element.
						this.ItemAreas = new CodeAreas();
						_itemAreas.XMLNodeSet(namePropertiesNode, password, options);
                    }
                    result = true;
                }
            }
            catch
            {
                ;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Adds a Handler function.
        /// </summary>
		/// <param name="itemData">ItemData string</param>
        public void AddItem(string itemData)
        {
            // Cuts the text at the second-to-last "}" and splices itemData in at that point.
            // Throws when the text has fewer than two closing braces.
            int idx = _strText.LastIndexOf("}");
            string newText = _strText.Substring(0, idx);
            idx = newText.LastIndexOf("}");
            newText = newText.Substring(0, idx);

            string key = newText.TrimEnd();
            // The key string is built from the trimmed text and gets "ItemAreas" appended before
            // itemData is inserted.
            if (!key.EndsWith("ItemAreas"))
            {
                key += "ItemAreas";
            }

            key = string.Concat(key, itemData, newText.Substring(newText.TrimEnd().Length));
            key += _strText.Substring(idx);

            _strText = key;
        }

        public string FunctionDefaultValue(Type type)
        {
			// Default values: the expression a starter method returns; callers write the
			// "return" and the ";" around it.
			string result = type.IsValueType ? "default(" + type.ToString() + ")" : "null";

			string returnValue = "";
			returnValue = type.Name;

			if (returnValue != null)
			{
				switch (returnValue)
				{
					case "Boolean":
						result = "false";
						break;
					case "Char":
						result = "'\\0'";
						break;
					case "Double":
						result = "0";
						break;
					case "Int32":
						result = "0";
						break;
					case "Int64":
						result = "0";
						break;
					case "Int16":
						result = "0";
						break;
				}
            }
            return result;
        }

        /// <summary>
        /// Adds a Version comment
        /// </summary>
        /// <returns></returns>
        public string AddVersion()
        {
            string code = this.Text;
            try
            {
                int j = 0;
                // Removes the first line that contains "MethodID", along with its newline. If that
                // line has no newline, IndexOf gives -1 and the text from i onward is kept.
                int i = code.IndexOf("MethodID");
                if (i > -1)
                {
                    j = code.IndexOf("\n", i);
                    code = code.Substring(0, i) + code.Substring(j + 1);
                }
                i = code.IndexOf("Compiled:");
                if (i > -1)
                {
                    // Inserts "Compiled: " plus the version in front of the existing "Compiled:"
                    // marker and does not replace the marker. Only the returned string changes,
                    // not Text.
                    code = string.Concat(code.Substring(0, i),
                        Global.Cat("Compiled: ", this.Version.ToString()).ToString(),
                        code.Substring(i));
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogHelpers.Entry(ex, ErrorTypes.Temporary);
            }
            return code;
        }

        /// <summary>
        /// Compiles the code into an assembly.
        /// </summary>
        /// <param name="path">Assembly path</param>
		/// <param name="mainClass">Main class name</param>
		public Assembly Compile(string path, string mainClass)
        {
            Assembly result = null;
            try
            {
                CodeDomProvider compiler = null;
                if (this.Language == Language.CSharp)
                {
                    compiler = new Microsoft.CSharp.CSharpCodeProvider();
                }
                else if (this.Language == Language.VB)
                {
                    compiler = new Microsoft.VisualBasic.VBCodeProvider();
                }
                else
                {
                    _errors = new CompilerErrorCollection();
                    _errors.Add(new CompilerError("", 0, 0, "", "Language not supported."));
                }

                if (compiler != null)
                {
                    // These settings change the shared CompilerParameters, so they remain in
                    // effect for later compiles and in clones.
                    compilerOptions.GenerateInMemory = false;
                    compilerOptions.CompilerOptions = "/optimize";
                    if (!string.IsNullOrEmpty(mainClass))
                    {
						compilerOptions.MainClass = mainClass;
                    }
                    compilerOptions.IncludeDebugInformation = true;
                    if (!string.IsNullOrEmpty(path))
                    {
                        compilerOptions.OutputAssembly = path;
                        // Creates the output folder before compiling so the compiler can write the
                        // assembly.
                        if (!Directory.Exists(Global.AssemblyDirectory(path)))
                        {
                            DirectoryInfo d = Directory.CreateDirectory(Global.AssemblyDirectory(path));
                        }
                    }
                    compilerOptions.TreatWarningsAsErrors = false;
                    CompilerResults result1 = compiler.CompileAssemblyFromSource(compilerOptions,
                        this.Text);

					// get and save errors
                    _errors = result1.Errors;

                    // Only errors mean no assembly is returned; warnings stay in Errors, as
                    // TreatWarningsAsErrors is off.
                    if (_errors == null || !_errors.HasErrors)
                    {
                        result = result1.CompiledAssembly;
                    }
                }
            }
            catch
            {
                ;
            }
            return result;
        }

        /// <summary>
        /// Determines if the code is an an exe
        /// </summary>
        /// <param name="code">Path of the source file</param>
        /// <returns>True = exe.  False = dll.</returns>
        public static bool CompileExe(string code)
        {
            // The argument is the path of a source file: its extension picks the language, and the
            // file is compiled.
            FileInfo f = new FileInfo(code);
            CodeDomProvider compiler = null;
            bool Success = false;

            if (String.Compare(f.Extension,
                BConstants.dotCS, true) == 0)
            {
                compiler = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else if (String.Compare(f.Extension,
                BConstants.dotVB, true) == 0)
            {
                compiler = new Microsoft.VisualBasic.VBCodeProvider();
            }
            else
            {
                ErrorLogHelpers.Entry("Language not supported.");
            }
            if (compiler != null)
            {
                // The file time in the name keeps repeated checks from colliding on the same file
                // name.
                String tempFile = String.Format("{0}\\tempVersionCheck{1}.dll",
                    AppDomain.CurrentDomain.SetupInformation.ApplicationBase, DateTime.Now.ToFileTimeUtc());
                CompilerParameters cp1 = new CompilerParameters();
                cp1.GenerateInMemory = true;
                cp1.OutputAssembly = tempFile;
                cp1.IncludeDebugInformation = false;
                cp1.TreatWarningsAsErrors = false;
                CompilerResults result2 = compiler.CompileAssemblyFromFile(cp1, code);
                if (!result2.Errors.HasErrors)
                {
                    Success = true;
                }
            }
            return Success;
        }
    }
}
