using System;

using ZalriLor;

/// <summary>
/// Static helpers for files and paths. Most of them report failure through the return value rather
/// than by throwing.
/// </summary>
public sealed partial class BFile
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BFile"/> class.
    /// </summary>
    public BFile()
        : base()
    {
    }

    /// <summary>
    /// This function is used to wait for some time till releasing the locked file
    /// to continue doing the work
    /// Generally used in MS2007+ XML files which are zipped and when zip operation fails , this can be used to recheck
    /// to continue function
    /// </summary>
    /// <param name="filePath">File Path</param>
    /// <returns>File can be locked or not</returns>
    public static bool WaitForFileRelease(string filePath, int timeout)
    {
        // Checks the file every 100 ms until it can be opened exclusively or the timeout in
        // milliseconds has passed. It always checks at least once and sleeps at least once. The
        // tick difference still gives the elapsed time when Environment.TickCount wraps around.
        bool done = false;
        try
        {
            int start = Environment.TickCount;
            bool timedOut = false;
            while (!done)
            {
                done = FileCanBeLocked(filePath);
                System.Threading.Thread.Sleep(100);
                timedOut = (Environment.TickCount-start) > timeout;
                if (done || timedOut) break;
            }
        }
        catch (Exception ex)
        {
            done = false;
        }
        return done;
    }

    /// <summary>
    /// Determines whether [is file locked] [the specified file path].
    /// </summary>
    /// <param name="filePath">File Path</param>>
    /// <returns>File can be locked or not</returns>
    public static bool FileCanBeLocked(string filePath)
    {
        bool isLocked = false;
        System.IO.FileStream tempFile = null;
        try
        {
            // Opening for write with FileShare.None succeeds only when no other handle is open. A
            // file that does not exist also gives true, since nothing is opened and nothing
            // throws.
            if (System.IO.File.Exists(filePath) == true) tempFile = System.IO.File.Open(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.None);
            isLocked = true;
        }
        catch (Exception ex)
        {
            isLocked = false;
        }
        finally
        {
            if (tempFile != null)
            {
                tempFile.Close();
                tempFile.Dispose();
                tempFile = null;
            }
        }
        return isLocked;
    }
    /// <summary>
    /// Determines whether [is locked file] [the specified file].
    /// </summary>
    /// <param name="file">The file.</param>
    /// <returns>
    /// 	<c>true</c> if [is locked file] [the specified file]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsLockedFile(string file)
    {
        bool res = false;
        try
        {
            System.IO.StreamReader stm = new System.IO.StreamReader(file);
            string str = stm.ReadToEnd();
            stm.Close();
            // True only when the whole file content equals the locked-file root text.
            res = str == IsolateDataConst.XmlLockedFileRoot;
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Information, "", false, false);
        }
        return res;
    }

    /// <summary>
    /// Combines the name of the file.
    /// </summary>
    /// <param name="folderName">Name of the folder.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="extension">The extension.</param>
    /// <returns>Combined path</returns>
    public static string CombineFileName(string folderName, string fileName, string extension)
    {
        string filePath = "";
        try
        {
            // Drops one trailing dot so that "report." and "pdf" combine to "report.pdf" rather
            // than "report..pdf".
            if (fileName.EndsWith(".") == true)
            {
                fileName = fileName.Substring(0, fileName.Length - 1);
            }
            if (String.IsNullOrEmpty(extension) == false)
            {
                // Adds the missing dot, so "pdf" becomes ".pdf". A null or empty extension adds
                // nothing.
                if (extension.StartsWith(".") == false)
                {
                    extension = "." + extension;
                }
            }
            // Example: folder "C:\out", name "report" and extension ".pdf" give
            // "C:\out\report.pdf".
            filePath = System.IO.Path.Combine(folderName, fileName) + extension;
        }
        catch (Exception)
        {
            throw;
        }
        return filePath;
    }

    /// <summary>
    /// Seperates the name of the file.
    /// </summary>
    /// <param name="file">The file.</param>
    /// <param name="folder">The folder.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="extension">The extension.</param>
    /// <param name="fileNameNoExt">Name of the file no ext.</param>
    public static void SeparateFileName(string file, ref string folder, ref string fileName, ref string extension, ref string fileNameNoExt)
    {
        try
        {
            folder = System.IO.Path.GetDirectoryName(file);
            fileName = System.IO.Path.GetFileName(file);
            extension = System.IO.Path.GetExtension(file);
            fileNameNoExt = System.IO.Path.GetFileNameWithoutExtension(file);
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Gets the default name of the file.
    /// </summary>
    /// <param name="folder">The folder.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="extension">The extension.</param>
    /// <returns>Default file name with folder, file name, extension</returns>
    public static string GetDefaultFileName(string folder, string fileName, string extension)
    {
        string fullPath = "";
        try
        {
            // Each empty part is replaced by the application default before the parts are
            // combined.
            if (String.IsNullOrEmpty(folder) == true)
            {
                folder = Loader.DefaultOutputPath;
            }
            if (String.IsNullOrEmpty(fileName) == true)
            {
                fileName = Loader.DefaultDocumentName(Loader.AppName);
            }
            if (String.IsNullOrEmpty(extension) == true)
            {
                extension = Loader.XMLExt;
            }
            fullPath = CombineFileName(folder, fileName, extension);
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Information, "", false, false);
        }
        return fullPath;
    }

    /// <summary>
    /// Gets the extension.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>Extension of file</returns>
    public static string GetExtension(string fileName)
    {
        string extension = "";
        try
        {
            extension = System.IO.Path.GetExtension(fileName);
            // Strips the dot, so "a.txt" gives "txt". A name with no extension gives "".
            if (extension.StartsWith(".") == true)
            {
                extension = extension.Substring(1, extension.Length - 1);
            }
        }
        catch (Exception ex)
        {
            Errors.Handle(ex, ErrorTypes.Information, "", false, false);
        }
        return extension;
    }

    /// <summary>
    /// Normalizes the folder path.
    /// </summary>
    /// <param name="folder">The folder.</param>
    /// <returns>Normalized folder path</returns>
    public static string NormalizeFolderPath(string folder)
    {
        string _folder = folder;
        try
        {
            // Adds a separator in the style the path already uses. "C:/docs" becomes "C:/docs/",
            // while "C:\docs" becomes "C:\docs\". A path that already ends in either separator is
            // left as it is.
            if (_folder.EndsWith(@"\") == false)
            {
                if (_folder.EndsWith(@"/") == false)
                {
                    if (_folder.LastIndexOf(@"/") > -1)
                    {
                        _folder = _folder + @"/";
                    }
                    else
                    {
                        _folder = _folder + @"\";
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        return _folder;
    }

    /// <summary>
    /// Creates the path.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <returns>true if path exists or created successfully</returns>
    public static bool CreatePath(string path)
    {
        try
        {
            // A path with an extension is treated as a file, and its folder is created instead. A
            // folder name that contains a dot is treated the same way.
            string ext = System.IO.Path.GetExtension(path);
            if (String.IsNullOrEmpty(ext) == false)
            {
                path = System.IO.Path.GetDirectoryName(path);
            }
            path = NormalizeFolderPath(path);
            if (System.IO.Directory.Exists(path) == false)
            {
                System.IO.DirectoryInfo dirInfo = System.IO.Directory.CreateDirectory(path);
            }
        }
        catch (Exception ex) { };
        // The result reflects only whether the folder exists at the end, because creation errors
        // are swallowed.
        return System.IO.Directory.Exists(path);
    }

    /// <summary>
    /// Deletes the file.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>True if file is deleted successfully, false otherwise</returns>
    public static bool DeleteFile(string fileName)
    {
        bool isDeleted = false;
        try
        {
            if (System.IO.File.Exists(fileName) == true)
            {
                System.IO.File.Delete(fileName);
            }
            // A file that did not exist counts as deleted.
            isDeleted = !System.IO.File.Exists(fileName);
        }
        catch (Exception ex)
        {
            isDeleted = false;
        }
        return isDeleted;
    }
    /// <summary>
    /// Creates the text file.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="text">The text.</param>
    /// <returns>
    /// True if file is created with text, false otherwise
    /// </returns>
    public static bool CreateTextFile(string fileName, string text)
    {
        bool status = false;
        try
        {
            if (String.IsNullOrEmpty(fileName) == false)
            {
                // Creates the folder first. Its result is not checked, so a failure shows up as an
                // exception from CreateText, which also overwrites any existing file.
                CreatePath(fileName);
                System.IO.StreamWriter streamWriter = System.IO.File.CreateText(fileName);
                streamWriter.Write(text);
                streamWriter.Close();
                status = true;
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        return status;
    }

}
