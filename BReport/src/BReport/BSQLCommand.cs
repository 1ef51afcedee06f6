namespace BReport
{
    /// <summary>
    /// The editor of the command a document property or parameter reads its choices from: the
    /// command's text, on the connection and database it is bound to.
    /// </summary>
    public partial class BSQLCommand : DevExpress.XtraEditors.XtraUserControl
    {
        public enum TabTypes
        {
            Command = 0,
            Settings = 1,
            Query = Command
        }

        private readonly DevExpress.XtraEditors.MemoEdit _text = new DevExpress.XtraEditors.MemoEdit();
        private BDataManager.Command _content;

        public BSQLCommand()
        {
            _text.Dock = System.Windows.Forms.DockStyle.Fill;
            _text.TextChanged += (sender, e) =>
            {
                // Text typed with no command held starts a new command on the default connection.
                if (_content == null && _text.Text.Length > 0)
                    _content = new BDataManager.Command(BDataManager.Command.CommandTypes.Text, BDataDrawer.DataType.Table, DefaultConnection != null ? DefaultConnection.Type : BDataManager.SQLConnectionTypes.Unknown) { Connection = DefaultConnection };
                if (_content != null) { _content.CommandText = _text.Text; CommandChanged?.Invoke(this, System.EventArgs.Empty); }
            };
            Controls.Add(_text);
        }

        /// <summary>
        /// The command edited.
        /// </summary>
        public BDataManager.Command Command
        {
            get { return _content; }
            set
            {
                _content = value;
                RefreshCommand();
            }
        }

        /// <summary>
        /// The object the command belongs to.
        /// </summary>
        public object KeyValue { get; set; }

        /// <summary>
        /// The type the command's value must have.
        /// </summary>
        public System.Type ReturnType { get; set; }

        public bool ShowToolbar { get; set; }

        public TabTypes SelectedTab { get; set; }

        public BDataManager.ConnectionData DefaultConnection { get; private set; }

        public string DefaultDatabase { get; private set; }

        /// <summary>
        /// Binds new commands to this connection and database.
        /// </summary>
        public void Initialize(BDataManager.ConnectionData defaultConnection, string defaultDatabase, object owner)
        {
            DefaultConnection = defaultConnection;
            DefaultDatabase = defaultDatabase;
            if (owner != null)
                KeyValue = owner;
        }

        /// <summary>
        /// Shows the command's text again.
        /// </summary>
        public void RefreshCommand()
        {
            _text.Text = _content != null ? _content.CommandText : "";
        }
    }
}
