namespace BDocumentsUI
{
    using System.Collections.Generic;

    public partial class DocumentTags
    {
        /// <summary>
        /// The keys of the tags the document uses (those not only available).
        /// </summary>
        public ICollection<string> ReferencedFieldNames
        {
            get
            {
                List<string> keys = new List<string>();
                foreach (DocumentTag tag in this)
                    if (!tag.Deleted)
                        keys.Add(tag.Key);
                return keys;
            }
        }

        /// <summary>
        /// Puts an edited tag in place of the one with its key, or adds it as a tag of the document.
        /// </summary>
        public void UpdateItem(DocumentTag tag)
        {
            if (Contains(tag.Key))
                Remove(tag.Key);
            AddDocumentTag(tag);
        }
    }

    public partial class DocumentTag
    {
        private readonly DocumentTagItem ItemField = new DocumentTagItem();

        /// <summary>
        /// How the tag is edited in the tag grid.
        /// </summary>
        public DocumentTagItem Item
        {
            get { return this.ItemField; }
        }
    }

    public class DocumentTagItem
    {
        /// <summary>
        /// The value stays editable although the document no longer refers to the tag.
        /// </summary>
        public bool AlwaysEdit { get; set; }
    }
}
