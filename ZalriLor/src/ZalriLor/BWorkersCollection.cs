/*
 * Keeps one shared, keyed list of BackgroundWorkers, each tagged with a group, and passes on their
 * events with the key and group attached. CreateItem replaces any worker under the same key with a
 * new cancellable worker wired to two handlers. The progress handler only forwards
 * ProgressChanged, while the completion handler forwards Completed and then removes and disposes
 * the worker. RemoveItem takes the item off the list before raising WillBeDestroyed and, for a
 * running worker, asks it to cancel and waits for it to stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Col;

namespace ZalriLor
{
    /// <summary>
    /// This is a list of workers. The workers are different background processes
    /// running at the same time.
    /// </summary>
    public class BWorkersCollection
    {
         private static BWorkersCollection instance;

        public delegate void CompletedEventHandler(string key, string group, BackgroundWorker sender, RunWorkerCompletedEventArgs e, bool isCancelled);
        public delegate void ProgressChangedEventHandler(string key, string group, BackgroundWorker sender, ProgressChangedEventArgs e);
        public delegate void WillBeDestroyedEventHandler(string key, string group, BackgroundWorker sender);

        public event ProgressChangedEventHandler ProgressChanged;
        public event CompletedEventHandler Completed;
        public event WillBeDestroyedEventHandler WillBeDestroyed;

        private Col.BListCollection list = new BListCollection();

        private BWorkersCollection()
        {
        }


        /// <summary>
        /// Created on the first call and reused after that; the private constructor allows no other
        /// instance.
        /// </summary>
        public static BWorkersCollection GetInstance()
        {
            if (instance == null)
                instance = new BWorkersCollection();

            return instance;

        }

        /// <summary>
        /// Returns false when the key is unknown.
        /// </summary>
        public bool RemoveItem(string key)
        {
            bool isRemoved = false;
            try
            {
                if (list.ContainsKey(key))
                    isRemoved = RemoveItem(list.ItemByStringKey(key));
            }
            catch (Exception)
            {
                throw;
            }

            return isRemoved;
        }

        /// <summary>
        /// Value is cleared and the item removed before any waiting, so the worker is no longer in
        /// the list when its completion handler runs during the wait below.
        /// </summary>
        private bool RemoveItem(Col.BListItem item)
        {
            bool isRemoved = false;
            try
            {
                BackgroundWorker backgroundWorker = (BackgroundWorker)item.Value;
                item.Value = null;
                bool wasRemoved = list.Remove(item);

                if (backgroundWorker != null)
                {

                    if (WillBeDestroyed != null)
                        WillBeDestroyed(item.Key.ToString(), ((BListItemExtendedProperties)item.OriginalItem).Group, backgroundWorker);

                    // This waits until the worker stops, pumping messages so RunWorkerCompleted
                    // can run when it has to run on this same UI thread.
                    if (backgroundWorker.IsBusy)
                    {
                        backgroundWorker.CancelAsync();

                        while (backgroundWorker.IsBusy)
                        {
                            Functions.Yield(200);
                        }

                    }


                    // Handlers are detached before Dispose so that the disposed worker no longer
                    // calls into this collection.
                    backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RemoveItem);
                    backgroundWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(RemoveItem);
                    backgroundWorker.Dispose();
                    isRemoved = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isRemoved;

        }

        /// <summary>
        /// An existing worker with the same key is cancelled, waited for and disposed first, so
        /// each key maps to at most one worker. The returned worker is not started; the caller
        /// attaches DoWork and runs it.
        /// </summary>
        public BackgroundWorker CreateItem(string key, string group)
        {
            BackgroundWorker backgroundWorker = null;

            try
            {
                bool wasRemoved = RemoveItem(key);


                BListItem item = list.Add(key, null, group);
                backgroundWorker = new BackgroundWorker();
                backgroundWorker.WorkerReportsProgress = true; 
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RemoveItem);
                backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(RemoveItem);
                backgroundWorker.WorkerSupportsCancellation = true;
                item.Value = backgroundWorker;
            }
            catch (Exception)
            {
                throw;
            }

            return backgroundWorker;
        }

        /// <summary>
        /// Despite its name, this overload only forwards progress, finding the key and group from
        /// the worker.
        /// </summary>
        void RemoveItem(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (ProgressChanged != null)
                {
                    BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
                    string key = list.GetKeyByValue(backgroundWorker);
                    ProgressChanged(key, list.ItemByStringKey(key).Group, backgroundWorker, e);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Forwards Completed, then removes and disposes the worker. An empty key, as for a worker
        /// RemoveItem has already taken off the list, skips both steps.
        /// </summary>
        void RemoveItem(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
                string key = list.GetKeyByValue(backgroundWorker);

                if (!string.IsNullOrEmpty(key))
                {
                    if (Completed != null)
                        Completed(key, list.ItemByStringKey(key).Group, backgroundWorker, e, key == null);

                    bool wasRemoved = RemoveItem(key);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
