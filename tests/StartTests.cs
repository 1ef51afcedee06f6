using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Singletons;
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
        /// <summary>Closes the message boxes and dialogs the routine opens, keeping their types.</summary>
        private static List<string> AnswerDialogs(Timer timer)
        {
            var seen = new List<string>();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                var open = new List<Form>();
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                    if (!(f is frmMain)) { seen.Add(f.GetType().Name); f.DialogResult = DialogResult.Cancel; f.Close(); }
            };
            timer.Start();
            return seen;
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
    }
}
