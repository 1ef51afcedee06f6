/*
 * Enumerations describing filter conditions: comparison kinds, unary operators, where a referenced
 * variable comes from, and built-in variables. Description attributes attach display text that
 * reflection can read.
 */
using System.ComponentModel;

namespace BFilter.Conditions
{
    public enum Comparisons
    {
        Unknown = 0,
        NotSelected = 1,
        Equals = 2,
        DoesNotEqual = 3,
        Greater = 4,
        GreaterOrEqual = 5,
        Less = 6,
        LessOrEqual = 7,
        Between = 8,
        NotBetween = 9,
        Contains = 10,
        DoesNotContain = 11,
        BeginsWith = 12,
        EndsWith = 13,
        Like = 14,
        NotLike = 15,
        IsNull = 16,
        IsNotNull = 17,
        AnyOf = 18,
        NoneOf = 19,
        // Names the document filters use for the same comparisons.
        Equal = Equals,
        NotEqual = DoesNotEqual,
        In = AnyOf,
        Missing = IsNull,
    }

    public enum UnaryOperators
    {
        /// <summary>
        /// Empty is zero, so an unset operator defaults to it.
        /// </summary>
        Empty = 0,
        Not = 1,
        Minus = 2,
        IsNotNull = 3,
    }

    public enum VariableOriginTypes
    {
        Unknown = 0,
        Folder = 1,
        [Description("Variables")]
        Variables = 2,
        [Description("OutputColumns")]
        OutputColumns = 3,
        [Description("Parameters")]
        Parameters = 4,
        // Origins the job-step condition tree and the document filters name (own values: the
        // names of this enum are read as text).
        [Description("Task")]
        Task = 5,
        [Description("Column")]
        Column = 6,
        [Description("Variable")]
        Variable = 7,
        [Description("CommandResult")]
        CommandResult = 8,
        [Description("Parameter")]
        Parameter = 9,
    }

    public enum Variables
    {
        [Description("Action result")]
        ActionResult = 1,
        [Description("Current Step Index")]
        CurrentStepIndex = 2,
    }
}
