/*
 * Coalesces bursts of submitted objects so that only the most recent one reaches DoWork
 * subscribers, via a System.Timers.Timer callback on a thread pool thread. Add stores an item and
 * replaces the shared timer with a fresh 100 ms one, so each Add postpones the callback. When the
 * timer fires, the last item is taken, every earlier pending item is discarded, and DoWork runs.
 * All state is static and shared by the single instance from GetInstance. _Stack also serves as
 * the lock for both the list and the timer reference.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Collections.ObjectModel;

namespace ZalriLor
{
    public class BBackgroundStack
    {
        #region Fields

        static BBackgroundStack instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BBackgroundStack"/> class.
        /// </summary>
        BBackgroundStack()
        {
        }

        #endregion

        static Collection<Object> _Stack = new Collection<object>();
        static Timer _TimeOut = null;
        /// <summary>
        /// Held for the whole callback, so two elapsed events never run DoWork at the same time.
        /// </summary>
        static readonly object _WorkLock = new object();

        public delegate void DoWorkSafeEventHandler(object data);

        public event DoWorkSafeEventHandler DoWork;

        public static BBackgroundStack GetInstance()
        {
            if (instance == null)
            {
                instance = new BBackgroundStack();
            }
            return instance;
        }

        /// <summary>
        /// With restart false an existing timer is kept. Add always passes true, so each call
        /// unhooks and disables the old timer and starts a new 100 ms countdown.
        /// </summary>
        private void StartTimer(bool restart)
        {
            lock (_Stack)
            {
                if (_TimeOut != null)
                {
                    if (restart == false)
                    {
                        return;
                    }
                }
                if (_TimeOut != null)
                {
                    _TimeOut.Enabled = false;
                    _TimeOut.Elapsed -= new ElapsedEventHandler(_TimeOut_Elapsed);
                }
                _TimeOut = new Timer();
                _TimeOut.Elapsed += new ElapsedEventHandler(_TimeOut_Elapsed);
                _TimeOut.Interval = 100;
                _TimeOut.Enabled = true;
            }
        }

        void _TimeOut_Elapsed(Object sender, ElapsedEventArgs e)
        {
            lock(_WorkLock)
            {
                try
                {
                    _TimeOut.Enabled = false;

                    object dataerr = null;

                    lock (_Stack)
                    {
                        // Only the newest item survives: for A, B and C added within 100 ms,
                        // DoWork receives C, and A and B are dropped. An empty list makes this
                        // index throw, which is handled by the catch below.
                        dataerr = _Stack[_Stack.Count - 1];
                        _Stack.Clear();
                    }

                    // Invoked outside the _Stack lock, so Add calls from other threads are not
                    // blocked while the handlers run.
                    if (DoWork != null)
                    {
                        DoWork(dataerr);
                    }
                }
                catch (Exception ex)
                {
                    Errors.Handle(ex, ErrorTypes.Information, "", false, false);
                }
                finally
                {
                    lock (_Stack)
                    {
                        if (_Stack.Count == 0)
                        {
                            StopTimer();
                        }
                        else
                        {
                            // An Add during DoWork has already swapped in a new timer through
                            // StartTimer, so this enables that newer timer.
                            _TimeOut.Enabled = true;
                        }
                    }
                }
            }
        }

        void StopTimer()
        {
            lock (_Stack)
            {
                if (_TimeOut != null)
                {
                    _TimeOut = null;
                }
            }
        }

        public bool Add(object data)
        {
            bool res = false;
            try
            {
                lock (_Stack)
                {
                    _Stack.Add(data);
                    StartTimer(true);
                }
                res = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            return res;
        }

        public bool Remove(object data)
        {
            bool res = false;
            try
            {
                lock (_Stack)
                {
                    // Removes only the first equal item. The result is true even if nothing
                    // matched, and a running timer is left as is.
                    _Stack.Remove(data);
                }
                res = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            return res;
        }
    }
}
