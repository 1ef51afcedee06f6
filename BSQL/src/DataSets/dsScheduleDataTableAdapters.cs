// Table adapter of dsScheduleData on the SQL Server store (designer-style, written by hand; the .xsd/.Designer.cs
// are not in the tree): writes the changed rows of ScheduledJobs back to the table they were read from.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace BSQL.DataSets.dsScheduleDataTableAdapters
{
    public partial class ScheduledJobsTableAdapter : Component
    {
        public SqlConnection Connection { get; set; }

        /// <summary>
        /// Inserts, updates and deletes the changed rows (commands built with parameters from the table's key);
        /// returns the number of rows written.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM ScheduledJobs", this.Connection))
            using (SqlCommandBuilder builder = new SqlCommandBuilder(adapter))
            {
                return adapter.Update(dataTable);
            }
        }
    }
}
