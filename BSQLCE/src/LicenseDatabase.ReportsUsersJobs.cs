/*
 * Reads and writes the report, user, job, workstation, connection and role records of a SQL Server
 * Compact database. Each method opens a connection through CommandExt and builds a SQL text with
 * named parameters. It then fills a typed or plain DataTable, reads one row with a data reader, or
 * runs inserts and updates. JobDataSave is the only method that puts its writes in a transaction,
 * between BSTM.TransactionManager Prepare and Unprepare calls on its connection, and it parses the
 * job XML twice to rebuild level data; JobDataGet uses the same Prepare/Unprepare pair but starts
 * no transaction. Depending on the method, a failure is either passed to Errors.Handle with a
 * false or 0 result, or rethrown to the caller.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml;

using BDataManager;
using BDataDrawer;
using ZalriLor;
using RTShared;
using RTShared.RTDataSets;
using NLog;

namespace BSQLCE
{
	public sealed partial class LicenseDatabase : IDBServer
    {
        /// <summary>
        /// Loads one report row by ID into the ref arguments and returns true only when a row with
        /// a non-zero RepID was read. The permissions value comes from the database function
        /// dbo.fnGetUserReportPermissions, evaluated for the given user. An unknown ID ends in
        /// Errors.Handle and a false result, with the ref arguments left as they were.
        /// </summary>
        public bool ReportDataGet(int reportID, int userID,
                                  ref string reportName, ref string reportType,
                                  ref int parentID, ref bool isActive,
                                  ref string description, ref string reportPath,
                                  ref string reportData, ref int outputType,
                                  ref DateTime lastModified, ref int permissions)
        {
            bool Return = false;

            // Declared outside the try so the finally block can close the reader even when the
            // query or a column read throws.
            SqlCeDataReader R = null;
            try
            {
                string q = "";
                q += "SELECT RD.RepID, RD.RepName, RD.RepType, ";
                q += "RD.RepParent, RD.Active, ";
                q += "RD.Description, RD.RepPath, RD.RepData, ";
                q += "RD.ModifiedOn, RD.ReportTypeID, ";
                // The @userID parameter feeds only this computed column, so the caller's user ID
                // changes the Permissions value but never which row is returned.
                q += "dbo.fnGetUserReportPermissions(RD.RepID,@userID) AS Permissions ";
                // The LEFT JOIN keeps the report row even when its RepType has no matching
                // ReportTypes entry; no ReportTypes column is selected, so the join does not
                // change the values read.
                q += "FROM dbo.ReportData RD LEFT JOIN dbo.ReportTypes RT ON RD.RepType = RT.ReportType ";
                q += "WHERE (RD.RepID = @repID)";

                Command C = new Command(Command.CommandTypes.Text,
                                            DataType.DataReader,
                                            SQLConnectionTypes.SQLCE);
                C.SetCache(Command.Cache.None);

                // The using block disposes the command when the block ends; the reader is closed
                // separately in the finally block because it is declared outside this scope.
                using (C)
                {
                    C.SetQuery(q);
                    C.SetConnection(CommandExt.OpenConnection());
                    Parameter P1 = new Parameter(C.GetParameters(),
                                                "@repID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                reportID);
                    Parameter P2 = new Parameter(C.GetParameters(),
                                                "@userID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                userID);


                    R = (SqlCeDataReader)C.Execute();
                    // HasRows is never checked. When no row matched, the GetInt32 call below
                    // throws, because a data reader with no current row cannot be read, and that
                    // exception is how a missing report is detected.
                    bool HasRows = R.Read();

                    try
                    {
                        reportID = R.GetInt32(0);
                    }
                    catch (Exception ex)
                    {
                        // The original exception is replaced by an ArgumentException, which the
                        // outer catch passes to Errors.Handle, so the caller sees only a false
                        // result.
                        throw new ArgumentException("ReportID must be a valid ReportID");
                    }

                    // A row whose RepID is 0 is treated as no report: the ref arguments stay
                    // unchanged and false is returned.
                    if (reportID != 0)
                    {
                        // Ordinals follow the SELECT list, so columns 1 to 10 map to RepName
                        // through Permissions; reordering the SELECT means changing every index
                        // here. GetString throws on a NULL column, which also ends in a false
                        // result.
                        reportName = R.GetString(1);
                        reportType = R.GetString(2);
                        parentID = R.GetInt32(3);
                        isActive = R.GetBoolean(4);
                        description = R.GetString(5);
                        reportPath = R.GetString(6);
                        reportData = R.GetString(7);
                        lastModified = R.GetDateSafe(8);
                        // outputType is read from RD.ReportTypeID, the tenth selected column, not
                        // from a column named for output type.
                        outputType = R.GetInt32(9);
                        permissions = R.GetInt32(10);
                        Return = true;
                    }
                }//using
            }//try
            catch (Exception ex)
            {
                Return = false;
                Errors.Handle(ex, 
                                            ErrorTypes.Error, 
                                            "", 
                                            false, 
                                            false);
            }
            finally
            {
                // Runs on success and on failure alike, so a reader opened before an error is
                // still closed.
                CommandExt.CloseReader(ref R);
            }
            return Return;
        }
        //---------------------------------------------------------------
        public Int32 WorkstationIDGet(string name)
        {
            // Returns the ID of the workstation with the given name and inserts a new Workstation
            // row first when none exists, so repeated calls with one name give one ID. The lookup
            // and the insert are separate calls, each given null connection and transaction
            // arguments. Exceptions reach the caller unchanged.
            Int32 Return = 0;
            try
            {
                string Query = "SELECT WorkstationID FROM dbo.Workstation WHERE (WorkstationName = @workstationName)";
                ArrayList AL = CommandExt.ExecuteList(Query, null, null, name);

                if (AL != null && AL.Count > 0)
                {
                    // 0 is passed as the fallback if the first value cannot be read as an integer.
                    Return = AL.GetIntSafe(0, 0);
                }
                else
                {
                    Query = "INSERT INTO dbo.Workstation (WorkstationName) VALUES (@workstationName)";
                    int[] Results;
                    // InsertResult.AtStart is the mode used here and in JobDataSave wherever a new
                    // row's ID is wanted; Results[0] is then taken as that ID.
                    CommandExt.ExecuteInsert(Query, null, null, CommandExt.InsertResult.AtStart, out Results, name);
                    Return = Results[0]; //Workstation ID
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
            return Return;
        }
        //---------------------------------------------------------------
        public dsUser UserGet(ref int userID,
                             ref string firstName,
                             ref string lastName,
                             ref string loginName,
                             ref string password,
                             ref string email,
                             bool getRoles,
                             bool getPermissions)
        {
            // Returns a new dsUser whose Roles and Permissions tables are filled according to
            // getRoles and getPermissions, and sets the ref arguments from the matched UserData
            // row. When no user matches, userID comes back as -1 and the name, password and email
            // arguments are left untouched. Exceptions are rethrown to the caller.
            dsUser Return = new dsUser();
            // Declared before the try so the finally block can close it on every path.
            SqlCeDataReader DR = null;
            try
            {
                //Always get the user details
                Command C = new Command(Command.CommandTypes.Text,
                                        DataType.DataReader,
                                        SQLConnectionTypes.SQLCE);
                string q = "";
                q += "SELECT UD.fldUserID, UD.fldFirstName, UD.fldLastName, ";
                // The CASE turns an empty email address into NULL, so the IsDBNull check further
                // down leaves the email argument unchanged for blank addresses.
                q += "UD.fldPassword, UD.fldLoginName, ((CASE UD.fldEmailAddress WHEN '' THEN NULL ELSE UD.fldEmailAddress END)) as fldEmailAddress ";
                q += "FROM dbo.UserData UD ";
                if (!loginName.IsEmpty())
                {
                    q += " WHERE UD.fldEmailAddress = @login ";
                }
                else
                {
                    q += " WHERE UD.fldLoginName = @login ";
                }
 
                C.SetQuery(q);
                C.SetConnection(CommandExt.OpenConnection());
                C.SetCache(Command.Cache.None);

                Parameter P2 = new Parameter(C.GetParameters(),
                                                "@userID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                userID);
                
                Parameter P = new Parameter(C.GetParameters(),
                                                "@login",
                                                SqlDbType.VarChar,
                                                ParameterDirection.Input,
                                                50,
                                                loginName.CheckNull(""));
                Parameter P1 = new Parameter(C.GetParameters(),
                                                "@password",
                                                SqlDbType.VarChar,
                                                ParameterDirection.Input,
                                                50,
                                                password.CheckNull(""));
                logger.Trace("DB.UserGet: Executing...");
                DR = (SqlCeDataReader)C.Execute();
                logger.Trace("DB.UserGet: Executed");
                // userID is a ref argument and is set to -1 before the read, so a failed match
                // leaves -1 both for the check below and for the caller.
                userID = -1;
                // As in ReportDataGet, the Read result is ignored; a missing row shows up as an
                // exception from GetInt32, which is swallowed just below.
                bool HasRows = DR.Read();
                try
                {
                    userID = DR.GetInt32(0);
                }
                catch (Exception ex)
                {
                    //userID is already -1, no match with LoginName and password, we can just let this return
                }
              
                logger.Info("clsDatabaseSQLCE.UserGet: UserID: {0}", userID);

                // Only a matched user updates the name fields. GetString throws on a NULL first,
                // last or login name, whereas password and email are checked for NULL first and
                // otherwise left as they were.
                if (userID > -1)
                {
                    firstName = DR.GetString(1);
                    lastName = DR.GetString(2);
                    // loginName is overwritten with the stored login name from column 4, so the
                    // caller receives the database value.
                    loginName = DR.GetString(4);

                    //check fields for nulls
                    if (!DR.IsDBNull(3)) { password = DR.GetString(3); }
                    if (!DR.IsDBNull(5)) { email = DR.GetString(5); }
                }
                // Cleared because the role query is built by appending to q.
                q = "";

                if (getRoles)
                {
  
                    //We are instructed to get the roles at this point
                    q += "SELECT R.RoleID, R.RoleName FROM dbo.UserRole UR ";
                    q += "INNER JOIN dbo.Role R ";
                    q += "ON UR.RoleID = R.RoleID ";
                    q += "WHERE UR.UserID = @userID";
                }
                else
                {
                    // When roles are not requested, a query with the same RoleID and RoleName
                    // columns replaces the join; it yields a row only when @userID is 0.
                    q = "SELECT 0 as RoleID, '' as RoleName WHERE 0 = @userID";
                }
                q = q.FormatWith(userID);
     
                //Get the roles for the user
                C.SetDataType(DataType.DataTable);
                // The command object built for the user reader is switched to DataTable mode and
                // reused for the role and permission queries, with a connection requested again
                // before each fill.
                C.SetQuery(q);
                C.SetConnection(CommandExt.OpenConnection());
                dsUser.RolesDataTable DT = Return.Roles;
                // The rows go straight into the Roles table of the dsUser that is returned.
                bool HasData = CommandExt.FillDataTable(C, DT, "");

                //Get the user permissions
                q = "";

                if (getPermissions)
                {
                    q += "SELECT RD.RepID, RT.ReportType ";
                    q += "FROM dbo.ReportData RD ";
                    q += "INNER JOIN dbo.ReportTypes RT ON RD.RepType = RT.ReportType ";
                    // This query does not filter by user: it lists every active report with its
                    // type, and the INNER JOIN drops reports whose RepType has no ReportTypes row.
                    q += "WHERE RD.Active = 1 ";
                }
                else
                {
                    // When permissions are not requested, a query with RepID and RepType columns
                    // yields a row only when @userID is 0.
                    q = "SELECT 0 as RepID, 0 as RepType WHERE 0 = @userID";
                }

                q = q.FormatWith(userID);

                C.SetQuery(q);
                C.SetConnection(CommandExt.OpenConnection());
                dsUser.PermissionsDataTable DT2 = Return.Permissions;
                bool HasData2 = CommandExt.FillDataTable(C, DT2, "");
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The user reader is closed on every path, as in ReportDataGet.
                CommandExt.CloseReader(ref DR);
            }
            return Return;
        }
        //---------------------------------------------------------------
        public DataTable UserListGet(int userID)
        {
            // Returns every UserData row, with the same columns and the same empty-email-to-NULL
            // mapping as UserGet. The userID argument is bound as @userID, but the query text
            // never uses it, so the list is not filtered by user.
            DataTable Return = Common.CreateDataTable();
            try
            {
                StringBuilder sbQuery = StringExt.GetStringBuilder();
                sbQuery.AppendLine("SELECT UD.fldUserID, UD.fldFirstName, ");
                sbQuery.AppendLine("UD.fldLastName, UD.fldLoginName, ");
                sbQuery.AppendLine("UD.fldPassword, ");
                sbQuery.AppendLine("((CASE UD.fldEmailAddress WHEN '' THEN NULL ELSE UD.fldEmailAddress END)) as fldEmailAddress ");
                sbQuery.AppendLine("FROM dbo.UserData UD");

                Command C = new Command(Command.CommandTypes.Text,
                                        DataType.DataTable,
                                        SQLConnectionTypes.SQLCE);
                // The inner try/finally disposes the command whether the fill succeeds or throws;
                // the outer catch then rethrows to the caller.
                try
                {
                    C.SetQuery(sbQuery.ToString());
                    C.SetConnection(CommandExt.OpenConnection());
                    Parameter P02 = new Parameter(C.GetParameters(),
                                                "@userID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                userID);
                    // The rows go into the table created at the top, which is what the method
                    // returns.
                    bool Valid = CommandExt.FillDataTable(C, false, Return);
                }//try
                finally
                {
                    //Do this regardless of exceptions
                    C.Dispose();
                }

            }//try
            catch (Exception ex)
            {
                throw;
            }
            return Return;
        }
        //--------------------------------------------------------------------
        public dsMiscData.ParameterMaskListDataTable ParameterMaskListGet()
        {
            // Returns every ParameterMask row, with no filter or parameters, in a new typed table;
            // exceptions are rethrown.
            dsMiscData.ParameterMaskListDataTable Return = new dsMiscData.ParameterMaskListDataTable();

            try
            {
                Command C = new Command(Command.CommandTypes.Text,
                               DataType.DataTable,
                               SQLConnectionTypes.SQLCE);

                // The verbatim string keeps its line breaks and indentation, which SQL reads as
                // ordinary whitespace.
                string q = @"SELECT ParameterMaskID, TableName, 
                              ParameterMask,Description 
                              FROM dbo.ParameterMask";
                C.SetQuery(q);
                C.SetConnection(CommandExt.OpenConnection());
                C.SetCache(Command.Cache.None);
                bool HasData = CommandExt.FillDataTable(C, false, Return);

            }//try
            catch (Exception ex)
            {
                throw;
            }
            return Return;
        }
        //---------------------------------------------------------------
        public DataTable JobsListGet(int userID, bool adminMode)
        {
            // Returns the jobs visible to a user: every job in admin mode, otherwise only the jobs
            // whose ID appears in a Permissions row with iType 1 for that user. Exceptions are
            // rethrown after the command is disposed.
            DataTable Return = Common.CreateDataTable();
            try
            {
                StringBuilder sbQuery = StringExt.GetStringBuilder();

                // CreatedOn is exposed as LastModified, the same alias that JobDataGet uses.
                sbQuery.AppendLine("SELECT J.JobID, J.JobName, J.ParentID, J.Active, J.Description, J.CreatedOn as LastModified");
                sbQuery.AppendLine("FROM dbo.Job J");
                // @mode is a bit, so 0 < @mode is true exactly when adminMode is true, and then
                // the permission subquery does not matter. With adminMode false and userID 5, only
                // jobs that have a Permissions row with iType 1 and UserID 5 are returned.
                sbQuery.AppendLine("WHERE (0 < @mode");
                sbQuery.AppendLine("OR J.JobID IN");
                sbQuery.AppendLine("(SELECT [ID] FROM dbo.Permissions");
                sbQuery.AppendLine("WHERE iType = 1");
                // The two closing parentheses end the IN subquery and then the whole WHERE group
                // that the OR sits in.
                sbQuery.AppendLine("AND UserID = @userID))");

                Command C = new Command(Command.CommandTypes.Text,
                                        DataType.DataTable,
                                        SQLConnectionTypes.SQLCE);
                try
                {
                    C.SetQuery(sbQuery.ToString());
                    C.SetConnection(CommandExt.OpenConnection());
                    Parameter P1 = new Parameter(C.GetParameters(),
                                                "@userID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                userID);
                    Parameter P2 = new Parameter(C.GetParameters(),
                                                "@mode",
                                                SqlDbType.Bit,
                                                ParameterDirection.Input,
                                                0,
                                                adminMode);

                    bool Valid = CommandExt.FillDataTable(C, false, Return);
                }//try
                finally
                {
                    //Do this regardless of exceptions
                    C.Dispose();
                }

            }//try
            catch (Exception ex)
            {
                throw;
            }
            return Return;
        }
        //---------------------------------------------------------------
        public Int32 JobDataSave(int jobID,
                                 string jobName,
                                 string jobDescription,
                                 string xmlData,
                                 int parent,
                                 bool isActive)
        {
            // Creates a Job row when jobID is 0, or updates the existing one, and writes xmlData
            // to its JobJSON column. It then rebuilds the report-level and JobLevels data from the
            // XML. All writes share one transaction on one connection. The method returns the job
            // ID, or 0 after a rollback when any step throws.
            int Return = 0;
            SqlCeTransaction T = null;
            // The transaction and the connection are held outside the try so the catch can roll
            // back and the finally can release the connection.
            SqlCeConnection C = null;
            try
            {
                StringBuilder sb = StringExt.GetStringBuilder();

                jobName = jobName.CheckNull("");
                jobDescription = jobDescription.CheckNull("");

                //Get the type
                C = CommandExt.OpenConnection();
                // Prepare runs on the connection before the transaction begins and is paired with
                // Unprepare in the finally block; keep the two calls together when changing the
                // flow.
                BSTM.TransactionManager.Prepare(C);
                T = C.BeginTransaction();
                int[] RC;
                string Query = "SELECT JobType FROM dbo.Job WHERE (JobID = @jobID)";
                // The value bound to @jobID is parent, so the JobType comes from the parent job,
                // not from the job being saved; when the parent has no row, the fallback of 0 is
                // used as the type.
                ArrayList AL = CommandExt.ExecuteList(Query, C, T, parent);
                int type = AL.GetIntSafe(0, 0);

                if (jobID == 0)
                {
                    Query = "INSERT INTO dbo.Job (JobName, ParentID, JobType, Active, Description)";
                    Query += "VALUES (@jobName, @parentID, @type, @active, @description)";

                    CommandExt.ExecuteInsert(Query, 
                                        C, 
                                        T, 
                                        CommandExt.InsertResult.AtStart, 
                                        out RC, 
                                        jobName, 
                                        parent, 
                                        type, 
                                        isActive, 
                                        jobDescription);
                    jobID = RC[0];
                    // A returned ID of 0 is taken as a failed insert. Throwing here sends control
                    // to the catch, which rolls back the whole transaction.
                    if (jobID == 0)
                    {
                        throw new ArgumentException("Job: Job ID was not returned. No Insert occured.");
                        
                    }

                    /// Now update the JSON as well
                    Query = "UPDATE dbo.Job SET JobJSON = @xmlData WHERE (JobID = @jobID)";
                    // JobJSON is written by a separate UPDATE after the insert; an RC[0] of 0 is
                    // treated as no row updated and also rolls back.
                    CommandExt.ExecuteInsert(Query, C, T, CommandExt.InsertResult.AtEnd, out RC, xmlData, jobID);

                    if (RC[0] == 0)
                    {
                        throw new ArgumentException("Job: Job JSON was not saved correctly. No Update occured.");
                        
                    }
                }
                else
                {
                    Query = @"UPDATE dbo.Job SET JobName = @JobName, ParentID = @parentID,
                           JobType = @type, Active = @active, Description = @description
                           WHERE (JobID = @jobID)";

                    CommandExt.ExecuteInsert(Query, 
                                        C, 
                                        T, 
                                        CommandExt.InsertResult.AtEnd, 
                                        out RC, 
                                        jobName, 
                                        parent, 
                                        type, 
                                        isActive, 
                                        jobDescription,
                                        jobID);
                    // An RC[0] of 0 means no Job row matched jobID, so nothing was updated and the
                    // save is abandoned.
                    if (RC[0] == 0)
                    {
                        throw new ArgumentException("Job: Job data was not saved correctly. No Update occured.");

                    }


                    /// Now update the JSON as well
                    Query = "UPDATE dbo.Job SET JobJSON = @xmlData WHERE (JobID = @jobID)";
                    CommandExt.ExecuteInsert(Query, C, T, CommandExt.InsertResult.AtEnd, out RC, xmlData, jobID);

                    if (RC[0] == 0)
                    {
                        throw new ArgumentException("Job: Job JSON was not saved correctly. No Update occured.");

                    }
                }

                // A fresh builder collects one JOB_UPDATE_REPORTS_NEXTLEVEL fragment for each
                // child of the root node, using that child's lvlcnt.
                sb = StringExt.GetStringBuilder();

                XmlDocument XMLDoc = XMLExt.New();
                XMLDoc.LoadSafe(xmlData);

                //Get the job levels first
                XmlNode Parent = XMLDoc.SelectSingleNode(StringExt.NODE_ROOT);
                // If the root node is missing, Parent is null and reading ChildNodes throws, which
                // rolls back the save, including the Job row written above.
                XmlNodeList Levels = Parent.ChildNodes;

                foreach (XmlNode Level in Levels)
                {
                    XmlNode Reports = Level.SelectSingleNode(StringExt.NODE_REPORTS);
                    // A reports node without an lvlcnt attribute contributes level 0.
                    int levelNumber = Reports.GetAttributeIntSafe("lvlcnt", 0);
                    sb.AppendFormat(JOB_UPDATE_REPORTS_NEXTLEVEL, levelNumber);
                }

                Query = sb.ToStringFinalSafe();

                // When the XML yields no fragments, the JOB_DELETE_REPORT_LEVELS statement runs
                // instead of the two statements built from the fragment list.
                if (!Query.IsEmpty())
                {
                    // The FIND_FIRST statement runs before JOB_UPDATE_REPORTS, and both are
                    // formatted with the job ID and the joined fragment list. Their result arrays
                    // are not checked.
                    CommandExt.ExecuteInsert(JOB_UPDATE_REPORTS_FIND_FIRST.FormatWith(jobID, Query), 
                                        C, 
                                        T,
                                        CommandExt.InsertResult.None,
                                        out RC);
                    CommandExt.ExecuteInsert(JOB_UPDATE_REPORTS.FormatWith(jobID, Query), C, T, CommandExt.InsertResult.None, out RC);

                }
                else
                {
                    CommandExt.ExecuteInsert(JOB_DELETE_REPORT_LEVELS, C, T, CommandExt.InsertResult.None, out RC);
                }

                XMLDoc = XMLExt.New();
                // The XML is parsed a second time, this time from the levels node, so that one
                // JobLevels row is written for each level child.
                XMLDoc.LoadSafe(xmlData);

                //Get the job levels first
                Parent = XMLDoc.SelectSingleNode(StringExt.NODE_LEVELS);
                Levels = Parent.ChildNodes;
                sb = StringExt.GetStringBuilder();
                foreach (XmlNode Level in Levels)
                {

                    // Missing attributes fall back to an empty report ID or filter value and to 0
                    // for the id and lvlcnt.
                    string reportID = Level.GetAttributeStringSafe("repid", "");
                    int levelID = Level.GetAttributeIntSafe("id", 0);
                    string filterValue = Level.GetAttributeStringSafe("filterval", "");
                    int levelCnt = Level.GetAttributeIntSafe("lvlcnt", 0);

                    //Get the type of the filter, from a string like date, byte into an int
                    if (levelID == 7)
                    {
                        // This level's ID is replaced by the code that ResolveOutputType derives
                        // from the Base64 filter value; a value decoding to INT gives 2, while an
                        // undecodable or unlisted value gives 0.
                        levelID = ResolveOutputType(filterValue);
                    }

                    Query = "SELECT JobLevelID FROM dbo.JobLevels WHERE (JobID = @jobID) AND (ReportID = @ReportID) AND (LevelID = @LevelID);";
                    AL = CommandExt.ExecuteList(Query, C, T, reportID, levelID);
                    // The fallback of -1 marks that no JobLevels row exists for this report and
                    // level, which triggers the insert below.
                    int jobLevelID = AL.GetIntSafe(0, -1);

                    if (jobLevelID == -1)
                    {
                        Query = "INSERT INTO dbo.JobLevels (JobID, ReportID, LevelID, LevelCnt, FilterValue, FilterType) ";
                        Query += "VALUES (@jobID, @reportID, @levelID, @lvlcnt, @filterValue, @filtertype);";
                        CommandExt.ExecuteInsert(Query, 
                                            C, 
                                            T, 
                                            CommandExt.InsertResult.AtStart, 
                                            out RC, 
                                            reportID, 
                                            levelID);
                        jobLevelID = RC[0];
                        // An ID of 0 from the insert throws and rolls back every write made so far
                        // in this save.
                        if (jobLevelID == 0)
                        {
                            throw new ArgumentException("Job: Job level data was not saved correctly. No Insert occured.".FormatWith(reportID));
                        }

                    }

                    //Need to update the job level record
                    Query = "UPDATE dbo.JobLevels SET ReportID = @reportID, LevelCnt = @lvlcnt, FilterValue = @filterValue, FilterType = @filtertype ";
                    Query += "WHERE (JobLevelID = @jobLevelID);";

                    // The update runs for new and existing rows alike. An RC[0] of 0 means no row
                    // matched jobLevelID, and a row with that ID is then inserted directly.
                    CommandExt.ExecuteInsert(Query, 
                                        C, 
                                        T, 
                                        CommandExt.InsertResult.AtEnd, 
                                        out RC, 
                                        levelCnt, 
                                        jobID, 
                                        jobLevelID, 
                                        levelCnt);
                    if (RC[0] == 0)
                    {
                        Query = "INSERT INTO dbo.JobLevels (JobLevelID, JobID, LevelCnt) VALUES (@jobLevelID, @jobID, @lvlcnt);";
                        CommandExt.ExecuteInsert(Query, 
                                            C, 
                                            T, 
                                            CommandExt.InsertResult.AtEnd, 
                                            out RC, 
                                            jobLevelID, 
                                            jobID, 
                                            levelCnt);
                    }


                    // Unlike the first pass, which appended lvlcnt, this pass appends the
                    // JobLevels row ID for each level.
                    sb.AppendFormat(JOB_UPDATE_REPORTS_NEXTLEVEL, jobLevelID);

                }

                Query = sb.ToStringFinalSafe();

                if (!Query.IsEmpty())
                {
                    // Runs only when at least one level produced a fragment, with jobID passed as
                    // the trailing argument.
                    CommandExt.ExecuteInsert(JOB_UPDATE_LEVELS_NEXTLEVEL.FormatWith(Query), C, T, CommandExt.InsertResult.AtEnd, out RC, jobID);
                }



                // Commit is the last database step, so an exception anywhere before it reaches the
                // catch and undoes everything, including a newly inserted Job row.
                T.Commit();
                

                Return = jobID;

            }//try
            catch (Exception ex)
            {
                //Rollback the transaction if there were any errors
                if (T != null)
                {
                    // T is null only when the failure came before BeginTransaction; in that case
                    // there is no transaction to roll back.
                    T.Rollback();
                }

                Errors.Handle(ex, 
                                            ErrorTypes.Error, 
                                            "", 
                                            false, 
                                            false);
                // 0 is the failure value, since a successful path never returns 0 after the ID
                // checks above.
                Return = 0;
            }
            finally
            {

                if (C != null)
                {
                    // Unprepare mirrors the earlier Prepare and runs before the connection is
                    // disposed, on success and failure alike.
                    BSTM.TransactionManager.Unprepare(C);
                    C.Dispose();

                }
            }

            return Return;
        }
        //------------------------------------------------------------------------
        private int ResolveOutputType(string filterValue)
        {
            // Maps a Base64-encoded type name to a small integer code: TEXT gives 6; BYTE, SHORT
            // and INT give 2; LONG through UTILDATE give 1; BLOB gives 4; CLOB and BOOLEAN give 3.
            // Matching is exact and case-sensitive, so an unlisted name, a null decode or any
            // exception leaves the result at 0.
            int type = 0;
            try
            {
                string filterType;
                if ((filterType = filterValue.SafeStringFromBase64()) != null)
                {
                    switch (filterType)
                    {
                        case "TEXT":
                            type = 6;
                            break;
                        case "BYTE":
                        case "SHORT":
                        case "INT":
                            type = 2;
                            break;
                        case "LONG":
                        case "FLOAT":
                        case "DOUBLE":
                        case "BIGDECIMAL":
                        case "DATE":
                        case "TIME":
                        case "TIMESTAMP":
                        case "UTILDATE":
                            type = 1;
                            break;
                        case "BLOB":
                            type = 4;
                            break;
                        case "CLOB":
                        case "BOOLEAN":
                            type = 3;
                            break;
                    }
                }
            }//try
            catch (Exception ex)
            {

            }

            return type;
        }
        //------------------------------------------------------------------------
        public bool JobDataGet(int jobID, 
                               int userID,
                               ref string jobData,
                               ref DateTime lastModified,
                               ref int permissions,
                               out dsMiscData.ReportDataDataTable dtRet)
        {
            // Reads a job's stored JSON and timestamp into the ref arguments and fills dtRet with
            // the job's level-1 report and table information. The method returns true when the job
            // row gave a non-zero JobID; failures go to Errors.Handle and give false.
            bool Return = false;

            logger.Info("DB.JobDataGet: For Job: {0}", jobID);
            // dtRet is created before the try, so the out argument is always assigned, even when
            // the method fails.
            dtRet = new dsMiscData.ReportDataDataTable();
            SqlCeConnection C = null;
            try
            {
                //Start the transaction
                C = CommandExt.OpenConnection();
                // Prepare is paired with Unprepare in the finally block; no transaction is started
                // here, and both queries pass null as the transaction.
                BSTM.TransactionManager.Prepare(C);
                logger.Trace("DB.JobDataGet: Started trans");
                string q = "SELECT j.JobID, j.JobJSON, j.CreatedOn as LastModified ";
                q += "FROM dbo.Job j ";
                q += "WHERE (j.JobID = @JobID)";

                ArrayList AL = CommandExt.ExecuteList(q, C, null, jobID);

                logger.Trace("DB.JobDataGet: Got results:");

                //Convert AL to object properties
                jobID = AL.GetIntSafe(0, 0);
                jobData = AL.GetStringSafe(1, "");
                lastModified = AL.GetDateSafe(2, DateTime.MinValue);
  
                //For now set the permissions as 15, all access
                permissions = 15;

                logger.Trace("DB.JobDataGet: Set values from DR");

                logger.Trace("DB.JobDataGet: Checking permissions");

                //Second - get the report level info (i.e. what job to report on so we get our tables)
                q = @"SELECT j.JobID, R.RepName, jl.LevelID, jl.ReportID, ";
                q += "tbl.TableName as TableName, tbl.TableID, tblF.TableName as FilterTableName, tblF.TableID as FilterTableID, ";
                q += "tblFI.TableName as FilterItemTableName, tblFI.TableID as FilterItemTableID ";
                q += "FROM dbo.Job j ";
                q += "LEFT OUTER JOIN dbo.JobLevels jl ON jl.JobID = j.JobID ";
                q += "LEFT OUTER JOIN dbo.ReportData R ON R.RepID = jl.ReportID ";
                q += "LEFT OUTER JOIN dbo.Tables tbl ON tbl.TableID = R.TableID ";
                q += "LEFT OUTER JOIN dbo.Tables tblF ON tblF.TableID = jl.FilterDataID ";
                q += "LEFT OUTER JOIN dbo.Tables tblFI ON tblFI.TableID = jl.FilterDataItemID ";
                q += "WHERE (j.JobID = @JobID) ";
                // Only LevelID 1 rows are returned. The LEFT JOINs keep a row when a report or
                // table lookup finds nothing, but the filter on jl.LevelID drops a job that has no
                // level rows at all.
                q += "AND (jl.LevelID = 1);";
                // DT starts out as the same table object as dtRet; the fill takes it by ref.
                DataTable DT = dtRet;

                bool HasData = CommandExt.FillDataTable(q, C, null, ref DT, jobID);

                // The job data counts as found even when the level query returns no rows; only a
                // missing job row gives false.
                if (jobID != 0)
                {
                    Return = true;
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, 
                                            ErrorTypes.Error, 
                                            "", 
                                            false, 
                                            false);
                Return = false;
            }
            finally
            {

                if (C != null)
                {
                    BSTM.TransactionManager.Unprepare(C);
                    C.Dispose();

                }
            }
            return Return;
        }
        //------------------------------------------------------------------------
        public bool NodeParentSet(int id, int parentID, bool isJob)
        {
            // Sets the parent of a job or a report by running NODE_PARENT_SET with the table,
            // parent column and key column chosen by isJob; with isJob true these are Job,
            // ParentID and JobID. The method returns true when at least one row changed, and false
            // on error or when no update runs.
            bool Return = false;
            logger.Info("NodeParentSet: NodeID:{0}", id);
            try
            {
                logger.Trace("NodeParentSet: Updating...");
                int[] RC;
                // A parentID of 0 or less skips the update, and the method returns false.
                if (parentID > 0)
                {
                    string table = "";
                    if (isJob)
                    {
                        table = "Job";
                    }
                    else
                    {
                        table = "ReportData";
                    }
                    CommandExt.ExecuteInsert(NODE_PARENT_SET.FormatWith(table, isJob ? "ParentID" : "RepParent", isJob ? "JobID" : "RepID"),
                                        null,
                                        null,
                                        CommandExt.InsertResult.AtEnd,
                                        out RC,
                                        parentID,
                                        id);

                    logger.Trace("NodeParentSet: Done update...");
                    // RC[0] is read as the count of changed rows, so an id that matches no row
                    // gives false.
                    Return = RC[0] > 0;
                    
                    if (RC[0] == 0)
                    {
                        id = 0;
                    }
                }
                else
                {
                    logger.Trace("NodeParentSet: Not updating, parentID not greater than 1");
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, 
                                            ErrorTypes.Error, 
                                            "", 
                                            false, 
                                            false);
                Return = false;
            }
            return Return;
        }
        //------------------------------------------------------------------------
  
        public DataTable ConnectionListGet()
        {
            // Returns every ConnectionAttr row, including the APID column, in a plain DataTable;
            // exceptions are rethrown.
            DataTable Return = Common.CreateDataTable();
            try
            {
                Command C = new Command(Command.CommandTypes.Text,
                                DataType.DataTable,
                                SQLConnectionTypes.SQLCE);

                string q = @"SELECT [ConID], [Connect], [ConType], 
                            [MetaTable], [MetaField], 
                            [LookupTable], [UpdateTable], 
                            [UpdateField], CA.APID 
                            FROM dbo.ConnectionAttr CA";
                C.SetQuery(q);
                C.SetConnection(CommandExt.OpenConnection());
                C.SetCache(Command.Cache.None);
                bool HasData = CommandExt.FillDataTable(C, false, Return);

            }//try
            catch (Exception ex)
            {
                throw;
            }
            return Return;
        }
        //--------------------------------------------------------------------
        public dsUser.RolesDataTable UserRolesGet(int userID)
        {
            // Returns the roles joined to a user through UserRole, in a new typed table;
            // exceptions are rethrown.
            dsUser.RolesDataTable Return = new dsUser.RolesDataTable();

            try
            {
                StringBuilder sb = StringExt.GetStringBuilder();
                // RoleDefault is always the string '0' and ScriptPath is exposed as RolePath, so
                // these columns match the typed Roles table.
                sb.AppendLine("SELECT R.RoleID, '0' as RoleDefault, R.ScriptPath RolePath, R.RoleName ");
                sb.AppendLine("FROM dbo.UserRole UR INNER JOIN dbo.Role R ON UR.RoleID = R.RoleID ");
                sb.AppendLine("WHERE UR.UserID = @userID");

                Command C = new Command(Command.CommandTypes.Text,
                                        DataType.DataTable,
                                        SQLConnectionTypes.SQLCE);
                C.SetQuery(sb.ToString());
                C.SetConnection(CommandExt.OpenConnection());

                Parameter P2 = new Parameter(C.GetParameters(),
                                                "@userID",
                                                SqlDbType.Int,
                                                ParameterDirection.Input,
                                                0,
                                                userID);
                C.SetCache(Command.Cache.None);
                bool HasData = CommandExt.FillDataTable(C, Return, "");

            }//try
            catch (Exception ex)
            {
                throw;
            }
            return Return;
        }
        //---------------------------------------------------------------------
        public bool CheckIfSPExists(string sp, ConnectionData conn)
        {
            // Reports whether a stored procedure name is listed as valid in the StoredProcedures
            // table, but checks only for SQLCE connections. Any other connection type returns true
            // without running a query, and any exception gives false.
            bool Return = false;

            try
            {
                SQLConnectionTypes sType = conn.Type;

                if (sType == SQLConnectionTypes.SQLCE)
                {
                    Command C = new Command(Command.CommandTypes.Text,
                                            DataType.Scalar,
                                            SQLConnectionTypes.SQLCE);
                    C.SetQuery(@"SELECT COUNT(1) FROM 
                                dbo.StoredProcedures SP 
                                WHERE SP.StoredProcName = @spName 
                                AND SP.Valid = 1");
                    // The query runs on the caller's connection data rather than on one from
                    // CommandExt.OpenConnection.
                    C.SetConnection(conn);
                    C.SetCache(Command.Cache.None);

                    Parameter P1 = new Parameter(C.GetParameters(), 
                                                 "@spName", 
                                                 SqlDbType.VarChar, 
                                                 ParameterDirection.Input, 
                                                 50,
                                                 sp);

                    // The scalar result is cast directly to int, and a count above 0 gives true; a
                    // failed cast falls into the catch below and gives false.
                    int RetVal = (int)C.Execute();
                    if (RetVal.CompareToSafe(0) > 0) { Return = true; }
                }
                else
                {
                    //it is SQL Server || Oracle Driver || Generic driver (always returns yes, no need to check this)
                    Return = true;
                }

            }//try
            catch (Exception ex)
            {
                //Eat the exception, assume returns false
            }
            return Return;
        }
    }//Class
}//Namespace
