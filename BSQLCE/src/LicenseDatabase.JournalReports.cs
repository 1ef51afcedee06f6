/*
 * Records job runs in a journal, saves reports with their folder, type and permissions, and reads
 * report listings and saved connection strings from a SQL Server Compact database. The three
 * journal writers lock on the shared licenseHandle object, so they run one at a time against each
 * other. They turn any failure into a 0 result, so callers get an ID or 0 and never an exception.
 * The two listing reads pass errors on to the caller unchanged. ReportDataSave runs every lookup,
 * insert and update on one connection inside one transaction, and commits only after the last
 * step. Most SQL text is built from numbered embedded-resource fragments.
 */
namespace BSQLCE
{
    using BDataDrawer;
    using BDataManager;
    using ZalriLor;
    using Holders;
    using RTShared;
    using RTShared.RTDataSets;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Text;
    using System.Xml;

    public sealed partial class LicenseDatabase : IDBServer
    {
        public int JournalRecordAdd(int jobID, int userID, string xmlParameters, int parentJournalID, bool batch, int scheduledByID)
        {
            int num = 0;
            try
            {
                // The lock object is created on first use, so the lock below always has an object
                // to lock on; JournalErrorAdd and JournalRecordUpdate share the same object.
                if (licenseHandle == null)
                {
                    licenseHandle = new object();
                }
                lock (licenseHandle)
                {
                    using (Command command = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.JOURNAL, SQLConnectionTypes.Primary))
                    {
                        // The statement text comes from an embedded resource and goes through
                        // ScriptsSQL.Prepare before it is used, unlike the literal SQL in the
                        // other journal methods.
                        command.SetCommandText(ScriptsSQL.Prepare(EmbeddedResources.GetString(43979)));
                        command.SetConnection(CommandExt.OpenConnection());
                        command.SetCache(Command.Cache.NONE);
                        SQLParameters.Set(command.SQLParameters, "@_pJobID", SqlDbType.Int, ParameterDirection.Input, 0, jobID);
                        // The batch flag is stored as a number: true sends 2 and false sends 0, so
                        // a caller passing batch=true writes RunFlags 2.
                        SQLParameters.Set(command.SQLParameters, "@_pRunFlags", SqlDbType.Int, ParameterDirection.Input, 0, batch ? 2 : 0);
                        SQLParameters.Set(command.SQLParameters, "@_psourceJournalID", SqlDbType.Int, ParameterDirection.Input, 0, parentJournalID);
                        SQLParameters.Set(command.SQLParameters, "@_pUserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
                        // The station is this machine's name, sent as VarChar with size 50.
                        SQLParameters.Set(command.SQLParameters, "@_pStationID", SqlDbType.VarChar, ParameterDirection.Input, 50, ZalriLor.Functions.GetComputerName());
                        SQLParameters.Set(command.SQLParameters, "@_pXmlParameters", SqlDbType.Xml, ParameterDirection.Input, 0, xmlParameters);
                        SQLParameters.Set(command.SQLParameters, "@_pScheduledByID", SqlDbType.Int, ParameterDirection.Input, 0, scheduledByID);
                        // The output parameter is seeded with 0 and read back after Execute; if
                        // the statement never sets it, ToInt turns what comes back into the
                        // returned ID.
                        SQLParameters.Set(command.SQLParameters, "@_pjournalID", SqlDbType.Int, ParameterDirection.Output, 0, 0);
                        command.Execute();
                        num = SQLParameters.GetValue(command.SQLParameters, "@_pjournalID").ToInt();
                    }
                }
            }
            catch (Exception)
            {
                // 0 is the failure value, so callers cannot tell a failed insert from one that
                // returned ID 0.
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Stores an exception, serialized as XML, against a journal entry and returns the first
        /// value ExecuteInsert reports, or 0 on any failure, including an empty result array.
        /// </summary>
        public int JournalErrorAdd(int journalID, Exception ex)
        {
            int num = 0;
            try
            {
                if (licenseHandle == null)
                {
                    licenseHandle = new object();
                }
                lock (licenseHandle)
                {
                    int[] numArray;
                    // The exception is turned into XML text before the insert, so the stored
                    // ErrorText holds the XML form and not just the message.
                    string errorText = Errors.GetExceptionAsXML(ex);
                    // The values are passed in the order @p1, @p2: journal ID first, then the
                    // error text.
                    CommandExt.ExecuteInsert("INSERT INTO SQLBSQLCeExecErrors (JournalID, ErrorText) VALUES (@p1, @p2);", null, null, CommandExt.InsertResult.STATEMENT, out numArray, new object[] { journalID, errorText });
                    num = numArray[0];
                }
            }
            catch (Exception)
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Closes a journal entry by stamping its end time and status, then returns the first
        /// output type ID recorded for that journal, or 0 when none is found or the update fails.
        /// </summary>
        public int JournalRecordUpdate(int journalID)
        {
            int num = 0;
            try
            {
                if (licenseHandle == null)
                {
                    licenseHandle = new object();
                }
                lock (licenseHandle)
                {
                    // DateTime.Now is local machine time, so End is stored in local time and not
                    // in UTC.
                    DateTime date = DateTime.Now;
                    int[] array;
                    // StatusID is set to the fixed value 2; the date fills @p1 and the journal ID
                    // fills @p2, in that order.
                    CommandExt.ExecuteInsert("UPDATE [CFGJournal] SET End = @p1, StatusID = 2 WHERE [ID] = @p2;", null, null, CommandExt.InsertResult.SIMPLE_ARRAY, out array, new object[] { date, journalID });
                    // The output type is looked up only when the first value ExecuteInsert returns
                    // is above zero; otherwise num stays 0.
                    if (array[0] > 0)
                    {
                        ArrayList list = CommandExt.ExecuteList("SELECT [OutputTypeID] FROM [CFGJournalOutput] WHERE JournalID = @p1", null, null, new object[] { journalID });
                        // The first element of the list is read as an int, with 0 as the fallback
                        // when the list gives no usable value.
                        num = Utils.GetIntFromObject(list, 0, 0);
                    }
                }
            }
            catch (Exception exception1)
            {
                num = 0;
                // Unlike the two methods above, this one passes the exception to Errors.Handle
                // before returning 0, so the failure is still reported.
                Errors.Handle(exception1, ErrorTypes.Technical, string.Empty, false, false);
            }
            return num;
        }

        /// <summary>
        /// Returns the report list for a user as a DataTable; the admin flag goes to the SQL as a
        /// bit parameter.
        /// </summary>
        public DataTable ReportsListGet(int userID, bool adminMode)
        {
            DataTable table = new DataTable();
            try
            {
                StringBuilder builder = new StringBuilder();
                // Six resource fragments are joined with AppendLine, so each one ends up on its
                // own line of the final batch.
                builder.AppendLine(EmbeddedResources.GetString(44651));
                builder.AppendLine(EmbeddedResources.GetString(44736));
                builder.AppendLine(EmbeddedResources.GetString(44775));
                builder.AppendLine(EmbeddedResources.GetString(44902));
                builder.AppendLine(EmbeddedResources.GetString(45074));
                builder.AppendLine(EmbeddedResources.GetString(45276));
                Command command = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.EXECUTE, SQLConnectionTypes.Primary);
                try
                {
                    command.SetCommandText(builder.ToString());
                    command.SetConnection(CommandExt.OpenConnection());
                    // The user is sent as an Int here, while ReportTreeGet sends its user as
                    // VarChar text.
                    SQLParameters.Set(command.SQLParameters, "@_pUserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
                    SQLParameters.Set(command.SQLParameters, "@_pAdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
                    bool flag1 = CommandExt.FillTableFromCommand(command, false, table);
                }
                finally
                {
                    // The command is disposed in finally, so it is released whether the fill
                    // succeeds or throws.
                    if (command != null)
                    {
                        ((IDisposable) command).Dispose();
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown with its stack trace intact, so callers see the real
                // failure and the partly built table is dropped.
                throw;
            }
            return table;
        }

        /// <summary>
        /// Returns the report tree for a user name as a typed ReportTree table; refresh chooses the
        /// command's cache setting.
        /// </summary>
        public dsMiscData.ReportTreeDataTable ReportTreeGet(string user, bool refresh, bool forReport, bool adminMode)
        {
            dsMiscData.ReportTreeDataTable table = new dsMiscData.ReportTreeDataTable();
            try
            {
                Command command = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.EXECUTE, SQLConnectionTypes.Primary);
                try
                {
                    string sql = "";
                    // The fragments are joined with string.Concat and no separator, so each
                    // fragment must carry its own spacing or line break for the SQL to parse.
                    sql = string.Concat(sql, EmbeddedResources.GetString(310));
                    sql = string.Concat(sql, EmbeddedResources.GetString(45417));
                    sql = string.Concat(sql, EmbeddedResources.GetString(45524));
                    sql = string.Concat(sql, EmbeddedResources.GetString(45796));
                    sql = string.Concat(sql, EmbeddedResources.GetString(45899));
                    sql = string.Concat(sql, EmbeddedResources.GetString(46123));
                    sql = string.Concat(sql, EmbeddedResources.GetString(46164));
                    sql = string.Concat(sql, EmbeddedResources.GetString(46269));
                    sql = string.Concat(sql, EmbeddedResources.GetString(46405));
                    command.SetCommandText(sql);
                    command.SetConnection(CommandExt.OpenConnection());
                    // The user goes in as VarChar text of up to 50 characters, not as a numeric
                    // ID.
                    SQLParameters.Set(command.SQLParameters, "@_pUserID", SqlDbType.VarChar, ParameterDirection.Input, 50, user);
                    SQLParameters.Set(command.SQLParameters, "@_pAdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
                    // Convert.ToInt32 maps false to 0 and true to 1, and that number is cast to
                    // Command.Cache, so refresh picks between the enum members with those two
                    // values.
                    command.SetCache((Command.Cache)Convert.ToInt32(refresh));
                    bool filled = CommandExt.FillTableFromCommand(command, false, table);
                }
                finally
                {
                    if (command != null)
                    {
                        ((IDisposable) command).Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return table;
        }

        /// <summary>
        /// Creates a report when reportID is 0, or updates the existing one, and links it to a
        /// report type and a folder that are created when missing. When xmpPermissions is given,
        /// the report's permission rows are rewritten too. Everything runs in one transaction. The
        /// method returns the new or existing report ID, or 0 after rolling back on any error.
        /// </summary>
        public int ReportDataSave(int reportID, string reportName, string reportType, bool hasPath, string reportDescription, string xmlData, int reportDefaultOutputFormat, int parent, bool isActive, string path, string xmpPermissions)
        {
            // The starting -1 is replaced on every path: by the report ID in both branches, or by
            // 0 in the catch block.
            int result = -1;
            SqlCeTransaction transaction = null;
            SqlCeConnection connection = null;
            try
            {
                try
                {
                    int sortOrder = 0;
                    // One connection and one transaction carry every statement below, so a failure
                    // at any step undoes the type and folder rows created earlier.
                    connection = CommandExt.OpenConnection();
                    connection.Open();
                    transaction = connection.BeginTransaction();
                    int[] ids;
                    // A parent of -1 means "use the stored values": both the parent and the sort
                    // order are read from the existing report's row.
                    if (parent == -1)
                    {
                        ArrayList parentValues = CommandExt.ExecuteList(EmbeddedResources.GetString(46508), connection, transaction, new object[] { reportID });
                        // Index 0 holds the parent and index 1 the sort order; a list with fewer
                        // values throws here and the whole save rolls back.
                        parent = Convert.ToInt32(parentValues[0]);
                        sortOrder = Convert.ToInt32(parentValues[1]);
                    }
                    else
                    {
                        ArrayList orderValues = CommandExt.ExecuteList(EmbeddedResources.GetString(46633), connection, transaction, new object[] { parent });
                        sortOrder = Convert.ToInt32(orderValues[0]);
                    }
                    int reportTypeID = 0;
                    // An empty or null report type leaves reportTypeID at 0, and no type is looked
                    // up or created.
                    if (!string.IsNullOrEmpty(reportType))
                    {
                        ArrayList typeValues = CommandExt.ExecuteList(EmbeddedResources.GetString(46744), connection, transaction, new object[] { reportType });
                        reportTypeID = Utils.GetIntFromObject(typeValues, 0, -1);
                        // The lookup falls back to -1 when the type name is not found, and the
                        // type is then inserted inside the same transaction.
                        if (reportTypeID == -1)
                        {
                            CommandExt.ExecuteInsert(EmbeddedResources.GetString(46876), connection, transaction, CommandExt.InsertResult.STATEMENT, out ids, new object[] { reportType });
                            reportTypeID = ids[0];
                            // A new type must come back with an ID of 1 or more; anything lower
                            // aborts the save.
                            if (reportTypeID < 1)
                            {
                                throw new Exception(string.Format(EmbeddedResources.GetString(46989), reportType));
                            }
                        }
                    }
                    int folderID = 0;
                    string folderPath = string.Empty;
                    string fileName = string.Empty;
                    if (hasPath)
                    {
                        // For "C:\Reports\Sales\q1.rpt", GetDirectoryName gives "C:\Reports\Sales"
                        // (16 characters). The prefix is then taken from path itself, giving
                        // "C:\Reports\Sales\", so the stored folder keeps its trailing separator,
                        // and fileName is "q1.rpt". The path must have a directory part, because a
                        // null directory name throws at Length and rolls back the save.
                        folderPath = Path.GetDirectoryName(path);
                        folderPath = path.Substring(0, folderPath.Length + 1);
                        fileName = Path.GetFileName(path);
                    }
                    // The folder lookup runs even when hasPath is false; the empty folder path is
                    // then looked up, or created, like any other.
                    ArrayList folderValues = CommandExt.ExecuteList(EmbeddedResources.GetString(47042), connection, transaction, new object[] { folderPath });
                    // A null list, an empty list or a null first value all count as "not found"
                    // and lead to an insert.
                    if (folderValues == null || folderValues.Count == 0 || folderValues[0] == null)
                    {
                        CommandExt.ExecuteInsert(EmbeddedResources.GetString(47139), connection, transaction, CommandExt.InsertResult.STATEMENT, out ids, new object[] { folderPath });
                        folderID = ids[0];
                    }
                    else
                    {
                        folderID = Utils.GetIntFromObject(folderValues, 0, 0);
                    }
                    // Both the found and the inserted folder must have an ID of 1 or more, or the
                    // save aborts with the folder path in the message.
                    if (folderID < 1)
                    {
                        throw new Exception(string.Format(EmbeddedResources.GetString(47226), folderPath));
                    }
                    XmlDocument document = new XmlDocument();
                    // With no resolver, loading the XML does not fetch external DTDs or entities.
                    document.XmlResolver = null;
                    // Malformed report XML throws here, after the type and folder steps, so the
                    // rollback also removes any rows those steps created.
                    document.LoadXml(xmlData);
                    XmlNode rootNode = document.SelectSingleNode(EmbeddedResources.GetString(7013));
                    StringBuilder builder = new StringBuilder();
                    // reportID 0 selects the insert path; any other value updates that report's
                    // existing rows.
                    if (reportID == 0)
                    {
                        builder.AppendLine(EmbeddedResources.GetString(47295));
                        builder.AppendLine(EmbeddedResources.GetString(47463));
                        // The five values fill @p1 to @p5 in the order name, parent, sort order,
                        // active flag, description.
                        CommandExt.ExecuteInsert(builder.ToString(), connection, transaction, CommandExt.InsertResult.STATEMENT, out ids, new object[] { reportName, parent, sortOrder, isActive, reportDescription });
                        result = ids[0];
                        if (result < 1)
                        {
                            // A new report must come back with an ID of 1 or more; the error
                            // message is formatted with the file name.
                            throw new Exception(string.Format(EmbeddedResources.GetString(46989), fileName));
                        }
                        builder.Clear();
                        builder.AppendLine(EmbeddedResources.GetString(47588));
                        builder.AppendLine(EmbeddedResources.GetString(47808));
                        // The data row is linked to the new report through result, which goes in
                        // first, followed by the XML, folder, file name, default output format and
                        // type ID.
                        CommandExt.ExecuteInsert(builder.ToString(), connection, transaction, CommandExt.InsertResult.SIMPLE_ARRAY, out ids, new object[] { result, xmlData, folderID, fileName, reportDefaultOutputFormat, reportTypeID });
                        int dataID = ids[0];
                    }
                    else
                    {
                        // On update the caller's reportID is the result, and both statements below
                        // must report a first value of 1 or more, or the save aborts.
                        result = reportID;
                        builder.AppendLine(EmbeddedResources.GetString(47984));
                        builder.AppendLine(EmbeddedResources.GetString(48286));
                        CommandExt.ExecuteInsert(builder.ToString(), connection, transaction, CommandExt.InsertResult.SIMPLE_ARRAY, out ids, new object[] { reportName, reportTypeID, parent, sortOrder, isActive, reportDescription, reportID });
                        if (ids[0] < 1)
                        {
                            throw new Exception(string.Format(EmbeddedResources.GetString(48331), reportID));
                        }
                        builder.Clear();
                        builder.AppendLine(EmbeddedResources.GetString(48388));
                        builder.AppendLine(EmbeddedResources.GetString(48684));
                        // The report ID goes last here, matching the update's final parameter,
                        // while the insert path passes it first.
                        CommandExt.ExecuteInsert(builder.ToString(), connection, transaction, CommandExt.InsertResult.SIMPLE_ARRAY, out ids, new object[] { xmlData, folderID, fileName, reportDefaultOutputFormat, result });
                        if (ids[0] < 1)
                        {
                            throw new Exception(string.Format(EmbeddedResources.GetString(48331), reportID));
                        }
                    }
                    // A null xmpPermissions skips this block, so the report's existing permission
                    // rows stay as they are.
                    if (xmpPermissions != null)
                    {
                        string allowedFirst = "";
                        string allowedSecond = "";
                        string allowedThird = "";
                        string allowedFourth = "";
                        string deniedFirst = "";
                        string deniedSecond = "";
                        string deniedThird = "";
                        string deniedFourth = "";
                        string allFirst = "";
                        string allSecond = "";
                        string allThird = "";
                        string allFourth = "";
                        document = new XmlDocument();
                        document.XmlResolver = null;
                        document.LoadXml(xmpPermissions);
                        XmlNode permissionsNode = document.SelectSingleNode(EmbeddedResources.GetString(7013));
                        // Each child node of the selected root describes one principal and its
                        // setting for each of the four kinds.
                        foreach (XmlNode node in permissionsNode.ChildNodes)
                        {
                            // A missing principal attribute gives ID 0, and a missing kind
                            // attribute gives -1, which AppendValuesByKind ignores.
                            int principalID = XMLHelper.GetAttributeValue(node, EmbeddedResources.GetString(7036), 0);
                            AppendValuesByKind(XMLHelper.GetAttributeValue(node, EmbeddedResources.GetString(48733), -1), principalID, ref allFirst, ref allowedFirst, ref deniedFirst);
                            AppendValuesByKind(XMLHelper.GetAttributeValue(node, EmbeddedResources.GetString(48736), -1), principalID, ref allSecond, ref allowedSecond, ref deniedSecond);
                            AppendValuesByKind(XMLHelper.GetAttributeValue(node, EmbeddedResources.GetString(48739), -1), principalID, ref allThird, ref allowedThird, ref deniedThird);
                            AppendValuesByKind(XMLHelper.GetAttributeValue(node, EmbeddedResources.GetString(48742), -1), principalID, ref allFourth, ref allowedFourth, ref deniedFourth);
                        }
                        // The text from resource 7044 follows every appended ID, so the end of
                        // each list is trimmed before the list is used.
                        Utils.RemoveLastSeparator(ref allowedFirst, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allowedSecond, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allowedThird, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allowedFourth, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref deniedFirst, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref deniedSecond, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref deniedThird, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref deniedFourth, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allFirst, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allSecond, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allThird, EmbeddedResources.GetString(7044), false);
                        Utils.RemoveLastSeparator(ref allFourth, EmbeddedResources.GetString(7044), false);
                        // An empty list is replaced by the text of resource 7049, so no template
                        // below is formatted with an empty slot.
                        if (string.IsNullOrEmpty(allFirst))
                        {
                            allFirst = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allSecond))
                        {
                            allSecond = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allThird))
                        {
                            allThird = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allFourth))
                        {
                            allFourth = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allowedFirst))
                        {
                            allowedFirst = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allowedSecond))
                        {
                            allowedSecond = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allowedThird))
                        {
                            allowedThird = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(allowedFourth))
                        {
                            allowedFourth = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(deniedFirst))
                        {
                            deniedFirst = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(deniedSecond))
                        {
                            deniedSecond = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(deniedThird))
                        {
                            deniedThird = EmbeddedResources.GetString(7049);
                        }
                        if (string.IsNullOrEmpty(deniedFourth))
                        {
                            deniedFourth = EmbeddedResources.GetString(7049);
                        }
                        // The command is bound to the open transaction, so the permission
                        // statements commit or roll back together with the report rows.
                        SqlCeCommand command = connection.CreateCommand();
                        command.Transaction = transaction;

                        builder.Clear();
                        builder.AppendLine(EmbeddedResources.GetString(48745));
                        builder.AppendLine(EmbeddedResources.GetString(48875));
                        builder.AppendLine(EmbeddedResources.GetString(48972));
                        builder.AppendLine(EmbeddedResources.GetString(49069));
                        builder.AppendLine(EmbeddedResources.GetString(49166));
                        // The values are written into the SQL text through string.Format slots,
                        // not passed as parameters; {0} is the report ID and {1} to {4} are the
                        // four combined lists.
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, allFirst, allSecond, allThird, allFourth });
                        command.ExecuteNonQuery();

                        builder.Clear();
                        builder.AppendLine(EmbeddedResources.GetString(49257));
                        builder.AppendLine(EmbeddedResources.GetString(49427));
                        builder.AppendLine(EmbeddedResources.GetString(49516));
                        builder.AppendLine(EmbeddedResources.GetString(49605));
                        builder.AppendLine(EmbeddedResources.GetString(49694));
                        // The same template runs twice: flag 1 with the four allowed lists, then
                        // flag 0 with the four denied lists.
                        command.CommandText = string.Format(builder.ToString(), new object[] { 1, result, allowedFirst, allowedSecond, allowedThird, allowedFourth });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { 0, result, deniedFirst, deniedSecond, deniedThird, deniedFourth });
                        command.ExecuteNonQuery();

                        builder.Clear();
                        builder.AppendLine(EmbeddedResources.GetString(49777));
                        builder.AppendLine(EmbeddedResources.GetString(49951));
                        builder.AppendLine(EmbeddedResources.GetString(50008));
                        builder.AppendLine(EmbeddedResources.GetString(50125));
                        builder.AppendLine(EmbeddedResources.GetString(50351));
                        // This template runs eight times, as (report, kind code, flag, list).
                        // First maps to code 4, Second to 1, Third to 2 and Fourth to 3, each once
                        // with flag 1 and its allowed list and once with flag 0 and its denied
                        // list.
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 4, 1, allowedFirst });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 4, 0, deniedFirst });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 1, 1, allowedSecond });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 1, 0, deniedSecond });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 2, 1, allowedThird });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 2, 0, deniedThird });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 3, 1, allowedFourth });
                        command.ExecuteNonQuery();
                        command.CommandText = string.Format(builder.ToString(), new object[] { result, 3, 0, deniedFourth });
                        command.ExecuteNonQuery();
                    }
                    // Commit happens only after every step above has succeeded; any exception
                    // skips it and falls into the rollback.
                    transaction.Commit();
                }
                catch (Exception exception1)
                {
                    Errors.Handle(exception1, ErrorTypes.Technical, string.Empty, false, false);
                    // 0 is the failure result, whatever ID was set before the error.
                    result = 0;
                    // The transaction is null when opening the connection or starting the
                    // transaction failed, so there is nothing to roll back.
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                }
            }
            finally
            {
                // The connection is closed and disposed on both success and failure, after the
                // commit or rollback has run.
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Adds principalID to two of the three lists according to kind. Kind 0 adds it to all and
        /// denied, kind 1 adds it to all and allowed, and any other kind changes nothing. Each ID
        /// is followed by the text from resource 7044. For example, principal 7 with kind 1 and
        /// then principal 9 with kind 0 give all "7", 7044-text, "9", 7044-text; allowed holds only
        /// 7 and denied only 9.
        /// </summary>
        private void AppendValuesByKind(int kind, int principalID, ref string all, ref string allowed, ref string denied)
        {
            switch (kind)
            {
                case 0:
                    all = string.Concat(all, principalID.ToString(), EmbeddedResources.GetString(7044));
                    denied = string.Concat(denied, principalID.ToString(), EmbeddedResources.GetString(7044));
                    return;
                case 1:
                    all = string.Concat(all, principalID.ToString(), EmbeddedResources.GetString(7044));
                    allowed = string.Concat(allowed, principalID.ToString(), EmbeddedResources.GetString(7044));
                    return;
                // Every other value, including the -1 used for a missing attribute, leaves all
                // three lists unchanged.
                default:
                    return;
            }
        }

        /// <summary>
        /// Reads a saved connection by ID into displayString and fullConnectionString, and returns
        /// true only when both columns were read.
        /// </summary>
        public bool GetSavedConnectionData(ConnectionData cnn, int id, ref string fullConnectionString, ref string displayString)
        {
            bool flag = false;
            SqlCeDataReader reader = null;
            try
            {
                try
                {
                    string sqlConnectionDataGet = "";
                    sqlConnectionDataGet = string.Concat(sqlConnectionDataGet, EmbeddedResources.GetString(50402));
                    using (Command command = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.CONFIGURATION, SQLConnectionTypes.Primary))
                    {
                        command.SetCache(Command.Cache.NONE);
                        command.SetCommandText(sqlConnectionDataGet);
                        SQLParameters.Set(command.SQLParameters, "@_pid", SqlDbType.Int, ParameterDirection.Input, 0, id);
                        command.SetConnection(CommandExt.OpenConnection());
                        reader = (SqlCeDataReader) command.Execute();
                        // The result of Read is not checked; when no row matches, the GetString
                        // call below throws and the method returns false.
                        reader.Read();
                        // Column 0 holds the display text and column 1 the full connection string.
                        // If column 1 fails, displayString has already been overwritten.
                        displayString = reader.GetString(0);
                        fullConnectionString = reader.GetString(1);
                        flag = true;
                    }
                }
                catch (Exception exception1)
                {
                    // The error is reported through Errors.Handle and not rethrown, so callers
                    // learn of a failure only from the false result.
                    Errors.Handle(exception1, ErrorTypes.Technical, string.Empty, false, false);
                }
            }
            finally
            {
                // The reader is closed in the outer finally, which runs after the using block has
                // already disposed the command.
                CommandExt.CloseReader(ref reader);
            }
            return flag;
        }
    }
}
