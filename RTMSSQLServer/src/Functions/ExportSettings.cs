using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;

namespace RTMSSQLServer.Functions
{
    /// <summary>
    /// Exports what the viewer shows (the grid's rows, or the pivot's table) to a file of a format
    /// given by its extension: pdf, xls, xlsx, rtf, htm/html, mht, txt, csv or xml.
    /// </summary>
    public static class ExportSettings
    {
        /// <summary>
        /// With manageAutoWidth the columns are exported at their own widths, not fitted to the
        /// window. Returns the file written.
        /// </summary>
        public static string Export(GridView view, string path, string format, bool show, bool manageAutoWidth)
        {
            bool autoWidth = view.OptionsView.ColumnAutoWidth;
            if (manageAutoWidth)
                view.OptionsView.ColumnAutoWidth = false;
            try
            {
                return Export(view.GridControl, path, format, show);
            }
            finally
            {
                if (manageAutoWidth)
                    view.OptionsView.ColumnAutoWidth = autoWidth;
            }
        }

        public static string Export(PivotGridControl pivot, string path, string format, bool show, bool manageAutoWidth)
        {
            return Export(pivot, path, format, show);
        }

        /// <summary>
        /// An empty path writes a new file in the temporary folder; show opens the file written. A
        /// format with no extension (on screen) writes no file and gives an empty text.
        /// </summary>
        private static string Export(IComponent component, string path, string format, bool show)
        {
            string extension = (format ?? "").Trim().TrimStart('.').ToLowerInvariant();
            if (extension.Length == 0)
                return "";
            string file = string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension) : path;
            PrintableComponentLink link = new PrintableComponentLink();
            link.Component = component;
            switch (extension)
            {
                case "pdf": link.ExportToPdf(file); break;
                case "xls": link.ExportToXls(file); break;
                case "xlsx": link.ExportToXlsx(file); break;
                case "rtf": link.ExportToRtf(file); break;
                case "htm":
                case "html": link.ExportToHtml(file); break;
                case "mht": link.ExportToMht(file); break;
                case "txt": link.ExportToText(file); break;
                case "csv": link.ExportToCsv(file); break;
                case "xml":
                    System.Data.DataTable table = link.GetTable();
                    if (string.IsNullOrEmpty(table.TableName))
                        table.TableName = "Table";
                    table.WriteXml(file, System.Data.XmlWriteMode.WriteSchema);
                    break;
                default:
                    throw new NotSupportedException("There is no export to the format " + format + ".");
            }
            if (show)
                Process.Start(file);
            return file;
        }
    }
}
