namespace BSource
{
    using System.Reflection;

    /// <summary>
    /// The compiled user code of one source owner: the assembly built from its source code under
    /// the domain's name, and the values read from it.
    /// </summary>
    public class Domain
    {
        private Assembly _assembly;

        public string Name { get; set; }

        public CodeNamespace SourceCodeManager { get; set; }

        /// <summary>
        /// Set when the source changed after the assembly was built; the domain is then rebuilt.
        /// </summary>
        public bool Dirty { get; set; }

        public Assembly Assembly
        {
            get { return _assembly; }
        }

        /// <summary>
        /// Compiles the source code into Name + fileExtent; an assembly already built is reused
        /// unless recompile is set or the domain is dirty.
        /// </summary>
        public bool GenerateAssembly(string fileExtent, bool recompile)
        {
            if (_assembly != null && !recompile && !Dirty)
                return true;
            if (SourceCodeManager == null)
                return false;
            _assembly = SourceCodeManager.Compile(Name + fileExtent, null);
            Dirty = _assembly == null;
            return _assembly != null;
        }
    }
}
