using System;
using NLog;

namespace ZalriLor
{
    /// <summary>
    /// The library's one instance: its error log, its variable collection and the identity check of
    /// the objects it serializes.
    /// </summary>
    public class Core
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public static readonly Core Instance = new Core();

        /// <summary>
        /// The link table CreateRelations adds to a data set of more than one table, and its row.
        /// </summary>
        public const string SystemTableName = "BSystemTable";
        public const string SystemColumnName = "BSystemColumn";

        [Flags]
        public enum XMLSupportOptions
        {
            None = 0,
            ProcessingForSystemTables = 1,
            DontUpdateOnlyDropSourceAndType = 2,
        }

        public VariableCollection VariableCollection { get; } = new VariableCollection();

        public void LogError(Exception ex)
        {
            _log.Error(ex);
        }

        /// <summary>
        /// An object that has no identity yet gets a new one.
        /// </summary>
        public void VerifyStaticDataInsurance(ref Guid imid)
        {
            if (imid == Guid.Empty)
                imid = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Resolves the variables marked in a text from a variable source.
    /// </summary>
    public class VariableCollection
    {
        public string GetVariableValueAsString(string value, VariableSource source)
        {
            return ValueParser.GetValue(value, source);
        }
    }
}
