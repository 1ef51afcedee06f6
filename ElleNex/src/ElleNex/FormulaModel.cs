using System;
using System.Windows.Forms;
using BDataManager;

namespace ElleNex
{
    /// <summary>
    /// Raised by a formula button (or the control that owns it) before an action of its property
    /// list is carried out: which action, and the item it is about.
    /// </summary>
    public delegate void FormulaButtonPrepareActionEventHandler(object sender, BFormulaProperties.PropertyActions action, object param);

    /// <summary>
    /// Raised with the new value of an item (checked state, loaded/created item, changed value).
    /// </summary>
    public delegate void ValueEventHandler(object sender, ValueEventArgs e);

    /// <summary>
    /// Asks the owner of frmExpressionTest to evaluate the expression over the test row.
    /// </summary>
    public delegate void RecalculateEventHandler(object sender, RecalculateEventArgs e);

    /// <summary>
    /// A window message caught by the subclass of a parent form.
    /// </summary>
    public delegate void NewMessageEventHandler(object sender, ref SubclassEventArgs e);

    /// <summary>
    /// Asked before a popup closes; setting cancel keeps it open.
    /// </summary>
    public delegate void PopupCancelEventHandler(ref bool cancel);

    /// <summary>
    /// Asks for an expression to be edited (the e-mail delivery settings ask the dialog's owner).
    /// </summary>
    public delegate void ExpressionRequestEventHandler(object sender, ExpressionRequestEventArgs e);

    public class ExpressionRequestEventArgs : EventArgs
    {
        public string Expression { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// An object whose value can come from a constant, a formula, a parameter or another source.
    /// </summary>
    public interface IValueSourceOwner
    {
        BValueSource ValueSource { get; set; }
        bool SetValueSource(object data, FilterComponents.Parameter.ValueSourceTypes type);
    }

    /// <summary>
    /// An editor control that can carry a formula button (button, toolbar or property list).
    /// </summary>
    public interface IFormulaControl : IValueSourceOwner
    {
        FormulaButonType UseFormulaButton { get; set; }
        string AssemblyName { get; set; }
        IFormulaButton FormulaButtonControl { get; set; }
    }

    /// <summary>
    /// The formula button attached to an editor control.
    /// </summary>
    public interface IFormulaButton
    {
        event FormulaButtonEventHandler FormulaButtonClick;
        event FormulaButtonPrepareActionEventHandler FormulaButtonPrepareAction;
        string FormulaName { get; set; }
        Control FormulaEditor { get; set; }
        void SetFormulaEditor(Control cntr);
        void AdjustSize();
        void RefreshMarker();
    }

    /// <summary>
    /// The kind of formula button an editor shows.
    /// </summary>
    public enum FormulaButonType
    {
        None = 0,
        Button = 1,
        Toolbar = 2,
        Properties = 3,
        Menu = 4,
        All = 5
    }

    /// <summary>
    /// What the formula toolbar offers: functions, expressions or both.
    /// </summary>
    [Flags]
    public enum ToolbarTypes
    {
        None = 0,
        Function = 1,
        Expression = 2,
        FunctionAndExpression = Function | Expression
    }

    /// <summary>
    /// How a formula is resolved: for showing, for saving, fully, …
    /// </summary>
    public enum ResolveTypes
    {
        None,
        Default,
        ToShow,
        ToSave,
        Resolve,
        Source,
        BeforeClone,
        All,
        EnclosedJobFields,
        Activatables
    }

    /// <summary>
    /// The kind of editor a formula toolbar is attached to.
    /// </summary>
    public enum enControlType
    {
        Unknown,
        TextBox,
        ComboBox,
        BComboBase,
        DateTimePicker,
        BFilterDate
    }
}
