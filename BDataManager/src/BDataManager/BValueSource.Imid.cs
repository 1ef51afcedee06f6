using System;

namespace BDataManager
{
    /// <summary>
    /// The identifier a value source is referred to by (made on first read).
    /// </summary>
    public partial class BValueSource
    {
        private Guid _imid;

        public Guid IMID
        {
            get
            {
                ZalriLor.Functions.InitIMID(ref _imid);
                return _imid;
            }
            set { _imid = value; }
        }
    }
}
