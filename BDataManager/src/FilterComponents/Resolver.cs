using System;

namespace FilterComponents.Resolver
{
    /// <summary>
    /// XML names and SQL date formats of the data sources (BDataManager.BDataSource, Functions).
    /// </summary>
    public static class ConstantsResolver
    {
        public const string XMLProvider = "Provider";
        public const string XMLCommandContent = "CommandContent";
        public const string XMLParameter = "Parameter";
        /// <summary>Dates written into SQL text (ISO, read the same by every server).</summary>
        public const string SQLDateFormat = "yyyy-MM-dd HH:mm:ss";
        public const string SQLDateShortFormat = "yyyy-MM-dd";

        /// <summary>
        /// Bits added to the options of XMLNodeGet when a data source writes its command.
        /// </summary>
        [Flags]
        public enum XMLSerializeOptions
        {
            None = 0,
            /// <summary>The result columns of the command are not written.</summary>
            NoFields = 16,
        }
    }
}
