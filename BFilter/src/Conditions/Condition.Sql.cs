using System.Collections.Generic;

namespace BFilter.Conditions
{
    public partial class Condition
    {
        /// <summary>
        /// Builds the whole clause of a condition: gets the clause (the combined child clauses)
        /// as clauseResult and the joins its fields asked for as clauseValue.
        /// </summary>
        public delegate void SqlFormatClauseDelegate(Condition item, bool isOr, ref string clauseResult, ref string clauseValue);

        /// <summary>
        /// Formats one field: gets the field name as clauseResult and puts the expression in its
        /// place; may add a join to clauseValue.
        /// </summary>
        public delegate void SqlFormatFieldDelegate(Condition item, ref string clauseResult, ZalriLor.SimpleTypes type, ref string clauseValue);

        /// <summary>
        /// Adds one child clause (clauseValue) to the clauses so far (clauseResult) in place of
        /// the plain AND / OR.
        /// </summary>
        public delegate void SqlAndToOrChangeDelegate(Condition item, ref string clauseResult, string clauseValue, bool isOr);

        // Each hook keeps the delegates it was changed to; the last one is in force, a restore
        // takes it off again.
        private List<System.Delegate> _sqlFormatClause = new List<System.Delegate>();
        private List<System.Delegate> _sqlFormatField = new List<System.Delegate>();
        private List<System.Delegate> _sqlAndToOr = new List<System.Delegate>();

        public void ChangeSqlFormatClause(SqlFormatClauseDelegate value) { _sqlFormatClause.Add(value); }
        public void ChangeSqlFormatClauseRestore(SqlFormatClauseDelegate value) { Restore(_sqlFormatClause, value); }
        public void ChangeSqlFormatField(SqlFormatFieldDelegate value) { _sqlFormatField.Add(value); }
        public void ChangeSqlFormatFieldRestore(SqlFormatFieldDelegate value) { Restore(_sqlFormatField, value); }
        public void ChangeSqlAndToOr(SqlAndToOrChangeDelegate value) { _sqlAndToOr.Add(value); }
        public void ChangeSqlAndToOrRestore(SqlAndToOrChangeDelegate value) { Restore(_sqlAndToOr, value); }

        private static void Restore(List<System.Delegate> hooks, System.Delegate value)
        {
            int index = hooks.LastIndexOf(value);
            if (index > -1)
                hooks.RemoveAt(index);
        }

        private static T Current<T>(List<System.Delegate> hooks) where T : class
        {
            return hooks.Count > 0 ? hooks[hooks.Count - 1] as T : null;
        }

        /// <summary>
        /// The condition as a SQL clause: a plain condition as its query description, a
        /// condition with child conditions as their enabled clauses joined by its logical
        /// operator. The hooks in force on this condition format every field, the joining and
        /// the whole clause.
        /// </summary>
        public string GetSQLCondition(bool formatted)
        {
            string joins = "";
            string sql = GetSQLClause(this, formatted, ref joins);
            SqlFormatClauseDelegate clause = Current<SqlFormatClauseDelegate>(_sqlFormatClause);
            if (clause != null && !string.IsNullOrEmpty(sql))
                clause(this, LogicalOperator == LogicalOperators.Or, ref sql, ref joins);
            return sql;
        }

        private string GetSQLClause(Condition condition, bool formatted, ref string joins)
        {
            if (condition.Conditions == null || condition.Conditions.Count == 0)
            {
                string text = condition.GetDescription(DescriptionType.SQLExpression, formatted, false);
                SqlFormatFieldDelegate field = Current<SqlFormatFieldDelegate>(_sqlFormatField);
                if (field != null && text.Length > 0)
                {
                    string name = condition.Element;
                    ZalriLor.SimpleTypes type = condition.Values.Count > 0 && condition.Values[0] != null ? ZalriLor.Utilities.GetSimpleType(condition.Values[0].GetType()) : ZalriLor.SimpleTypes.Unknown;
                    field(condition, ref name, type, ref joins);
                    string element = "[" + condition.Element + "]";
                    int index = text.IndexOf(element, System.StringComparison.Ordinal);
                    text = text.Substring(0, index) + name + text.Substring(index + element.Length);
                }
                return text;
            }
            bool isOr = condition.LogicalOperator == LogicalOperators.Or;
            SqlAndToOrChangeDelegate andToOr = Current<SqlAndToOrChangeDelegate>(_sqlAndToOr);
            string result = "";
            foreach (Condition child in condition.Conditions)
            {
                if (!child.Enabled)
                    continue;
                string clause = GetSQLClause(child, formatted, ref joins);
                if (clause.Length == 0)
                    continue;
                if (andToOr != null)
                    andToOr(child, ref result, clause, isOr);
                else
                    result = result.Length == 0 ? clause : result + (isOr ? " OR " : " AND ") + clause;
            }
            return result.Length == 0 ? "" : "(" + result + ")";
        }
    }
}
