namespace BDocuments
{
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Files dropped on a document list: their names and the temporary copies made of them.
    /// </summary>
    internal static class FileHelper
    {
        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        /// <summary>
        /// The name of a dropped file without its folder and extension.
        /// </summary>
        public static string GetFileID(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }

        public static string GetExt(string fileName)
        {
            return Path.GetExtension(fileName);
        }
    }

    /// <summary>
    /// Where the contents of dropped files are written.
    /// </summary>
    internal static class DataAccessHelper
    {
        /// <summary>
        /// A path in the temporary folder for the file with this name and extension.
        /// </summary>
        public static string GetFile(string fileID, string ext)
        {
            return Path.Combine(Path.GetTempPath(), fileID + ext);
        }
    }

    /// <summary>
    /// Drag-and-drop data that carries file names together with their contents.
    /// </summary>
    internal static class DragDropSupport
    {
        public class DragDropDataObject : DataObject
        {
        }
    }
}
