using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// The report repository of the program: the report types the plug-ins provide, new reports of
    /// a type, reports read from and saved to the store, and the helpers the report wizard
    /// (frmReportData) uses on them.
    /// </summary>
    public static class RepozenveTro
    {
        /// <summary>
        /// The report types the plug-ins provide, with their tree icons.
        /// </summary>
        public class ReportDataCollection : List<IRtReportData>
        {
            public ImageList Images { get; } = new ImageList();
        }

        /// <summary>
        /// One report of each report type the plug-ins in the program's folder provide (filter: a
        /// report category to keep, or null for all).
        /// </summary>
        public static ReportDataCollection GetReportDataCollection(string filter)
        {
            ReportDataCollection collection = new ReportDataCollection();
            Plugins.AvailablePlugins.AvailablePlugin[] plugins = new Plugins.AvailablePlugins().FindPlugins("", typeof(IRtReport).Name, "*", ".dll");
            if (plugins == null)
                return collection;
            foreach (Plugins.AvailablePlugins.AvailablePlugin plugin in plugins) {
                IRtReportData data = Plugins.AvailablePlugins.CreateInstance(plugin) as IRtReportData;
                if (data == null || (filter != null && data.ReportTypeCategory != filter))
                    continue;
                collection.Add(data);
                IRtReport report = data as IRtReport;
                if (report != null && report.TreeIcon != null)
                    collection.Images.Images.Add(report.TreeIcon);
            }
            return collection;
        }

        /// <summary>
        /// A new report of the report type (its class name), named name when one is given.
        /// </summary>
        public static IRtReport CreateReport(string reportType, string name)
        {
            IRtReport report = Report.CreateInstance(reportType);
            if (report != null && !string.IsNullOrEmpty(name))
                report.ReportName = name;
            return report;
        }

        /// <summary>
        /// Reads the stored report with this ID, and the folder it is in.
        /// </summary>
        public static bool GetReport(int reportID, ref int parentID, ref IRtReport report, Modes mode, bool refresh, object[] args)
        {
            int count = 0;
            ReportBase loaded = null;
            if (!Report.Load(reportID, ref count, ref loaded, mode, refresh, args))
                return false;
            string name = "", type = "", description = "", path = "", data = "";
            int outputType = 0, permissions = 0;
            bool isActive = false;
            System.DateTime lastModified = System.DateTime.MinValue;
            User user = User.GetInstance();
            DBTraffic.ReportDataGet(reportID, user != null ? user.ID : 0, ref name, ref type, ref parentID, ref isActive,
                ref description, ref path, ref data, ref outputType, ref lastModified, ref permissions);
            report = loaded;
            return true;
        }

        /// <summary>
        /// The report a definition XML describes.
        /// </summary>
        public static bool GetReport(string reportXml, ref IRtReport report, string password)
        {
            report = Report.Create(reportXml, password);
            return report != null;
        }

        /// <summary>
        /// Saves the report's definition in the store, under the folder parentID, with the roles
        /// that may use it; returns its ID (0 when it was not saved).
        /// </summary>
        public static int SaveReport(int reportID, string reportName, string reportType, bool hasPath, string description, string xmlData, int defaultOutputFormat, int parentID, bool isActive, string path, string xmlPermissions)
        {
            return DBTraffic.ReportDataSave(reportID, reportName, reportType, hasPath, description, xmlData, defaultOutputFormat, parentID, isActive, path, xmlPermissions);
        }

        /// <summary>
        /// Compiles the report's source code in memory.
        /// </summary>
        public static void CompileSource(ref BSource.CodeNamespace sourceCode)
        {
            sourceCode.Compile(null, sourceCode.MainClassName);
        }

        /// <summary>
        /// The report and its data sources use this connection.
        /// </summary>
        public static void UpdateConnection(BDataManager.ConnectionData connection, IRtReport report)
        {
            report.Connection = connection;
            if (report.DataSources != null) {
                foreach (BDataManager.Command command in report.DataSources)
                    command.Connection = connection;
            }
        }

        /// <summary>
        /// Removes the formula of a formula control: it keeps no value.
        /// </summary>
        public static void ClearFormula(object owner, ElleNex.IFormulaControl formulaControl)
        {
            formulaControl.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.NoValue);
        }

        /// <summary>
        /// The roles and their rights on the report.
        /// </summary>
        public static DataTable GetReportRoles(int reportID)
        {
            return DBTraffic.ReportPermissionsGet(reportID);
        }
    }
}
