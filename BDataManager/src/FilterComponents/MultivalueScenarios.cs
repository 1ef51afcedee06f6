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

        /// <summary>
        /// Names used by the editors and the filter items. The check-list editor: SingleValued
        /// gives the checked keys as a list (the default), MultiValuedDelimited a quoted comma
        /// list, MultiValuedCommaDelimited, MultiValuedXmlDelimited and MultiValuedInteger are the
        /// comma, XML and bitwise scenarios. The filter items: EQUAL is the default, LIST the
        /// array and BITMASK the bitwise number. The range scenarios EqualsTo (default), In,
        /// NotIn and Between.
        /// </summary>
        SingleValued = Default,
        MultiValuedCommaDelimited = Comma,
        MultiValuedXmlDelimited = XML,
        MultiValuedInteger = BitwiseNumber,
        MultiValuedDelimited = 32,
        MultiValuedStringIndexes = 64,
        MultiValuedDateTime = 128,
        MultiValuedDateTimeFormat = 256,
        EQUAL = Default,
        LIST = Array,
        BITMASK = BitwiseNumber,
        EqualsTo = Default,
        In = 512,
        NotIn = 1024,
        Between = 2048,
        // Names the SQL query report type (RTMSSQLServer) gives its scenarios: one value, any of the values,
        // all of them, none of them.
        SingleValue = Default,
        MultiValue_OR = In,
        MultiValue_NOT = NotIn,
        MultiValue_AND = 4096,

       
    }
}
