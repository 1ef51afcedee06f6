using System;
using System.Windows.Forms;

namespace BReport
{
    /// <summary>
    /// The events page of a report, job or job step: one row per event with the method of the
    /// object's source code that handles it. The method column lists the methods the owner hands
    /// over through RequestMethods; the edit button asks the owner (EditEvent) to open the code
    /// editor on the event's handler and takes back the method it names.
    /// </summary>
    public class EventsPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The kind of object whose events are shown.
        /// </summary>
        public enum EventTypeList
        {
            Report = 0,
            Job = 1,
            JobStep = 2
        }

        private const int ColumnEvent = 0;
        private const int ColumnMethod = 1;
        private const int ColumnEdit = 2;

        private readonly DataGridView _grid = new DataGridView();
        private readonly DataGridViewComboBoxColumn _methodColumn = new DataGridViewComboBoxColumn();
        private BEvents.Events _events;

        /// <summary>
        /// Raised by a row's edit button: the owner opens the code editor on the event's handler.
        /// </summary>
        public event BEventsEventHandler EditEvent;

        /// <summary>
        /// Raised when the panel needs the methods an event can be bound to.
        /// </summary>
        public event BEventRequestMethodsEventHandler RequestMethods;

        public EventsPanel()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            _methodColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _grid.Columns.Add(_methodColumn);
            _grid.Columns.Add(new DataGridViewButtonColumn { Text = "\u2026", UseColumnTextForButtonValue = true, Width = 30 });
            _grid.CellContentClick += Grid_CellContentClick;
            Controls.Add(_grid);
        }

        public EventTypeList EventType { get; set; }

        /// <summary>
        /// The events as edited (the collection LoadData was given).
        /// </summary>
        public BEvents.Events Events
        {
            get { return _events; }
        }

        /// <summary>
        /// Shows the given events with their methods.
        /// </summary>
        public void LoadData(BEvents.Events events)
        {
            _events = events;
            LoadMethods();
            _grid.Rows.Clear();
            if (_events == null)
                return;
            foreach (BEvents.Event item in _events) {
                string method = item.MethodName ?? "";
                if (method.Length > 0 && !_methodColumn.Items.Contains(method))
                    _methodColumn.Items.Add(method);
                int index = _grid.Rows.Add(item.GetKey(), method.Length > 0 ? method : null);
                _grid.Rows[index].Tag = item;
            }
        }

        /// <summary>
        /// Commits the cell being edited and writes the chosen methods to the events.
        /// </summary>
        public void EndEdit()
        {
            if (_grid.IsCurrentCellInEditMode)
                _grid.EndEdit();
            foreach (DataGridViewRow row in _grid.Rows) {
                BEvents.Event item = row.Tag as BEvents.Event;
                if (item != null)
                    item.MethodName = Convert.ToString(row.Cells[ColumnMethod].Value);
            }
        }

        private void LoadMethods()
        {
            _methodColumn.Items.Clear();
            _methodColumn.Items.Add("");
            BEventRequestMethodsEventArgs e = new BEventRequestMethodsEventArgs();
            RequestMethods?.Invoke(this, e);
            AddMethods(e.Methods);
        }

        private void AddMethods(BSource.CodeAreas methods)
        {
            if (methods == null)
                return;
            foreach (BSource.CodeArea method in methods) {
                if (!_methodColumn.Items.Contains(method.Name))
                    _methodColumn.Items.Add(method.Name);
            }
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != ColumnEdit)
                return;
            BEvents.Event item = _grid.Rows[e.RowIndex].Tag as BEvents.Event;
            if (item == null)
                return;
            BEventsEventArgs args = new BEventsEventArgs(item);
            EditEvent?.Invoke(this, args);
            if (!string.IsNullOrEmpty(args.MethodName)) {
                AddMethods(args.Methods);
                if (!_methodColumn.Items.Contains(args.MethodName))
                    _methodColumn.Items.Add(args.MethodName);
                _grid.Rows[e.RowIndex].Cells[ColumnMethod].Value = args.MethodName;
            }
        }
    }
}
