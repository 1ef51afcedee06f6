using System;
using System.Windows.Forms;

namespace BHtml
{
    /// <summary>
    /// Edits the HTML text of a message (its source, in a text box under a small toolbar).
    /// </summary>
    public class BHtmlEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly TextBox _text;
        private readonly ToolStrip _toolbar;

        public BHtmlEditor()
        {
            _text = new TextBox();
            _text.Multiline = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.Dock = DockStyle.Fill;
            _toolbar = new ToolStrip();
            _toolbar.Items.Add("B", null, delegate { Wrap("b"); });
            _toolbar.Items.Add("I", null, delegate { Wrap("i"); });
            _toolbar.Items.Add("U", null, delegate { Wrap("u"); });
            Controls.Add(_text);
            Controls.Add(_toolbar);
        }

        /// <summary>
        /// The HTML text; null reads back as empty.
        /// </summary>
        public string Html
        {
            get { return _text.Text; }
            set { _text.Text = value ?? ""; }
        }

        public BDataManager.BValueSource ValueSource { get; set; }

        public bool EnableReadOnly
        {
            get { return _text.ReadOnly; }
            set { _text.ReadOnly = value; }
        }

        public bool EnableToolbar
        {
            get { return _toolbar.Enabled; }
            set { _toolbar.Enabled = value; }
        }

        /// <summary>
        /// Puts the selected text into the given HTML tag.
        /// </summary>
        private void Wrap(string tag)
        {
            if (_text.ReadOnly)
                return;
            int start = _text.SelectionStart;
            string selected = _text.SelectedText;
            _text.SelectedText = "<" + tag + ">" + selected + "</" + tag + ">";
            _text.Select(start + tag.Length + 2, selected.Length);
        }
    }
}
