// Stand-in for DevExpress WinForms (namespace DevExpress.Data.Filtering: the criteria operators),
// written for this project from its callers (BReport BDocumentFolderFilter reads a filter's
// criteria tree back into its own conditions). Each operator keeps its operands and prints itself
// in the criteria text form.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like,
        BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus
    }

    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

    public enum GroupOperatorType { And, Or }

    public class BinaryOperator : CriteriaOperator
    {
        static readonly Dictionary<BinaryOperatorType, string> Signs = new Dictionary<BinaryOperatorType, string>
        {
            { BinaryOperatorType.Equal, "=" }, { BinaryOperatorType.NotEqual, "<>" }, { BinaryOperatorType.Greater, ">" },
            { BinaryOperatorType.Less, "<" }, { BinaryOperatorType.LessOrEqual, "<=" }, { BinaryOperatorType.GreaterOrEqual, ">=" },
            { BinaryOperatorType.Like, "Like" }, { BinaryOperatorType.BitwiseAnd, "&" }, { BinaryOperatorType.BitwiseOr, "|" },
            { BinaryOperatorType.BitwiseXor, "^" }, { BinaryOperatorType.Divide, "/" }, { BinaryOperatorType.Modulo, "%" },
            { BinaryOperatorType.Multiply, "*" }, { BinaryOperatorType.Plus, "+" }, { BinaryOperatorType.Minus, "-" }
        };
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        public override string ToString() => LeftOperand + " " + Signs[OperatorType] + " " + RightOperand;
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator() { }
        public BetweenOperator(CriteriaOperator test, CriteriaOperator begin, CriteriaOperator end) { TestExpression = test; BeginExpression = begin; EndExpression = end; }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override string ToString() => TestExpression + " Between(" + BeginExpression + ", " + EndExpression + ")";
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator() { }
        public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands) { LeftOperand = left; Operands.AddRange(operands); }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => LeftOperand + " In (" + string.Join(", ", Operands.Select(o => o.ToString())) + ")";
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public CriteriaOperator Operand { get; set; }
        public UnaryOperatorType OperatorType { get; set; }
        public override string ToString()
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.IsNull: return Operand + " Is Null";
                case UnaryOperatorType.Not: return "Not " + Operand;
                case UnaryOperatorType.BitwiseNot: return "~" + Operand;
                case UnaryOperatorType.Minus: return "-" + Operand;
                default: return "+" + Operand;
            }
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands); }
        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => "(" + string.Join(" " + OperatorType + " ", Operands.Select(o => o.ToString())) + ")";
    }
}
