using DevExpress.Data.Filtering;
using BFilter.Conditions;

namespace ZenveTro
{
    public sealed partial class frmJobStepConditions
    {
        /// <summary>
        /// Adds one criterion of the filter to the conditions as a clause (field, comparison,
        /// values); a group adds each of its operands.
        /// </summary>
        private void ParseFilterElements(ref Conditions conditions, CriteriaOperator criteria)
        {
            Condition condition = new Condition { ConditionParent = conditions };
            GroupOperator group = criteria as GroupOperator;
            BinaryOperator binary = criteria as BinaryOperator;
            UnaryOperator unary = criteria as UnaryOperator;
            if (group != null)
            {
                foreach (CriteriaOperator operand in group.Operands)
                    ParseFilterElements(ref conditions, operand);
                return;
            }
            if (binary != null && binary.LeftOperand is OperandProperty)
            {
                condition.Element = PrepareFieldValue(((OperandProperty)binary.LeftOperand).PropertyName);
                condition.Comparison = ToComparisons(binary.OperatorType);
                if (binary.RightOperand is OperandValue)
                    condition.Values.Add(PrepareValue(binary.RightOperand));
            }
            else if (unary != null)
            {
                bool not = unary.OperatorType == UnaryOperatorType.Not;
                UnaryOperator isNull = not ? unary.Operand as UnaryOperator : unary;
                if (isNull == null || !(isNull.Operand is OperandProperty))
                    return;
                condition.Element = PrepareFieldValue(((OperandProperty)isNull.Operand).PropertyName);
                condition.Comparison = not ? Comparisons.IsNotNull : Comparisons.IsNull;
            }
            else
                return;
            condition.Key = conditions.GetFreeItemKey("C");
            conditions.Add(condition);
        }
    }
}
