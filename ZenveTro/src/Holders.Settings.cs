using System.Collections.Generic;
using App.Singletons;
using BReport.Interfaces;

namespace ZenveTro
{
    // The numbered holders the licence import calls (frmLicenseImport.cs): each does what its name and call sites say.

    internal static partial class SingletonHolder298 { public static LicenseManager GetCurrent() { return LicenseManager.GetCurrent(); } }
    internal static partial class SingletonHolder264 { public static string GetOrganizationName(LicenseManager license) { return license.Organization; } }

    /// <summary>The report-type plug-ins in the given folder (the program's folder for null).</summary>
    internal static class SingletonHolder400
    {
        public static Plugins.AvailablePlugins.AvailablePlugin[] Create(string folder)
        {
            return new Plugins.AvailablePlugins().FindPlugins(folder ?? "", typeof(IRtReport).Name, "*", ".dll");
        }
    }

    /// <summary>One report of each report type the plug-ins offer.</summary>
    internal static class SingletonHolder366
    {
        public static List<IRtReportData> GetReports(Plugins.AvailablePlugins.AvailablePlugin[] plugins)
        {
            List<IRtReportData> reports = new List<IRtReportData>();
            foreach (Plugins.AvailablePlugins.AvailablePlugin plugin in plugins)
            {
                IRtReport report = Plugins.AvailablePlugins.CreateInstance(plugin) as IRtReport;
                if (report != null)
                    reports.Add(report);
            }
            return reports;
        }
    }
}
