using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BReport;
using DalviRex;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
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
            report.ReportName = "Sales " + Guid.NewGuid().ToString("N");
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

        /// <summary>The e-mail dialog filled in (recipient, subject) and finished.</summary>
        private static EmailData EmailDialog(string to, string subject)
        {
            using (frmDIEmail dialog = new frmDIEmail { Data = new EmailData() })
            {
                dialog.Show();
                Application.DoEvents();
                BEmailData options = Field<BEmailData>(dialog, "MailDeliveryOptionsDataSource");
                Field<BTextBox>(options, "txtTo").Text = to;
                Field<BTextBox>(options, "txtSubject").Text = subject;
                DevExpress.XtraWizard.WizardControl wizard = Field<DevExpress.XtraWizard.WizardControl>(dialog, "DIWizbrd_Email");
                wizard.SelectedPageIndex = wizard.Pages.Count - 1;
                ElleNexDeliveryTests.FindButton(wizard, "Finish").PerformClick();
                return dialog.Data;
            }
        }

        [Fact]
        public void AnEmailDeliverySendsTheRunAsAnAttachmentThroughTheMailServerOfTheSettings()
        {
            ZalriLor.OutputFormat text = ReportBase.GetOutputFormat(report.AvailableOutputFormats, 107);
            EmailData data = EmailDialog("ann@example.org", "Sales North");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A new store, its mail server this machine's listener.
            using (new SettingsTests())
            {
                SettingsTests.SaveMailSettings("127.0.0.1", port);
                string received = null;
                Thread server = new Thread(() => received = SettingsTests.ReceiveOneMail(listener));
                server.Start();

                report.ProcessDelivery(text, data);
                Assert.True(server.Join(10000));
                Assert.Contains("To: ann@example.org", received);
                Assert.Contains("Subject: Sales North", received);
                Assert.Contains("filename=\"" + Path.GetFileName(report.OutputFileName) + "\"", received);
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(report.OutputFileName)), received);

                // With no server listening, the delivery fails.
                listener.Stop();
                Assert.Throws<System.Net.Mail.SmtpException>(() => report.ProcessDelivery(text, data));
                File.Delete(report.OutputFileName);
            }
        }

        /// <summary>Acts on the dialog of type T once what runs next shows it (modally).</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>The site box's button: the connection dialog, given the address, closed with OK.</summary>
        private static string ConnectTo(frmDISharePoint dialog, string address)
        {
            WhenShown<frmConnection>(connection =>
            {
                Field<TextEdit>(Field<Connect>(connection, "connect"), "edServer").Text = address;
                Field<Button>(connection, "btnOK").PerformClick();
            });
            ButtonEdit site = Field<ButtonEdit>(dialog, "txtSiteConn");
            site.PerformClick(site.Properties.Buttons[0]);
            return site.Text;
        }

        [Fact]
        public void TheConnectionTestOfTheSiteDialogReportsALocalSiteAsReached()
        {
            string site = Path.Combine(dir, "site");
            Directory.CreateDirectory(site);
            bool? reached = null;
            using (frmConnection dialog = new frmConnection { SharePointData = new SharePointFileData() })
            {
                dialog.Show();
                Application.DoEvents();
                Connect connect = Field<Connect>(dialog, "connect");
                connect.ConnectionTest += success => reached = success;
                Field<TextEdit>(connect, "edServer").Text = site;
                // A message (the site not reached) is closed, so the test goes on.
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    closer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) box.Close(); };
                    closer.Start();
                    Field<SimpleButton>(connect, "cmdConnect").PerformClick();
                }
            }
            Assert.True(reached);
        }

        [Fact]
        public void ASharePointDeliveryUploadsTheRunIntoAPickedFolderOfALocalSite()
        {
            string site = Path.Combine(dir, "site");
            Directory.CreateDirectory(Path.Combine(site, "Reports", "Monthly"));
            SharePointFileData data;
            using (frmDISharePoint dialog = new frmDISharePoint { DeliveryListParentType = DeliveryListParentTypes.Report })
            {
                dialog.Show();
                Application.DoEvents();
                // A site that is not local can't be reached: it is not kept.
                Assert.Equal("", ConnectTo(dialog, "http://sharepoint.example.org/sites/reports"));
                Assert.Equal(site, ConnectTo(dialog, site));

                // The picker lists the site's lists and their folders; Monthly is picked.
                object[] lists = null;
                WhenShown<frmSharepointFolder>(picker =>
                {
                    TreeList tree = Field<TreeList>(picker, "tvwSelect");
                    lists = tree.Nodes.Select(n => n.GetValue(0)).ToArray();
                    tree.FocusedNode = tree.FindNodeByFieldValue("Key", "/Reports/Monthly");
                    Field<SimpleButton>(picker, tree.FocusedNode == null ? "btnCancel" : "btnConfirm").PerformClick();
                });
                Field<SimpleButton>(dialog, "btnRefresh").PerformClick();
                Assert.Equal(new object[] { "Reports" }, lists);
                Field<TextEdit>(dialog, "txtDeliveryName").Text = "Sales upload";
                Field<BTextBox>(dialog, "txtFilename").Text = "Sales North.txt";
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                data = dialog.SharePointData;
            }

            report.ProcessDelivery(ReportBase.GetOutputFormat(report.AvailableOutputFormats, 107), data);
            Assert.Equal(File.ReadAllLines(report.OutputFileName), File.ReadAllLines(Path.Combine(site, "Reports", "Monthly", "Sales North.txt")));
            // Uploaded once more (no compression set), the upload's outcome is the result.
            File.Delete(Path.Combine(site, "Reports", "Monthly", "Sales North.txt"));
            string uploaded;
            Assert.True(BReport.Extensions.UploadFile(data, null, report.OutputFileName, false, null, out uploaded));
            Assert.True(File.Exists(Path.Combine(site, "Reports", "Monthly", "Sales North.txt")));
            File.Delete(report.OutputFileName);
        }
    }
}
