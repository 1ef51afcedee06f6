// Stand-in for DevExpress WinForms (namespace DevExpress.XtraScheduler: the scheduler control, its storage of
// appointments and resources, labels, statuses and reminders), written for this project from its callers; not the
// vendor's code. The storage reads and writes the appointments as rows of the table it is bound to, through the
// field mappings, and raises AppointmentsInserted/Changed/Deleted; a timer raises ReminderAlert when a reminder
// comes due. The control lists the appointments of the days its view shows, coloured by label; a double-click
// edits one (or a new one on empty space) through EditAppointmentFormShowing, Delete removes the selected one.
// A reminder is kept in the ReminderInfo field as the time before the start (TimeSpan text); empty is none.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public enum FieldValueType { Boolean }

    public enum SchedulerViewType { Day = 0, Week = 1, Month = 2, Timeline = 3, WorkWeek = 4 }

    /// <summary>The columns of the bound table that hold the appointments' fields.</summary>
    public class AppointmentMappingInfo
    {
        public string AllDay { get; set; }
        public string Description { get; set; }
        public string End { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceId { get; set; }
        public string Start { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
    }

    public class ResourceMappingInfo
    {
        public string Caption { get; set; }
        public string Color { get; set; }
        public string Id { get; set; }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member, FieldValueType valueType) { }
    }

    public class AppointmentCustomFieldMappingCollection : Collection<AppointmentCustomFieldMapping>
    {
        public new int Add(AppointmentCustomFieldMapping mapping)
        {
            base.Add(mapping);
            return Count - 1;
        }
    }

    /// <summary>A label or a status: the colour an appointment is drawn with and its caption.</summary>
    public class AppointmentLabel
    {
        public AppointmentLabel(Color color, string displayName, string menuCaption)
        {
            Color = color;
            DisplayName = displayName;
        }

        public Color Color { get; }
        public string DisplayName { get; }
    }

    public class AppointmentLabelCollection : Collection<AppointmentLabel>
    {
        internal event EventHandler Changed;

        public int Add(Color color, string displayName, string menuCaption)
        {
            Add(new AppointmentLabel(color, displayName, menuCaption));
            return Count - 1;
        }

        protected override void InsertItem(int index, AppointmentLabel item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }

        internal AppointmentLabel Find(int index) { return index >= 0 && index < Count ? this[index] : null; }
    }

    public class AppointmentStatusCollection : AppointmentLabelCollection { }

    /// <summary>An appointment's reminder: it comes due TimeBeforeStart before the start.</summary>
    public class Reminder
    {
        internal Reminder(Appointment appointment) { Appointment = appointment; }

        public Appointment Appointment { get; }

        public TimeSpan TimeBeforeStart
        {
            get
            {
                TimeSpan before;
                return TimeSpan.TryParse(Convert.ToString(Appointment.Get("ReminderInfo")), out before) ? before : TimeSpan.Zero;
            }
            set { Appointment.Set("ReminderInfo", value.ToString()); }
        }

        internal DateTime AlertTime { get { return Appointment.Start - TimeBeforeStart; } }
    }

    /// <summary>
    /// One appointment. Before it is added to a storage it keeps its fields itself; once added they are the
    /// mapped columns of its row, and a change is told to the storage (at EndUpdate when inside BeginUpdate).
    /// </summary>
    public class Appointment
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private int _updating;
        private bool _changed;

        public Appointment() { }

        internal AppointmentStorage Owner { get; set; }
        internal DataRow Row { get; set; }

        internal object Get(string field)
        {
            if (Row != null)
            {
                string column = Owner.Column(field);
                if (column == null || !Row.Table.Columns.Contains(column) || Row.RowState == DataRowState.Deleted || Row.RowState == DataRowState.Detached)
                    return null;
                object value = Row[column];
                return value is DBNull ? null : value;
            }
            object stored;
            return _values.TryGetValue(field, out stored) ? stored : null;
        }

        internal void Set(string field, object value)
        {
            _values[field] = value;
            if (Row == null)
                return;
            string column = Owner.Column(field);
            if (column == null || !Row.Table.Columns.Contains(column))
                return;
            Row[column] = value ?? DBNull.Value;
            _changed = true;
            if (_updating == 0)
                EndChange();
        }

        private void EndChange()
        {
            if (_changed && Owner != null)
            {
                _changed = false;
                Owner.Storage.OnChanged(this);
            }
        }

        public void BeginUpdate() { _updating++; }

        public void EndUpdate()
        {
            if (_updating > 0 && --_updating == 0)
                EndChange();
        }

        public string Subject { get { return Convert.ToString(Get("Subject")); } set { Set("Subject", value); } }
        public DateTime Start { get { object v = Get("Start"); return v == null ? DateTime.MinValue : Convert.ToDateTime(v); } set { Set("Start", value); } }
        public DateTime End { get { object v = Get("End"); return v == null ? Start : Convert.ToDateTime(v); } set { Set("End", value); } }
        public bool AllDay { get { object v = Get("AllDay"); return v != null && Convert.ToBoolean(v); } set { Set("AllDay", value); } }
        public int LabelId { get { object v = Get("Label"); return v == null ? 0 : Convert.ToInt32(v); } set { Set("Label", value); } }
        public int StatusId { get { object v = Get("Status"); return v == null ? 0 : Convert.ToInt32(v); } set { Set("Status", value); } }
        public object ResourceId { get { return Get("ResourceId"); } set { Set("ResourceId", value); } }

        public bool HasReminder
        {
            get { return !string.IsNullOrEmpty(Convert.ToString(Get("ReminderInfo"))); }
            set
            {
                if (value != HasReminder)
                    Set("ReminderInfo", value ? TimeSpan.FromMinutes(15).ToString() : null);
            }
        }

        public Reminder Reminder { get { return HasReminder ? new Reminder(this) : null; } }

        /// <summary>Deletes the appointment from its storage.</summary>
        public void Delete()
        {
            if (Owner != null)
                Owner.Remove(this);
        }
    }

    /// <summary>The appointments: the rows of the bound table (a DataTable, DataView or BindingSource).</summary>
    public class AppointmentStorage
    {
        private object _dataSource;
        private readonly Dictionary<DataRow, Appointment> _appointments = new Dictionary<DataRow, Appointment>();

        internal AppointmentStorage(SchedulerStorage storage) { Storage = storage; }

        internal SchedulerStorage Storage { get; }

        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        public AppointmentLabelCollection Labels { get; } = new AppointmentLabelCollection();
        public AppointmentStatusCollection Statuses { get; } = new AppointmentStatusCollection();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _appointments.Clear();
                Storage.OnDataChanged();
            }
        }

        internal string Column(string field)
        {
            switch (field)
            {
                case "Subject": return Mappings.Subject;
                case "Start": return Mappings.Start;
                case "End": return Mappings.End;
                case "AllDay": return Mappings.AllDay;
                case "Label": return Mappings.Label;
                case "Status": return Mappings.Status;
                case "ResourceId": return Mappings.ResourceId;
                case "ReminderInfo": return Mappings.ReminderInfo;
                default: return null;
            }
        }

        internal static DataView ViewOf(object source)
        {
            BindingSource binding = source as BindingSource;
            if (binding != null)
                source = binding.List;
            IListSource listSource = source as IListSource;
            if (listSource != null)
                source = listSource.GetList();
            return source as DataView;
        }

        /// <summary>The appointments of the current rows, in row order.</summary>
        public IList<Appointment> Items
        {
            get
            {
                List<Appointment> items = new List<Appointment>();
                DataView view = ViewOf(_dataSource);
                if (view == null)
                    return items;
                foreach (DataRowView rowView in view)
                    items.Add(Find(rowView.Row));
                return items;
            }
        }

        private Appointment Find(DataRow row)
        {
            Appointment appointment;
            if (!_appointments.TryGetValue(row, out appointment))
            {
                appointment = new Appointment { Owner = this, Row = row };
                _appointments.Add(row, appointment);
            }
            return appointment;
        }

        /// <summary>Adds the appointment as a new row of the bound table and raises AppointmentsInserted.</summary>
        public int Add(Appointment appointment)
        {
            DataView view = ViewOf(_dataSource);
            if (view == null)
                throw new InvalidOperationException("The appointment storage is bound to no table.");
            DataRow row = view.Table.NewRow();
            appointment.Owner = this;
            foreach (string field in new[] { "Subject", "Start", "End", "AllDay", "Label", "Status", "ResourceId", "ReminderInfo" })
            {
                string column = Column(field);
                object value = appointment.Get(field);
                if (column != null && value != null && row.Table.Columns.Contains(column))
                    row[column] = value;
            }
            view.Table.Rows.Add(row);
            appointment.Row = row;
            _appointments[row] = appointment;
            Storage.OnInserted(appointment);
            return view.Table.Rows.IndexOf(row);
        }

        internal void Remove(Appointment appointment)
        {
            DataRow row = appointment.Row;
            if (row == null || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                return;
            row.Delete();
            Storage.OnDeleted(appointment);
        }

        internal DataRowView RowView(Appointment appointment)
        {
            DataView view = ViewOf(_dataSource);
            if (view != null && appointment.Row != null)
                foreach (DataRowView rowView in view)
                    if (rowView.Row == appointment.Row)
                        return rowView;
            return null;
        }
    }

    /// <summary>The resources (who or what an appointment is for): the rows of the bound table.</summary>
    public class ResourceStorage
    {
        public object DataSource { get; set; }
        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();

        internal string CaptionOf(object id)
        {
            DataView view = AppointmentStorage.ViewOf(DataSource);
            if (id == null || view == null || string.IsNullOrEmpty(Mappings.Id) || !view.Table.Columns.Contains(Mappings.Id))
                return Convert.ToString(id);
            foreach (DataRowView rowView in view)
                if (Equals(Convert.ToString(rowView[Mappings.Id]), Convert.ToString(id)))
                    return string.IsNullOrEmpty(Mappings.Caption) || !view.Table.Columns.Contains(Mappings.Caption) ? Convert.ToString(id) : Convert.ToString(rowView[Mappings.Caption]);
            return Convert.ToString(id);
        }
    }

    public class PersistentObjectsEventArgs : EventArgs
    {
        public PersistentObjectsEventArgs(IList<Appointment> objects) { }
    }

    public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);

    /// <summary>A reminder that came due.</summary>
    public class ReminderAlertNotification
    {
        internal ReminderAlertNotification(Reminder reminder) { Reminder = reminder; }

        public Reminder Reminder { get; }
        public Appointment ActualAppointment { get { return Reminder.Appointment; } }
        public bool Handled { get; set; }
    }

    public class ReminderEventArgs : EventArgs
    {
        public ReminderEventArgs(IList<ReminderAlertNotification> alertNotifications) { AlertNotifications = alertNotifications; }
        public IList<ReminderAlertNotification> AlertNotifications { get; }
    }

    public delegate void ReminderEventHandler(object sender, ReminderEventArgs e);

    /// <summary>
    /// Holds the appointments and resources a scheduler shows and tells of their changes. Every second it
    /// looks for reminders that came due and raises ReminderAlert once for each.
    /// </summary>
    public class SchedulerStorage : Component, ISupportInitialize
    {
        private readonly Timer _reminderTimer = new Timer { Interval = 1000 };
        private readonly HashSet<Appointment> _alerted = new HashSet<Appointment>();

        public SchedulerStorage()
        {
            Appointments = new AppointmentStorage(this);
            Appointments.Labels.Changed += (s, e) => OnDataChanged();
            Appointments.Statuses.Changed += (s, e) => OnDataChanged();
            _reminderTimer.Tick += (s, e) => CheckReminders(DateTime.Now);
            _reminderTimer.Start();
        }

        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; }
        public ResourceStorage Resources { get; } = new ResourceStorage();

        public event PersistentObjectsEventHandler AppointmentsInserted;
        public event PersistentObjectsEventHandler AppointmentsChanged;
        public event PersistentObjectsEventHandler AppointmentsDeleted;
        public event ReminderEventHandler ReminderAlert;
        internal event EventHandler DataChanged;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The value of a column of the appointment's row.</summary>
        public object GetObjectValue(Appointment appointment, string columnName)
        {
            DataRow row = appointment.Row;
            if (row == null || !row.Table.Columns.Contains(columnName) || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                return null;
            return row[columnName];
        }

        /// <summary>The bound list item of the appointment (a DataRowView).</summary>
        public object GetObjectRow(Appointment appointment)
        {
            return Appointments.RowView(appointment);
        }

        internal void OnDataChanged() { DataChanged?.Invoke(this, EventArgs.Empty); }

        internal void OnInserted(Appointment appointment)
        {
            AppointmentsInserted?.Invoke(this, new PersistentObjectsEventArgs(new[] { appointment }));
            OnDataChanged();
        }

        internal void OnChanged(Appointment appointment)
        {
            AppointmentsChanged?.Invoke(this, new PersistentObjectsEventArgs(new[] { appointment }));
            OnDataChanged();
        }

        internal void OnDeleted(Appointment appointment)
        {
            AppointmentsDeleted?.Invoke(this, new PersistentObjectsEventArgs(new[] { appointment }));
            OnDataChanged();
        }

        private void CheckReminders(DateTime now)
        {
            List<ReminderAlertNotification> due = new List<ReminderAlertNotification>();
            foreach (Appointment appointment in Appointments.Items)
            {
                Reminder reminder = appointment.Reminder;
                if (reminder != null && reminder.AlertTime <= now && _alerted.Add(appointment))
                    due.Add(new ReminderAlertNotification(reminder));
            }
            if (due.Count > 0)
                ReminderAlert?.Invoke(this, new ReminderEventArgs(due));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _reminderTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class TimeRuler { }

    public class TimeRulerCollection : Collection<TimeRuler> { }

    public class DayView
    {
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
    }

    public class WorkWeekView : DayView { }

    public class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView();
        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();
    }

    public class SchedulerOptionsBehavior
    {
        public bool ShowRemindersForm { get; set; } = true;
    }

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public bool OpenRecurrenceForm { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    /// <summary>
    /// The calendar: a list of the appointments from Start over the days of the active view (one for Day,
    /// five for WorkWeek, seven for Week, a month for Month, all later ones for Timeline).
    /// </summary>
    public class SchedulerControl : Control, ISupportInitialize
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private SchedulerStorage _storage;
        private DateTime _start = DateTime.Today;
        private SchedulerViewType _viewType = SchedulerViewType.Day;

        public SchedulerControl()
        {
            _list.Columns.Add("Start", 120);
            _list.Columns.Add("End", 120);
            _list.Columns.Add("Subject", 200);
            _list.Columns.Add("Resource", 120);
            _list.Columns.Add("Label", 100);
            _list.Columns.Add("Status", 100);
            _list.MouseDoubleClick += (s, e) => EditAppointment(_list.GetItemAt(e.X, e.Y)?.Tag as Appointment);
            _list.KeyDown += OnListKeyDown;
            Controls.Add(_list);
        }

        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();

        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        public SchedulerStorage Storage
        {
            get { return _storage; }
            set
            {
                if (_storage != null)
                    _storage.DataChanged -= OnStorageChanged;
                _storage = value;
                if (_storage != null)
                    _storage.DataChanged += OnStorageChanged;
                RefreshData();
            }
        }

        public DateTime Start { get { return _start; } set { _start = value.Date; RefreshData(); } }

        public SchedulerViewType ActiveViewType { get { return _viewType; } set { _viewType = value; RefreshData(); } }

        /// <summary>The appointment selected in the list, if any.</summary>
        private Appointment SelectedAppointment { get { return _list.SelectedItems.Count > 0 ? _list.SelectedItems[0].Tag as Appointment : null; } }

        public void BeginInit() { }
        public void EndInit() { }

        private DateTime End
        {
            get
            {
                switch (_viewType)
                {
                    case SchedulerViewType.WorkWeek: return _start.AddDays(5);
                    case SchedulerViewType.Week: return _start.AddDays(7);
                    case SchedulerViewType.Month: return _start.AddMonths(1);
                    case SchedulerViewType.Timeline: return DateTime.MaxValue;
                    default: return _start.AddDays(1);
                }
            }
        }

        private void OnStorageChanged(object sender, EventArgs e) { RefreshData(); }

        /// <summary>Lists the appointments of the shown days anew from the storage.</summary>
        public void RefreshData()
        {
            _list.BeginUpdate();
            _list.Items.Clear();
            if (_storage != null)
            {
                DateTime end = End;
                List<Appointment> shown = new List<Appointment>();
                foreach (Appointment appointment in _storage.Appointments.Items)
                    if (appointment.Start < end && (appointment.End > _start || appointment.Start >= _start))
                        shown.Add(appointment);
                shown.Sort((a, b) => a.Start.CompareTo(b.Start));
                foreach (Appointment appointment in shown)
                {
                    AppointmentLabel label = _storage.Appointments.Labels.Find(appointment.LabelId);
                    AppointmentLabel status = _storage.Appointments.Statuses.Find(appointment.StatusId);
                    ListViewItem item = new ListViewItem(new[]
                    {
                        appointment.AllDay ? appointment.Start.ToShortDateString() : appointment.Start.ToString("g"),
                        appointment.AllDay ? "" : appointment.End.ToString("g"),
                        appointment.Subject,
                        _storage.Resources.CaptionOf(appointment.ResourceId),
                        label == null ? "" : label.DisplayName,
                        status == null ? "" : status.DisplayName
                    });
                    item.Tag = appointment;
                    if (label != null)
                        item.BackColor = label.Color;
                    _list.Items.Add(item);
                }
            }
            _list.EndUpdate();
        }

        /// <summary>Asks for the appointment's edit form; with none given a new one starts at the first shown day.</summary>
        private void EditAppointment(Appointment appointment)
        {
            if (appointment == null)
                appointment = new Appointment { Start = _start.AddHours(DateTime.Now.Hour + 1), End = _start.AddHours(DateTime.Now.Hour + 2) };
            EditAppointmentFormShowing?.Invoke(this, new AppointmentFormEventArgs(appointment));
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                EditAppointment(SelectedAppointment);
            else if (e.KeyCode == Keys.Delete && SelectedAppointment != null)
                SelectedAppointment.Delete();
            OnKeyDown(e);
        }
    }
}
