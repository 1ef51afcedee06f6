using ZalriLor;
using u = ZalriLor.Utilities;

namespace BDataManager
{
    public partial class ConnectionData
    {
        /// <summary>
        /// Represents all available validations with flags.
        /// </summary>
        public enum Validations
        {
            /// <summary>
            /// These are bit flags to be combined with |, e.g. DisplayValue | ServerName = 18, and
            /// tested with &amp;. No member has the value 0 or 1.
            /// </summary>
            DisplayValue = 2,
            UserName = 4,
            Password = 8,
            ServerName = 16,
            DatabaseName = 32,
            UseIntegratedSecurity = 64,
            ValidConnection = 128
        }

        #region Interface Methods and Properties
        
        /// <summary>
        /// Represents the way the connection was instanced
        /// </summary>
        public enum enOriginType
        {
            /// <summary>
            /// Then the born connection only could be sent to the executor an nothing else.
            /// </summary>
            IndependentFull = 0,
            /// <summary>
            /// Then the born connection only could be sent to the executor an nothing else. But not all is filled in.
            /// </summary>
            IndependentPartial,
            /// <summary>
            /// The connection is retrieved from the designated connections place. Some or no part is changed by the Executor User.
            /// </summary>
            Available,
            /// <summary>
            /// The connection is saved in the designated connections place. None part are changed by the Executor User.
            /// </summary>
            Saved,
            /// <summary>
            /// The connection is to a local SQL CE store the run creates when it is missing (frmMain.Runs.cs).
            /// </summary>
            LocalSQLCE,
            /// <summary>
            /// The connection is to a file (a report's own data file); SQL reports can't use it (frmReportData).
            /// </summary>
            File,
            /// <summary>
            /// The connection is the one a report brings (the job editor's step offers it).
            /// </summary>
            Report
        }

        #endregion
    }
}
