using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BReport;
using DevExpress.XtraEditors;
using ElleNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The deliveries of a run of the SQL query report: each filled in through its own dialog, then
    /// the report's output handed to it.
    /// </summary>
    public class DeliveryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "delivery-" + Guid.NewGuid().ToString("N"));
        private readonly ReportBase report;

        public DeliveryTests()
        {
            Directory.CreateDirectory(dir);
            report = SqlQueryReportTests.SalesReport(Path.Combine(dir, "sales.db"));
            report.Parameters["region"].Value = "North";
            report.CacheGet(true);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>The local-file dialog filled in (delivery name, file name, folder, text format) and closed with OK; null when it stays open.</summary>
        private LocalFileData LocalFileDialog(string name, string fileName, string folder)
        {
            LocalFileData data = new LocalFileData();
            using (frmDILocalFile dialog = new frmDILocalFile { DeliveryListParentType = DeliveryListParentTypes.Report, Data = data, ParentDataSource = new DeliveryList() })
            {
                dialog.FileType = DeliveryFileTypes.LocalNetworkFile;
                dialog.AvailableOutputFormats = report.AvailableOutputFormats;
                dialog.Show();
                Application.DoEvents();
                BOutputFileData panel = Field<BOutputFileData>(dialog, "oBFileData1");
                Field<TextEdit>(dialog, "tbPath").Text = name;
                Field<BTextBox>(panel, "txtFileName").Text = fileName;
                Field<BTextBox>(panel, "txtFormulaForFileName").Text = folder;
                ComboBoxEdit formats = Field<ComboBoxEdit>(panel, "cboOutputFormats");
                formats.SelectedItem = formats.Properties.Items.Cast<Col.BListItem>().Single(i => Convert.ToInt32(i.Value) == 107);
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
                return dialog.DialogResult == DialogResult.OK ? data : null;
            }
        }

        [Fact]
        public void ALocalFileDeliveryWritesTheRunIntoTheChosenFolderUnderItsName()
        {
            // An empty delivery name keeps the dialog open.
            Assert.Null(LocalFileDialog("", "Sales North", dir));

            LocalFileData data = LocalFileDialog("Sales file", "Sales North", dir);
            ZalriLor.OutputFormat format = ReportBase.GetOutputFormat(report.AvailableOutputFormats, data.FileFormatSubType);

            Assert.True(report.CreateFile(format, data));
            Assert.Equal(Path.Combine(dir, "Sales North.txt"), report.OutputFileName);
            Assert.Equal(new[] { "Region\tAmount", "North\t5", "North\t10" }, File.ReadAllLines(report.OutputFileName));
        }
    }
}
