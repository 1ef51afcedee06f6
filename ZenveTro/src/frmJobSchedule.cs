using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace ZenveTro
{
    /// <summary>
    /// Edits one entry of the schedule (frmSchedule.InitNewAppointment): the job it runs (a resource of the
    /// scheduler), subject, start and end, all day, marker (label), category (status) and reminder; recurrences are not
    /// edited here. OK writes
    /// the fields to the appointment and adds a new one to the storage, whose events save it.
    /// </summary>
    internal sealed class frmJobSchedule : Form
    {
        private static readonly string DateTimeFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
            + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

        private readonly SchedulerControl _control;
        private readonly Appointment _appointment;

        private readonly ComboBox cboJob = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtSubject = new TextBox();
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = DateTimeFormat };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = DateTimeFormat };
        private readonly CheckBox chkAllDay = new CheckBox { Text = "All day" };
        private readonly ComboBox cboLabel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkReminder = new CheckBox { Text = "Reminder (minutes before)" };
        private readonly NumericUpDown numReminder = new NumericUpDown { Maximum = 100000, Value = 15 };
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public frmJobSchedule(SchedulerControl control, Appointment appointment, bool openRecurrenceForm)
        {
            _control = control;
            _appointment = appointment;
            InitializeComponent();
            LoadData();
        }

        private void InitializeComponent()
        {
            this.Text = "Scheduled job";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new System.Drawing.Size(360, 290);
            int top = 12;
            AddRow("Job", cboJob, ref top);
            AddRow("Subject", txtSubject, ref top);
            AddRow("Start", dtpStart, ref top);
            AddRow("End", dtpEnd, ref top);
            AddRow("", chkAllDay, ref top);
            AddRow("Marker", cboLabel, ref top);
            AddRow("Category", cboStatus, ref top);
            AddRow("", chkReminder, ref top);
            AddRow("", numReminder, ref top);
            btnOK.SetBounds(192, top + 4, 75, 23);
            btnCancel.SetBounds(273, top + 4, 75, 23);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            btnOK.Click += new EventHandler(OnOKClick);
        }

        private void AddRow(string caption, Control editor, ref int top)
        {
            if (caption.Length > 0)
                this.Controls.Add(new Label { Text = caption, Left = 12, Top = top + 3, Width = 90 });
            editor.SetBounds(108, top, 240, 21);
            this.Controls.Add(editor);
            top += 27;
        }

        /// <summary>
        /// Fills the lists from the scheduler (jobs, markers, categories) and the fields from the appointment.
        /// </summary>
        private void LoadData()
        {
            DataTable jobs = _control.Storage.Resources.DataSource as DataTable;
            if (jobs != null && jobs.Columns.Contains("ID") && jobs.Columns.Contains("Caption"))
            {
                cboJob.DisplayMember = "Caption";
                cboJob.ValueMember = "ID";
                cboJob.DataSource = jobs;
                if (_appointment.ResourceId != null)
                    cboJob.SelectedValue = _appointment.ResourceId;
            }
            foreach (AppointmentLabel label in _control.Storage.Appointments.Labels)
                cboLabel.Items.Add(label.DisplayName);
            foreach (AppointmentLabel status in _control.Storage.Appointments.Statuses)
                cboStatus.Items.Add(status.DisplayName);
            if (_appointment.LabelId < cboLabel.Items.Count)
                cboLabel.SelectedIndex = _appointment.LabelId;
            if (_appointment.StatusId < cboStatus.Items.Count)
                cboStatus.SelectedIndex = _appointment.StatusId;
            txtSubject.Text = _appointment.Subject;
            dtpStart.Value = _appointment.Start > DateTimePicker.MinimumDateTime ? _appointment.Start : DateTime.Now;
            dtpEnd.Value = _appointment.End > DateTimePicker.MinimumDateTime ? _appointment.End : dtpStart.Value;
            chkAllDay.Checked = _appointment.AllDay;
            chkReminder.Checked = _appointment.HasReminder;
            if (_appointment.HasReminder)
                numReminder.Value = (decimal)_appointment.Reminder.TimeBeforeStart.TotalMinutes;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Writes the fields to the appointment in one change; a new appointment is added to the storage.
        /// </summary>
        internal void Save()
        {
            _appointment.BeginUpdate();
            _appointment.ResourceId = cboJob.SelectedValue;
            _appointment.Subject = txtSubject.Text;
            _appointment.Start = dtpStart.Value;
            _appointment.End = dtpEnd.Value;
            _appointment.AllDay = chkAllDay.Checked;
            _appointment.LabelId = Math.Max(0, cboLabel.SelectedIndex);
            _appointment.StatusId = Math.Max(0, cboStatus.SelectedIndex);
            _appointment.HasReminder = chkReminder.Checked;
            if (chkReminder.Checked)
                _appointment.Reminder.TimeBeforeStart = TimeSpan.FromMinutes((double)numReminder.Value);
            _appointment.EndUpdate();
            if (!_control.Storage.Appointments.Items.Contains(_appointment))
                _control.Storage.Appointments.Add(_appointment);
        }
    }
}
