using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Singletons;
using BReport;
using Col;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZenveTro;

namespace Tests
{
    /// <summary>
    /// The settings dialog and the dialogs it opens (frmSettings, frmDatabase, frmLicenseImport,
    /// frmRole, frmUser) on a new local store.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
        private readonly string connection;

        public SettingsTests()
        {
            connection = "Data Source=" + Path.Combine(dir, "RTDB.sdf");
            OpenStore(connection);
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>Opens the store file anew, as the program does at its start.</summary>
        private static BSQLCE.LicenseDatabase OpenStore(string connection)
        {
            BSQLCE.LicenseDatabase db = new BSQLCE.LicenseDatabase();
            db.SetConnectionString(connection);
            DatabaseContext.Init(db, connection);
            DBTraffic.Init(db);
            return db;
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object form, string name, params object[] args)
        {
            MethodInfo method = form.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(form, args);
        }

        private static void SetText(object form, string name, string text)
        {
            ((Control)Field(form, name)).Text = text;
        }

        /// <summary>The e-mail page of the settings dialog filled in and saved, as OK saves it.</summary>
        internal static void SaveMailSettings(string server, int port)
        {
            using (frmSettings frm = new frmSettings())
            {
                Call(frm, "GetFormValues");
                SetText(frm, "popupSMTPname", server);
                ((DevExpress.XtraEditors.SpinEdit)Field(frm, "popupPortno")).Value = port;
                SetText(frm, "popupDisplayname", "Reports");
                SetText(frm, "popupUsername", "reports@localhost");
                SetText(frm, "popupPassword", "secret");
                SetText(frm, "popupPasswordConfirm", "secret");
                Assert.True((bool)Call(frm, "SaveSettings"));
            }
        }

        [Fact]
        public void ASettingSavedInTheDialogIsReadBackFromTheStoreOpenedAnew()
        {
            SaveMailSettings("127.0.0.1", 2525);

            OpenStore(connection);
            using (frmSettings frm = new frmSettings())
            {
                Call(frm, "GetFormValues");
                Assert.Equal("127.0.0.1", ((Control)Field(frm, "popupSMTPname")).Text);
                Assert.Equal(2525m, ((DevExpress.XtraEditors.SpinEdit)Field(frm, "popupPortno")).Value);
                Assert.Equal("secret", ((Control)Field(frm, "popupPassword")).Text);
            }
        }

        /// <summary>A mail server on this machine that takes one mail and hands back its text.</summary>
        internal static string ReceiveOneMail(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                StringBuilder mail = new StringBuilder();
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            mail.AppendLine(line);
                        writer.WriteLine("250 taken");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
                return mail.ToString();
            }
        }

        [Fact]
        public void TheTestMailGoesToTheServerTheSettingsName()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                SaveMailSettings("127.0.0.1", port);
                string received = null;
                Thread server = new Thread(() => received = ReceiveOneMail(listener));
                server.Start();

                // What the e-mail page's test button sends, with the stored settings.
                EmailServerSettings mail = AppSettings.GetInstance().Email;
                Assert.True(BEmail.EmailSender.Send(mail.DisplayName.Value, mail.ServerName.Value, Convert.ToInt32(mail.Port.Value), false, "", "", mail.UserName.Value,
                    "Test email", "This is a test email.", false, "", mail.UserName.Value, "", "", System.Net.Mail.MailPriority.Normal, "", "", BEmail.Action.None));
                Assert.True(server.Join(10000));
                Assert.Contains("Subject: Test email", received);
                Assert.Contains("This is a test email.", received);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AMadeUpLicenceTextIsRefusedAndNothingIsStored()
        {
            using (frmLicenseImport frm = new frmLicenseImport())
            {
                SetText(frm, "txtOrganizationName", "Example Ltd");
                SetText(frm, "txtLicenseFile", "<License Organization='Example Ltd' Type='Standart' Users='50' />");
                Call(frm, "BtOK_Click", null, EventArgs.Empty);

                Assert.Equal(DialogResult.None, frm.DialogResult);
                Assert.True(((DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider)Field(frm, "dxErrorProvider")).HasErrors);
            }
            Assert.False(LicenseManager.Instance.ImportLicense("<License Organization='Example Ltd' />", null, "Example Ltd", true, null));
            Assert.Equal(0, DatabaseContext.GetDatabase().LicenseDataGet().Tables[0].Rows.Count);
            Assert.Equal(ZenveTro.Licenses.LicenseTypes.FreeNotRegistered, LicenseManager.Load("").LicenseType);
        }

        [Fact]
        public void AServerThatCantBeReachedIsNotTakenAsTheDatabase()
        {
            using (frmDatabase frm = new frmDatabase())
            {
                BDataManager.ConnectionData local = DatabaseContext.GetStoreConnection();
                frm.LocalDatabase = true;
                frm.Connection = local;
                Call(frm, "fillData");
                ((DevExpress.XtraEditors.ComboBoxEdit)Field(frm, "cboUsernameType")).SelectedIndex = 1;
                ((BConnectionData)Field(frm, "bConnectionData")).ConnectionData = new BDataManager.ConnectionData("Data Source=127.0.0.1,1;Initial Catalog=RTag;User ID=sa;Password=x;Connect Timeout=2");

                Assert.False((bool)Call(frm, "saveData"));
                Assert.True(frm.LocalDatabase);
                Assert.Same(local, frm.Connection);
            }
        }

        /// <summary>Adds users in the settings over and over, closing the user dialog and the message boxes over it, none disposed;
        /// a form laid out later by another thread (the finalizer's) leaves a file next to the store.</summary>
        private static void AddUsersOverAndOver()
        {
            string connection = (string)AppDomain.CurrentDomain.GetData("connection");
            int ui = Thread.CurrentThread.ManagedThreadId;
            OpenStore(connection);
            using (frmSettings frm = new frmSettings())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        f.Layout += (o, a) => { if (Thread.CurrentThread.ManagedThreadId != ui) File.WriteAllText(connection.Substring(12) + ".finalized", ""); };
                        f.Close();
                    }
                };
                timer.Start();
                for (int i = 0; i < 10; i++)
                    Call(frm, "EditUser", true);
            }
        }

        [Fact]
        public void AddingUsersOverAndOverLeavesNoDialogForTheFinalizerToLayOut()
        {
            // Mono's finalizer of an undisposed form lays its owner out, whose fonts may be finalized already: the GDI+ error
            // ends the program (the test host lets it pass). At exit all is finalized: an unloaded domain of its own stands for it.
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("connection", connection);
            domain.DoCallBack(AddUsersOverAndOver);
            AppDomain.Unload(domain);
            Assert.False(File.Exists(Path.Combine(dir, "RTDB.sdf.finalized")));
        }

        /// <summary>Answers the dialogs the settings open: the database dialog picks the local store, a question gets Yes,
        /// other dialogs are closed; their types are kept.</summary>
        private static List<string> AnswerDialogs(System.Windows.Forms.Timer timer)
        {
            var seen = new List<string>();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(f.GetType().Name);
                    if (f is frmDatabase)
                    {
                        ((DevExpress.XtraEditors.ComboBoxEdit)Field(f, "cboUsernameType")).SelectedIndex = 0;
                        ((Button)Field(f, "cmdOK")).PerformClick();
                    }
                    else
                    {
                        f.DialogResult = DialogResult.Yes;
                        f.Close();
                    }
                }
            };
            timer.Start();
            return seen;
        }

        [Fact]
        public void ThePowerUserPanelIsReachedFromTheTreeAndItsButtonOpensTheDomainUser()
        {
            using (frmSettings frm = new frmSettings())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                List<string> seen = AnswerDialogs(timer);
                frm.Show();
                Application.DoEvents();
                TreeList tree = (TreeList)Field(frm, "treeMenu");
                tree.SetFocusedNode(tree.FindNodeByFieldValue(tree.Columns[0].FieldName, "Power User"));
                Assert.True(((Control)Field(frm, "popupPowerUser")).Visible);
                ((Button)Field(frm, "btnTestPowerUser")).PerformClick();
                Assert.Contains("frmDomainUser", seen);
            }
        }

        [Fact]
        public void GoingBackToTheLocalStoreFromOneThatFailsIsWhatTheNextStartOpens()
        {
            ZenveTro.Properties.Settings settings = ZenveTro.Properties.Settings.Default;
            settings.LocalDatabase = false;
            settings.ServerConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=RTag;User ID=sa;Password=x;Connect Timeout=2";
            settings.Save();
            try
            {
                // The start opens the store the settings name, which fails.
                ZenveTro.Program.Start();
                using (frmSettings frm = new frmSettings())
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    List<string> seen = AnswerDialogs(timer);
                    frm.Show();
                    Application.DoEvents();
                    Call(frm, "popupDatabaseLocation_ButtonClick", null, null);
                    Assert.Contains("frmDatabase", seen);
                    Assert.Equal(frmSettings.SettingsResults.NeedRestart, frm.SettingsResult);
                }
                settings.Reload();
                Assert.True(settings.LocalDatabase);
            }
            finally
            {
                settings.LocalDatabase = true;
                settings.ServerConnectionString = "";
                settings.Save();
            }
        }

        private static TreeListNode NodeOf(TreeList tree, FixedPermissions permission)
        {
            return tree.FindNodeByFieldValue("tcFuncId", (int)permission);
        }

        [Fact]
        public void TheRoleDialogMapsTheTreeToPermissionsAndRefusesAnEmptyName()
        {
            using (frmRole frm = new frmRole())
            {
                TreeList tree = (TreeList)Field(frm, "treeListPermissions");
                Call(frm, "LoadPermitionToTree");
                NodeOf(tree, FixedPermissions.Supplier_Add).CheckState = CheckState.Checked;
                NodeOf(tree, FixedPermissions.Customer_Edit).CheckState = CheckState.Unchecked;

                Role role = new Role();
                object[] args = { tree.Nodes, role };
                Call(frm, "MappingToRole", args);
                Assert.Equal(2, role.Count);
                Assert.Equal(PermissionValueList.Allowed, role.GetValue(FixedPermissions.Supplier_Add));
                Assert.Equal(PermissionValueList.NotAllowed, role.GetValue(FixedPermissions.Customer_Edit));
                Assert.False(role.Contains(FixedPermissions.Stock_Add));

                SetText(frm, "txtRoleName", "  ");
                Call(frm, "btnSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.None, frm.DialogResult);
            }
        }

        [Fact]
        public void TheRoleDialogShowsTheStoredPermissionsAndMapsThemBack()
        {
            Role stored = new Role();
            stored.Add(new PermissionValue { Type = FixedPermissions.Supplier_Add, Value = PermissionValueList.Allow });
            stored.Add(new PermissionValue { Type = FixedPermissions.Customer_Edit, Value = PermissionValueList.Deny });
            using (frmRole frm = new frmRole())
            {
                // As frmRole_Load does: the tree first, then the role's values.
                TreeList tree = (TreeList)Field(frm, "treeListPermissions");
                Call(frm, "LoadPermitionToTree");
                Call(frm, "LoadValueForControl", tree.Nodes, stored);
                Assert.Equal(CheckState.Checked, NodeOf(tree, FixedPermissions.Supplier_Add).CheckState);

                Role role = new Role();
                Call(frm, "MappingToRole", new object[] { tree.Nodes, role });
                Assert.Equal(2, role.Count);
                Assert.Equal(PermissionValueList.Allowed, role.GetValue(FixedPermissions.Supplier_Add));
                Assert.Equal(PermissionValueList.NotAllowed, role.GetValue(FixedPermissions.Customer_Edit));
            }
        }

        [Fact]
        public void AUserIsSavedWithARoleAndShownWithIt()
        {
            int roleID;
            DatabaseContext.GetDatabase().GetJobsCount();
            using (SqlCeConnection cn = new SqlCeConnection(connection))
            {
                // Roles come to the store through RoleSave, whose statement is hidden; one is put there directly.
                cn.Open();
                roleID = Convert.ToInt32(new SqlCeCommand("INSERT INTO Roles (RoleName) VALUES ('Editors'); SELECT last_insert_rowid()", cn).ExecuteScalar());
            }
            using (frmUser frm = new frmUser())
            {
                SetText(frm, "txtFirstName", "Ann");
                SetText(frm, "txtLogin", "ann");
                SetText(frm, "txtPassword", "pw");
                SetText(frm, "txtPasswordConfirm", "pw");
                ((CheckedListBox)Field(frm, "lstRoles")).Items.Add(new BListItem("Editors", roleID), true);
                Assert.True((bool)Call(frm, "SaveUser"));
            }
            DataRow user = Assert.Single(DatabaseContext.GetUserList(0).Rows.Cast<DataRow>());
            Assert.Equal("Ann", user["Name"]);
            Assert.Equal("Editors", user["Role"]);

            using (frmUser frm = new frmUser())
            {
                SetText(frm, "txtLogin", "bo");
                SetText(frm, "txtPassword", "a");
                SetText(frm, "txtPasswordConfirm", "b");
                Assert.False((bool)Call(frm, "SaveUser"));
            }
            Assert.Single(DatabaseContext.GetUserList(0).Rows.Cast<DataRow>());
        }
    }
}
