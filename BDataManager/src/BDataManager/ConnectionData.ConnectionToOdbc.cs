/*
 * Checks whether this connection's settings can open an ODBC connection. It returns true or false
 * instead of throwing, and it records which string it tried so that IsValid can skip a second test
 * until the connection string changes.
 */
using System;
using System.Data.Odbc;
using ZalriLor;
using c = ZalriLor.Constants;

namespace BDataManager
{
    public partial class ConnectionData
    {
        #region Interface Methods and Properties

        /// <summary>
        /// Connects to a ODBC provider.
        /// </summary>
        /// <returns>Returns true if computing has enden without errors. Exceptions thrown in this method are handled.</returns>
        private bool ConnectionToODBCConnectionTest()
        {
            bool returnvalue = false;

            OdbcConnection Conn = null;
            try
            {
                // This is stored before the open attempt, so a failed attempt still marks the
                // string as tested.
                this._testedConnectionString = this.GetConnectionString(false);
                // The string handed to the driver has every occurrence of ConnectionStringStrip
                // removed, while _testedConnectionString keeps the unstripped form.
                Conn = new OdbcConnection(this._testedConnectionString.Replace(c.ConnectionStringStrip, ""));
                Conn.Open();
                if ((System.Data.ConnectionState.Open == Conn.State))
                {
                    returnvalue = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is reported as a warning and the method returns false.
                ex.HandleException(ZalriLor.ErrorTypes.Warning, "", false, false);
            }
            finally
            {
                // Conn is still null here when building the string or constructing the connection
                // failed.
                BDataManager.UnmanagedCode.SafeCloseConnection(Conn);
                BDataManager.UnmanagedCode.SafeDisposeConnection(Conn);
            }

            return returnvalue;
        }

        #endregion
    }
}
