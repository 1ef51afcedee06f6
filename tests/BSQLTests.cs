using System;
using BDataManager;
using BSQL;
using Xunit;

namespace Tests
{
    public class BSQLTests
    {
        // The store's settings point at this machine, where no SQL Server listens.
        private const string NoServer = "Data Source=localhost,1;Initial Catalog=store;User ID=rt;Password=pw;Connect Timeout=2";

        [Fact]
        public void JournalRecordWithoutServerReturnsZeroAndTheErrorText()
        {
            DB db = new DB();
            db.SetConnectionString(NoServer);
            string error = "";

            int journalID = db.JournalRecordAdd(5, 1, 2, "<Parameters/>", 0, 0, ref error);

            Assert.Equal(0, journalID);
            Assert.False(String.IsNullOrEmpty(error));
        }

        [Fact]
        public void StoredProcedureIsCheckedOnlyOnTheProgramsOwnServerKind()
        {
            DB db = new DB();
            // Another kind of connection (ODBC) is not asked and passes.
            Assert.True(db.CheckIfSPExists("rt_report_get", new ConnectionData("Driver=SQLite3;Database=reports.db")));
            // The program's own kind (SQL Server) is asked; with no server the answer is no.
            Assert.False(db.CheckIfSPExists("rt_report_get", new ConnectionData(NoServer)));
        }
    }
}
