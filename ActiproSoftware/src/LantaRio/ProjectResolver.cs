using System;
using System.Security.Cryptography;
using System.IO;
using ActiproSoftware.SyntaxEditor;
using BSource;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom;
using ElleNex;
using System.Windows.Forms;


namespace LantaRio
{
    /// <summary>
    /// A single shared instance is kept, keyed by a Guid. Asking for a different key replaces it.
    /// </summary>
    public class ProjectResolver : DotNetProjectResolver, IDisposable 
    {
       #region fields
        static private ProjectResolver _pr = null;
        private ReferencedAssemblies _referencedAssemblies;
        private Guid _key;
       #endregion
       #region Constructor pricipal
        /// <summary>
        /// Every failure in the constructor is swallowed, so the instance returned may be only
        /// partly set up, for example without references.
        /// </summary>
        private ProjectResolver(Guid key)
        {
            try{
                _key = key;

                _referencedAssemblies = new ReferencedAssemblies();

                SemanticParserService.Start();

                this.CachePath = ZalriLor.Functions.GetProgramDataFolder() + "\\_bcache";

                // Add a reference to the assembly containing the Object class so mscolib
                //  or any of its types are resolved
                this.AddExternalReferenceForMSCorLib();

                // El ensamblado que define el tipo System.Object, (mscorlib...) no puede ser cargado.
                // Ya lo estoy cargando en AddExternalReferenceForMSCorLib

                System.Reflection.Assembly r = this.GetType().Assembly;

                // Records this assembly's own location as the first reference under this key.
                _referencedAssemblies.AddItem(this.Key, r.Location, true);
                
            }catch (Exception){ // Excepción al crear el ProjectResolver
            }
        }      
        #endregion
       #region Methods for singleton pattern
        /// <summary>
        /// Returns the singleton instance of this provider.
        /// </summary>
        public ProjectResolver GetInstance(Guid key)
        {
            // This is an instance method, so the caller must already hold an instance. It replaces
            // the shared instance whenever the key differs.
            if (_pr == null || _pr.Key != key)
                _pr = new ProjectResolver(key);
            return _pr;
        }

        /// <summary>
        /// Create     or return the singleton instance of this provider.
        /// </summary>
        public static bool CreateOrGetInstance(Guid key, bool forceCreate, out ProjectResolver resolver)
        {
            bool ret = false;
            // Returns true only when a new instance was made. Callers add references only in that
            // case, since a reused instance already holds them.
            if (_pr == null || (_pr.Key != key || forceCreate))
            {
                _pr = new ProjectResolver(key);
                ret = true;
            }
            resolver = _pr;
            return ret;
        }
       #endregion
       #region Methods for adding reference to project resolver
        public bool BAddExternalReference(string assemblyName)
        {
            bool ret = false;
            try
            {
                string fname = Path.GetFileName(assemblyName).ToLower();
                // Names starting with "system.", in any case, take the system-assembly path and
                // are always recorded, because that call gives no result to check.
                if (fname.ToLower().StartsWith("system."))
                {
                    base.AddExternalReferenceForSystemAssembly(assemblyName);
                    _referencedAssemblies.AddItem(this.Key, assemblyName, true);
                    ret = true;
                }
                else
                {
                    ret = base.AddExternalReference(assemblyName);
                    if (ret)
                        _referencedAssemblies.AddItem(this.Key, assemblyName, false);
                }
            }
            catch (Exception e)
            {
                // The error is reported through the application handler, and the method returns
                // false.
                ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Information, "", false, false);
            }

            return ret;
        }

        private string GetLastProjectResolverReference()
        {
            string ret = "";
            // Leaves the last entry, or an empty string when there are no references.
            foreach (string p in this.ExternalReferences)
            {
                ret = p;
            }
            return ret;
        }
       #endregion
       #region Properties
        /// <summary>
        /// Returns the assemblies referenced by the project resolver.
        /// </summary>
        public ReferencedAssemblies ReferencedAssembliesData
            {
            get { return _referencedAssemblies; }
            }
        /// <summary>
        /// Returns the key of the project resolver.
        /// </summary>
        public Guid Key
            {
            get { return _key; }
            }
        #endregion
       #region Dispose methods
        protected override void Dispose(bool disposing)
        {
            // Stops the parser service started in the constructor. The cache is pruned only on an
            // explicit Dispose.
            SemanticParserService.Stop();

            // Prune the cache
            if (disposing)
            {
                this.PruneCache();
            }
            base.Dispose(disposing);
        }
        #endregion
        }
}
