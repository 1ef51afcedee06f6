using System;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Data.ConnectionUI;

namespace BDataManager
{
    /// <summary>
    /// Connection handling and the encryption of saved connection strings.
    /// </summary>
    public static class UnmanagedCode
    {
        public static void SafeCloseConnection(DbConnection connection)
        {
            try
            {
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            catch (Exception)
            {
            }
        }

        public static void SafeDisposeConnection(DbConnection connection)
        {
            try
            {
                if (connection != null)
                    connection.Dispose();
            }
            catch (Exception)
            {
            }
        }

        public static SqlConnection GetNewSqlConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        public static DataConnectionDialog GetNewDataConnectionDialog()
        {
            return new DataConnectionDialog();
        }

        /// <summary>
        /// The data sources the wizard offers: SQL Server and ODBC.
        /// </summary>
        public static void SetRegisteredDataSource(DataConnectionDialog dialog)
        {
            dialog.DataSources.Add(DataSource.SqlDataSource);
            dialog.DataSources.Add(DataSource.OdbcDataSource);
        }

        public static string Encrypt(string data, string password)
        {
            return ZalriLor.Encrypt.AES.Encrypt(data, password);
        }

        public static string Decrypt(string data, string password)
        {
            return ZalriLor.Encrypt.AES.Decrypt(data, password);
        }

        public static void MakeValid(ref Guid imid)
        {
            ZalriLor.Core.Instance.VerifyStaticDataInsurance(ref imid);
        }

        /// <summary>
        /// The name the saved connections of this program are kept under.
        /// </summary>
        public static string GetApplicationID()
        {
            return AppDomain.CurrentDomain.FriendlyName;
        }
    }
}
