namespace BDocumentsUI
{
    using System.Collections.Generic;

    public partial class DocumentTags
    {
        /// <summary>
        /// Drops the tags kept as available (not assigned, flagged Deleted) so the list holds
        /// only what is loaded next. The store's list of all tags rests on hidden statements
        /// (TagAllDataListGet), so no available tags are read back here.
        /// </summary>
        public void RefreshAvailableTags()
        {
            List<DocumentTag> available = new List<DocumentTag>();
            foreach (DocumentTag tag in this)
                if (tag.Deleted)
                    available.Add(tag);
            foreach (DocumentTag tag in available)
                Remove(tag);
        }

        /// <summary>
        /// Adds a tag of the document; an available tag of the same name is replaced by it.
        /// </summary>
        public void AddDocumentTag(DocumentTag tag)
        {
            DocumentTag available = FindAvailabeItem(tag.Name);
            if (available != null)
                Remove(available);
            Add(tag);
        }

        public DocumentTag GetTag(string key)
        {
            return Contains(key) ? this[key] : null;
        }
    }

    public partial class DocumentTag
    {
        /// <summary>
        /// How the document is kept once the tag's retain rule applies (copy, move, delete).
        /// </summary>
        public int RetainRuling { get; set; }

        /// <summary>
        /// The time piece of the retain rule (its name) and how many of it.
        /// </summary>
        public string RetainRulePeriodType { get; set; }

        public int RetainRulePeriodNumber { get; set; }

        public void SetValue(object value)
        {
            this.Value = value;
        }
    }
}
