using System;
using System.Collections.Generic;

namespace ElleNex
{
    /// <summary>
    /// Resolving a text against a document folder: the folder's values by name (for BHtmlStyles) and
    /// the formula resolution of the helper.
    /// </summary>
    public partial class FormulaHelper
    {
        public BDocuments.DocumentFolder DocumentFolder { get; set; }

        /// <summary>
        /// The object the values are read from (the folder's data row).
        /// </summary>
        public object DataObject { get; set; }

        /// <summary>
        /// The values of DataObject by column name (empty when it is no data row).
        /// </summary>
        public IDictionary<string, object> GetHtmlResolveData()
        {
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            System.Data.DataRow row = DataObject as System.Data.DataRow;
            if (row != null)
            {
                foreach (System.Data.DataColumn column in row.Table.Columns)
                {
                    values[column.ColumnName] = row[column];
                }
            }
            return values;
        }

        /// <summary>
        /// Resolves the formula tags of a text the way this helper does before a clone.
        /// </summary>
        public Func<string, string> GetEvaluateData()
        {
            return text => GetResolvedFormulaString(text, ResolveTypes.BeforeClone);
        }
    }
}
