using System;
using System.IO;
using System.Linq;
using System.Net;
using BReport;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RTReportingServices2008;
using Xunit;

namespace Tests
{
    public class ReportingServicesReportTests
    {
        [Fact]
        public void TheReportingServicesTypeListsTheServersReportsAndPointsItsViewerAtTheChosenOne()
        {
            string server = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(server, "Sales"));
            Directory.CreateDirectory(Path.Combine(server, "Empty"));
            File.WriteAllText(Path.Combine(server, "Sales", "Monthly.rdl"), "<Report/>");
            File.WriteAllText(Path.Combine(server, "Sales", "Daily.rdl"), "<Report/>");
            File.WriteAllText(Path.Combine(server, "Staff.rdl"), "<Report/>");

            ReportBase report = BReport.Report.CreateInstance("RTReportingServices2008.Report") as ReportBase;
            Assert.NotNull(report);
            report.AdditionalData = ReportBase.CreateCaptionReportAddress();
            ReportBase.SetDatabaseServer(report.AdditionalData, server + "/", "");

            TreeList tree = new TreeList();
            tree.Columns.AddRange(new[] { new TreeListColumn { FieldName = "Text", Visible = true }, new TreeListColumn { FieldName = "Type" } });
            Assert.True(tree.Prepare(ReportBase.GetServerAddress(ReportBase.GetServerAddress(report.AdditionalData)), "", "", null));

            // Folders come from the reports' paths: the empty folder is not listed.
            Assert.Equal(new[] { "Sales", "Staff" }, tree.Nodes.Select(n => (string)n.GetValue("Text")).OrderBy(t => t).ToArray());
            var sales = tree.Nodes.Single(n => (string)n.GetValue("Text") == "Sales");
            Assert.Equal(0, sales.GetValue("Type"));
            Assert.Equal(new[] { "/Sales/Daily", "/Sales/Monthly" }, sales.Nodes.Select(n => (string)n.Tag).OrderBy(t => t).ToArray());

            ReportBase.SetReportPath(report.AdditionalData, "/Sales/Monthly", "");
            Assert.Equal(ZalriLor.Results.Success, report.Execute(0, false));
            var viewer = report.Viewer.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single();
            Assert.Equal("/Sales/Monthly", viewer.ServerReport.ReportPath);

            ReportBase copy = BReport.Report.Create(report.GetXML(), "") as ReportBase;
            Assert.Equal("/Sales/Monthly", ReportBase.GetReportPath(copy.AdditionalData));
            Directory.Delete(server, true);
        }

        [Fact]
        public void AServerAddressThatIsNoCatalogFolderCannotBeReached()
        {
            TreeList tree = new TreeList();
            Assert.Throws<WebException>(() => tree.Prepare("http://reports.invalid/ReportServer", "ann", "pw", "corp"));
        }
    }
}
