using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using BSQLCE;
using RTShared;
using Xunit;

// The store, the error handler and the forms are process-wide: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The program's local store: BSQLCE.LicenseDatabase on a new store file.</summary>
    public class BSQLCETests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bsqlce-" + Guid.NewGuid().ToString("N"));
        private readonly string connection;
        private readonly LicenseDatabase db = new LicenseDatabase();

        public BSQLCETests()
        {
            connection = "Data Source=" + Path.Combine(dir, "RTDB.sdf");
            db.SetConnectionString(connection);
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private long Scalar(string sql)
        {
            return Convert.ToInt64(RawScalar(sql));
        }

        private object RawScalar(string sql)
        {
            using (var cn = new SqlCeConnection(connection))
            {
                cn.Open();
                return new SqlCeCommand(sql, cn).ExecuteScalar();
            }
        }

        [Fact]
        public void ANewStoreIsMadeFromTheSchemaScriptWithItsTables()
        {
            Assert.False(File.Exists(Path.Combine(dir, "RTDB.sdf")));
            Assert.Equal(0, db.GetJobsCount());
            Assert.True(File.Exists(Path.Combine(dir, "RTDB.sdf")));
            Assert.True(Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name IN ('users', 'TreeNodes', 'JobJournal', 'Settings', 'License')") == 5);
        }

        [Fact]
        public void AUserIsSavedReadAndDeleted()
        {
            Assert.True(db.UserSave(-1, "Ann", "Lee", "ann", "pw", "ann@example.org", "<roles />"));
            int userID = 0;
            string first = "", last = "", login = "ann@example.org", password = "", email = "";
            db.UserGet(ref userID, ref first, ref last, ref login, ref password, ref email, true, false);
            Assert.True(userID > 0);
            Assert.Equal(new[] { "Ann", "Lee", "ann", "pw", "ann@example.org" }, new[] { first, last, login, password, email });

            Assert.True(db.UserDelete(userID));
            login = "ann@example.org";
            db.UserGet(ref userID, ref first, ref last, ref login, ref password, ref email, false, false);
            Assert.Equal(-1, userID);
        }

        [Fact]
        public void ARoleIsDeletedWithTheUsersLinksToIt()
        {
            db.GetJobsCount();
            int roleID = (int)Scalar("INSERT INTO Roles (RoleName) VALUES ('Editors'); SELECT last_insert_rowid()");
            Assert.True(db.UserSave(-1, "Bo", "Ek", "bo", "pw", "", string.Format("<roles><role>{0}</role></roles>", roleID)));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM dependencies"));

            Assert.True(db.RoleDelete(roleID));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Roles"));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM dependencies"));
            Assert.False(db.RoleDelete(roleID));
        }

        [Fact]
        public void ATreeFolderIsSavedActivatedAndDeleted()
        {
            int id = 0;
            Assert.True(db.DataTreeNodeSave(0, ref id, "Sales", "monthly", Activities.Reports));
            Assert.True(id > 0);
            Assert.True(db.DataTreeNodeStatusSet(ref id, false, Activities.Reports));
            Assert.Equal(0, Scalar("SELECT TreeNodeValue FROM TreeNodes WHERE TreeNodeID = " + id));
            Assert.True(db.DataTreeNodeStatusSet(ref id, true, Activities.Reports));
            Assert.Equal(1, Scalar("SELECT TreeNodeValue FROM TreeNodes WHERE TreeNodeID = " + id));

            int child = 0;
            Assert.True(db.DataTreeNodeSave(id, ref child, "2024", "", Activities.Reports));
            Assert.False(db.DataTreeNodeDelete(ref id, Activities.Reports));
            Assert.True(db.DataTreeNodeDelete(ref child, Activities.Reports));
            Assert.True(db.DataTreeNodeDelete(ref id, Activities.Reports));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM TreeNodes"));
        }

        [Fact]
        public void AConnectionIsSavedAndListed()
        {
            Assert.True(db.ConnectionSave("Sales", "<Connection Name='Sales' />", 0));
            DataRow row = Assert.Single(db.ConnectionListGet().Rows.Cast<DataRow>());
            Assert.Equal("<Connection Name='Sales' />", row["Connect"]);
        }

        [Fact]
        public void AJournalRecordIsAdded()
        {
            string error = "";
            string parameters = "<Parameters><Parameter Name='Rate' IDValue='1' Type='2'><Value Value='1.5' /></Parameter></Parameters>";
            int journalID = db.JournalRecordAdd(0, 9, 1, parameters, 0, 0, ref error);
            Assert.True(journalID > 0, error);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM JobJournal WHERE UserID = 1"));
            Assert.Equal(1.5, Convert.ToDouble(RawScalar("SELECT V.Value FROM JobJournalParameterToDouble V INNER JOIN JobJournalParameters P ON P.JobJournalParametersID = V.JobJournalParametersID WHERE P.JobJournalID = " + journalID)));
        }

        [Fact]
        public void TheCountersCountTheStoredRows()
        {
            Assert.Equal(0, db.GetScheduledTasksCount());
            int first = 0, second = 0;
            db.ScheduleJobEventSave(ref first, 1, 0, 0, "a", "", DateTime.Today, DateTime.Today.AddHours(1), false, 0, "", "", "");
            db.ScheduleJobEventSave(ref second, 1, 0, 0, "b", "", DateTime.Today, DateTime.Today.AddHours(1), false, 0, "", "", "");
            Assert.Equal(2, db.GetScheduledTasksCount());
            Assert.Equal(2, db.GetScheduledTasksRank(second));
            var schedule = Assert.IsType<BSQLCE.DataSets.dsScheduleData>(db.ScheduleDataGet(""));
            Assert.Equal(second, schedule.ScheduledJobs.Rows[1]["UniqueID"]);

            Assert.Equal(0, db.GetWorkstationCount());
            int station = db.WorkstationIDGet("PC1");
            Assert.Equal(station, db.WorkstationIDGet("PC1"));
            Assert.Equal(1, db.GetWorkstationCount());
            Assert.Equal(0, db.GetReportsCount());
        }

        [Fact]
        public void ASettingsValueIsSavedAndRead()
        {
            Assert.Equal("", db.DBSettingsDataGet("Mail"));
            Assert.True(db.DBSettingsDataSave("Mail", "<Mail Server='localhost' />"));
            Assert.True(db.DBSettingsDataSave("Mail", "<Mail Server='127.0.0.1' />"));
            Assert.Equal("<Mail Server='127.0.0.1' />", db.DBSettingsDataGet("Mail"));
        }

        [Fact]
        public void AMemberWhoseStatementIsHiddenEndsInItsErrorPathAndLeavesNothing()
        {
            Assert.ThrowsAny<Exception>(() => db.RoleSave(-1, "Editors", "<Permissions />"));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Roles"));
        }

        [Fact]
        public void ANewStoreHoldsNoLicence()
        {
            DataSet licence = db.LicenseDataGet();
            Assert.Equal(0, licence.Tables[0].Rows.Count);
        }
    }
}
