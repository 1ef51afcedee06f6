using System;
using System.IO;
using System.Xml;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// Makes reports: an instance of the report type a definition names, from the report-type
    /// plug-ins in the program's folder, filled from the definition or from the store.
    /// </summary>
    public static class Report
    {
        /// <summary>
        /// The report the definition XML describes (its Type attribute names the report-type
        /// class); null when no plug-in provides that type.
        /// </summary>
        public static IRtReport Create(string reportXml, string password)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(reportXml);
            IRtReport report = CreateInstance(doc.DocumentElement.GetAttribute("Type"));
            if (report != null)
            {
                if (!string.IsNullOrEmpty(password))
                    report.Password = password;
                report.LoadFromXML(reportXml);
            }
            return report;
        }

        /// <summary>
        /// A new report of the report type with this full class name, found among the plug-ins.
        /// </summary>
        public static IRtReport CreateInstance(string reportType)
        {
            Plugins.AvailablePlugins.AvailablePlugin[] plugins = new Plugins.AvailablePlugins().FindPlugins("", typeof(IRtReport).Name, "*", ".dll");
            if (plugins == null)
                return null;
            foreach (Plugins.AvailablePlugins.AvailablePlugin plugin in plugins)
                if (string.Equals(plugin.ClassName, reportType, StringComparison.Ordinal))
                    return Plugins.AvailablePlugins.CreateInstance(plugin) as IRtReport;
            return null;
        }

        /// <summary>
        /// Reads the report with this ID from the store for the current user into report (count
        /// becomes 1); args[0] may be the container its parameters are shown in. False when the
        /// store has no such report or no plug-in provides its type.
        /// </summary>
        public static bool Load(int reportId, ref int count, ref ReportBase report, Modes mode, bool refresh, object[] args)
        {
            StoredReport stored = StoredReport.Read(reportId);
            if (stored == null)
                return false;
            ReportBase loaded = CreateInstance(stored.Type) as ReportBase;
            if (loaded == null)
                return false;
            stored.ApplyTo(loaded);
            loaded.ReportID = reportId;
            if (args != null && args.Length > 0 && args[0] is BFilter.BContainer)
                loaded.ShowParameters((BFilter.BContainer)args[0], true);
            report = loaded;
            count = 1;
            return true;
        }
    }
}
