// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit), written for
// this project from its callers (frmJobData's step tree shows rich-text step names); not the vendor's code.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// A cell editor for rich text: the cell shows the plain text of the RTF value.
    /// </summary>
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public bool ShowCaretInReadOnly { get; set; } = true;

        public override string GetDisplayText(object value)
        {
            string text = value as string;
            if (text == null || !text.TrimStart().StartsWith(@"{\rtf"))
                return base.GetDisplayText(value);
            using (RichTextBox box = new RichTextBox())
            {
                try { box.Rtf = text; } catch (ArgumentException) { return text; }
                return box.Text;
            }
        }
    }
}
