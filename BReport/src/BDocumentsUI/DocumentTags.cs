/*
 * Keyed collection of DocumentTag items indexed by each tag's generated Key, so any lookup by name
 * scans the items in order.
 */
namespace BDocumentsUI
{
    using System;
    using System.Collections.ObjectModel;

    public partial class DocumentTags : KeyedCollection<string, DocumentTag>
    {
        /// <summary>
        /// Returns the first tag whose Name matches exactly (ordinal, case-sensitive) and whose
        /// Deleted flag is set. Returns null when none matches or the collection is empty.
        /// </summary>
        public DocumentTag FindAvailabeItem(string name)
        {
            DocumentTag result = null;
            foreach (DocumentTag tag in this)
            {
                if (string.Equals(tag.Name, name) && tag.Deleted)
                {
                    result = tag;
                    break;
                }
            }
            return result;
        }

        protected override string GetKeyForItem(DocumentTag item)
        {
            return item.Key;
        }
    }
}
