namespace BSource
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// An assembly referenced by the code of a project, under the key of its project.
    /// </summary>
    public class ReferencedAssembly
    {
        public ReferencedAssembly(Guid key, string name, bool isSystem)
        {
            Key = key;
            Name = name;
            IsSystem = isSystem;
        }

        public Guid Key { get; private set; }
        public string Name { get; private set; }
        public bool IsSystem { get; private set; }
    }

    /// <summary>
    /// The assemblies referenced by a project, keyed by name.
    /// </summary>
    public class ReferencedAssemblies : KeyedCollection<string, ReferencedAssembly>
    {
        protected override string GetKeyForItem(ReferencedAssembly item)
        {
            return item.Name;
        }

        /// <summary>
        /// Adds the assembly unless one of the same name is there; returns whether it was added.
        /// </summary>
        public bool AddItem(Guid key, string name, bool isSystem)
        {
            if (string.IsNullOrEmpty(name) || Contains(name))
                return false;
            Add(new ReferencedAssembly(key, name, isSystem));
            return true;
        }
    }
}
