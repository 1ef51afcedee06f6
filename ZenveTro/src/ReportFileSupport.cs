using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BReport;
using BReport.Interfaces;
using RTShared.RTDataSets;

namespace ZenveTro
{
    /// <summary>
    /// Report files: a report definition (its XML) kept in a file.
    /// </summary>
    internal static class RTDataManager
    {
        /// <summary>
        /// The report the file defines; null when there is no such file or no plug-in provides
        /// its report type.
        /// </summary>
        public static IRtReportData ReadReport(string fileName)
        {
            string content = string.Empty;
            if (!File.Exists(fileName) || !ImportSupport.ReadFile(fileName, ref content))
                return null;
            return BReport.Report.Create(content, "");
        }
    }

    /// <summary>
    /// Reads report files into the store.
    /// </summary>
    internal static class ImportSupport
    {
        public static bool ReadFile(string fileName, ref string content)
        {
            content = File.ReadAllText(fileName);
            return true;
        }

        /// <summary>
        /// Saves the definition in the file as the definition of the report with this ID, which
        /// keeps its name, folder and other settings.
        /// </summary>
        public static bool Import(int reportId, string fileName)
        {
            string content = string.Empty;
            if (!ReadFile(fileName, ref content))
                return false;
            StoredReport stored = StoredReport.Read(reportId);
            if (stored == null)
                return false;
            return DBTraffic.ReportDataSave(reportId, stored.Name, stored.Type, !string.IsNullOrEmpty(stored.Path), stored.Description, content, stored.OutputType, stored.ParentID, stored.IsActive, stored.Path, "") > 0;
        }
    }

    /// <summary>
    /// Writes a list the user sees to a file the user chooses.
    /// </summary>
    internal static class ExportSupport
    {
        /// <summary>
        /// The rows of the view, as XML with their schema; false when the user chose no file.
        /// </summary>
        public static bool Export(DataView view)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = "xml";
                dlg.Filter = "XML files|*.xml|All files|*.*";
                dlg.OverwritePrompt = true;
                if (dlg.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dlg.FileName))
                    return false;
                view.ToTable().WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);
                return true;
            }
        }
    }

    /// <summary>
    /// The query results the data layer keeps (BDataDrawer.Data).
    /// </summary>
    internal static class CacheManager
    {
        public static void Clear()
        {
            BDataDrawer.Data.GetInstance(60).ClearItems();
        }
    }

    internal static class ProductAccess
    {
        /// <summary>
        /// True for an activity that another user started: it is below the signed-in user's view.
        /// </summary>
        public static bool IsBelowView(dsMiscData.ActivityDataRow row)
        {
            return !Equals(row["UserName"], Session.CurrentUser.LoginName);
        }
    }
}
