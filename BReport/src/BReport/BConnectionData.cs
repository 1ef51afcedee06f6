using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace BReport
{
    /// <summary>
    /// The box in which a report, a job, a job step or the program's store picks its data
    /// connection: it shows the chosen connection's display text; its first button opens a menu of
    /// the offered connections (and, when AllowNew, the connection dialog for a new one), a Delete
    /// button clears the choice. The connection is prepared against the saved-connections store
    /// that Initialize names.
    /// </summary>
    public class BConnectionData : ButtonEdit
    {
        private BDataManager.ConnectionData _connection;
        private BDataManager.ConnectionData _savedConnectionsDatabase;
        private string _password;
        private bool _showTestButton;
        private readonly EditorButton _testButton = new EditorButton(ButtonPredefines.OK);

        /// <summary>
        /// Raised when the chosen connection changes.
        /// </summary>
        public event EventHandler ConnectionChanged;

        public BConnectionData()
        {
            ButtonClick += OnConnectionButtonClick;
        }

        /// <summary>
        /// The saved-connections store and its password that chosen connections are prepared
        /// against, and the connection to show.
        /// </summary>
        public void Initialize(BDataManager.ConnectionData connectionToSavedConnectionsDatabase, string password, BDataManager.ConnectionData connection)
        {
            _savedConnectionsDatabase = connectionToSavedConnectionsDatabase;
            _password = password;
            if (connection != null)
                ConnectionData = connection;
        }

        /// <summary>
        /// The chosen connection, or null.
        /// </summary>
        public BDataManager.ConnectionData ConnectionData
        {
            get { return _connection; }
            set
            {
                if (ReferenceEquals(_connection, value))
                    return;
                _connection = value;
                if (_connection != null && _savedConnectionsDatabase != null)
                    _connection.PrepareConnection(_password, _savedConnectionsDatabase, false);
                EditValue = _connection == null ? null : _connection.DisplayString;
                ConnectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The store the box belongs to (set by the designer; null when the box is free-standing).
        /// </summary>
        public object Connection { get; set; }

        /// <summary>
        /// The connections offered in the menu.
        /// </summary>
        public List<BDataManager.ConnectionData> AvailableConnections { get; set; }

        /// <summary>
        /// Whether the menu offers a new connection through the connection dialog.
        /// </summary>
        public bool AllowNew { get; set; } = true;

        /// <summary>
        /// Whether only database connections may be chosen (no file connections).
        /// </summary>
        public bool DatabaseOnly { get; set; }

        /// <summary>
        /// Whether a button tests the chosen connection.
        /// </summary>
        public bool ShowTestButton
        {
            get { return _showTestButton; }
            set
            {
                _showTestButton = value;
                if (value && !Properties.Buttons.Contains(_testButton))
                    Properties.Buttons.Add(_testButton);
                else if (!value && Properties.Buttons.Contains(_testButton))
                    Properties.Buttons.Remove(_testButton);
            }
        }

        /// <summary>
        /// Whether the program store's own connection is offered.
        /// </summary>
        public bool AllowDefault { get; set; }

        /// <summary>
        /// Whether only the program store's own connection is offered.
        /// </summary>
        public bool OnlyDefault { get; set; }

        public bool MultiConnection { get; set; }

        public bool ShowConnectButton { get; set; }

        public bool MenuVisible { get; set; } = true;

        public bool ShowButtons { get; set; } = true;

        public bool ShowLoad { get; set; }

        /// <summary>
        /// Whether a connection must be chosen.
        /// </summary>
        public bool MandatoryField { get; set; }

        /// <summary>
        /// Whether the dialog is for a new database of the program store.
        /// </summary>
        public bool NewDatabase { get; set; }

        public bool ShowName { get; set; }

        public bool ShowServer { get; set; }

        /// <summary>
        /// Clears the chosen connection.
        /// </summary>
        public void ResetConnection()
        {
            ConnectionData = null;
        }

        private void OnConnectionButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind) {
                case ButtonPredefines.Delete:
                    ResetConnection();
                    break;
                case ButtonPredefines.OK:
                    // The test's result shows in the text's colour.
                    if (_connection != null)
                        ForeColor = _connection.TestConnection(_password, _savedConnectionsDatabase, true) ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
                    break;
                default:
                    ShowConnectionMenu();
                    break;
            }
        }

        /// <summary>
        /// The offered connections, then a new one through the connection dialog.
        /// </summary>
        private void ShowConnectionMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            if (AvailableConnections != null) {
                foreach (BDataManager.ConnectionData connection in AvailableConnections) {
                    if (connection == null || (DatabaseOnly && connection.OriginType == BDataManager.ConnectionData.enOriginType.File))
                        continue;
                    BDataManager.ConnectionData item = connection;
                    menu.Items.Add(item.DisplayString, null, (s, a) => ConnectionData = item);
                }
            }
            if (AllowNew) {
                menu.Items.Add("\u2026", null, (s, a) => NewConnection());
            }
            menu.Show(this, new System.Drawing.Point(0, Height));
        }

        private void NewConnection()
        {
            BDataManager.ConnectionData connection = new BDataManager.ConnectionData();
            if (connection.ConnectionWizard())
                ConnectionData = connection;
        }
    }
}
