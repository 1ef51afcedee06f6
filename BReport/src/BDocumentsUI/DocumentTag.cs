/*
 * Extends Tag with per-document bookkeeping: a deletion flag, two record IDs, a read-only flag and
 * a parameter type. It also carries a key generated once per instance. DocumentTags keys its items
 * by that key, so two tags with the same parent and name can both be held there.
 */
namespace BDocumentsUI
{
    using FilterComponents;
    using System;

    public partial class DocumentTag : Tag
    {
        private bool DeletedField;
        private int IDField;
        private int DocumentTagIDField;
        private bool ReadOnlyField;
        private ParameterTypes ParameterTypeField;
        /// <summary>
        /// Set by the constructor to a new GUID string, so it differs for every instance even when
        /// ParentID and Name match.
        /// </summary>
        private string InternalKey = "";

        public DocumentTag(int id, string parent, string name, string type) : base(id, parent, name, type)
        {
            // Repeats what the base constructor already assigned. Type.GetType returns null for a
            // name it cannot resolve, which leaves Type null.
            this.ParentID = id;
            this.Name = name;
            this.Type = Type.GetType(type);
            this.ParentName = parent;
            Guid guid = Guid.NewGuid();
            this.InternalKey = guid.ToString("");
        }

        /// <summary>
        /// Read-only and fixed after construction, which keeps the item's key in DocumentTags
        /// stable.
        /// </summary>
        public string Key
        {
            get
            {
                return this.InternalKey;
            }
        }

        /// <summary>
        /// A deleted tag stays in DocumentTags, and FindAvailabeItem matches only tags with this
        /// flag set.
        /// </summary>
        public bool Deleted
        {
            get
            {
                return this.DeletedField;
            }
            set
            {
                this.DeletedField = value;
            }
        }

        public int ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
            }
        }

        public int DocumentTagID
        {
            get
            {
                return this.DocumentTagIDField;
            }
            set
            {
                this.DocumentTagIDField = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.ReadOnlyField;
            }
            set
            {
                this.ReadOnlyField = value;
            }
        }

        public ParameterTypes ParameterType
        {
            get
            {
                return this.ParameterTypeField;
            }
            set
            {
                this.ParameterTypeField = value;
            }
        }

        public enum StatusList
        {
            NoChange,
            New,
            Changed,
            Deleted
        }
    }
}
