/*
 * Reads and writes SQL Server CE tables for security templates, journal data, file types, job and
 * data tree nodes, roles with their permissions, and tags. Methods that hold a SqlCeConnection
 * variable open it with CommandExt.OpenConnection, call BSTM.TransactionManager.Prepare on it, and
 * in finally call Unprepare and then SQLCEDisconnect. Other methods hand the connection to a
 * Command object, or pass no connection to CommandExt. Query text is written inline with
 * positional ? placeholders or built from fragments returned by AppGlobal.LastError, sometimes
 * filled in with string.Format. Only RoleSave runs its statements in an explicit transaction, and
 * errors are either rethrown or passed to Errors.Handle depending on the method.
 */
using System;
using System.Collections;
using System.Text;
using BDataManager;
using RTShared;
using RTShared.RTDataSets;
using ZalriLor;
using System.Xml;
using System.Diagnostics;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;
using BDataDrawer;

namespace BSQLCE
{
    public sealed partial class LicenseDatabase : IDBServer
    {
         
        // Security template names
        public bool SecurityTemplateSave(string name, string xml, int type, ref int id, ref string error)
        {
            // The method returns true only when id is positive at the end; if anything throws, rc
            // stays false.
            bool rc = false;
            // Declared outside the try so finally can reach it; if OpenConnection throws, it stays
            // null and cleanup is skipped.
            SqlCeConnection con = null;
            try
            {
                con = CommandExt.OpenConnection();
                // Every Prepare here is matched by an Unprepare in finally, and the matching
                // Unprepare runs before the connection is disconnected.
                BSTM.TransactionManager.Prepare(con);
                                
                // First try to update the specified id
                string sql = @"
SELECT
    SecurityTemplateID
FROM SecurityTemplates
WHERE SecurityTemplateID = ?
                ";
                // The single ? is bound to the incoming id, so an id that matches no row sends
                // control to the insert branch.
                ArrayList rows = CommandExt.ExecuteList(sql, con, null, id);
                // The third argument is the fallback when the list holds no value, so a template
                // that is not found reads as 0 and takes the insert path.
                if (Utils.GetIntFromObject(rows, 0, 0) > 0){
                    // The item exists, try to update
                    sql = @"
UPDATE SecurityTemplates
SET
	SecurityTemplateName = ?,
    SecurityTemplateXML = ?,
    SecurityTemplateTypeID = ?
WHERE SecurityTemplateID = ?
                    ";
                    int[] change_count;
                    CommandExt.ExecuteInsert(sql, con, null, CommandExt.InsertResult.RowCount,
                        out change_count,
                        name, xml, type, id);
                    // RowCount mode returns the number of changed rows; when nothing changed (for
                    // example the row was removed after the check), id is reset to 0 so the method
                    // reports false.
                    if (change_count[0] == 0)
                        id = 0;
                }else{
                    // The item does not exist, insert new
                    sql = @"
INSERT INTO SecurityTemplates
(
    SecurityTemplateName,
    SecurityTemplateXML,
    SecurityTemplateTypeID,
    RouteAccessModel
)
VALUES
(
    ?,
    ?,
    ?,
    ?
)
                    ";
                    int[] change_count;
                    // In ID mode, change_count[0] receives the key of the new row; the four values
                    // bind to the four placeholders in order.
                    CommandExt.ExecuteInsert(sql, con, null, CommandExt.InsertResult.ID,
                        out change_count,
                        name, xml, type, id);
                    // The new key goes back to the caller through the ref parameter and also
                    // decides rc below.
                    id = change_count[0];
                }                
                rc = (id > 0);
            }
            catch (SqlException ex)
            {
                // Each SQL error is appended to error followed by a newline; += keeps any text the
                // caller already put there.
                for (int i = 0; i < ex.Errors.Count; i++)
                    error += ex.Errors[i].ToString() + Environment.NewLine;
                // Removes the trailing newline left by the loop, so two errors read as two lines
                // with no blank line at the end.
                Utils.RemoveLastSeparator(ref error, Environment.NewLine, false);
            }
            catch (Exception ex)
            {
                // Other exceptions go to Errors.Handle; error is left as it was and the method
                // returns false.
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            finally
            {
                if (con != null)
                {
                    // Undoes the Prepare above; it must run before SQLCEDisconnect closes the
                    // connection.
                    BSTM.TransactionManager.Unprepare(con);
                    CommandExt.SQLCEDisconnect(con);
                }
            }
            return rc;
        }

        public System.Data.DataTable SecurityTemplatesGet(int type)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The command is created without a connection; one is attached after the SQL text
                // is set.
                Command command = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE);
                // The inner join leaves out templates whose type id has no row in
                // SecurityTemplateTypes, even if the type id matches the filter.
                string _sql = @"
SELECT SecurityTemplates.SecurityTemplateID, SecurityTemplates.SecurityTemplateName, SecurityTemplates.SecurityTemplateTypeID FROM SecurityTemplateTypes INNER JOIN SecurityTemplates ON(SecurityTemplateTypes.SecurityTemplateTypeID = SecurityTemplates.SecurityTemplateTypeID) 
WHERE
    SecurityTemplates.SecurityTemplateTypeID = ?
";
                command.SQLText = _sql;
                command.SQLConnection = CommandExt.OpenConnection();
                // The parameter is created from command.NewParameter() and carries type as an Int
                // input for the single ? placeholder.
                Parameter p1 = ParameterFactory.Create(command.NewParameter(), "SecurityTemplateTypeID", System.Data.SqlDbType.Int, System.Data.ParameterDirection.Input, 0, type);
                // Cache.None is set so the command does not use cached results for this query.
                command.CacheBehavior = Command.Cache.None;
                bool bflag = command.FillDataTable(dt, "");
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so callers see every failure from
                // this method.
                throw;
            }
            return dt;
        }

        public dsJournalData JournalDataGet(int id, int userID, DateTime dateFrom, DateTime dateTo, int status, int flags, bool showDetails, ref string fileTypes)
        {
            dsJournalData data = new dsJournalData();
            SqlCeConnection con = null;
            try
            {
                // Constraints are turned off while the three tables load separately; turning them
                // back on at the end validates all rows together.
                data.EnforceConstraints = false;
                // The typed tables are copied into locals because FillDataTable takes them by ref.
                System.Data.DataTable Transaction = data.Transaction;
                System.Data.DataTable Attachments = data.Attachments;
                System.Data.DataTable Details = data.Details;
                con = CommandExt.OpenConnection();
                BSTM.TransactionManager.Prepare(con);

                StringBuilder sql = new System.Text.StringBuilder();

                // Bit 2 is tested first, so flags = 6 runs only the first query set; when neither
                // bit 2 nor bit 4 is set, sqlFull stays an empty string.
                if ((flags & 2) == 2)
                {
                    sql.AppendLine(AppGlobal.LastError("latest_60993"));
                    sql.AppendLine(AppGlobal.LastError("latest_61365"));
                    sql.AppendLine(AppGlobal.LastError("latest_61460"));
                    sql.AppendLine(AppGlobal.LastError("latest_61477"));
                    sql.AppendLine(AppGlobal.LastError("latest_61629"));
                    sql.AppendLine(AppGlobal.LastError("latest_61851"));
                    sql.AppendLine(AppGlobal.LastError("latest_61930"));
                    sql.AppendLine(AppGlobal.LastError("latest_62198"));
                    sql.AppendLine(AppGlobal.LastError("latest_62356"));
                    sql.AppendLine(AppGlobal.LastError("latest_62556"));
                    sql.AppendLine(AppGlobal.LastError("latest_62617"));
                    sql.AppendLine(AppGlobal.LastError("latest_62734"));
                    sql.AppendLine(AppGlobal.LastError("latest_62849"));
                    sql.AppendLine(AppGlobal.LastError("latest_62970"));
                    sql.AppendLine(AppGlobal.LastError("latest_63106"));
                    sql.AppendLine(AppGlobal.LastError("latest_63236"));
                    sql.AppendLine(AppGlobal.LastError("latest_63414"));
                    sql.AppendLine(AppGlobal.LastError("latest_63517"));
                }
                else if ((flags & 4) == 4)
                {
                    sql.AppendLine(AppGlobal.LastError("latest_60993"));
                    sql.AppendLine(AppGlobal.LastError("latest_63624"));
                    sql.AppendLine(AppGlobal.LastError("latest_63717"));
                    sql.AppendLine(AppGlobal.LastError("latest_63734"));
                    sql.AppendLine(AppGlobal.LastError("latest_63902"));
                    sql.AppendLine(AppGlobal.LastError("latest_61930"));
                    sql.AppendLine(AppGlobal.LastError("latest_64146"));
                    sql.AppendLine(AppGlobal.LastError("latest_64364"));
                    sql.AppendLine(AppGlobal.LastError("latest_64419"));
                    sql.AppendLine(AppGlobal.LastError("latest_62734"));
                    sql.AppendLine(AppGlobal.LastError("latest_62849"));
                    sql.AppendLine(AppGlobal.LastError("latest_64536"));
                    sql.AppendLine(AppGlobal.LastError("latest_63106"));
                    sql.AppendLine(AppGlobal.LastError("latest_64655"));
                    sql.AppendLine(AppGlobal.LastError("latest_64823"));
                    sql.AppendLine(AppGlobal.LastError("latest_63517"));
                }

                // The transaction query text is kept in sqlFull because the attachment and detail
                // queries embed it through string.Format.
                string sqlFull = sql.ToString();
                sql.Clear();
                // Every query in this method receives the same ten values (id twice, the date
                // range, status twice), so each set of fragments must use its placeholders in that
                // order.
                bool bflag = CommandExt.FillDataTable(sqlFull, con, null, ref Transaction, id, id, dateFrom, dateTo, status, status);

                // showDetails chooses between two query sets for Attachments and Details; both
                // embed sqlFull.
                if (showDetails)
                {
                    sql.AppendLine(AppGlobal.LastError("latest_64938"));
                    sql.AppendLine(AppGlobal.LastError("latest_65086"));
                    sql.AppendLine(AppGlobal.LastError("latest_65300"));
                    sql.AppendLine(AppGlobal.LastError("latest_65355"));
                    sql.AppendLine(AppGlobal.LastError("latest_65489"));
                    sql.AppendLine(AppGlobal.LastError("latest_65633"));
                    sql.AppendLine(AppGlobal.LastError("latest_65773"));
                    sql.AppendLine(AppGlobal.LastError("latest_65915"));
                    sql.AppendLine(AppGlobal.LastError("latest_66051"));
                    sql.AppendLine(AppGlobal.LastError("latest_66187"));
                    // The {0} in this fragment is replaced with the full transaction query text.
                    sql.AppendLine(string.Format(AppGlobal.LastError("latest_66240"), sqlFull));
                    sql.AppendLine(AppGlobal.LastError("latest_66275"));
                    sql.AppendLine(AppGlobal.LastError("latest_66409"));
                    sql.AppendLine(AppGlobal.LastError("latest_66585"));
                    sql.AppendLine(AppGlobal.LastError("latest_66751"));
                    sql.AppendLine(AppGlobal.LastError("latest_66929"));
                    sql.AppendLine(AppGlobal.LastError("latest_67093"));
                    sql.AppendLine(AppGlobal.LastError("latest_67263"));
                    sql.AppendLine(AppGlobal.LastError("latest_67374"));
                    sql.AppendLine(AppGlobal.LastError("latest_67459"));
                    bflag = CommandExt.FillDataTable(sql.ToString(), con, null, ref Attachments, id, id, dateFrom, dateTo, status, status);

                    // The builder is cleared so the detail query does not carry over the
                    // attachment text.
                    sql.Clear();
                    sql.AppendLine(AppGlobal.LastError("latest_67518"));
                    sql.AppendLine(AppGlobal.LastError("latest_67758"));
                    sql.AppendLine(string.Format(AppGlobal.LastError("latest_67898"), sqlFull));
                    sql.AppendLine(AppGlobal.LastError("latest_67935"));
                    sql.AppendLine(AppGlobal.LastError("latest_68065"));
                    sql.AppendLine(AppGlobal.LastError("latest_68168"));
                    sql.AppendLine(AppGlobal.LastError("latest_68304"));
                    bflag = CommandExt.FillDataTable(sql.ToString(), con, null, ref Details, id, id, dateFrom, dateTo, status, status);
                }
                else
                {
                    sql.AppendLine(AppGlobal.LastError("latest_68363"));
                    sql.AppendLine(string.Format(AppGlobal.LastError("latest_66240"), sqlFull));
                    sql.AppendLine(AppGlobal.LastError("latest_68647"));
                    bflag = CommandExt.FillDataTable(sql.ToString(), con, null, ref Attachments, id, id, dateFrom, dateTo, status, status);

                    // The builder is cleared before the detail query is built, as in the detail
                    // branch.
                    sql.Clear();
                    sql.AppendLine(AppGlobal.LastError("latest_68666"));
                    sql.AppendLine(AppGlobal.LastError("latest_68926"));
                    sql.AppendLine(string.Format(AppGlobal.LastError("latest_66240"), sqlFull));
                    sql.AppendLine(AppGlobal.LastError("latest_69062"));
                    bflag = CommandExt.FillDataTable(sql.ToString(), con, null, ref Details, id, id, dateFrom, dateTo, status, status);
                }
                // Re-enabling constraints checks the loaded rows; if any row breaks a dataset
                // constraint, a ConstraintException is thrown and the rethrow below passes it on.
                data.EnforceConstraints = true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (con != null)
                {
                    // The cleanup runs on success and on failure, so the connection is
                    // disconnected even when a fill throws.
                    BSTM.TransactionManager.Unprepare(con);
                    CommandExt.SQLCEDisconnect(con);
                }
            }
            return data;
        }

        public dsMiscData.DocumentFileTypesDataTable DocumentFileTypesGet(ConnectionData connection)
        {
            dsMiscData.DocumentFileTypesDataTable mData = new dsMiscData.DocumentFileTypesDataTable();
            try
            {
                // using disposes the command when the block ends, including when FillDataTable
                // throws.
                using (Command cmd = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE))
                {
                    string sql = @"
SELECT FileTypeID, FileTypeExtension FROM FileTypes ORDER BY FileTypeID";
                    // The LastError fragment is joined directly after the ORDER BY text with no
                    // separator added.
                    sql = string.Concat(sql, AppGlobal.LastError("latest_69323"));
                    cmd.SQLText = sql;
                    cmd.SQLConnection = CommandExt.OpenConnection();
                    bool bflag = cmd.FillDataTable(mData, "");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through Errors.Handle and the table is returned as it
                // stands, possibly empty.
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return mData;
        }
    
        public DataTable JobTreeGet(string user, bool refresh, bool adminMode)
        {
            DataTable dt = new DataTable();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT TreeNodeID,TreeNodeParentID,TreeNodeDescription,TreeNodeName,?TreeNodeValue,?TreeNodeValueDefault  ");
                sb.AppendLine("FROM TreeNodes WHERE PolicyTypeId = ?AccountingPolicyType ");
                sb.AppendLine(AppGlobal.LastError("latest_69774"));
                // Without adminMode only nodes whose TreeNodeValue is 1 are returned; admin
                // callers get every node of the policy type.
                if (!adminMode)
                    sb.AppendLine("and TreeNodeValue = 1 ");
                // No connection and no parameter values are passed; FillDataTable receives only
                // the assembled text and the table.
                bool bflag = CommandExt.FillDataTable(sb.ToString(), null, null, ref dt);
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

        // TreeNodes
        public bool DataTreeNodeSave(int parentID, ref int id, string name, string description, bool forReport)
        {
            bool rc = false;
            SqlCeConnection con = null;
            try
            {
                con = CommandExt.OpenConnection();
                BSTM.TransactionManager.Prepare(con);
                
                // Count child nodes via parent id
                // Insert the the next node value for child nodes
                string sql;
                int child_count = 0;
                string cond = "";
                // cond is a fragment chosen by forReport and placed into the {0} slot of the count
                // and insert statements.
                if (forReport) cond = AppGlobal.LastError("latest_58912");
                else cond = AppGlobal.LastError("latest_58895");
                
                // A parentID of 0 skips the count, so a new top-level node gets TreeNodeValue 0.
                if (parentID != 0){
                    sql = @"
SELECT COUNT(TreeNodeID) AS child_count
FROM TreeNodes
WHERE ParentID = ? {0}";
                    sql = string.Format(sql, cond);
                    ArrayList count_row = CommandExt.ExecuteList(sql, con, null, parentID);
                    // The child count becomes the new node's TreeNodeValue; for example, a parent
                    // with 3 existing children gives the new node the value 3.
                    child_count = Utils.GetIntFromObject(count_row, 0, 0);
                }

                // An id of 0 means create; any other id updates only the name and description of
                // that node.
                if (id == 0){
                    sql = @"
INSERT INTO TreeNodes
(
	TreeNodeName,
    TreeNodeDescription,
    ParentID,
    TreeNodeValue
)
VALUES
(
	?,
    ?,
    ?,
    ?
){0}
";
                    sql = string.Format(sql, cond);
                    int[] row_id;
                    // The four values bind in order to name, description, parent and the computed
                    // child count.
                    CommandExt.ExecuteInsert(sql, con, null, CommandExt.InsertResult.ID, out row_id, name, description,
                        parentID, child_count);
                    // The new key is returned through ref id and also decides rc.
                    id = row_id[0];
                }else{
                    // Update existing
                    sql = @"
UPDATE TreeNodes
SET
	TreeNodeName = ?,
    TreeNodeDescription = ?
WHERE TreeNodeID = ?
                    ";
                    // The update text has no {0}, so Format returns it unchanged and cond has no
                    // effect here.
                    sql = string.Format(sql, cond);
                    int[] change_count;
                    CommandExt.ExecuteInsert(sql, con, null, CommandExt.InsertResult.ID, out change_count,
                        name, description, id);
                    // A zero result sets id to 0, which makes the method return false.
                    if (change_count[0] == 0)
                        id = 0;
                }
                rc = (id > 0);
            }
            catch (Exception)
            {
                // Exceptions are rethrown, but the finally block still releases the connection
                // first.
                throw;
            }
            finally
            {
                if (con != null)
                {
                    BSTM.TransactionManager.Unprepare(con);
                    CommandExt.SQLCEDisconnect(con);
                }
            }
            return rc;
        }
        public bool DataTreeNodeStatusSet(ref int id, bool status, bool forReport)
        {
            bool rc = false;
            // The activity defaults to the data tree update and switches to the report tree update
            // when forReport is true.
            Activities activity = Activities.DataTreeNodeUpdate;
            if (forReport)
                activity = Activities.ReportTreeNodeUpdate;

            // The work is done by the overload that takes an Activities value; id is passed by ref
            // so any change it makes reaches the caller.
            rc = DataTreeNodeStatusSet(ref id, status, activity);
            return rc;
        }

        //Parameter types
        public dsMiscData.DescriptionListDataTable ParameterTypesListGet(bool showHidden, bool showComplex)
        {
            dsMiscData.DescriptionListDataTable mData = new dsMiscData.DescriptionListDataTable();
            try
            {
                using (Command cmd = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE))
                {
                    // The fragments are appended with no separators, so each one must begin with
                    // its own whitespace to keep the SQL valid.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder("SELECT FormParameterTypeID ");
                    sb.Append(AppGlobal.LastError("latest_70504"));
                    sb.Append(AppGlobal.LastError("latest_70551"));
                    sb.Append(AppGlobal.LastError("latest_70707"));
                    cmd.SQLText = sb.ToString();
                    cmd.SQLConnection = CommandExt.OpenConnection();
                    // Both flags are created as Bit input parameters on the same command,
                    // ShowHidden first and ShowComplex second.
                    Parameter ShowHiddenParameter = ParameterFactory.Create(cmd.NewParameter(), "?ShowHidden", System.Data.SqlDbType.Bit, System.Data.ParameterDirection.Input, 0, showHidden);
                    Parameter ShowComplexParameter = ParameterFactory.Create(cmd.NewParameter(), "?ShowComplex", System.Data.SqlDbType.Bit, System.Data.ParameterDirection.Input, 0, showComplex);
                    bool bflag = cmd.FillDataTable(mData, "");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and an empty or partly filled table is returned instead of
                // throwing.
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return mData;
        }

        public bool RoleSave(int roleID, string name, string permissionsXML)
        {
            bool rc = false;
            // The transaction is declared outside the try so the catch block can roll it back.
            SqlCeTransaction tr = null;
            SqlCeConnection con = null;
            try
            {
                
                con = CommandExt.OpenConnection();
                BSTM.TransactionManager.Prepare(con);
                // The transaction begins after Prepare, and every later statement receives tr so
                // that all of them commit or roll back together.
                tr = BSQLCE.SQLTransaction.Begin(con);
                int[] change_count;
                string sql;
                // A roleID of -1 means create a new role; the insert returns its key, which later
                // statements use.
                if (roleID == -1)
                {
                    sql = @"
INSERT INTO Roles
(
    RoleName
)
VALUES
(
    ?
)
                    ";
                    CommandExt.ExecuteInsert(sql, con, tr, CommandExt.InsertResult.ID, out change_count, name);
                    roleID = change_count[0];
                }
                else
                {
                    sql = @"
UPDATE Roles
SET
    RoleName = ?
WHERE RoleID = ?
                        ";
                    CommandExt.ExecuteInsert(sql, con, tr, CommandExt.InsertResult.RowCount, out change_count, name, roleID);
                    // If the update touched no row, roleID is set to -1.
                    if (change_count[0] == 0)
                        roleID = -1;
                }
                XmlDocument permissionXML = new XmlDocument();
                // With XmlResolver set to null, external resources referenced by the XML are not
                // fetched while it loads.
                permissionXML.XmlResolver = null;
                // Malformed XML throws here; the catch block rolls the transaction back and
                // rethrows.
                permissionXML.LoadXml(permissionsXML);
                // If the path matches no node, SelectSingleNode returns null and the loop below
                // throws, which also leads to rollback.
                XmlNode formTypesNode = permissionXML.SelectSingleNode(AppGlobal.LastError("latest_70982"));
                StringBuilder sb = new System.Text.StringBuilder();
                foreach (XmlNode fNode in formTypesNode.ChildNodes)
                {
                    // Both attributes fall back to 0 when they are missing from a child node.
                    int formTypeId = XmlExt.GetIntAttributeValue(fNode, AppGlobal.LastError("latest_7036"), 0);
                    int id = XmlExt.GetIntAttributeValue(fNode, AppGlobal.LastError("latest_7041"), 0);
                    // Each form type id is formatted into sb; the joined list is used in the final
                    // statement after the loop.
                    sb.Append(string.Format(AppGlobal.LastError("latest_70991"), formTypeId));
                    // The role and form type ids are formatted straight into the query text; the
                    // first value returned decides whether a row already exists.
                    ArrayList rows = CommandExt.ExecuteList(string.Format(AppGlobal.LastError("latest_71000"), roleID, formTypeId), con, tr);
                    if (Utils.GetIntFromObject(rows, 0, 0) > 0)
                    {
                        sql = string.Format(AppGlobal.LastError("latest_71154"), id, formTypeId, roleID);
                        CommandExt.ExecuteInsert(sql, con, tr, CommandExt.InsertResult.RowCount, out change_count, name, roleID);
                    }
                    else
                    {
                        // Nothing is needed back from this insert, so InsertResult.None is passed.
                        CommandExt.ExecuteInsert(string.Format(AppGlobal.LastError("latest_71314"), roleID, formTypeId, id), con, tr, CommandExt.InsertResult.None, out change_count);
                    }
                }
                string rules = sb.ToString();
                // Removes the separator left after the last formatted rule.
                Utils.RemoveLastSeparator(ref rules, AppGlobal.LastError("latest_12"), false);
                // Process the rest of the rules
                if (!string.IsNullOrEmpty(rules))
                {
                    sql = string.Format(AppGlobal.LastError("latest_71474"), rules, roleID);
                    CommandExt.ExecuteInsert(sql, con, tr, CommandExt.InsertResult.RowCount, out change_count, name, roleID);
                }                
                // Commit happens only after every statement succeeds; rc becomes true only after
                // the commit.
                SQLTransaction.Commit(tr);
                rc = true;
            }
            catch (Exception)
            {
                // The rollback runs before the rethrow, so a failure leaves no partial role or
                // permission rows.
                if (tr != null)
                    SQLTransaction.Rollback(tr);
                throw;
            }
            finally
            {
                if (con != null)
                {
                    BSTM.TransactionManager.Unprepare(con);
                    CommandExt.SQLCEDisconnect(con);
                }
            }
            return rc;
        }

        public DataTable RoleListGet(int roleID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // roleID is passed twice because the query text uses two positional placeholders.
                bool bFlag = CommandExt.FillDataTable(AppGlobal.LastError("latest_71626"), null, null, ref dt, roleID, roleID);
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

        public bool RoleGet(int roleID, ref string name, ref dsMiscData.RolePermissionsDataTable permissionTable)
        {
            bool rc = false;
            try
            {
                // A null table is replaced with a new one, so the caller can pass null and receive
                // a filled table through ref.
                if (permissionTable == null)
                    permissionTable = new dsMiscData.RolePermissionsDataTable();

                // The typed table is assigned to a plain DataTable local because FillDataTable
                // takes a DataTable by ref.
                DataTable dt = permissionTable;
                ArrayList rows = CommandExt.ExecuteList(AppGlobal.LastError("latest_71794"), null, null, roleID);
                // The role name is the first value returned, or an empty string when the role is
                // not found.
                name = Utils.GetStringFromObject(rows, 0, "");
                CommandExt.FillDataTable(AppGlobal.LastError("latest_71887"), null, null, ref dt, roleID);
                rc = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false; name and the table may already be
                // partly filled.
                rc = false;
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return rc;
        }

        public dsMiscData.RoleReportPermissionsDataTable ReportPermissionsGet(int reportID)
        {
            dsMiscData.RoleReportPermissionsDataTable mData = new dsMiscData.RoleReportPermissionsDataTable();
            try
            {
                using (Command cmd = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE))
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(AppGlobal.LastError("latest_72057"));
                    sb.Append(AppGlobal.LastError("latest_72102"));
                    sb.Append(AppGlobal.LastError("latest_72161"));
                    sb.Append(AppGlobal.LastError("latest_72222"));
                    sb.Append(AppGlobal.LastError("latest_72297"));
                    sb.Append(AppGlobal.LastError("latest_72356"));
                    sb.Append(AppGlobal.LastError("latest_72385"));
                    sb.Append(AppGlobal.LastError("latest_72502"));
                    sb.Append(AppGlobal.LastError("latest_72740"));
                    sb.Append(AppGlobal.LastError("latest_72978"));
                    sb.Append(AppGlobal.LastError("latest_73216"));
                    sb.Append(AppGlobal.LastError("latest_73454"));
                    cmd.SQLText = sb.ToString();

                    // The report id parameter is created before the connection is attached to the
                    // command.
                    Parameter ReportIDParameter = ParameterFactory.Create(cmd.NewParameter(), AppGlobal.LastError("latest_51312"), System.Data.SqlDbType.Int, System.Data.ParameterDirection.Input, 0, reportID);
                    cmd.SQLConnection = CommandExt.OpenConnection();
                    // This overload takes a bool before the table; the other fill calls in this
                    // file pass the table and a string instead.
                    bool bflag = cmd.FillDataTable(false, mData);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return mData;
        }
    
        /// <summary>
        ///  Get A list of tags for formtype or section1/section3 for forms
        /// </summary>
        public dsMiscData.TagDataTable TagListGet(FilterComponents.ParameterTypes type, bool showEmpty)
        {
            dsMiscData.TagDataTable mData = new dsMiscData.TagDataTable();
            try
            {
                using (Command cmd = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE))
                {
                    string sql = string.Empty;
                    sql = string.Concat(sql, AppGlobal.LastError("latest_73678"));
                    sql = string.Concat(sql, AppGlobal.LastError("latest_73864"));
                    sql = string.Concat(sql, AppGlobal.LastError("latest_74006"));
                    sql = string.Concat(sql, AppGlobal.LastError("latest_74262"));
                    cmd.SQLText = sql;
                    cmd.SQLConnection = CommandExt.OpenConnection();

                    // The enum value is converted to its integer form for the Int parameter.
                    Parameter TagTypeParameter = ParameterFactory.Create(cmd.NewParameter(), AppGlobal.LastError("latest_74307"), System.Data.SqlDbType.Int, System.Data.ParameterDirection.Input, 0, Convert.ToInt32(type));
                    Parameter IncludeEmptyItems = ParameterFactory.Create(cmd.NewParameter(), "includeempty", System.Data.SqlDbType.Bit, System.Data.ParameterDirection.Input, 0, showEmpty);
                    // Failures are logged below and the table is still returned, possibly empty.
                    bool bflag = cmd.FillDataTable(mData, "");
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return mData;
        }

        public DataTable TagAllDataListGet()
        {
            DataTable mData = new DataTable();
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(AppGlobal.LastError("latest_74322"));
                sb.Append(AppGlobal.LastError("latest_74468"));
                sb.Append(AppGlobal.LastError("latest_74501"));
                sb.Append(AppGlobal.LastError("latest_74614"));
                Command cmd = DataFactory.CreateCommand(Command.CommandTypes.Text, DataType.Data, SQLConnectionTypes.SQLCE);
                cmd.SQLText = sb.ToString();
                cmd.SQLConnection = CommandExt.OpenConnection();
                // Cache.None is set here as well, so this list is read without the command cache.
                cmd.CacheBehavior = Command.Cache.None;
                bool bflag = cmd.FillDataTable(false, mData);
            }
            catch (Exception)
            {
                // Failures reach the caller with the original stack trace.
                throw;
            }
            return mData;
        }

        public Col.BListCollection TagsDataGet(string xml)
        {
            Col.BListCollection list = new Col.BListCollection();
            try
            {
                XmlDocument tagsXML = new XmlDocument();
                // Setting XmlResolver to null means external resources named in the input are not
                // fetched.
                tagsXML.XmlResolver = null;
                tagsXML.LoadXml(xml);
                XmlNode tagTypeTreeNode = tagsXML.SelectSingleNode(AppGlobal.LastError("latest_74653"));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // If the selected node is null, this loop throws and the exception is rethrown to
                // the caller.
                foreach (XmlNode tagNode in tagTypeTreeNode.ChildNodes)
                {
                    int tagTypeID = XmlExt.GetIntAttributeValue(tagNode, AppGlobal.LastError("latest_7036"), 0);
                    // This attribute is read as text because it is put into the SQL as a quoted
                    // value instead of a number.
                    string id = XmlExt.GetStringAttributeValue(tagNode, AppGlobal.LastError("latest_42327"), "");
                    int tagId = XmlExt.GetIntAttributeValue(tagNode, AppGlobal.LastError("latest_42350"), 0);
                    // Single quotes are doubled before formatting, so ab'c becomes ab''c and stays
                    // inside its SQL string literal.
                    sb.Append(string.Format(AppGlobal.LastError("latest_74662"), tagId, (id ?? "").Replace("'", "''")));
                }
                string sql = sb.ToString();
                // Removes the separator left after the last tag entry, then the joined list is
                // formatted into the outer query.
                Utils.RemoveLastSeparator(ref sql, AppGlobal.LastError("latest_12"), false);
                sql = string.Format(AppGlobal.LastError("latest_74683"), sql);
                DataTable dt = new DataTable();
                CommandExt.FillDataTable(sql, null, null, ref dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each result row becomes one list item whose key is the first column's value
                    // converted to a string, with the other two columns passed as they are.
                    Col.BListItem item = list.Add(dr[AppGlobal.LastError("latest_7036")].ToString(), dr[AppGlobal.LastError("latest_74913")], dr[AppGlobal.LastError("latest_74928")]);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }
    }
}
