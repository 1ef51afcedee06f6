// Stand-in for DevExpress XtraPrinting, written for this project from its callers (RTMSSQLServer: frmViewer.Designer.cs and
// the export of its grid and pivot); not the vendor's code. A link prints its component (a grid: the rows of its data
// source; a pivot: its summary table) to a file: an HTML/MHT table, tab- or comma-separated text, RTF lines, a plain
// PDF page of text lines, an Excel 2003 XML sheet (xls) or a minimal Office Open XML workbook (xlsx). The preview is
// that HTML shown in a window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

namespace DevExpress.XtraPrinting
{
    public class LinkCollection : List<object>
    {
        public void AddRange(object[] links) { base.AddRange(links); }
    }

    public class PrintingSystem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public PrintingSystem() { }
        public PrintingSystem(IContainer container) { container?.Add(this); }
        public LinkCollection Links { get; } = new LinkCollection();
    }

    public class PrintableComponentLink : Component
    {
        public PrintableComponentLink() { }
        public PrintableComponentLink(IContainer container) { container?.Add(this); }
        public IComponent Component { get; set; }
        public DevExpress.Utils.ImageCollection ImageCollection { get; } = new DevExpress.Utils.ImageCollection();
        public PrintingSystem PrintingSystem { get; set; }
        public PrintingSystem PrintingSystemBase { get => PrintingSystem; set => PrintingSystem = value; }

        /// <summary>The rows the component shows.</summary>
        public DataTable GetTable()
        {
            if (Component is PivotGridControl pivot) return pivot.CreateSummaryDataSource();
            if (Component is DataGridView grid && grid.DataSource != null)
            {
                object list = ListBindingHelper.GetList(grid.DataSource, grid.DataMember);
                if (list is DataView view) return view.ToTable();
                if (list is DataTable table) return table;
            }
            return new DataTable();
        }

        public void ShowPreview()
        {
            using (Form form = new Form { Text = "Preview", Width = 800, Height = 600 })
            {
                form.Controls.Add(new WebBrowser { Dock = DockStyle.Fill, DocumentText = Html(GetTable()) });
                form.ShowDialog();
            }
        }

        public void ExportToHtml(string path) => File.WriteAllText(path, Html(GetTable()), Encoding.UTF8);
        public void ExportToMht(string path) => File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n" + Html(GetTable()), Encoding.UTF8);
        public void ExportToText(string path) => File.WriteAllLines(path, Lines(GetTable(), "\t", false), Encoding.UTF8);
        public void ExportToCsv(string path) => File.WriteAllLines(path, Lines(GetTable(), ",", true), Encoding.UTF8);

        public void ExportToRtf(string path)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs18 ");
            foreach (string line in Lines(GetTable(), "\t", false))
                rtf.Append(string.Concat(line.Select(c => c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (int)c + "?" : c == '\t' ? "\\tab " : c.ToString()))).Append(@"\par ");
            File.WriteAllText(path, rtf.Append("}").ToString(), Encoding.ASCII);
        }

        /// <summary>One page (or more) of text lines in Courier.</summary>
        public void ExportToPdf(string path)
        {
            List<string> lines = Lines(GetTable(), "  ", false).ToList();
            List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            List<int> pages = new List<int>();
            for (int start = 0; start == 0 || start < lines.Count; start += 60)
            {
                StringBuilder content = new StringBuilder("BT /F1 9 Tf 11 TL 30 810 Td\n");
                foreach (string line in lines.Skip(start).Take(60))
                    content.Append("(").Append(new string(line.Select(c => c > 126 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                pages.Add(objects.Count);
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select(p => p + " 0 R")) + "] /Count " + pages.Count + " >>";
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++) { offsets.Add(pdf.Length); pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n"); }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("0000000000")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }

        /// <summary>An Excel 2003 XML spreadsheet.</summary>
        public void ExportToXls(string path)
        {
            DataTable t = GetTable();
            StringBuilder x = new StringBuilder("<?xml version=\"1.0\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>");
            foreach (string[] row in Rows(t))
                x.Append("<Row>").Append(string.Concat(row.Select(c => "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(c) + "</Data></Cell>"))).Append("</Row>");
            File.WriteAllText(path, x.Append("</Table></Worksheet></Workbook>").ToString(), Encoding.UTF8);
        }

        /// <summary>A workbook of one sheet with the cells as inline text.</summary>
        public void ExportToXlsx(string path)
        {
            DataTable t = GetTable();
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            foreach (string[] row in Rows(t))
                sheet.Append("<row>").Append(string.Concat(row.Select(c => "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(c) + "</t></is></c>"))).Append("</row>");
            sheet.Append("</sheetData></worksheet>");
            if (File.Exists(path)) File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Add(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Add(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Add(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        static void Add(ZipArchive zip, string name, string text)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) w.Write(text);
        }

        static IEnumerable<string[]> Rows(DataTable t)
        {
            yield return t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            foreach (DataRow r in t.Rows) yield return r.ItemArray.Select(v => Convert.ToString(v)).ToArray();
        }

        static IEnumerable<string> Lines(DataTable t, string separator, bool quote) =>
            Rows(t).Select(r => string.Join(separator, r.Select(c => quote && (c.Contains(separator) || c.Contains("\"")) ? "\"" + c.Replace("\"", "\"\"") + "\"" : c)));

        static string Html(DataTable t)
        {
            StringBuilder h = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">");
            bool header = true;
            foreach (string[] row in Rows(t))
            {
                string cell = header ? "th" : "td";
                h.Append("<tr>").Append(string.Concat(row.Select(c => "<" + cell + ">" + SecurityElement.Escape(c) + "</" + cell + ">"))).Append("</tr>");
                header = false;
            }
            return h.Append("</table></body></html>").ToString();
        }
    }
}
