using System.Collections.ObjectModel;

namespace BDocumentsUI
{
    public partial class DocumentClassDefinition
    {
        private BDocumentProperties _properties = new BDocumentProperties();
        private Collection<BFilter.Classes.ConditionListItem> _filter = new Collection<BFilter.Classes.ConditionListItem>();
        private DocumentExecutions _executions = new DocumentExecutions();

        /// <summary>
        /// The properties documents of the class have.
        /// </summary>
        public BDocumentProperties Properties { get { return _properties; } }

        /// <summary>
        /// The conditions a folder of the class selects its documents by.
        /// </summary>
        public Collection<BFilter.Classes.ConditionListItem> Filter { get { return _filter; } }

        /// <summary>
        /// The executions of the class, by key (BReport.BData.Util.GetExecutionKey).
        /// </summary>
        public DocumentExecutions Executions { get { return _executions; } }

        /// <summary>
        /// The compiled code of the class (null when it has none).
        /// </summary>
        public BSource.Domain Domain { get; set; }

        public BSource.Domain GetDomain()
        {
            return Domain;
        }
    }

    /// <summary>
    /// An execution of a document class and the table its values are read from.
    /// </summary>
    public class DocumentExecution
    {
        public string Key { get; set; }

        public string TableReference { get; set; }
    }

    public class DocumentExecutions : KeyedCollection<string, DocumentExecution>
    {
        protected override string GetKeyForItem(DocumentExecution item)
        {
            return item.Key;
        }
    }

    /// <summary>
    /// Column names of the document schema the folder queries use; the schema is not in the
    /// tree, so each name comes back as itself.
    /// </summary>
    internal static class SqlFields
    {
        public const string DocKey = nameof(DocKey);
    }

    internal static class StringExtensions
    {
        /// <summary>
        /// The text between the first start and the end that follows it; empty when either is
        /// missing.
        /// </summary>
        public static string Between(this string text, string start, string end)
        {
            int from = text.IndexOf(start, System.StringComparison.Ordinal);
            if (from < 0)
                return "";
            from += start.Length;
            int to = text.IndexOf(end, from, System.StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }
}
