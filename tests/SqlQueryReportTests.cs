using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Xml;
using BDataDrawer;
using BDataManager;
using BReport;
using Xunit;

namespace Tests
{
    public class SqlQueryReportTests
    {
        [Fact]
        public void TheSqlQueryReportTypeRunsItsQueryWithItsParameterOverOdbc()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            string connectionString = "Driver=SQLite3;Database=" + file;
            using (OdbcConnection setup = new OdbcConnection(connectionString))
            {
                setup.Open();
                new OdbcCommand("CREATE TABLE Sales (Region TEXT, Amount INTEGER)", setup).ExecuteNonQuery();
                new OdbcCommand("INSERT INTO Sales VALUES ('North', 10), ('South', 20), ('North', 5)", setup).ExecuteNonQuery();
            }

            // The report's data source: a query with a parameter over an ODBC connection.
            Command command = new Command(Command.CommandTypes.Text, DataType.DataSet, SQLConnectionTypes.ODBC);
            command.Connection = new ConnectionData(connectionString);
            command.CacheAction = Command.Cache.DoNotUse;
            command.CommandText = "SELECT Region, Amount FROM Sales WHERE Region = {region} ORDER BY Amount";
            command.Parameters.Add("region", SqlDbType.VarChar, ParameterDirection.Input, 10, "");

            ReportBase report = BReport.Report.CreateInstance("Report") as ReportBase;
            Assert.NotNull(report);
            report.DataSources = new Commands();
            report.DataSources.Add(command);
            // A command whose connection names no server runs over the report's own connection.
            report.Connection = command.Connection;
            Assert.True(report.CreateInstance(null));
            FilterComponents.Parameter region = report.Parameters["region"];
            Assert.True(region.AllowMultiValue);
            region.Value = "North";

            DataSet result = (DataSet)report.CacheGet(true);
            Assert.Equal(new long[] { 5, 10 }, result.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["Amount"])).ToArray());
            Assert.True(report.HasCache);
            Assert.Same(result, report.CacheGet(false));

            // The definition keeps the query: the report read back from it has the command and its
            // parameter (a saved parameter of the same name is kept, not added twice).
            ReportBase copy = BReport.Report.Create(report.GetXML(), "") as ReportBase;
            Assert.True(copy.CreateInstance(null));
            Assert.Equal(command.CommandText, copy.DataSources[0].CommandText);
            Assert.Equal(new[] { "region" }, copy.Parameters.Cast<FilterComponents.Parameter>().Select(p => p.Name).ToArray());

            File.Delete(file);
        }
    }
}
