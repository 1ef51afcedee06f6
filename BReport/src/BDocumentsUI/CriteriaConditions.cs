using DevExpress.Data.Filtering;

namespace BDocumentsUI
{
    /// <summary>
    /// Tests on the criteria a filter editor gives.
    /// </summary>
    internal static class CriteriaConditions
    {
        /// <summary>
        /// A group with at least one operand, or any other criterion.
        /// </summary>
        public static bool IsGroupIsNotEmpty(CriteriaOperator criteria)
        {
            GroupOperator group = criteria as GroupOperator;
            if (group != null)
                return group.Operands.Count > 0;
            return !ReferenceEquals(criteria, null);
        }
    }
}
