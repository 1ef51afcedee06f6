using System.Windows.Forms;

namespace BDocument
{
    /// <summary>
    /// A document list asks its host for the control that shows the object with this code (a report
    /// of the program); true when the host put one in e.
    /// </summary>
    public delegate bool RequestExternalViewerControlDelegate(ref Control e, string objectCode);
}
