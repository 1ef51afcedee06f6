using System.IO;

public sealed partial class BFile
{
    /// <summary>
    /// Paths of the files of the program's session
    /// </summary>
    public static class BPath
    {
        /// <summary>
        /// The program's temporary folder, created when missing.
        /// </summary>
        public static string GetSessionFolderPath()
        {
            string folder = ZalriLor.Functions.GetAppTempFolder();
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string GetFile(string folder, string name, string extension)
        {
            return CombineFileName(folder, name, extension);
        }

        /// <summary>
        /// A new file in the session folder whose name starts with name.
        /// </summary>
        public static string CreateFile(string name, string extension)
        {
            return ZalriLor.BSafeFile.CreateFreeFile(GetSessionFolderPath(), name, extension, "0", false);
        }

        /// <summary>
        /// The path of folder\name when no folder stands there yet, else "".
        /// </summary>
        public static string GetFreeDirectory(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            return Directory.Exists(path) ? "" : path;
        }
    }

    /// <summary>
    /// File and folder operations
    /// </summary>
    public static class BIO
    {
        /// <summary>
        /// Creates the folder of a file path.
        /// </summary>
        public static bool CreateDirectory(string filePath)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            return Directory.Exists(folder);
        }

        public static bool DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
            return !File.Exists(filePath);
        }
    }

    public static class BStream
    {
        public static FileStream CreateFile(string file, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(file, mode, access, share);
        }
    }
}
