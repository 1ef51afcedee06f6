using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// The viewer a report of a report type is shown with; the report types are the plug-ins in
    /// the program's folder.
    /// </summary>
    public static class ReportViewers
    {
        /// <summary>
        /// The report's display mode when it names one, else the user's view mode, else 1 (the
        /// report type's own viewer). 0, with the report type in errDescription, when no plug-in
        /// provides the report type.
        /// </summary>
        public static int GetViewerType(string reportType, int objectId, int viewMode, int displayMode, int ownerId, int scheduleId, ref string errDescription)
        {
            Plugins.AvailablePlugins.AvailablePlugin[] plugins = new Plugins.AvailablePlugins().FindPlugins("", typeof(IRtReport).Name, "*", ".dll");
            if (plugins != null)
                foreach (Plugins.AvailablePlugins.AvailablePlugin plugin in plugins)
                    if (plugin.ClassName == reportType)
                        return displayMode > 0 ? displayMode : viewMode > 0 ? viewMode : 1;
            errDescription = reportType;
            return 0;
        }
    }
}
