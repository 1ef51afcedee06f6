using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using BFilter.Conditions;
using Col;
using ElleNex;

namespace ZenveTro
{
    /// <summary>
    /// What the condition editor (frmJobStepConditions) does with its step list, its filter and the
    /// popup of fields: selecting a list entry, filling the filter from its columns and from a
    /// condition's text, and reading the filter's criteria back.
    /// </summary>
    internal static class BUtility
    {
        /// <summary>
        /// Selects the entry whose value is the given one: among the fixed steps (their Tag is true)
        /// or among the job's steps.
        /// </summary>
        public static void SelectListItem(ComboBoxEdit combo, object value, bool isFixed, bool select)
        {
            for (int i = 0; i < combo.Properties.Items.Count; i++)
            {
                BListItem item = combo.Properties.Items[i] as BListItem;
                if (item != null && Equals(item.Tag, isFixed) && Equals(item.Value, value))
                {
                    if (select)
                        combo.SelectedIndex = i;
                    return;
                }
            }
        }

        public static BFilterSourceControl CreateConditionFilterSource()
        {
            return new BFilterSourceControl();
        }

        public static void FillConditionFilterSource(BFilterSourceControl source, FilterColumnCollection columns)
        {
            source.Columns = columns;
        }

        /// <summary>
        /// The operator menu of the filter's root group stays the filter control's own: nothing to append.
        /// </summary>
        public static string ShowLogicalOperatorMenu(Form owner)
        {
            return "";
        }

        private static readonly Regex Clause = new Regex(@"^\[(?<field>[^\]]+)\] (?<op>=|<>|>=|<=|>|<|LIKE|IS NULL|IS NOT NULL)(?: '(?<value>(?:[^']|'')*)')?$");

        /// <summary>
        /// Adds to the filter the clauses of a condition's text ([field] operator 'value', joined by
        /// AND or OR, as JobStepCondition.ToStringR gives them); a text of another form adds nothing.
        /// </summary>
        public static void AppendFilterToCollection(BFilterControl filter, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            bool or = text.Contains(" OR ");
            foreach (string part in text.Trim('(', ')').Split(new[] { or ? " OR " : " AND " }, StringSplitOptions.RemoveEmptyEntries))
            {
                Match match = Clause.Match(part.Trim('(', ')'));
                if (!match.Success)
                    continue;
                BListCollection values = new BListCollection();
                if (match.Groups["value"].Success)
                    values.Add(match.Groups["value"].Value.Replace("''", "'"), FilterComponents.Parameter.ValueSourceTypes.List);
                filter.EditClause(match.Groups["field"].Value, ToClauseType(match.Groups["op"].Value), values, filter.RootNode.AddCriterion());
            }
            if (or)
                filter.RootNode.NodeType = GroupType.Or;
        }

        private static ClauseType ToClauseType(string op)
        {
            switch (op)
            {
                case "<>": return ClauseType.DoesNotEqual;
                case ">": return ClauseType.Greater;
                case ">=": return ClauseType.GreaterOrEqual;
                case "<": return ClauseType.Less;
                case "<=": return ClauseType.LessOrEqual;
                case "LIKE": return ClauseType.Like;
                case "IS NULL": return ClauseType.IsNull;
                case "IS NOT NULL": return ClauseType.IsNotNull;
                default: return ClauseType.Equals;
            }
        }

        public static BPopup NewPopupFormForDragDrop(PopupType type)
        {
            return new BPopup(type);
        }

        public static void AlignPopup(BPopup popup, Control client, Control parent, int top, int left, Position position, int resizableHandlerOffset)
        {
            popup.ShowPopupToControl(client, parent, left, top, position, resizableHandlerOffset);
        }

        /// <summary>
        /// Puts the picked field into the focused clause (a new clause when a group is focused).
        /// </summary>
        public static void AddFilterToConditionElement(BFilterControl filter, string field)
        {
            ClauseNode clause = filter.GetFocusedClauseNode();
            if (clause == null)
                clause = (filter.FocusInfo.Node as GroupNode ?? filter.RootNode).AddCriterion();
            clause.FirstOperand.PropertyName = field;
        }

        public static object GetConstValue(OperandValue value)
        {
            return value.Value;
        }

        /// <summary>
        /// The element of the filter a condition is read from: the criteria itself.
        /// </summary>
        public static CriteriaOperator GetFilterElement(CriteriaOperator criteria, object owner)
        {
            return criteria;
        }

        public static bool ConditionCanBeAxtracted(CriteriaOperator element)
        {
            return element != null;
        }

        public static CriteriaOperatorCollection GetOperands(GroupOperator group)
        {
            return group.Operands;
        }

        /// <summary>
        /// An empty list of conditions with the same owner as the given one.
        /// </summary>
        public static Conditions NewConditions(Conditions source)
        {
            return new Conditions(source != null ? source.ParentObject : null);
        }

        public static void ClearConditions(Conditions conditions)
        {
            conditions.Clear();
        }
    }
}
