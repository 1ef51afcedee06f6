using System.Windows.Forms;

namespace ElleNex
{
    public partial class BFormulaToolbarExt
    {
        /// <summary>
        /// Gives the activation back to the form of the editor after the toolbar popup opened, so
        /// the form keeps its active caption while the popup shows.
        /// </summary>
        private void PreventWmNcEnter(Control control)
        {
            Form form = control.FindForm();
            if (form != null)
                form.Activate();
        }
    }
}
