using System.Windows.Forms;

namespace ZalriLor
{
    public partial class Functions
    {
        /// <summary>
        /// Shows the wait cursor over the control while wait is set, the default cursor otherwise.
        /// </summary>
        public static void SetWaitCursor(bool wait, Control control)
        {
            control.Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
        }
    }
}
