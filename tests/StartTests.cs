using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Singletons;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using ZenveTro;
using ZenveTro.Licenses;
using Xunit;

namespace Tests
{
    /// <summary>The program's start: Main's set-up on a new local store, the licence it reads,
    /// the start-up routine and the licence rule checkLicenses applies.</summary>
    public class StartTests : ProgramStoreTests
    {
        /// <summary>Closes the message boxes and dialogs the routine opens, keeping their types; with a login given,
        /// the login dialog signs that user in (password "pw").</summary>
        private static List<string> AnswerDialogs(Timer timer, string login = null)
        {
            var seen = new List<string>();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                    if (f is frmLogin && login != null)
                        AnswerLogin((frmLogin)f, login);
                    else if (!(f is frmMain)) { seen.Add(f.GetType().Name); f.DialogResult = DialogResult.Cancel; f.Close(); }
            };
            timer.Start();
            return seen;
        }

        /// <summary>The main window shown: its start-up routine runs (Load).</summary>
        private static frmMain Start()
        {
            frmMain form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Field<T>(frmMain form, string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void MainSetsUpANewLocalStoreAndTheProgramRunsUnlicensed()
        {
            Assert.IsType<BSQLCE.LicenseDatabase>(DatabaseContext.GetDatabase());
            LicenseManager license = LicenseManager.Load("");
            Assert.True(File.Exists(Path.Combine(dir, "ZenveTro", "RTDB.sdf")));
            Assert.False(license.IsValid);
            Assert.Equal(LicenseTypes.FreeNotRegistered, license.LicenseType);
            Assert.Equal(Statuses.NotLicensed, license.ReportsLicense().Status);
            Assert.False(license.SchedulerLicense());
        }

        [Fact]
        public void AStoredLicenceRecordThatDoesNotVerifyLeavesTheProgramUnlicensed()
        {
            Assert.True(DatabaseContext.GetDatabase().LicenseDataSet("made-up licence text"));
            LicenseManager license = LicenseManager.Load("");
            Assert.False(license.IsValid);
            Assert.False(license.ReportsEnabled);
            Assert.False(license.JobsEnabled);
        }

        [Fact]
        public void TheStartUpRoutineAsksForTheLoginOnAnUnlicensedStore()
        {
            using (var timer = new Timer())
            using (var form = new frmMain())
            {
                var seen = AnswerDialogs(timer);
                form.Show();
                Application.DoEvents();
                Assert.Contains("frmLogin", seen);
            }
        }

        [Fact]
        public void WithNoLicenceTheUserCountIsOverItAndEveryPageIsDisabled()
        {
            using (var timer = new Timer())
            using (var form = new frmMain())
            {
                var seen = AnswerDialogs(timer);
                typeof(frmMain).GetMethod("JoinLayoutNames", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                LicenseManager.Load("");
                typeof(frmMain).GetMethod("checkLicenses", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                foreach (string page in new[] { "customRibbonPageReports", "customRibbonPageDocuments", "customRibbonPageScheduler", "customRibbonPageSettings" })
                    Assert.False(((RibbonPage)typeof(frmMain).GetField(page, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
                Assert.NotEmpty(seen);
            }
        }

        [Fact]
        public void ASkinChosenAndAPanelClosedByItsButtonAreWhatTheNextStartShows()
        {
            // The close writes the dock layout to the data folder: the test's own.
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            DatabaseContext.GetDatabase().UserSave(-1, "Ann", "Lee", "ann", "pw", "ann@example.org", "<roles />");
            // The start opens the last activity: the reports' (the documents' tree stops on its hidden column names).
            ZenveTro.Properties.Settings.Default.LastActivity = (int)RTShared.Activities.Reports;
            ZenveTro.Properties.Settings.Default.Save();
            try
            {
                using (var timer = new Timer())
                {
                    AnswerDialogs(timer, "ann@example.org");
                    using (frmMain form = Start())
                    {
                        BarSubItem skins = Field<BarSubItem>(form, "columnsSubItem");
                        Assert.Equal(new[] { "Dark", "Gray", "Light" }, skins.ItemLinks.Select(l => l.Caption).ToArray());
                        skins.ItemLinks.First(l => l.Caption == "Dark").Item.PerformClick();
                        Assert.Equal("Dark", UserLookAndFeel.Default.SkinName);

                        DockPanel journals = Field<DockPanel>(form, "leftDockPanel");
                        BarCheckItem item = (BarCheckItem)Field<BarSubItem>(form, "toolsSubItem").ItemLinks[0].Item;
                        Assert.True(item.Checked);
                        journals.Controls.OfType<Label>().Single().Controls.OfType<Button>().Single().PerformClick();
                        Assert.Equal(DockVisibility.Hidden, journals.Visibility);
                        Assert.False(item.Checked);
                        form.Close();
                    }

                    // The next start: a new process has no skin until the settings give it.
                    UserLookAndFeel.Default.SkinName = "";
                    using (frmMain form = Start())
                    {
                        Assert.Equal("Dark", UserLookAndFeel.Default.SkinName);
                        BarSubItem skins = Field<BarSubItem>(form, "columnsSubItem");
                        skins.PerformClick();
                        Assert.Equal(new[] { "Dark" }, skins.ItemLinks.Where(l => ((BarCheckItem)l.Item).Checked).Select(l => l.Caption).ToArray());
                        Assert.Equal(DockVisibility.Hidden, Field<DockPanel>(form, "leftDockPanel").Visibility);
                        Assert.False(((BarCheckItem)Field<BarSubItem>(form, "toolsSubItem").ItemLinks[0].Item).Checked);
                    }
                }
            }
            finally
            {
                ZenveTro.Properties.Settings.Default.Skin = "";
                ZenveTro.Properties.Settings.Default.Save();
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            }
        }
    }
}
