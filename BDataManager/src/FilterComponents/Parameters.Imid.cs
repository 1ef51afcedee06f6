using System;
using System.Linq;

namespace FilterComponents
{
    public partial class Parameters
    {
        /// <summary>
        /// Whether a parameter with this identity is in the list.
        /// </summary>
        public bool Contains(Guid imid)
        {
            return this.Any(p => p.IMID == imid);
        }

        /// <summary>
        /// The parameter with this identity, or null.
        /// </summary>
        public Parameter this[Guid imid]
        {
            get { return this.FirstOrDefault(p => p.IMID == imid); }
        }
    }
}
