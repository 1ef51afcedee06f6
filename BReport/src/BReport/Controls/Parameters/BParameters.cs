using System;
using System.Data;
using System.Windows.Forms;

namespace BReport.Controls.Parameters
{
    /// <summary>
    /// The parameter page of a report or job: a list of the owner's parameters (name, shown,
    /// adjustable by the user who runs it, default value). SaveParameters writes the edits back to
    /// the owner's parameters, RefreshParameters reads them again; the refresh button asks the
    /// owner (RefreshRequested) to read the parameters from the report's source.
    /// </summary>
    public class BParameters : DevExpress.XtraEditors.XtraUserControl
    {
        private const string ColumnName = "Name";
        private const string ColumnVisible = "Visible";
        private const string ColumnAdjustable = "Adjustable";
        private const string ColumnValue = "Value";

        private readonly Label _caption = new Label();
        private readonly DataGridView _grid = new DataGridView();
        private readonly Button _refresh = new Button();
        private readonly DataTable _table = new DataTable();
        private BDataManager.ConnectionData _connection;
        private bool _allowEdit = true;

        /// <summary>
        /// Raised by the refresh button: the owner reads the parameters from the source again.
        /// </summary>
        public event EventHandler RefreshRequested;

        public BParameters()
        {
            _table.Columns.Add(ColumnName, typeof(string));
            _table.Columns.Add(ColumnVisible, typeof(bool));
            _table.Columns.Add(ColumnAdjustable, typeof(bool));
            _table.Columns.Add(ColumnValue, typeof(string));
            _caption.Dock = DockStyle.Top;
            _refresh.Dock = DockStyle.Bottom;
            _refresh.Text = "\u21BB";
            _refresh.Click += (sender, e) => RefreshRequested?.Invoke(this, EventArgs.Empty);
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.DataSource = _table;
            Controls.Add(_grid);
            Controls.Add(_caption);
            Controls.Add(_refresh);
        }

        /// <summary>
        /// The report whose parameters are edited.
        /// </summary>
        public BReport.Interfaces.IRtReport Report { get; set; }

        /// <summary>
        /// The job whose parameters are edited (when no report is).
        /// </summary>
        public BReport.Jobs.Job ReportJob { get; set; }

        /// <summary>
        /// The layout the page keeps its column settings under.
        /// </summary>
        public Guid LayoutGuid { get; set; }

        /// <summary>
        /// Whether the list has been filled for its owner.
        /// </summary>
        public bool Loaded { get; set; }

        public bool ShowCaption
        {
            get { return _caption.Visible; }
            set { _caption.Visible = value; }
        }

        /// <summary>
        /// Whether the parameters may be changed here.
        /// </summary>
        public bool AllowEdit
        {
            get { return _allowEdit; }
            set
            {
                _allowEdit = value;
                _grid.ReadOnly = !value;
            }
        }

        /// <summary>
        /// The connection the parameters' value lists are read through.
        /// </summary>
        public BDataManager.ConnectionData Connection
        {
            get { return _connection; }
        }

        private FilterComponents.Parameters OwnerParameters
        {
            get
            {
                if (Report != null)
                    return Report.Parameters;
                return ReportJob != null ? ReportJob.Parameters : null;
            }
        }

        /// <summary>
        /// The saved-connections store, its password and the connection the parameters use.
        /// </summary>
        public void Initialize(BDataManager.ConnectionData connectionToSavedConnectionsDatabase, string password, BDataManager.ConnectionData connection)
        {
            _connection = connection;
            if (_connection != null && connectionToSavedConnectionsDatabase != null)
                _connection.PrepareConnection(password, connectionToSavedConnectionsDatabase, false);
        }

        /// <summary>
        /// Sets the columns up and shows the owner's parameters.
        /// </summary>
        public void Prepare()
        {
            _grid.ReadOnly = !_allowEdit;
            RefreshParameters();
            if (_grid.Columns.Contains(ColumnName))
                _grid.Columns[ColumnName].ReadOnly = true;
        }

        /// <summary>
        /// Empties the list.
        /// </summary>
        public void Clear()
        {
            _table.Rows.Clear();
            Loaded = false;
        }

        /// <summary>
        /// Shows the owner's parameters again.
        /// </summary>
        public void RefreshParameters()
        {
            _table.Rows.Clear();
            FilterComponents.Parameters parameters = OwnerParameters;
            if (parameters != null) {
                foreach (FilterComponents.Parameter parameter in parameters) {
                    _table.Rows.Add(parameter.Name, parameter.Visible, parameter.Adjustable, Convert.ToString(parameter.DefaultValue));
                }
            }
            _table.AcceptChanges();
            Loaded = true;
        }

        /// <summary>
        /// Writes the edits back to the owner's parameters.
        /// </summary>
        public void SaveParameters()
        {
            if (_grid.IsCurrentCellInEditMode)
                _grid.EndEdit();
            FilterComponents.Parameters parameters = OwnerParameters;
            if (parameters == null)
                return;
            foreach (DataRow row in _table.Rows) {
                string name = Convert.ToString(row[ColumnName]);
                if (!parameters.Contains(name))
                    continue;
                FilterComponents.Parameter parameter = parameters[name];
                parameter.Visible = row[ColumnVisible] is bool && (bool)row[ColumnVisible];
                parameter.Adjustable = row[ColumnAdjustable] is bool && (bool)row[ColumnAdjustable];
                string value = Convert.ToString(row[ColumnValue]);
                if (value != Convert.ToString(parameter.DefaultValue))
                    parameter.DefaultValue = string.IsNullOrEmpty(value) ? null : value;
            }
        }
    }
}
