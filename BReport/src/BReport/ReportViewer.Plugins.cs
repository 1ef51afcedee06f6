using System;
using System.Data;
using System.IO;
using ZalriLor;

namespace BReport
{
    /// <summary>
    /// What the report-type plug-ins take from the viewer base: the report a viewer belongs to, the
    /// data it shows, and the export of what it shows to a file.
    /// </summary>
    public partial class ReportViewer
    {
        /// <summary>The report this viewer shows.</summary>
        public ReportBase _ReportParent;

        private string _additionalFileNameArguments = "";

        /// <summary>The button or item that started the run shown.</summary>
        public object SourceButton { get; set; }

        /// <summary>The result data shown (what SetData was given).</summary>
        public DataSet[] DataSources
        {
            get { return Data; }
            set { SetData(value); }
        }

        public static void SetReportParent(ReportViewer viewer, ReportBase report)
        {
            viewer._ReportParent = report;
            viewer.Report = report;
        }

        /// <summary>Text added to the names of the files exported from this viewer.</summary>
        public bool SetAdditionalFileNameArguments(string arguments)
        {
            _additionalFileNameArguments = arguments ?? "";
            return true;
        }

        /// <summary>True when a run in this format gives a file (which can then be opened).</summary>
        public static bool IsPreview(OutputFormat format)
        {
            return format != null && format.IsFile;
        }

        /// <summary>
        /// Exports what the viewer shows (its data in the report's default layout) to a file with
        /// this extension: the file path given (a delivery's file name), or in the folder given (the
        /// temporary folder when it is empty) a file named after the report. Returns the file
        /// written, or an empty text when nothing was written.
        /// </summary>
        public static string ExportFile(ReportViewer viewer, string path, string extension, bool show, bool manageAutoWidth)
        {
            string file;
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path) && Path.HasExtension(path))
            {
                file = path;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            }
            else
            {
                string folder = string.IsNullOrEmpty(path) ? Path.GetTempPath() : path;
                Directory.CreateDirectory(folder);
                string name = viewer._ReportParent == null || string.IsNullOrEmpty(viewer._ReportParent.ReportName) ? "Report" : viewer._ReportParent.ReportName;
                foreach (char c in Path.GetInvalidFileNameChars())
                    name = name.Replace(c, '_');
                file = Path.Combine(folder, name + viewer._additionalFileNameArguments + "." + (extension ?? "").TrimStart('.'));
            }
            viewer.LayoutLoad("");
            return viewer.ExportTo(file, extension, show, manageAutoWidth) ?? "";
        }

        /// <summary>Runs the viewer's report again in this format (the viewer's own refresh).</summary>
        public Results ProcessReport(object source, int format, bool show)
        {
            SourceButton = source;
            return _ReportParent == null ? Results.Unknown : _ReportParent.Execute(format, show);
        }
    }
}
