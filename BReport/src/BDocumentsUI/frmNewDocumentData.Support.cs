using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BDocumentsUI
{
    public partial class frmNewDocumentData
    {
        /// <summary>
        /// The extension of the document being filed (from its name; empty when it has none).
        /// </summary>
        private string GetExtension()
        {
            return System.IO.Path.GetExtension(DocumentName ?? "");
        }
    }

    public partial class DocumentFolderData
    {
        private DocumentFolderFilterComponent _filterComponent = new DocumentFolderFilterComponent();

        /// <summary>
        /// The filter the folder selects its documents by.
        /// </summary>
        public DocumentFolderFilterComponent FilterComponent
        {
            get { return _filterComponent; }
            set { _filterComponent = value; }
        }
    }

    /// <summary>
    /// A document folder's filter: its root condition (an empty one for a folder without a filter).
    /// </summary>
    public class DocumentFolderFilterComponent
    {
        private BFilter.Conditions.Condition _conditions = new BFilter.Conditions.Condition();

        public BFilter.Conditions.Condition Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }
    }

    /// <summary>
    /// Letters with diacritics in file names.
    /// </summary>
    internal static class Diacritics
    {
        /// <summary>
        /// The text with its letters' diacritics taken off (č -> c, é -> e).
        /// </summary>
        public static string SwitchDiacriticsToVersion0(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder result = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            return result.ToString().Normalize(NormalizationForm.FormC);
        }
    }

    /// <summary>
    /// The table a new document's name expression is worked out on: one column per parameter
    /// (named by the parameter's ID) and one per message value, one row of values.
    /// </summary>
    internal static class RecipientsDataTableHelper
    {
        public static BReport.Expressions.DataTable Create()
        {
            return new BReport.Expressions.DataTable();
        }

        /// <summary>
        /// Adds the column of a parameter, named by its ID, of the type named typeName (text
        /// when it names no type).
        /// </summary>
        public static bool AddRow(BReport.Expressions.DataTable table, FilterComponents.Parameter parameter, string typeName)
        {
            return AddRow(table, Convert.ToString(parameter.ID), typeName);
        }

        public static bool AddRow(BReport.Expressions.DataTable table, string name, string typeName)
        {
            return table.AddField(name, Type.GetType(typeName ?? "") ?? typeof(string));
        }

        public static System.Data.DataRow GetEmptyRow(BReport.Expressions.DataTable table)
        {
            return table.NewRow();
        }
    }

    internal static class ExpressionHelper
    {
        /// <summary>
        /// The expression with its field brackets [ ] swapped for open and close.
        /// </summary>
        public static string ReplaceBrackets(string expression, char open, char close)
        {
            return (expression ?? "").Replace('[', open).Replace(']', close);
        }
    }

    internal static class DocumentPropertyHelper
    {
        /// <summary>
        /// True for the property that holds a document's subject.
        /// </summary>
        public static bool IsSubject(string name)
        {
            return string.Equals(name, "Subject", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Where the choices of a document property with a list come from: a table and column of
    /// the document schema, which is not in the tree, so each name comes back as itself.
    /// </summary>
    internal static class DocumentListSource
    {
        public const string Table = nameof(Table);
        public const string Column = nameof(Column);

        /// <summary>
        /// Fills the list with the values of the column of the table; false (nothing added) when
        /// the store has no such table.
        /// </summary>
        public static bool SetSource(this List<object> list, string table, string column, bool append)
        {
            System.Data.DataTable values = BReport.DB.DocumentTransactions.TableGet(table);
            if (values == null || !values.Columns.Contains(column))
                return false;
            if (!append)
                list.Clear();
            foreach (System.Data.DataRow row in values.Rows)
                list.Add(row[column]);
            return true;
        }
    }
}
