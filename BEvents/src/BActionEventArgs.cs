/*
 * Event-argument classes that carry data to handlers of background action events, plus one class
 * for parameter value changes. BActionEventArgs holds an action ID and a Parameters object.
 * BCancellingActionEventArgs adds a Cancel flag and a Description that a handler can set and the
 * raiser reads back after the call. OutputFileReadyEventArgs and BErrorEventArgs build on that to
 * add a file path or an exception, while BJobStepEventArgs adds a job step key. Every member is a
 * plain get/set holder with no checks, starting at 0, null or false.
 */
using System;
using System.Collections;
using FilterComponents;

namespace BEvents
{
    // Summary:
    //     Provides data for the background action events (OnXXXX predefined events). 
    public class BActionEventArgs : EventArgs
    {
        /// <summary>
        /// Stays 0 until a raiser sets it; no range is enforced here.
        /// </summary>
        private int _actionID = 0;
        private Parameters _parameters = null;

        // Summary:
        //     Gets or sets an action ID.
        public int ID
        {
            get
            {
                return _actionID;
            }
            set
            {
                _actionID = value;
            }
        }

        public Parameters Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
    }   // End of BActionEventArgs

    public class BCancellingActionEventArgs : BActionEventArgs
    {
        /// <summary>
        /// Handlers share this one args instance, which is a reference type, so setting true in any
        /// handler stays visible to the raiser after the handlers return.
        /// </summary>
        private bool _cancel = false;
        private string _description = null;

        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
    }   // End of BCancellingActionEventArgs

    public class BJobStepEventArgs : BActionEventArgs
    {
        private string _jobStepKey = null;

        public string JobStepKey
        {
            get
            {
                return _jobStepKey;
            }
            set
            {
                _jobStepKey = value;
            }
        }
    }   // End of BJobStepEventArgs

    public class ParameterValuesEventArgs : EventArgs
    {
        /// <summary>
        /// An untyped list, so nothing here checks what the previous values are; null until set.
        /// </summary>
        private ArrayList _oldValues = null;
        private BDataManager.Parameter _parameter = null;
        /// <summary>
        /// Kept apart from BCancellingActionEventArgs.Cancel because this class derives straight
        /// from EventArgs, so it has no other cancel flag.
        /// </summary>
        private bool _cancel = false;

        public ArrayList OldValues
        {
            get
            {
                return _oldValues;
            }
            set
            {
                _oldValues = value;
            }
        }

        public BDataManager.Parameter Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                _parameter = value;
            }
        }

        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }
    }   // End of ParameterValuesEventArgs

    /// <summary>
    /// Inherits ID, Parameters, Cancel and Description, so a handler can stop further processing of
    /// the ready file.
    /// </summary>
    public class OutputFileReadyEventArgs : BCancellingActionEventArgs
    {
        private string _filePath = null;

        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }
    }   // End of OutputFileReadyEventArgs

    public class BErrorEventArgs : BCancellingActionEventArgs
    {
        private Exception _exception = null;

        public Exception Exception
        {
            get
            {
                return _exception;
            }
            set
            {
                _exception = value;
            }
        }
    }   // End of BErrorEventArgs
}
