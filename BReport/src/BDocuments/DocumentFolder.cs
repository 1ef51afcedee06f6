using System.Data;

namespace BDocuments
{
    /// <summary>
    /// A document folder a report or job files its output in: the folder row and the state of
    /// the document being filed.
    /// </summary>
    public class DocumentFolder
    {
        /// <summary>
        /// Where the filing of a report's document stands.
        /// </summary>
        public enum ReportDocStatusList
        {
            None = 0,
            Pending = 1,
            Filed = 2,
            Failed = 3
        }

        public int ID { get; set; }

        public string Name { get; set; }

        public ReportDocStatusList Status { get; set; }

        /// <summary>
        /// The folder's data row (its properties as columns).
        /// </summary>
        public DataRow Props { get; set; }

        /// <summary>
        /// The object formulas of the folder read their values from: its data row.
        /// </summary>
        public object GetDataObject()
        {
            return Props;
        }
    }
}
