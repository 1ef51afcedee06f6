using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BSQLCE;
using DevExpress.XtraScheduler;
using ZenveTro;
using Xunit;

namespace Tests
{
    /// <summary>The schedule calendar (frmSchedule) on a new local store: its entries and their reminders.</summary>
    [Collection("start")]
    public class ScheduleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "schedule-" + Guid.NewGuid().ToString("N"));
        private readonly string connection;
        private readonly List<string> dialogs = new List<string>();
        private readonly Timer dialogCloser = new Timer { Interval = 100 };
        private frmSchedule form;

        public ScheduleTests()
        {
            connection = "Data Source=" + Path.Combine(dir, "RTDB.sdf");
            LicenseDatabase db = new LicenseDatabase();
            db.SetConnectionString(connection);
            DatabaseContext.Init(db, connection);
            // A message box would stop the run: close any other window that opens and keep its title.
            dialogCloser.Tick += (s, e) =>
            {
                foreach (Form f in new List<Form>(ToList(Application.OpenForms)))
                    if (f != form) { dialogs.Add(f.Text); f.Close(); }
            };
            dialogCloser.Start();
        }

        /// <summary>Opens the calendar on what the store holds.</summary>
        private void Open()
        {
            form = new frmSchedule();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form?.Close();
            form?.Dispose();
            dialogCloser.Dispose();
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static IEnumerable<Form> ToList(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        private static bool PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        private Appointment AddEntry(string subject, DateTime start, int reminderMinutes)
        {
            Appointment appointment = new Appointment { Subject = subject, Start = start, End = start.AddHours(1) };
            if (reminderMinutes > 0)
            {
                appointment.HasReminder = true;
                appointment.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(reminderMinutes);
            }
            new frmJobSchedule(form.schedulerControl, appointment, false).Save();
            return appointment;
        }

        [Fact]
        public void AnEntryAddedInTheCalendarIsStoredAndReadBackFromTheStore()
        {
            Open();
            DateTime start = DateTime.Today.AddHours(22);
            Appointment appointment = AddEntry("Nightly export", start, 0);

            int id = Convert.ToInt32(form.schedulerControl.Storage.GetObjectValue(appointment, "UniqueID"));
            Assert.True(id > 0);
            LicenseDatabase other = new LicenseDatabase();
            other.SetConnectionString(connection);
            DataTable jobs = ((BSQLCE.DataSets.dsScheduleData)other.ScheduleDataGet("")).ScheduledJobs;
            Assert.Single(jobs.Rows);
            Assert.Equal(id, jobs.Rows[0]["UniqueID"]);
            Assert.Equal("Nightly export", jobs.Rows[0]["Subject"]);
            Assert.Equal(start, jobs.Rows[0]["StartTime"]);
            Assert.Empty(dialogs);
        }

        [Fact]
        public void AnEntryChangedAndThenDeletedInTheCalendarIsUpdatedAndRemovedInTheStore()
        {
            Open();
            Appointment appointment = AddEntry("Weekly", DateTime.Today.AddHours(8), 0);
            appointment.Subject = "Weekly report";
            Assert.Equal("Weekly report", DatabaseContext.GetDatabase().ScheduleDataGet("").Tables["ScheduledJobs"].Rows[0]["Subject"]);

            appointment.Delete();
            Assert.Equal(0, DatabaseContext.GetDatabase().GetScheduledTasksCount());
            Assert.Empty(dialogs);
        }

        [Fact]
        public void TheStoredMarkersAndCategoriesAreTheCalendarsLabelsAndStatusesDrawnOpaque()
        {
            DatabaseContext.GetDatabase().ScheduleColorItemSave(RTShared.ColorItemTypes.Marker, 0, "Urgent", 0xFF0000);
            DatabaseContext.GetDatabase().ScheduleColorItemSave(RTShared.ColorItemTypes.Marker, 0, "Routine", 0x00FF00);
            DatabaseContext.GetDatabase().ScheduleColorItemSave(RTShared.ColorItemTypes.Category, 0, "Busy", 0x0000FF);
            Open();

            AppointmentLabelCollection labels = form.schedulerControl.Storage.Appointments.Labels;
            Assert.Equal(new[] { "Urgent", "Routine" }, new[] { labels[0].DisplayName, labels[1].DisplayName });
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 0), labels[0].Color);
            Assert.Equal("Busy", form.schedulerControl.Storage.Appointments.Statuses[0].DisplayName);
            Assert.Equal(255, form.schedulerControl.Storage.Appointments.Statuses[0].Color.A);
            Assert.Empty(dialogs);
        }

        [Fact]
        public void AReminderThatComesDueOnAnotherComputerIsOnlyMarkedHandled()
        {
            ZenveTro.Properties.Settings.Default.ReminderComputer = "ANOTHER-PC";
            Open();
            List<ReminderAlertNotification> alerts = new List<ReminderAlertNotification>();
            form.schedulerControl.Storage.ReminderAlert += (s, e) => alerts.AddRange(e.AlertNotifications);

            AddEntry("Due soon", DateTime.Now.AddMinutes(5), 15);
            AddEntry("Later", DateTime.Now.AddDays(1), 15);

            Assert.True(PumpUntil(() => alerts.Count > 0));
            Assert.Single(alerts);
            Assert.Equal("Due soon", alerts[0].ActualAppointment.Subject);
            Assert.True(alerts[0].Handled);
            Assert.Empty(dialogs);
        }
    }
}
