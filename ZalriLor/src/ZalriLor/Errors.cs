/*
 * Reports exceptions: Errors.Handle writes to the NLog logger and then passes the exception to a
 * single shared ErrorHandler. That handler appends one delimited line to a Log file and, unless
 * silent, shows a message box whose icon depends on the error type. GetExceptionAsXML separately
 * turns an exception into a small XML fragment. The handler and its Log object are created lazily
 * on first use, and the handler can rethrow the exception to the caller when asked.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Xml;

using NLog;

#endregion

namespace ZalriLor
{
    /// <summary>
    /// Description of Errors.
    /// </summary>
    public class Errors
    {
        public Errors(){}

        private static Logger Logger = LogManager.GetCurrentClassLogger();
      
        /// <summary>
        /// Builds an Errors element with TargetSite, Message, InnerException, StackTrace and
        /// Exception children from the exception's helper accessors. Any failure is reported
        /// through Handle, and an empty string is returned.
        /// </summary>
        public static string GetExceptionAsXML(Exception error)
        {
            string ret = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement errors = doc.AddRoot("Errors");
                XmlElement targetSite = doc.AddChild(ref errors, "TargetSite", error.GetTargetSite(), false);
                XmlElement message = doc.AddChild(ref errors, "Message", error.GetMessage(), false);
                XmlElement innerException = doc.AddChild(ref errors, "InnerException", error.GetInnerException(), false);
                XmlElement stackTrace = doc.AddChild(ref errors, "StackTrace", error.GetStackTrace(), false);
                XmlElement bxCommandError = doc.AddChild(ref errors, "Exception", error.GetSource(), false);
                ret = errors.GetXml();
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Information, "", false, false);
            }
            return ret;
        }

        public static void Handle(Exception ex, ErrorTypes type, string title, bool silenceMode, bool bubble)
        {
            // NLog is written first, so that entry exists even if the handler's own log file or
            // dialog then fails.
            Logger.Error(ex);
            Errors.ErrorHandler.GetInstance("").Handle(ex, type, title, silenceMode, bubble);
        }

        public class ErrorHandler
        {
            private static ErrorHandler _ErrorHandler;
            private String _LogFileName;
            Log _LogFile;

            /// <summary>
            /// A null or empty name falls back to the name produced by Loader.CreateLogFileName.
            /// </summary>
            ErrorHandler(String LogFileName)
            {
                _LogFileName = LogFileName;
                if (String.IsNullOrEmpty(_LogFileName) == true)
                {
                    SetDefaultLogFileName();
                }
            }
            public string LogFileName
            {
                get
                {
                    return _LogFileName;
                }
            }
            /// <summary>
            /// The name argument is used only when no instance exists yet. Later calls, including
            /// Errors.Handle passing "", reuse the first handler and its log file name.
            /// </summary>
            public static ErrorHandler GetInstance(String logFileName)
            {
                if (_ErrorHandler == null)
                {
                    _ErrorHandler = new ErrorHandler(logFileName);
                }
                return _ErrorHandler;
            }


            public bool Handle(Exception ex, ErrorTypes type, string title, bool silentMode, bool bubble)
            {
                bool res = false;
                try
                {
                    string titleInsert = title;
                    string log = "";
                    if (titleInsert == "")
                    {
                        if (ex != null)
                        {
                            if (ex.GetSource() != null)
                            {
                                titleInsert = ex.GetSource().ToString();
                            }
                        }
                    }
                    string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                    string textforMSG = "";
                    // Parts are appended in this fixed order: timestamp (day-month-year, then the
                    // time), application name, assembly location, error type, source, message,
                    // stack trace and inner exception.
                    AddPartToLog(ref log, DateTime.Now.ToString("dd-MM-yyyy:HH:mm:ss"));
                    AddPartToLog(ref log, Loader.AppName);
                    AddPartToLog(ref log, appPath);
                    AddPartToLog(ref log, type.ToString());
                    AddPartToLog(ref log, ex.GetSource());
                    AddPartToLog(ref log, ex.GetMessage());
                    AddPartToLog(ref log, ex.GetStackTrace());
                    AddPartToLog(ref log, ex.GetInnerException());

                    // The Log writer is created on the first handled error and reused afterwards.
                    if (_LogFile == null)
                    {
                        _LogFile = new Log(_LogFileName);
                    }
                    _LogFile.WriteToLogFile(log, silentMode);
                    //handle alert which is to be displayed to the user
                    if (type != default(ErrorTypes))
                    {
                        if (type == ErrorTypes.Default)
                        {
                            type = ErrorTypes.Information;
                        }
                        // silentMode suppresses only the dialog. The log line above is written in
                        // both cases, with silentMode also passed to WriteToLogFile.
                        if (silentMode == false && type != ErrorTypes.Default)
                        {
                            // Icons are shifted one step up: Information shows a warning icon,
                            // Critical an error icon and Emergency a stop icon, while Warning
                            // keeps the information icon.
                            MessageBoxIcon msgIcon = System.Windows.Forms.MessageBoxIcon.Information;
                            //add attention symbol to message box
                            switch (type)
                            {
                                case ErrorTypes.Information:
                                    {
                                        msgIcon = MessageBoxIcon.Warning;
                                        break;
                                    }
                                case ErrorTypes.Critical:
                                    {
                                        msgIcon = MessageBoxIcon.Error;
                                        break;
                                    }
                                case ErrorTypes.Emergency:
                                    {
                                        msgIcon = MessageBoxIcon.Stop;
                                        break;
                                    }
                                case ErrorTypes.Warning:
                                    {
                                        break;
                                    }
                            }
                            textforMSG = ex.GetMessage();
                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(textforMSG, "Errors", MessageBoxButtons.OK, msgIcon);
                        }
                    }
                    // res becomes true only when logging and any dialog have completed. An
                    // exception inside is swallowed and leaves res false.
                    res = true;
                }
                catch (Exception ex1)
                {
                }
                // With bubble set, the exception passed in is thrown again after handling, so the
                // caller sees it even though it was already logged and possibly shown.
                if (bubble == true)
                {
                    throw ex;
                }
                return res;
            }
            private void AddPartToLog(ref string log, object part)
            {
                try
                {
                    // Each non-null part is followed by the "__vert__" marker, so parts a and b,
                    // if ReplaceInvalidChar leaves them as they are, give "a__vert__b__vert__".
                    // Null parts are skipped with no marker, so later fields shift position in the
                    // line.
                    string vert = "__vert__";
                    string withThis = "";
                    if (part != null)
                    {
                        withThis = part.ToString().ReplaceInvalidChar(" ", "", "_");
                        log = log + withThis + vert;
                    }
                }
                catch (Exception ex)
                {

                }
            }
            private void SetDefaultLogFileName()
            {
                _LogFileName = Loader.CreateLogFileName("", "", "");
            }
        }
    }
}
