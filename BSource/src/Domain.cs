namespace BSource
{
    using System.Reflection;

    /// <summary>
    /// The compiled user code of one source owner: the assembly built from its source code under
    /// the domain's name, and the values read from it.
    /// </summary>
    public partial class Domain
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
        /// Saves the source code as Name + fileExtent and compiles it into Name.dll; an assembly
        /// already built is reused unless recompile is set or the domain is dirty.
        /// </summary>
        public bool GenerateAssembly(string fileExtent, bool recompile)
        {
            if (_assembly != null && !recompile && !Dirty)
                return true;
            if (SourceCodeManager == null)
                return false;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Name + fileExtent)));
            SourceCodeManager.SaveToFile(Name + fileExtent);
            _assembly = SourceCodeManager.Compile(Name + ".dll", null);
            Dirty = _assembly == null;
            return _assembly != null;
        }

        /// <summary>
        /// The public static field or property of the compiled code with this name (its value
        /// null when there is none).
        /// </summary>
        public DomainVariable GetVariable(object name)
        {
            DomainVariable variable = new DomainVariable(System.Convert.ToString(name));
            if (_assembly == null)
                return variable;
            foreach (System.Type type in _assembly.GetTypes())
            {
                FieldInfo field = type.GetField(variable.Name, BindingFlags.Public | BindingFlags.Static);
                if (field != null)
                {
                    variable.Value = field.GetValue(null);
                    break;
                }
                PropertyInfo property = type.GetProperty(variable.Name, BindingFlags.Public | BindingFlags.Static);
                if (property != null)
                {
                    variable.Value = property.GetValue(null, null);
                    break;
                }
            }
            return variable;
        }
    }

    /// <summary>
    /// A value of the compiled user code, by name.
    /// </summary>
    public class DomainVariable
    {
        public DomainVariable(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }
}
