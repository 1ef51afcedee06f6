/*
 * Collects files from a Windows Forms drop into a collection keyed by path and raises Processed
 * shortly afterwards from a timer. Process handles two kinds of drop: for plain file-drop paths
 * the files stay where they are, and for a custom format the names and matching memory streams are
 * written to new files that are marked for deletion. Each Process call restarts a 100 ms timer.
 * When the timer fires, its handler stops it, drops the timer reference and raises Processed if
 * any files were collected. Clear deletes the written copies and sets Files to null, so the next
 * Process starts a new collection.
 */
namespace BDocuments
{
    using App.Holders;
    using BDataManager;
    using ZalriLor;
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    public class BDragDropHelper
    {
        /// <summary>
        /// StartTimer creates a new instance each time, and OnTimerElapsed also uses that instance
        /// as its lock object.
        /// </summary>
        private System.Timers.Timer timer;
        private DragedFiles draggedFiles;

        public BDragDropHelper()
        {
        }

        /// <summary>
        /// A System.Timers.Timer with no synchronizing object calls this on a thread-pool thread,
        /// so Processed handlers that touch controls must marshal to the UI thread themselves.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            bool lockTaken = false;
            System.Timers.Timer lockObj = this.timer;
            try
            {
                Monitor.Enter(lockObj, ref lockTaken);
                // Disabling the timer here makes it fire once per restart; after ResetTimer clears
                // the field, the local lockObj still refers to the locked instance for
                // Monitor.Exit.
                this.timer.Enabled = false;
                this.ResetTimer();
                // Processed is raised only when at least one file is collected, so a drop that
                // added nothing, or a Clear that already set Files to null, raises nothing.
                if (this.Processed != null)
                {
                    if (this.Files != null)
                    {
                        if (this.Files.Count > 0)
                        {
                            this.Processed(this, EventArgs.Empty);
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }

        /// <summary>
        /// Drops that arrive within 100 ms of each other replace the pending timer, so Processed
        /// fires once, about 100 ms after the last Process call.
        /// </summary>
        private void StartTimer()
        {
            if (this.timer != null)
            {
                this.timer.Enabled = false;
                // Unhooking the handler stops the replaced instance from raising Processed a
                // second time.
                this.timer.Elapsed -= new ElapsedEventHandler(this.OnTimerElapsed);
                this.timer = null;
            }
            this.timer = new System.Timers.Timer();
            this.timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
            this.timer.Interval = 100.0;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// If Files is already null, for example on a second Clear, the loop throws inside the try
        /// and the exception goes to the error handler instead of the caller.
        /// </summary>
        public void Clear()
        {
            try
            {
                foreach (DragedFile file in this.Files)
                {
                    try
                    {
                        // Only files that Process wrote from streams are deleted; paths from a
                        // normal file drop stay on disk. A failure on one file is ignored so the
                        // rest are still deleted.
                        if (!file.KeepOriginal)
                        {
                            FileHelper.DeleteFile(file.FileName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Files.Clear();
                // Setting Files to null, not just emptying it, makes the next Process create a new
                // collection.
                this.Files = null;
            }
            catch (Exception exception)
            {
                ZalriLor.Errors.Handle(exception, ErrorTypes.Database, string.Empty, false, false);
            }
        }

        private void ResetTimer()
        {
            if (this.timer != null)
            {
                this.timer = null;
            }
        }

        /// <summary>
        /// Returns false if any step throws and true otherwise, so a drop in neither format still
        /// starts the timer and returns true. Files build up across calls until Clear.
        /// </summary>
        public bool Process(object sender, DragEventArgs e)
        {
            bool flag = false;
            try
            {
                if (this.Files == null)
                {
                    this.Files = new DragedFiles();
                }
                string[] strArray = null;
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    e.Data.GetData(StringLookup.Get(0x95c2), false);
                    strArray = (string[]) ((DataObject) e.Data).GetData(DataFormats.FileDrop);
                    if (strArray != null)
                    {
                        foreach (string str in strArray)
                        {
                            DragedFile item = new DragedFile {
                                FileName = str,
                                KeepOriginal = true
                            };
                            // Add throws when the path is already in the collection, and the call
                            // then returns false; paths added earlier from the same drop stay.
                            this.Files.Add(item);
                        }
                    }
                }
                else if (e.Data.GetDataPresent(StringLookup.Get(0x95d9)))
                {
                    DragDropSupport.DragDropDataObject dataObject = (DragDropSupport.DragDropDataObject) ((DataObject) e.Data);
                    strArray = (string[]) dataObject.GetData(StringLookup.Get(0x95d9));
                    MemoryStream[] streamArray = (MemoryStream[]) dataObject.GetData(StringLookup.Get(0x9602));
                    // The name array and the stream array are paired by index, so the stream array
                    // must be at least as long as the name array.
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        string fileID = FileHelper.GetFileID(strArray[i]);
                        string ext = FileHelper.GetExt(strArray[i]);
                        // The target path comes from the data access layer, built from the id and
                        // extension taken from each dropped name; FileMode.Create overwrites any
                        // existing file at that path.
                        string file = DataAccessHelper.GetFile(fileID, ext);
                        MemoryStream source = streamArray[i];
                        FileStream destination = System.IO.File.Open(file, FileMode.Create);
                        source.WriteTo(destination);
                        destination.Dispose();
                        DragedFile item = new DragedFile {
                            FileName = file,
                            KeepOriginal = false
                        };
                        this.Files.Add(item);
                    }
                }
                this.StartTimer();
                flag = true;
            }
            catch (Exception exception)
            {
                flag = false;
                ZalriLor.Errors.Handle(exception, ErrorTypes.Database, string.Empty, false, false);
            }
            return flag;
        }

        public DragedFiles Files
        {
            get
            {
                return this.draggedFiles;
            }
            set
            {
                this.draggedFiles = value;
            }
        }

        public event EventHandler Processed;

        public class DragedFile
        {
            private string fileName;
            private bool keepOriginal;

            public DragedFile()
            {
            }

            public string FileName
            {
                get
                {
                    return this.fileName;
                }
                set
                {
                    this.fileName = value;
                }
            }

            public bool KeepOriginal
            {
                get
                {
                    return this.keepOriginal;
                }
                set
                {
                    this.keepOriginal = value;
                }
            }
        }

        /// <summary>
        /// Keyed by FileName, so a path can appear only once, and the string indexer looks items up
        /// by path.
        /// </summary>
        public class DragedFiles : KeyedCollection<string, BDocuments.BDragDropHelper.DragedFile>
        {
            public DragedFiles()
            {
            }

            /// <summary>
            /// A FileName changed after insertion does not update the key the collection has
            /// stored.
            /// </summary>
            protected override string GetKeyForItem(BDocuments.BDragDropHelper.DragedFile item)
            {
                return item.FileName;
            }
        }
    }
}
