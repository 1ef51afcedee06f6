using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FilterComponents
{
    /// <summary>
    /// Data type of parameter
    /// </summary>
    public enum ParameterTypes
    {
        [Description("Unknown")]
        /// <summary>
        /// Unknown, possibly an object or data type not supported by FilterComponents
        /// </summary>
        Unknown = 0,

        [Description("Integer")]
        /// <summary>
        /// Integer, generally correspond to long variable type in C#
        /// </summary>
        NumberInt = 1,

        [Description("Double")]
        /// <summary>
        /// Double precision floating point number, generally correspond to double in C#
        /// </summary>
        NumberDbl = 2,

        [Description("Text")]
        /// <summary>
        /// String, generally correspond to string variable in C#
        /// </summary>
        Text = 3,

        [Description("Boolean")]
        /// <summary>
        /// Boolean variable
        /// </summary>
        Boolean = 4,

        /// <summary>
        /// The value 5 is skipped, so stored numbers must not be assumed to run without gaps.
        /// </summary>
        [Description("Date and Time")]
        /// <summary>
        /// Date and time represent it, since SQL Server and C# do not have "date only" type
        /// </summary>
        DateTime= 6,

        [Description("Values List")]
        /// <summary>
        /// Array of values
        /// </summary>
        ValuesList=7,

        /// <summary>
        /// Names used by the editors: String is Text and Date is DateTime; Xml is a value held as
        /// XML text. Value, Master and Detail are the visual kinds of a filter item: a plain value,
        /// the master key of a master/detail pair and its detail.
        /// </summary>
        String = Text,
        Xml = 8,
        Value = 9,
        Master = 10,
        Detail = 11,

        /// <summary>
        /// Names the journal of the local store (BSQLCE) keeps parameter values under: its
        /// element types 20 bool, 22 int, 23 string, 24 date and time and 25 double (the numbers
        /// its statements test), a list of strings, and lists of dates and of half-hour dates.
        /// </summary>
        RBool = 20,
        RIntOnly = 22,
        RMethod = 23,
        RDate = 24,
        RDouble = 25,
        StringList = ValuesList,
        DateList = 26,
        Min30Date = 27,
        /// <summary>
        /// Further names used by the editors: Integer is NumberInt, Double is NumberDbl and List is
        /// ValuesList. Date (a date without time), Char, Decimal and Object are kinds of their own:
        /// the filter editor and the expression editor tell them apart from DateTime and the
        /// numbers in their switches.
        /// </summary>
        Integer = NumberInt,
        Double = NumberDbl,
        List = ValuesList,
        Date = 12,
        Char = 13,
        Decimal = 14,
        Object = 15,

        /// <summary>
        /// Visual kinds of a template parameter (BSQL.DB) besides Text and List: several choices
        /// from a list, a choice in a tree and a value set by a button.
        /// </summary>
        MultipleList = 28,
        CooserTree = 29,
        Button = 30,

        /// <summary>
        /// Names the document parts use: None is no kind yet (Unknown), Numeric a number with
        /// decimals (NumberDbl).
        /// </summary>
        None = Unknown,
        Numeric = NumberDbl,
        /// <summary>
        /// Names the document properties use: Number is a number with decimals (NumberDbl); a
        /// Formula property takes its value from a formula.
        /// </summary>
        Number = NumberDbl,
        Formula = 31,

        // Kinds of document properties a folder query can't compare (BDocumentsUI
        // ProcessDocumentFolderDocumentParameterData): a folder, a dimension.
        Folder = 32,
        Dimension = 33,
    }
}
