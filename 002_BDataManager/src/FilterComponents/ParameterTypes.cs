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
    }
}
