#region Library Imports...
using System.ComponentModel;
#endregion // Library Imports...

namespace ZalriLor
{
    public enum LogDataTypes : int
    {
        Unknown = 0,
        Message = 1,
        Warning = 2,
        Error = 3
    } // LogDataTypes


    /// <summary>
    /// Unknown is 11, directly after W7. Adding a newer version in front of it would renumber
    /// Unknown and change any integer already stored.
    /// </summary>
    public enum WindowsVersion : int
    {
        NA = 0,       // Not Applicable - Not running Windows
        W95 = 1,      // Windows 95
        W98 = 2,      // Windows 98 (various)
        W98SE = 3,    // Windows 98 Second Edition
        WMe = 4,      // Windows Me
        WNT3 = 5,     // Windows NT 3.x
        WNT4 = 6,     // Windows NT 4.0
        W2000 = 7,    // Windows 2000
        WXP = 8,      // Windows XP
        WVista = 9,   // Windows Vista
        W7 = 10,      // Windows 7
        Unknown = 11
    }


    public enum ErrorTypes : int
    {
        None = 0,
        Default = 1,
        Information = 2,
        Warning = 3,
        Critical = 4,
        Other = 5,
        Temporary = 6,
        Error = 7,
        Fatal = 8,
        /// <summary>
        /// Kinds named by the data layer (BDataManager, BEvents): application, XML and data
        /// errors; NoError is None and FATAL is Fatal.
        /// </summary>
        App = 9,
        XML = 10,
        Data = 11,
        NoError = None,
        FATAL = Fatal,
        /// <summary>
        /// Kinds named by the control library (ElleNex, BFilter, DalviRex); Application is App.
        /// </summary>
        Application = App,
        Alert = 12,
        Copy = 13,
        Database = 14,
        Exception = 15,
        Exclamation = 16,
        Failure = 17,
        GUIProblem = 18,
        Hand = 19,
        Input = 20,
        Internal = 21,
        Local = 22,
        Missing = 23,
        Override = 24,
        Stop = 25,
        Unknown = 26,
        ValueCannotBeNull = 27,
        /// <summary>
        /// Named by the program's local store (BSQLCE) for faults of the store itself.
        /// </summary>
        Technical = 28,
        /// <summary>
        /// Names the report part (BReport) uses: Unspecified is Unknown, Message is Information,
        /// ErrorInExecution an Error while a report or job runs, ErrorInDevelopmentOrInInstallation
        /// a Critical fault of the set-up.
        /// </summary>
        Unspecified = Unknown,
        Message = Information,
        ErrorInExecution = Error,
        ErrorInDevelopmentOrInInstallation = Critical,
        /// <summary>
        /// Names the program (ZenveTro) uses: CRITICAL is Critical, General and Undefined are
        /// Unknown, System an Internal fault, DataAccess and Query Database faults, Report an
        /// Error while a report runs, User an Input fault.
        /// </summary>
        CRITICAL = Critical,
        General = Unknown,
        Undefined = Unknown,
        System = Internal,
        DataAccess = Database,
        Query = Database,
        Report = Error,
        User = Input,
        /// <summary>
        /// Emergency is 99, leaving a gap after Other (5) so new levels can fit in between.
        /// </summary>
        Emergency = 99,
        // The error of an input that does not pass its checks (RTMSSQLServer frmViewer's layout name).
        Validation = Input,
        // The error of a report type's settings that cannot be read (RTCrystalReports2011's record formula).
        Configuration = 29
    }


    /// <summary>
    /// Zero is Unknown, so an unassigned field defaults to Unknown rather than False.
    /// </summary>
    public enum TriStateBoolean : int
    {
        Unknown = 0,
        False = 1,
        True = 2
    }


    public enum EmailEncryptions : int
    {
        /// <summary>
        /// The Description text can be read by reflection for display.
        /// </summary>
        [Description("None")] None = 0,
        [Description("SSL")] SSL = 1
    }


    public enum SimpleTypes : int
    {
        Unknown = 0,
        String = 1,
        Number = 2,
        Date = 3,
        Boolean = 4,
        Guid = 5,
        Collection = 6,
        FreeText = 7,
        /// <summary>
        /// Names the filter clause builder (ElleNex.XtraEx) switches on; a byte is a kind of its own.
        /// </summary>
        StringVal = String,
        DecimalVal = Number,
        DateTimeVal = Date,
        BoolVal = Boolean,
        ByteVal = 8,
        /// <summary>
        /// Names the expression test (ElleNex.frmExpressionTest) switches on: Decimal is Number,
        /// DateTime is Date; DBNull is the kind of an empty database value.
        /// </summary>
        Decimal = Number,
        DateTime = Date,
        DBNull = 9
    }


    public enum StepsTypes : int
    {
        Unknown = 0,
        First = 1,
        Middle = 2,
        Last = 3
    }


    public enum Results : int
    {
        Unknown = 0,
        Working = 1,
        Success = 2,
        Failure = 3,
        Error = 4,
        ErrorOutput = 5,
        EmptyResult = 6,
        /// <summary>
        /// How a report run ended, as the main window journals it (frmMain.Runs.cs): cancelled by the
        /// user, completed with warnings, stopped by the data's schema or by the licence.
        /// </summary>
        Cancelled = 7,
        CompletedWithWarnings = 8,
        DataSchemaError = 9,
        LicenseError = 10,
        /// <summary>
        /// A run whose output was handed on (a file for delivery, data for a viewer) and is not
        /// finished yet, and a run whose output is not made yet (the report types).
        /// </summary>
        NotCompleted = 11,
        NotGenerated = 12,
        Failed = Failure
    }
}
