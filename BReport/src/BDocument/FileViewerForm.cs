using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BDocument.Interfaces;

namespace BDocument
{
    /// <summary>
    /// The program's own viewer window: it shows a file (see FileViewerControls) under the key it
    /// was opened with, owned by the form that opened it.
    /// </summary>
    public class FileViewerForm : Form, IFileViewerForm, IFileViewerFormInstance
    {
        private Guid _instanceKey;

        public Guid InstanceKey
        {
            get { return _instanceKey; }
        }

        public void Init(Guid key)
        {
            _instanceKey = key;
        }

        /// <summary>
        /// Shows the file (none: an empty window) with the caption; true when the window is shown.
        /// </summary>
        public bool View(string fileName, Form parent, string caption)
        {
            Text = caption;
            if (!string.IsNullOrEmpty(fileName))
            {
                Control viewer = FileViewerControls.Create(fileName);
                viewer.Dock = DockStyle.Fill;
                Controls.Add(viewer);
            }
            Owner = parent;
            Show();
            return Visible;
        }
    }

    /// <summary>
    /// The control a file is shown in: text and rich text in a read-only text box, pictures in a
    /// picture box. Other types need an outside renderer, which this program has not: they get a
    /// label that names the file.
    /// </summary>
    public static class FileViewerControls
    {
        private static readonly string[] TextTypes = { "txt", "csv", "log", "xml", "sql", "ini", "json", "htm", "html" };
        private static readonly string[] ImageTypes = { "bmp", "gif", "jpg", "jpeg", "png", "tif", "tiff", "ico" };

        public static Control Create(string fileName)
        {
            string extension = Functions.Utility.FileNameExtension(fileName);
            if (Array.IndexOf(TextTypes, extension) >= 0)
                return new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Text = File.ReadAllText(fileName) };
            if (extension == "rtf")
            {
                RichTextBox rtf = new RichTextBox { ReadOnly = true };
                rtf.LoadFile(fileName);
                return rtf;
            }
            if (Array.IndexOf(ImageTypes, extension) >= 0)
            {
                // A copy of the picture, so that the file is not kept open.
                using (Image image = Image.FromFile(fileName))
                    return new PictureBox { Image = new Bitmap(image), SizeMode = PictureBoxSizeMode.Zoom };
            }
            return new Label { Text = Path.GetFileName(fileName) + ": no viewer for this file type.", TextAlign = ContentAlignment.MiddleCenter };
        }
    }
}
