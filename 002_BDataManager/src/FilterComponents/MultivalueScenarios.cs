using System;
using System.ComponentModel;

namespace FilterComponents
{
    /// <summary>
    /// Apart from Default, each value is a distinct bit, so scenarios can be combined with bitwise
    /// OR; for example Comma | XML gives 3.
    /// </summary>
    public enum MultivalueScenarios
    {
        /// <summary>
        /// This is reserved for unknown
        /// </summary>
        [Description("Default")]
        Default = 0,

        /// <summary>
        /// This is for comma separated values
        /// </summary>
        [Description("Comma Separated")]
        Comma = 1,

        /// <summary>
        /// This is for XML values
        /// </summary>
        [Description("XML")]
        XML = 2,

        /// <summary>
        /// This is for binary numbers
        /// </summary>
        [Description("Bitwise Number")]
        BitwiseNumber = 4,

        /// <summary>
        /// SQL server support for Table in SPs
        /// </summary>
        [Description("SqlServer Table")]
        SqlServerTable = 8,

        /// <summary>
        /// This represents an array
        /// </summary>
        [Description("Array")]
        Array = 16,

       
    }
}
