/*
 * Collection of ConnectionData keyed by the string form of ConnectionID. Two connections whose IDs
 * print the same cannot both be added. Dispose just empties the collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Windows.Forms;

using ZalriLor;
using ZalriLor.Interfaces;

using FilterComponents;

namespace BDataManager
{
    /// <summary>
    /// indexed collection of associated connections.
    /// </summary>
    public class Connections:KeyedCollection<string,ConnectionData>
    {
        public Connections()
        {
        }
        
        protected override string GetKeyForItem(ConnectionData item)
        {
            // Add throws when another item already has this key.
            return item.ConnectionID.ToString();
        }
        #region IDisposable Members

        
        public void Dispose()
		{
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Removes every item and releases nothing else.
            base.Clear();
        }
        #endregion


    }
}
