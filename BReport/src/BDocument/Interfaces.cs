using System;
using System.Windows.Forms;

namespace BDocument.Interfaces
{
    /// <summary>
    /// A viewer the host registers for documents: it shows the file itself and returns false when
    /// it did not.
    /// </summary>
    public interface IFileViewer
    {
        bool View(string fileName);
    }

    /// <summary>
    /// A viewer window: Init gives it the key it is known by, View shows the file in it.
    /// </summary>
    public interface IFileViewerForm
    {
        void Init(Guid key);

        bool View(string fileName, Form parent, string caption);
    }

    /// <summary>
    /// A viewer window found again among a form's owned forms by the key it was opened with.
    /// </summary>
    public interface IFileViewerFormInstance
    {
        Guid InstanceKey { get; }
    }
}
