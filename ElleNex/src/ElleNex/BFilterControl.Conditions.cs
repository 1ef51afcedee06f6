using System;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;

namespace ElleNex
{
    public partial class BFilterControl
    {
        /// <summary>
        /// Offers the columns of the filtered source: a filter source control's, or those of the
        /// table a grid shows.
        /// </summary>
        public void InitControl(object filterSource)
        {
            FilterSource = filterSource as BFilterSourceControl;
            DevExpress.XtraGrid.GridControl grid = filterSource as DevExpress.XtraGrid.GridControl;
            System.Data.DataTable table = grid == null ? null : grid.DataSource as System.Data.DataTable;
            if (table != null)
                foreach (System.Data.DataColumn column in table.Columns)
                    FilterColumns.Add(new BFilterColumn(column.Caption, column.ColumnName, column.DataType));
        }

        /// <summary>
        /// Redraws the editor after its focused element was changed from outside (a column added).
        /// </summary>
        public void FocusedElementChanged()
        {
            Refresh();
        }

        /// <summary>
        /// Replaces the clauses by those of a condition's description: clauses
        /// "element comparison value[, value]" joined by AND or by OR (the root group's type).
        /// </summary>
        public void SetConditions(string description)
        {
            RootNode.SubNodes.Clear();
            if (string.IsNullOrEmpty(description))
                return;
            bool or = description.IndexOf(" OR ", StringComparison.Ordinal) != -1;
            RootNode.NodeType = or ? GroupType.Or : GroupType.And;
            foreach (string part in description.Split(new[] { or ? " OR " : " AND " }, StringSplitOptions.RemoveEmptyEntries))
            {
                string clauseText = part.Trim().Trim('(', ')');
                ClauseType clauseType = ClauseType.Equals;
                string comparison = null;
                int at = -1;
                // Longer texts first, so that "NOT LIKE" is not read as "LIKE".
                foreach (string text in new[] { "IS NOT NULL", "IS NULL", "NOT BETWEEN", "BETWEEN", "NOT LIKE", "LIKE", "NOT IN", "IN", "<>", ">=", "<=", "=", ">", "<" })
                {
                    at = clauseText.IndexOf(" " + text, StringComparison.Ordinal);
                    if (at != -1)
                    {
                        comparison = text;
                        break;
                    }
                }
                if (comparison == null)
                    continue;
                switch (comparison)
                {
                    case "IS NOT NULL": clauseType = ClauseType.IsNotNull; break;
                    case "IS NULL": clauseType = ClauseType.IsNull; break;
                    case "NOT BETWEEN": clauseType = ClauseType.NotBetween; break;
                    case "BETWEEN": clauseType = ClauseType.Between; break;
                    case "NOT LIKE": clauseType = ClauseType.NotLike; break;
                    case "LIKE": clauseType = ClauseType.Like; break;
                    case "NOT IN": clauseType = ClauseType.NoneOf; break;
                    case "IN": clauseType = ClauseType.AnyOf; break;
                    case "<>": clauseType = ClauseType.DoesNotEqual; break;
                    case ">=": clauseType = ClauseType.GreaterOrEqual; break;
                    case "<=": clauseType = ClauseType.LessOrEqual; break;
                    case ">": clauseType = ClauseType.Greater; break;
                    case "<": clauseType = ClauseType.Less; break;
                }
                ClauseNode clause = RootNode.AddCriterion();
                clause.FirstOperand.PropertyName = clauseText.Substring(0, at).Trim().Trim('[', ']');
                clause.Operation = clauseType;
                string values = clauseText.Substring(at + comparison.Length + 1).Trim();
                if (values.Length > 0)
                    foreach (string value in values.Split(new[] { ", " }, StringSplitOptions.None))
                        clause.AdditionalOperands.Add(new OperandValue(value));
            }
        }
    }
}
