using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;

namespace ElleNex
{
    public partial class BFilterControl
    {
        private BFilterSourceControl _filterSource;

        /// <summary>
        /// The source whose columns the filter offers; setting it puts its columns in FilterColumns.
        /// </summary>
        public BFilterSourceControl FilterSource
        {
            get { return _filterSource; }
            set
            {
                _filterSource = value;
                FilterColumns.Clear();
                if (value != null && value.Columns != null)
                    foreach (FilterColumn column in value.Columns)
                        FilterColumns.Add(column);
            }
        }

        /// <summary>
        /// The filter as criteria: the root group with its clauses and groups; null while it has none.
        /// </summary>
        public CriteriaOperator OperatorElement
        {
            get { return RootNode.SubNodes.Count == 0 ? null : ToCriteria(RootNode); }
        }

        private static CriteriaOperator ToCriteria(Node node)
        {
            GroupNode group = node as GroupNode;
            if (group != null)
            {
                GroupOperator groupOperator = new GroupOperator { OperatorType = group.NodeType == GroupType.Or || group.NodeType == GroupType.NotOr ? GroupOperatorType.Or : GroupOperatorType.And };
                foreach (Node subNode in group.SubNodes)
                    groupOperator.Operands.Add(ToCriteria(subNode));
                return groupOperator;
            }
            ClauseNode clause = (ClauseNode)node;
            CriteriaOperator value = clause.AdditionalOperands.Count > 0 ? clause.AdditionalOperands[0] : new OperandValue(null);
            switch (clause.Operation)
            {
                case ClauseType.IsNull:
                    return new UnaryOperator(UnaryOperatorType.IsNull, clause.FirstOperand);
                case ClauseType.IsNotNull:
                    return new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, clause.FirstOperand));
                case ClauseType.DoesNotEqual:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.NotEqual);
                case ClauseType.Greater:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.Greater);
                case ClauseType.GreaterOrEqual:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.GreaterOrEqual);
                case ClauseType.Less:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.Less);
                case ClauseType.LessOrEqual:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.LessOrEqual);
                case ClauseType.Like:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.Like);
                default:
                    return new BinaryOperator(clause.FirstOperand, value, BinaryOperatorType.Equal);
            }
        }
    }
}
