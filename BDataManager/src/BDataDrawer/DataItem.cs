/*
 * Wraps one cached object with its key, its DataType and the Environment.TickCount of its last
 * read, which Data refreshes on lookup and compares against its timeout.
 */
using System;
using System.Data;

namespace BDataDrawer
{
    public class DataItem : IDisposable
    {
        private string _key;
        private object _dataObject;
        private DataType _type;
        /// <summary>
        /// Milliseconds from Environment.TickCount.
        /// </summary>
        private int _lastAccess;

        public DataItem(string key, DataType datatype, object dataobject)
        {
            this._key = key;
            this._type = datatype;
            this._dataObject = dataobject;
            // A new item starts its timeout from creation, not from a first read.
            this._lastAccess = Environment.TickCount;
        }

        #region Properties

        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public object Data
        {
            get
            {
                return this._dataObject;
            }
            set
            {
                this._dataObject = value;
            }
        }

        public DataType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public int LastAccess
        {
            get
            {
                return this._lastAccess;
            }
            set
            {
                this._lastAccess = value;
            }
        }
        #endregion Properties


        /// <summary>
        /// Only DataTable and DataSet contents are disposed; other types are left to their owner.
        /// The cast throws if the object does not match its declared type.
        /// </summary>
        public void Dispose()
        {
            switch (_type)
            {
                case DataType.DataTable:
					((DataTable)_dataObject).Dispose();
                    break;

                case DataType.DataSet:
                    ((DataSet)_dataObject).Dispose();
                    break;
            }
        }
    }
}
