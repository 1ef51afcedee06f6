namespace BReport
{
    /// <summary>
    /// The editor of the command a document property or parameter reads its choices from: the
    /// command text on one tab and its settings on the other.
    /// </summary>
    public class BSQLCommand : DevExpress.XtraEditors.XtraUserControl
    {
        public enum TabTypes
        {
            Command = 0,
            Settings = 1
        }

        private readonly DevExpress.XtraEditors.MemoEdit _text = new DevExpress.XtraEditors.MemoEdit();

        public BSQLCommand()
        {
            _text.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(_text);
        }

        /// <summary>
        /// The command text.
        /// </summary>
        public object Content
        {
            get { return _text.Text; }
            set { _text.Text = value == null ? "" : value.ToString(); }
        }

        /// <summary>
        /// The object the command belongs to.
        /// </summary>
        public object KeyValue { get; set; }

        public bool ShowToolbar { get; set; }

        public TabTypes SelectedTab { get; set; }
    }
}
