using System.Windows.Forms;

namespace BReport
{
    /// <summary>
    /// Message boxes that ask the user.
    /// </summary>
    public static class BMessages
    {
        public static DialogResult ShowQuestion(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
