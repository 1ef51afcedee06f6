/*
 * Reserves file paths in a session folder or a given folder so that concurrent callers get
 * distinct files. CreateFreeFile, CreateFixedFile, DeleteFile and Move run between
 * Statics.Lock.Enter and Exit. The creating methods claim a path by having Create open it as a new
 * file and close it at once. InitLock and ReleaseLock wrap a named mutex, for callers that must
 * hold it across a sequence such as create then copy. Failures are shown through Err.ShowMessage
 * and reported as an empty string or false, not thrown.
 */
using System;
using System.IO;
using System.Threading;

namespace ZalriLor
{
    /// <summary>
    /// Example    
    /// <code>
    /// if( BSafeFile.InitLock() )
    ///     newFile = BSafeFile.CreateFreeFile("C:\\pics", "Name.jpg", true);
    /// Try copy(path10, newFile)
    ///
    ///  BSafeFile.ReleaseLock()
    /// </code>
    /// 
    /// </summary>
    public class BSafeFile
    {
         /// <summary>
        /// This is used for saving in the data section-> the mashine will find the file in this section
        /// so it can change the version itself
        /// </summary>
        private const string m_FooterTag = "rtag";

        public BSafeFile()
        {
        }

        /// <summary>
        /// Created on the first InitLock call and then kept; ReleaseLock does nothing while it is
        /// still null.
        /// </summary>
        static Mutex m_InitLockMutex = null;
        /// <summary>
        /// Serializes ReleaseFileStream calls across threads.
        /// </summary>
        static object lckHash = new object();

        /// <summary>
        /// Generated a file name with a file extension.
        /// </summary>
        /// <param name="extension">with '.' e.g. ".txt" or ".gif"</param>
        /// <returns></returns>
        public static string CreateFileGUID(string extension)
        {
            string val = "";
            try
            {
                // The "N" format gives 32 hex digits without hyphens, so no existence check is
                // made. The file itself is not created, only its path in the session folder.
                Guid guid = Guid.NewGuid();
                string name = guid.ToString("N");
                string folder = BFile.BPath.GetSessionFolderPath();


                val = BFile.BPath.GetFile(folder, name, extension);

            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }

            return val;
        }

        /// <summary>
        /// Returns the path of a newly created empty file, or an empty string when every attempt
        /// failed. With replace set, an existing file of that name is deleted; otherwise a counter
        /// is appended to the name.
        /// </summary>
        public static string CreateFreeFile(string folder, string file, string extension, string counterFormat, bool replace)
        {
            string val = "";
            try
            {

                Statics.Lock.Enter();
                
                string fold = folder;
                // A null or empty folder means the session folder, and an empty name gets a
                // default name.
                if (string.IsNullOrEmpty(fold))
                    fold = BFile.BPath.GetSessionFolderPath();

                if (string.IsNullOrEmpty(file))
                    file = "Untitiled";

                bool done = false;
                int spin = 0;

                string filepath = "";
                int counter = 0;
                string ex = "";
                // Makes at most four passes, and each failed Create uses up one.
                while (!done && counter < 4)
                {
                    filepath = BFile.BPath.GetFile(fold, file, extension);

                    if (replace)
                    {
                        // spin is not reset between passes, so over the whole call there are at
                        // most five deletes, each after a 100 ms pause.
                        while (File.Exists(filepath) && spin < 5)
                        {
                            System.Threading.Thread.Sleep(100);
                            BFile.BIO.DeleteFile(filepath);
                            spin++;
                        }

                        if (File.Exists(filepath))
                        {
                            // Falls back to BPath.CreateFile only when no folder was given. With
                            // an explicit folder the pass fails, and the message is kept for the
                            // exception after the loop.
                            if (string.IsNullOrEmpty(folder))
                            {
                                filepath = BFile.BPath.CreateFile(file, extension);
                                done = File.Exists(filepath);
                            }
                            else
                                ex = string.Format("File could not be overwritten! {0}", filepath);
                        }
                        else
                            done = Create(filepath);


                    }
                    else
                    {
                        // Tries numbered names until one is free. For file "Report" and
                        // counterFormat "00" it tries "Report01", then "Report02", and so on; spin
                        // keeps counting across passes.
                        while (File.Exists(filepath))
                        {
                            spin++;
                            filepath = BFile.BPath.GetFile(fold, string.Format("{0}{1}", file, spin.ToString(counterFormat)), extension);
                        }

                        done = Create(filepath);
                    }


                    if (!done)
                    {
                        counter++;
                    }
                    else
                        val = filepath;
                }

                // Throws only when replace left an undeletable file in an explicit folder; other
                // failures just return an empty string. The exception is caught below and shown.
                if (!done)
                    if (!string.IsNullOrEmpty(ex))
                        throw new Exception(ex);
            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Default);
            }
            finally
            {
                Statics.Lock.Exit();
            }
            return val;
        }
    
        /// <summary>
        /// Returns a path for fileName in the session folder, or in a "Redundancy." subfolder when
        /// the name is already taken there. Returns an empty string on error.
        /// </summary>
        public static string CreateFixedFile(string fileName, string extension)
        {
            string val ="";
            try
            {

                Statics.Lock.Enter();
                
                string folder = BFile.BPath.GetSessionFolderPath();



                val = BFile.BPath.GetFile(folder, fileName, extension);
                bool wasCreated = false;

                // When the name is free in the session folder, the path is returned without
                // creating the file; only redundancy paths are claimed through Create.
                if (File.Exists(val))
                {
                    // Existing redundancy folders are tried in the order returned, and the first
                    // one without the file is used. A failed Create there leads on to a new folder
                    // below.
                    string[] dirs = Directory.GetDirectories(folder, "Redundancy.*");

                    foreach (string dir in dirs)
                    {
                        val = BFile.BPath.GetFile(dir, fileName, extension);

                        if (!File.Exists(val))
                        {
                            wasCreated = Create(val);
                            break;
                        }
                    }
                }
                else
                    wasCreated = true;

                if (!wasCreated)
                {
                    int n = 0;
                    string reDir = BFile.BPath.GetFreeDirectory(folder, "Redundancy.");

                    while (!wasCreated)
                    {
                        // Asks for "Redundancy.1", "Redundancy.2" and so on while GetFreeDirectory
                        // returns empty or the name is taken by an existing file.
                        while (string.IsNullOrEmpty(reDir) || File.Exists(reDir))
                        {
                            n++;
                            reDir = BFile.BPath.GetFreeDirectory(folder, "Redundancy." + n.ToString());
                        }

                        val = BFile.BPath.GetFile(reDir, fileName, extension);

                        if (!BFile.BIO.CreateDirectory(val))
                            throw new Exception(string.Format("Creation of directory {0} was not successful!", val));


                        wasCreated = Create(val);
                        // A failed Create clears reDir so that the next pass asks for a further
                        // folder. This loop ends only on success or on an exception.
                        if (!wasCreated)
                            reDir = null;
                    }

                }
            }
            catch (Exception ex)
            {
                val = "";
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Default);
            }
            finally
            {
                Statics.Lock.Exit();
            }
            return val;
        }
    
        /// <summary>
        /// Returns true only if a stream was obtained. The stream is always closed again, which
        /// leaves an empty file at the path. Exceptions pass to the caller.
        /// </summary>
        private static bool Create(string file)
        {
            bool wasDone = false;
            FileStream fileStream = null;
            try
            {
                if(!string.IsNullOrEmpty(file))
                {
                    bool dirCreated = BFile.BIO.CreateDirectory(file);
                    // FileMode.CreateNew with FileShare.None is requested so that a name another
                    // caller has already taken is not reused.
                    fileStream = BFile.BStream.CreateFile(file, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
                    wasDone = fileStream != null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ReleaseFileStream(ref fileStream);
            }

            return wasDone;
        }

        /// <summary>
        /// this deletes the file by its path
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool DeleteFile(string filePath)
        {
            bool wasDone = false;
            try
            {
                Statics.Lock.Enter();

                if (File.Exists(filePath))
                {
                    wasDone = BFile.BIO.DeleteFile(filePath);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                Statics.Lock.Exit();
            }
            return wasDone;
        }

        /// <summary>
        /// Returns true when the destination exists afterwards. When keepSource is false, the
        /// source is removed after the copy.
        /// </summary>
        public static bool Move(string source, string destination, bool keepSource)
        {
            bool wasDone = false;

            try
            {

                Statics.Lock.Enter();

                // The copy overwrites an existing target in place, so the target is only replaced
                // once the source could be read.
                bool dirCreated = BFile.BIO.CreateDirectory(destination);
                File.Copy(source, destination, true);
                if (!keepSource)
                    File.Delete(source);

                wasDone = File.Exists(destination);
            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }
            finally
            {
                Statics.Lock.Exit();
            }

            return wasDone;
        }
        
        /// <summary>
        /// Blocks until this thread owns the "VieInitLock" mutex, which other processes opening
        /// that name share. Each success must be matched by ReleaseLock on the same thread, because
        /// only the owner can release a mutex.
        /// </summary>
        public static bool InitLock()
        {
            bool res = false;
            try
            {
                if (m_InitLockMutex == null)
                    m_InitLockMutex = new Mutex(false, "VieInitLock");

                // This waits without a time limit. An abandoned mutex ends up in the catch and
                // counts as acquired, because this thread does then own it.
                res = m_InitLockMutex.WaitOne(-1, false);
            }
            catch (AbandonedMutexException ex)
            { 
                res = true;
            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }

            return res;
        }

        public static void ReleaseLock()
        { 
            if(m_InitLockMutex != null)
                m_InitLockMutex.ReleaseMutex();
        }
        
        /// <summary>
        /// Closes and disposes the stream and sets the caller's variable to null through ref.
        /// Returns false for a null stream or on error.
        /// </summary>
        public static bool ReleaseFileStream(ref FileStream fileStream)
        {
            bool wasDone = false;
            try
            {
                lock (lckHash)
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        fileStream = null;
                        wasDone = fileStream == null;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.Errors.Err.ShowMessage(ex, ErrorTypes.Information);
            }
            return wasDone;
        }

    }
}
