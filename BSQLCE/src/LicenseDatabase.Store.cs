using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using RTShared;
using ZalriLor;

namespace BSQLCE
{
    /// <summary>
    /// The IDBServer members of the local store that BSQL.DB serves with stored procedures:
    /// connections, counters, data trees, the schedule, settings, the change stamp and the licence.
    /// </summary>
    public sealed partial class LicenseDatabase : IDBServer
    {
        /// <summary>The change stamp last seen by IsScheduleChanged.</summary>
        private static byte[] _Stamp = null;

        /// <summary>A date as the int the journal keeps (yyyyMMdd).</summary>
        private static int DateNow(DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }

        public bool ConnectionSave(string name, string data, int id)
        {
            int[] rc;
            if (id > 0)
                CommandExt.ExecuteInsert("UPDATE ConnectionAttr SET ConName = ?, Connect = ? WHERE ConID = ?", null, null, CommandExt.InsertResult.RowCount, out rc, name, data, id);
            else
                CommandExt.ExecuteInsert("INSERT INTO ConnectionAttr (ConName, Connect) VALUES (?, ?)", null, null, CommandExt.InsertResult.ID, out rc, name, data);
            return rc[0] > 0;
        }

        private static int Count(string sql, params object[] values)
        {
            ArrayList row = CommandExt.ExecuteList(sql, null, null, values);
            return row.Count > 0 ? Convert.ToInt32(row[0]) : 0;
        }

        public int GetJobsCount()
        {
            return Count("SELECT COUNT(*) FROM Job");
        }

        public int GetWorkstationCount()
        {
            return Count("SELECT COUNT(*) FROM Workstation");
        }

        public int GetScheduledTasksCount()
        {
            return Count("SELECT COUNT(*) FROM ScheduledJobs");
        }

        /// <summary>The position the task takes among the scheduled tasks: one more than those with a smaller id.</summary>
        public int GetScheduledTasksRank(int id)
        {
            return 1 + Count("SELECT COUNT(*) FROM ScheduledJobs WHERE ID < ?", id);
        }

        public int GetReportsCount()
        {
            return Count("SELECT COUNT(*) FROM ReportData");
        }

        /// <summary>Saves a folder of the tree of the given activity; a new one (id 0) gets its id back.</summary>
        public bool DataTreeNodeSave(int parentID, ref int id, string name, string description, Activities activity)
        {
            int[] rc;
            if (id == 0)
            {
                CommandExt.ExecuteInsert("INSERT INTO TreeNodes (TreeNodeName, TreeNodeDescription, ParentID, TreeNodeParentID, TreeNodeValue, Activity) VALUES (?, ?, ?, ?, 1, ?)",
                    null, null, CommandExt.InsertResult.ID, out rc, name, description, parentID, parentID, (int)activity);
                id = rc[0];
            }
            else
            {
                CommandExt.ExecuteInsert("UPDATE TreeNodes SET TreeNodeName = ?, TreeNodeDescription = ? WHERE TreeNodeID = ? AND Activity = ?",
                    null, null, CommandExt.InsertResult.RowCount, out rc, name, description, id, (int)activity);
                if (rc[0] == 0)
                    id = 0;
            }
            return id > 0;
        }

        /// <summary>Sets a folder active or inactive (TreeNodeValue 1 or 0).</summary>
        public bool DataTreeNodeStatusSet(ref int id, bool status, Activities activity)
        {
            int[] rc;
            CommandExt.ExecuteInsert("UPDATE TreeNodes SET TreeNodeValue = ? WHERE TreeNodeID = ? AND Activity = ?",
                null, null, CommandExt.InsertResult.RowCount, out rc, status ? 1 : 0, id, (int)activity);
            return rc[0] > 0;
        }

        /// <summary>Deletes a folder that holds no other folder.</summary>
        public bool DataTreeNodeDelete(ref int id, Activities activity)
        {
            if (Count("SELECT COUNT(*) FROM TreeNodes WHERE ParentID = ?", id) > 0)
                return false;
            int[] rc;
            CommandExt.ExecuteInsert("DELETE FROM TreeNodes WHERE TreeNodeID = ? AND Activity = ?",
                null, null, CommandExt.InsertResult.RowCount, out rc, id, (int)activity);
            return rc[0] > 0;
        }

        /// <summary>The scheduled jobs with the markers and categories they are shown with (captions and colours), and the jobs they are for (the resources).</summary>
        public DataSet ScheduleDataGet(string user)
        {
            DataSets.dsScheduleData ds = new DataSets.dsScheduleData();
            DataTable jobs = ds.ScheduledJobs;
            CommandExt.FillDataTable("SELECT ID AS UniqueID, * FROM ScheduledJobs", null, null, ref jobs);
            DataTable markers = ds.ScheduleMarkers;
            CommandExt.FillDataTable("SELECT MarkerID, Name AS CaptionID, Color FROM ScheduleMarkers", null, null, ref markers);
            DataTable categories = ds.ScheduleCategories;
            CommandExt.FillDataTable("SELECT CategoryID, Name AS CaptionID, Color FROM ScheduleCategories", null, null, ref categories);
            DataTable resources = ds.ScheduleResources;
            CommandExt.FillDataTable("SELECT JobID AS ID, JobName AS Caption FROM Job", null, null, ref resources);
            return ds;
        }

        public int ScheduleJobEventSave(ref int id, int jobID, int statusID, int labelID, string subject, string description, DateTime startTime, DateTime endTime, bool allDay, int eventType, string location, string recurrenceInfo, string reminderInfo)
        {
            int[] rc;
            if (id > 0)
            {
                CommandExt.ExecuteInsert("UPDATE ScheduledJobs SET JobID = ?, StatusID = ?, LabelID = ?, Subject = ?, Description = ?, StartTime = ?, EndTime = ?, AllDay = ?, EventType = ?, Location = ?, RecurrenceInfo = ?, ReminderInfo = ? WHERE ID = ?",
                    null, null, CommandExt.InsertResult.RowCount, out rc, jobID, statusID, labelID, subject, description, startTime, endTime, allDay, eventType, location, recurrenceInfo, reminderInfo, id);
                if (rc[0] == 0)
                    id = 0;
            }
            else
            {
                CommandExt.ExecuteInsert("INSERT INTO ScheduledJobs (JobID, StatusID, LabelID, Subject, Description, StartTime, EndTime, AllDay, EventType, Location, RecurrenceInfo, ReminderInfo) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    null, null, CommandExt.InsertResult.ID, out rc, jobID, statusID, labelID, subject, description, startTime, endTime, allDay, eventType, location, recurrenceInfo, reminderInfo);
                id = rc[0];
            }
            return id;
        }

        public bool ScheduleJobEventDelete(int id)
        {
            return Delete("DELETE FROM ScheduledJobs WHERE ID = ?", id);
        }

        /// <summary>One category, or all of them for id 0.</summary>
        public DataTable ScheduleCategoryGet(int categoryID)
        {
            DataTable dt = new DataTable("ScheduleCategories");
            CommandExt.FillDataTable("SELECT CategoryID, Name, Color FROM ScheduleCategories WHERE ? = 0 OR CategoryID = ?", null, null, ref dt, categoryID, categoryID);
            return dt;
        }

        /// <summary>One marker, or all of them for id 0.</summary>
        public DataTable ScheduleMarkerGet(int markerID)
        {
            DataTable dt = new DataTable("ScheduleMarkers");
            CommandExt.FillDataTable("SELECT MarkerID, Name, Color FROM ScheduleMarkers WHERE ? = 0 OR MarkerID = ?", null, null, ref dt, markerID, markerID);
            return dt;
        }

        public bool ScheduleMarkerDelete(int markerID)
        {
            return Delete("DELETE FROM ScheduleMarkers WHERE MarkerID = ?", markerID);
        }

        public bool ScheduleCategoryDelete(int categoryID)
        {
            return Delete("DELETE FROM ScheduleCategories WHERE CategoryID = ?", categoryID);
        }

        /// <summary>Deletes the user and the user's role links together.</summary>
        public bool UserDelete(int userID)
        {
            return DeleteWithLinks("DELETE FROM dependencies WHERE user_id = ?", "DELETE FROM users WHERE id = ?", userID);
        }

        /// <summary>Deletes the role and the users' links to it together.</summary>
        public bool RoleDelete(int roleID)
        {
            return DeleteWithLinks("DELETE FROM dependencies WHERE dependency = ?", "DELETE FROM Roles WHERE RoleID = ?", roleID);
        }

        private static bool Delete(string sql, int id)
        {
            int[] rc;
            CommandExt.ExecuteInsert(sql, null, null, CommandExt.InsertResult.RowCount, out rc, id);
            return rc[0] > 0;
        }

        private static bool DeleteWithLinks(string linksSql, string sql, int id)
        {
            bool rc = false;
            SqlCeConnection con = CommandExt.OpenConnection();
            SqlCeTransaction tr = null;
            try
            {
                tr = CommandExt.BeginTransaction(con);
                int[] count;
                CommandExt.ExecuteInsert(linksSql, con, tr, CommandExt.InsertResult.None, out count, id);
                CommandExt.ExecuteInsert(sql, con, tr, CommandExt.InsertResult.RowCount, out count, id);
                CommandExt.CommitTransaction(tr);
                rc = count[0] > 0;
            }
            catch (Exception)
            {
                if (tr != null)
                    tr.Rollback();
                throw;
            }
            finally
            {
                CommandExt.ReturnConnection(con);
            }
            return rc;
        }

        /// <summary>Saves a category or a marker (by type) and returns its id; ID 0 or less makes a new one.</summary>
        public int ScheduleColorItemSave(ColorItemTypes type, int ID, string name, int color)
        {
            string table = type == ColorItemTypes.Category ? "ScheduleCategories" : "ScheduleMarkers";
            string key = type == ColorItemTypes.Category ? "CategoryID" : "MarkerID";
            int[] rc;
            if (ID > 0)
            {
                CommandExt.ExecuteInsert(string.Format("UPDATE {0} SET Name = ?, Color = ? WHERE {1} = ?", table, key), null, null, CommandExt.InsertResult.RowCount, out rc, name, color, ID);
                return rc[0] > 0 ? ID : 0;
            }
            CommandExt.ExecuteInsert(string.Format("INSERT INTO {0} (Name, Color) VALUES (?, ?)", table), null, null, CommandExt.InsertResult.ID, out rc, name, color);
            return rc[0];
        }

        /// <summary>Writes the setting's XML; a setting not stored yet is added.</summary>
        public bool DBSettingsDataSave(string id, string xml)
        {
            int[] rc;
            CommandExt.ExecuteInsert("UPDATE Settings SET XmlData = ? WHERE ID = ?", null, null, CommandExt.InsertResult.RowCount, out rc, xml, id);
            if (rc[0] == 0)
                CommandExt.ExecuteInsert("INSERT INTO Settings (ID, XmlData) VALUES (?, ?)", null, null, CommandExt.InsertResult.RowCount, out rc, id, xml);
            return rc[0] > 0;
        }

        /// <summary>The setting's XML; a missing setting gives an empty string.</summary>
        public string DBSettingsDataGet(string id)
        {
            ArrayList row = CommandExt.ExecuteList("SELECT XmlData FROM Settings WHERE ID = ?", null, null, id);
            return row.Count > 0 && row[0] != DBNull.Value ? Convert.ToString(row[0]) : "";
        }

        public RTShared.RTDataSets.dsMiscData.SettingsDataTable DBAllSettingsDataGet()
        {
            DataTable dt = new RTShared.RTDataSets.dsMiscData.SettingsDataTable();
            CommandExt.FillDataTable("SELECT ID, XmlData FROM Settings", null, null, ref dt);
            return (RTShared.RTDataSets.dsMiscData.SettingsDataTable)dt;
        }

        /// <summary>The store's change stamp (8 bytes, highest first); it moves on with each change of the schedule.</summary>
        public byte[] StampGet()
        {
            long stamp = Convert.ToInt64(CommandExt.ExecuteList("SELECT MAX(Stamp) FROM Stamp", null, null)[0]);
            byte[] ret = BitConverter.GetBytes(stamp);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(ret);
            return ret;
        }

        /// <summary>The licence records with the workstation each was written for; empty while the store holds none.</summary>
        public DataSet LicenseDataGet()
        {
            DataSet ds = new DataSet("License");
            DataTable dt = new DataTable("License");
            CommandExt.FillDataTable("SELECT L.*, W.WorkstationName FROM License L LEFT OUTER JOIN Workstation W ON W.WorkstationID = L.WorkstationID", null, null, ref dt);
            ds.Tables.Add(dt);
            return ds;
        }

        public bool LicenseDataSet(string data)
        {
            int[] rc;
            CommandExt.ExecuteInsert("INSERT INTO License (Data) VALUES (?)", null, null, CommandExt.InsertResult.None, out rc, data);
            return true;
        }

        /// <summary>Writes the data of an existing system record; a record that is not there is not made.</summary>
        public bool SystemRecordSet(int id, string data)
        {
            int[] rc;
            CommandExt.ExecuteInsert("UPDATE SystemRecords SET Data = ?, LastUse = GETDATE() WHERE ID = ?", null, null, CommandExt.InsertResult.RowCount, out rc, data ?? string.Empty, id);
            return rc[0] > 0;
        }

        /// <summary>True when the stamp differs from the one seen last; the new one is kept.</summary>
        public bool IsScheduleChanged(int changeType)
        {
            byte[] stamp = StampGet();
            bool changed = _Stamp == null || !((IStructuralEquatable)stamp).Equals(_Stamp, StructuralComparisons.StructuralEqualityComparer);
            _Stamp = stamp;
            return changed;
        }

        public RTShared.RTDataSets.dsMiscData.ParameterTemplatesListDataTable ParameterTemplateListGet(int userID, TriStateBoolean isActive, TriStateBoolean isPublic,
            int ownerID, ParametersOwnerTypeList ownerTypeID, bool forEdit, bool showEmptyItem)
        {
            DataTable dt = new RTShared.RTDataSets.dsMiscData.ParameterTemplatesListDataTable();
            string sql = "SELECT T.id, T.name FROM parameter_templates T WHERE (T.last_modified_by_id = ? OR EXISTS (SELECT 1 FROM parameter_template_users U WHERE U.parameter_template_id = T.id AND U.user_id = ?))";
            if (ownerTypeID == ParametersOwnerTypeList.Report)
                sql += " AND EXISTS (SELECT 1 FROM parameter_template_reports R WHERE R.parameter_template_id = T.id AND R.report_id = ?)";
            else
                sql += " AND ? = ?";
            sql += " ORDER BY T.name";
            if (ownerTypeID == ParametersOwnerTypeList.Report)
                CommandExt.FillDataTable(sql, null, null, ref dt, userID, userID, ownerID);
            else
                CommandExt.FillDataTable(sql, null, null, ref dt, userID, userID, ownerID, ownerID);
            if (showEmptyItem)
            {
                DataRow empty = dt.NewRow();
                empty[0] = -1;
                empty[1] = "";
                dt.Rows.InsertAt(empty, 0);
            }
            return (RTShared.RTDataSets.dsMiscData.ParameterTemplatesListDataTable)dt;
        }

        /// <summary>Deletes the template with its links to users, roles, processes and reports.</summary>
        public bool ParameterTemplateDelete(int markerID)
        {
            bool rc = false;
            SqlCeConnection con = CommandExt.OpenConnection();
            SqlCeTransaction tr = null;
            try
            {
                tr = CommandExt.BeginTransaction(con);
                rc = DeleteTemplateData(markerID, con, tr);
                CommandExt.CommitTransaction(tr);
            }
            catch (Exception)
            {
                if (tr != null)
                    tr.Rollback();
                throw;
            }
            finally
            {
                CommandExt.ReturnConnection(con);
            }
            return rc;
        }

        /// <summary>
        /// Deletes a template and its links to users, roles, processes and reports in the caller's
        /// transaction; true when the template was there.
        /// </summary>
        private bool DeleteTemplateData(int templateID, SqlCeConnection con, SqlCeTransaction tr)
        {
            int[] count;
            foreach (string links in new[] { "parameter_template_users", "parameter_template_roles", "parameter_template_processes", "parameter_template_reports" })
                CommandExt.ExecuteInsert(string.Format("DELETE FROM {0} WHERE parameter_template_id = ?", links), con, tr, CommandExt.InsertResult.None, out count, templateID);
            CommandExt.ExecuteInsert("DELETE FROM parameter_templates WHERE id = ?", con, tr, CommandExt.InsertResult.RowCount, out count, templateID);
            return count[0] > 0;
        }
    }
}
