using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BDataDrawer;
using BDataManager;
using ElleNex;
using ZalriLor;

namespace BReport
{
    /// <summary>
    /// What the report-type plug-ins (RTCrystalReports2011, RTMSSQLServer, RTReportingServices2008) take from their base: the output formats of a
    /// type, the report's data source and connection, its server address settings, the file a run
    /// writes and the view of the result.
    /// </summary>
    public abstract partial class ReportBase
    {
        /// <summary>
        /// How a format puts out a run: shown in the report type's viewer, printed, or written to a
        /// file.
        /// </summary>
        public enum FormatTypes
        {
            View = 0,
            Printer = 1,
            File = 2
        }

        private string _additionalFileNameArguments = "";

        /// <summary>The data source the report reads (for a query report, its connection).</summary>
        public string DataSource { get; set; }

        /// <summary>The report's connection string; the one of its connection when none was set.</summary>
        public string ConnectionString
        {
            get { return _connectionString ?? (Connection != null ? Connection.ConnectionString : null); }
            set { _connectionString = value; }
        }

        private string _connectionString;

        /// <summary>The name the report's output files are made from.</summary>
        public string TemplateName { get; private set; }

        /// <summary>The control the report runs in; exports and prints are made on its thread.</summary>
        public Control ParentControl { get; set; }

        /// <summary>The variables of the master job the report runs in (name: SQL statement); null outside a job run.</summary>
        public Col.BListCollection MasterJobDSpecBuilder { get; set; }

        /// <summary>The report type's own report object (a report document, a query).</summary>
        public virtual object ReportSource
        {
            get { return ReportObject; }
        }

        #region Output formats

        /// <summary>
        /// The formats of a report type from its list (<c>&lt;Formats&gt;&lt;e Nm ID Vw IsDefault Tg ext/&gt;</c>):
        /// name, ID, shown in the viewer, the default one, tag and file extension.
        /// </summary>
        public static OutputFormats InitAvailableOutputFormats(ReportBase report, string formatsXml)
        {
            XmlDocument source = new XmlDocument();
            source.LoadXml(formatsXml);
            XmlDocument list = new XmlDocument();
            XmlElement root = list.CreateElement("ListOfFormats");
            list.AppendChild(root);
            foreach (XmlNode node in source.DocumentElement.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                    continue;
                XmlElement format = list.CreateElement("Format");
                format.SetAttribute("Name", e.GetAttribute("Nm"));
                format.SetAttribute("Key", e.GetAttribute("ID"));
                format.SetAttribute("Tag", e.GetAttribute("Tg"));
                format.SetAttribute("IsDefault", e.GetAttribute("IsDefault") == "1" ? "1" : "0");
                format.SetAttribute("Extension", e.GetAttribute("ext"));
                format.SetAttribute("RequireInternalViewer", e.GetAttribute("Vw") == "1" ? "True" : "False");
                root.AppendChild(format);
            }
            return new OutputFormats(list.OuterXml);
        }

        /// <summary>The format with this ID; null when the list has none by it.</summary>
        public static OutputFormat GetOutputFormat(OutputFormats formats, int id)
        {
            return formats != null && formats.Contains(id) ? formats[id] : null;
        }

        public static OutputFormat GetPreferredFormat(OutputFormats formats)
        {
            return formats == null ? null : formats.DefaultFormat;
        }

        public static int GetFormatType(OutputFormat format)
        {
            if (format == null || format.RequireInternalViewer)
                return (int)FormatTypes.View;
            return format.IsFile ? (int)FormatTypes.File : (int)FormatTypes.Printer;
        }

        #endregion

        #region Report address (server, login, report path)

        public static AdditionalData CreateCaptionReportAddress()
        {
            return new AdditionalData();
        }

        /// <summary>The server address as typed: without spaces around it or a closing slash.</summary>
        public static string GetServerAddress(string address)
        {
            return (address ?? "").Trim().TrimEnd('/');
        }

        public static string GetServerAddress(AdditionalData reportAddress)
        {
            return reportAddress == null ? "" : reportAddress.GetValue(AdditionalData.ValueTypes.Server, "", "");
        }

        public static string GetDatabaseUser(AdditionalData reportAddress)
        {
            return reportAddress == null ? "" : reportAddress.GetValue(AdditionalData.ValueTypes.User, "", "");
        }

        public static string GetDatabasePassword(AdditionalData reportAddress)
        {
            return reportAddress == null ? "" : reportAddress.GetValue(AdditionalData.ValueTypes.Password, "", "");
        }

        public static string GetDatabaseDomain(AdditionalData reportAddress)
        {
            return reportAddress == null ? "" : reportAddress.GetValue(AdditionalData.ValueTypes.Domain, "", "");
        }

        public static string GetReportPath(AdditionalData reportAddress)
        {
            return reportAddress == null ? "" : reportAddress.GetValue(AdditionalData.ValueTypes.ReportName, "", "");
        }

        public static bool SetDatabaseServer(AdditionalData reportAddress, string server, string password)
        {
            return reportAddress.SetValue(AdditionalData.ValueTypes.Server, server, password);
        }

        public static bool SetDatabaseUser(AdditionalData reportAddress, string user, string password)
        {
            return reportAddress.SetValue(AdditionalData.ValueTypes.User, user, password);
        }

        public static bool SetDatabasePassword(AdditionalData reportAddress, string databasePassword, string password)
        {
            return reportAddress.SetValue(AdditionalData.ValueTypes.Password, databasePassword, password);
        }

        public static bool SetReportPath(AdditionalData reportAddress, string reportPath, string password)
        {
            return reportAddress.SetValue(AdditionalData.ValueTypes.ReportName, reportPath, password);
        }

        /// <summary>The command (a stored procedure's name or a connection) the data names.</summary>
        public static string GetConnectionStringValue(AdditionalData data, string password, string defaultValue)
        {
            return data == null ? defaultValue : data.GetValue(AdditionalData.ValueTypes.Command, password, defaultValue);
        }

        public static string GetXmlStringValue(AdditionalData data, string key, string password, string defaultValue)
        {
            return data == null ? defaultValue : data.GetValue(key, password, defaultValue);
        }

        #endregion

        #region Data source

        /// <summary>
        /// Makes the report's one data source: a command of this type with this text, run over the
        /// connection string.
        /// </summary>
        protected bool InitializeConnection(string commandText, string connectionString, Command.CommandTypes type)
        {
            Command command = new Command(type, DataType.DataSet, SQLConnectionTypes.ODBC);
            command.CommandText = commandText;
            if (!string.IsNullOrWhiteSpace(connectionString))
                command.Connection = new ConnectionData(connectionString);
            _dataSources = new Commands();
            _dataSources.Add(command);
            Connection = command.Connection;
            return true;
        }

        protected bool SetTemplateName(string name)
        {
            TemplateName = name ?? "";
            return true;
        }

        /// <summary>The data of the last run; null when there is none yet.</summary>
        protected object GetDataSource()
        {
            return IsCacheSupported && HasCache ? CacheGet(false) : null;
        }

        /// <summary>Reads the report's data again.</summary>
        protected Results FetchDataSources()
        {
            CacheGet(true);
            CacheCreatedDate = DateTime.Now;
            return Results.Success;
        }

        #endregion

        #region Output file and viewer

        /// <summary>Text added to the names of the report's output files (a delivery's file name arguments).</summary>
        public bool SetAdditionalFileNameArguments(string arguments)
        {
            _additionalFileNameArguments = arguments ?? "";
            return true;
        }

        /// <summary>Writes the run to a file of this format; the file becomes the run's output file.</summary>
        public bool CreateFile(OutputFormat format, DeliveryData deliveryData)
        {
            string file;
            bool created = CreateFile(format, deliveryData, null, out file);
            if (!string.IsNullOrEmpty(file))
                _strOutputFileName = file;
            return created;
        }

        public string GetStructuredOutputFileName()
        {
            return _strOutputFileName;
        }

        /// <summary>True when a run in this format is shown in the report type's viewer.</summary>
        protected bool CreateViewer(OutputFormat format)
        {
            return GetFormatType(format) == (int)FormatTypes.View;
        }

        /// <summary>The settings panels every report type has (none yet; a type adds its own).</summary>
        protected void LoadSettingsControls(ReportBase report)
        {
            report._settingsControls = new BReportSettingsDataCollection();
        }

        /// <summary>
        /// Ends a run: gives its result to the report type's viewer when the run is shown (show: the
        /// run's output is shown now; a run in a view format, such as on screen, makes no file and
        /// leaves its viewer to the host, which shows ViewerForm), then tells the host the run is
        /// over (isShown: whether the host saw its output shown).
        /// </summary>
        protected bool ExecuteView(ReportBase report, Guid key, bool show, ref bool isShown)
        {
            if (report._blnShow && (show || report.CreateViewer(report._format)))
            {
                report.InitViewer(report._format == null ? 0 : report._format.Key);
                if (report._frmViewer != null)
                {
                    ReportViewer.SetReportParent(report._frmViewer, report);
                    object data = report.GetDataSource();
                    if (data is DataSet)
                        report._frmViewer.DataSources = new DataSet[] { (DataSet)data };
                    if (show)
                        report._frmViewer.Show();
                }
            }
            isShown = report.OnExecutionFinished(show);
            return true;
        }

        internal string AdditionalFileNameArguments
        {
            get { return _additionalFileNameArguments; }
        }

        #endregion
    }
}
