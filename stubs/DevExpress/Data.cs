// Stand-in for DevExpress WinForms (namespaces DevExpress.Data, DevExpress.Data.Filtering,
// DevExpress.Data.Filtering.Helpers), written for this project from its callers; not the vendor's code.
using System;
using System.Collections.Generic;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>Data access of a grid view; hands its calls back to the view.</summary>
    public class BaseGridController
    {
        readonly Action endEdit, refresh;
        public BaseGridController(Action endCurrentRowEdit, Action refreshData) { endEdit = endCurrentRowEdit; refresh = refreshData; }
        public void EndCurrentRowEdit() => endEdit?.Invoke();
        public void RefreshData() => refresh?.Invoke();
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter criterion (a tree of operators and operands).</summary>
    public abstract class CriteriaOperator { }

    public class CriteriaOperatorCollection : List<CriteriaOperator> { }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() => Value is string s ? "'" + s.Replace("'", "''") + "'" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() => "[" + PropertyName + "]";
    }

    /// <summary>Marker for a collection of bound properties (filter columns).</summary>
    public interface IBoundPropertyCollection { }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum ClauseType
    {
        Equals, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual, Between, NotBetween,
        Contains, DoesNotContain, BeginsWith, EndsWith, Like, NotLike, IsNull, IsNotNull, AnyOf, NoneOf
    }
    public enum GroupType { And, Or, NotAnd, NotOr }
    /// <summary>Which set of operations a filter column offers.</summary>
    public enum FilterColumnClauseClass { Generic, String, Lookup, Blob }
}
