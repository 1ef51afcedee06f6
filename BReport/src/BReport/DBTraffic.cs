/*
 * Forwards report, job, journal, parameter-template, role, tag, user and workstation calls from
 * static callers to one IDBServer held in a static field. Each call returns the server's result
 * unchanged, and any ref or out values come back exactly as the server left them. The one
 * exception is CheckIfSPExists, which builds its own scalar query on a ConnectionData the caller
 * supplies. It turns every failure into false instead of throwing.
 */
using System;
using System.Data;

using ZalriLor;
using BDataManager;
using BDataDrawer;
using RTShared.RTDataSets;
using RTShared;
using FilterComponents;
using Col;
namespace BReport {
    /// <summary>
    /// Static gateway over one shared IDBServer. Every member except CheckIfSPExists passes
    /// _conn on, so Init must run before any of them; until then they receive null.
    /// </summary>
    public partial class DBTraffic {
        /// <summary>
        /// Shared by every caller in the process; a later Init replaces it, and from then on each
        /// member reaches the newest server.
        /// </summary>
        static IDBServer _conn;
        /// <summary>
        /// dbServer is stored without any check, so whatever is passed here, null included, is what
        /// every forwarding member later dereferences.
        /// </summary>
        public static void Init(IDBServer dbServer) {
            _conn = dbServer;
        }

        /// <summary>
        /// Answers true in two cases: the connection is a SQL client type and sys.procedures holds
        /// at least one row named sp, or the connection is any other type. For example, a count of
        /// 1 gives true and a count of 0 gives false.
        /// </summary>
        public static bool CheckIfSPExists(string sp, BDataManager.ConnectionData conn) {
            bool ret = false;
            try {
                // Only SQL client connections are actually queried; every other connection type
                // skips the lookup and is reported as having the procedure.
                if (conn.GetSQLType() == SQLConnectionTypes.SQLClient) {
                    // A Scalar command, so Execute hands back the single COUNT(*) value rather
                    // than a table.
                    Command c = new Command(Command.CommandTypes.Text, DataType.Scalar, SQLConnectionTypes.SQLClient);
                    // The filter is on the name column only, so a procedure with that name in any
                    // schema makes the count non-zero.
                    c.CommandText = "SELECT COUNT(*) FROM sys.procedures WHERE name = @name";
                    // The name goes in as a parameter rather than being spliced into the text; 128
                    // matches the length of SQL Server's sysname type.
                    c.Parameters.Add("@name", SqlDbType.NVarChar, ParameterDirection.Input, 128, sp);
                    c.Connection = conn;
                    object count = c.Execute();
                    // Any count above zero counts as present; an exception from Convert lands in
                    // the catch below and leaves ret false.
                    if (Convert.ToInt32(count) > 0)
                        ret = true;
                } else {
                    ret = true;
                }
            }
            catch (Exception) {

            }
            // Every exception above is swallowed, including one from a null conn or a failed
            // Execute, so callers cannot tell "missing" apart from "check failed".
            return ret;
        }

        /// <summary>
        /// Returns whatever success flag the server reports; nothing is validated here.
        /// </summary>
        public static bool ScheduleJobEventDelete(int id) {
            return _conn.ScheduleJobEventDelete(id);
        }

        /// <summary>
        /// id is passed by ref, so the server can overwrite it and the caller sees that value after
        /// the call.
        /// </summary>
        public static int ScheduleJobEventSave(ref int id, int jobID, int statusID, int labelID,
            string subject, string description, DateTime startTime, DateTime endTime, bool allDay,
            int eventType, string location,
            string recurrenceInfo, string reminderInfo) {
            return _conn.ScheduleJobEventSave(ref id, jobID, statusID, labelID, subject, description, startTime, endTime, allDay, eventType, location, recurrenceInfo, reminderInfo);
        }
        /// <summary>
        /// Hands back the server's table directly; callers get no copy made here.
        /// </summary>
        public static DataTable ConnectionListGet() {
            return _conn.ConnectionListGet();
        }
        /// <summary>
        /// The id, name and data go to the server untouched; whether id creates or updates a row is
        /// the server's choice.
        /// </summary>
        public static bool ConnectionSave(string name, string data, int id) {
            return _conn.ConnectionSave(name, data, id);
        }

        /// <summary>
        /// Both strings are ref, so their values after the call are the ones the server set.
        /// </summary>
        public static bool GetSavedConnectionData(ConnectionData cnn, int id, ref string fullConnectionString, ref string displayString) {
            return _conn.GetSavedConnectionData(cnn, id, ref fullConnectionString, ref displayString);
        }

        public static dsMiscData.DocumentFileTypesDataTable DocumentFileTypesGet(ConnectionData connection) {
            return _conn.DocumentFileTypesGet(connection);
        }
        //--------------------DATA TREE---------------------//
        public static DataTable JobTreeGet(string user, bool refresh, bool adminMode) {
            // user, refresh and adminMode are forwarded as-is; no caching happens at this layer.
            return _conn.JobTreeGet(user, refresh, adminMode);
        }
        public static bool DataTreeNodeSave(int parenID, ref int id, string name, string description, bool forReport) {
            return _conn.DataTreeNodeSave(parenID, ref id, name, description, forReport);
        }
        public static bool DataTreeNodeStatusSet(ref int id, bool status, bool forReport) {
            return _conn.DataTreeNodeStatusSet(ref id, status, forReport);
        }
        /// <summary>
        /// Because dtRet is out, the server must assign it whenever it returns normally; the three
        /// ref values may also change.
        /// </summary>
        public static bool JobDataGet(int jobID, int userID, ref string jobData, ref DateTime lastModified, ref int permissions, out dsMiscData.ReportDataDataTable dtRet) {
            return _conn.JobDataGet(jobID, userID, ref jobData, ref lastModified, ref permissions, out dtRet);
        }
        public static int JobDataSave(int jobID, string jobName, string jobDescription, string xmlData, int parent, bool isActive) {
            return _conn.JobDataSave(jobID, jobName, jobDescription, xmlData, parent, isActive);
        }

        public static DataTable JobsListGet(int userID, bool adminMode) {
            return _conn.JobsListGet(userID, adminMode);
        }
        /// <summary>
        /// fileTypes is ref, so the server can both read and replace it.
        /// </summary>
        public static dsJournalData JournalDataGet(int id, int userID, DateTime dateFrom, DateTime dateTo, int status, int flags, bool showDetails, ref string fileTypes) {
            return _conn.JournalDataGet(id, userID, dateFrom, dateTo, status, flags, showDetails, ref fileTypes);
        }
        /// <summary>
        /// The exception object itself is handed over; this layer does not format it.
        /// </summary>
        public static int JournalErrorAdd(int journalID, Exception ex) {
            return _conn.JournalErrorAdd(journalID, ex);
        }
        public static int JournalRecordUpdate(int journalID) {
            return _conn.JournalRecordUpdate(journalID);
        }
        public static int JournalRecordAdd(int id, int sourceType,
            int userID, string xmlParameters,
            int jobJournalID, int scheduledByID,
              ref string error
              ) {
            // error is ref, so the server can fill it in; the int result is returned untouched.
            return _conn.JournalRecordAdd(id, sourceType, userID, xmlParameters, jobJournalID, scheduledByID, ref error);
        }

        public static BListCollection LastJournalRecordParametersGet(int userID, int ownerID, RTShared.ParametersOwnerTypeList ownerTypeID) {
            // ownerTypeID picks which kind of owner ownerID refers to; both go to the server
            // unchanged.
            return _conn.LastJournalRecordParametersGet(userID, ownerID, ownerTypeID);
        }

        public static bool NodeParentSet(int id, int parentID, bool isJob) {
            return _conn.NodeParentSet(id, parentID, isJob);
        }
        //--------------------PARAMETERS--------------------//
        public static dsMiscData.ParameterMaskListDataTable ParameterMaskListGet() {
            return _conn.ParameterMaskListGet();
        }

        internal static dsParameterTemplateData ParameterTemplateGet(int id, ref string name, ref string xmlData, ref DateTime created, ref int ownerID, ref int ownerTypeID) {
            // This method is named ParameterTemplateGet, but it forwards to the server's
            // ParameterTemplateDataGet. It is internal, so only this assembly can call it, and the
            // five ref values come back as the server set them.
            return _conn.ParameterTemplateDataGet(id, ref name, ref xmlData, ref created, ref ownerID, ref ownerTypeID);
        }

        /// <summary>
        /// deleteID names another template the store removes in the same save.
        /// </summary>
        internal static bool ParameterTemplateSave(int id, int userID, int deleteID, string name, string permissions, string xmlData, int flags, int ownerID, ParametersOwnerTypeList ownerTypeID) {
            // Like the Get above, it forwards to the server's ParameterTemplateDataSave rather
            // than a method with this name.
            return _conn.ParameterTemplateDataSave(id, userID, deleteID, name, permissions, xmlData, flags, ownerID, ownerTypeID);
        }
        public static dsMiscData.ParameterTemplatesListDataTable ParameterTemplateListGet(int userID, TriStateBoolean isActive, TriStateBoolean isPublic, int ownerID, RTShared.ParametersOwnerTypeList ownerTypeID, bool forEdit, bool showEmptyItem) {
            // Both TriStateBoolean filters are passed through unchanged, so any third-state
            // meaning is decided by the server.
            return _conn.ParameterTemplateListGet(userID, isActive, isPublic, ownerID, ownerTypeID, forEdit, showEmptyItem);
        }

        internal static bool ParameterTemplateDelete(int id) {
            return _conn.ParameterTemplateDelete(id);
        }
        //--------------------REPORT--------------------//

        public static bool ReportDataGet(int reportID, int userID, ref string reportName, ref string reportType, ref int parentID, ref bool isActive, ref string description, ref string reportPath, ref string reportData, ref int outputType, ref DateTime lastModified, ref int permissions) {
            // Twelve values in all: reportID and userID go in, and the ten ref values are whatever
            // the server leaves in them.
            return _conn.ReportDataGet(reportID, userID, ref reportName, ref reportType, ref parentID, ref isActive, ref description, ref reportPath, ref reportData, ref outputType, ref lastModified, ref permissions);
        }

        public static int ReportDataSave(int reportID, string reportName, string reportType, bool hasPath, string reportDescription,
            string xmlData, int reportDefaultOutputFormat, int parent, bool isActive,
            string path, string xmlPermissions
            ) {
            // hasPath and path both go through unchanged; this layer does not check that they
            // agree.
            return _conn.ReportDataSave(reportID, reportName, reportType, hasPath, reportDescription, xmlData, reportDefaultOutputFormat, parent, isActive, path, xmlPermissions);
        }

        public static dsMiscData.RoleReportPermissionsDataTable ReportPermissionsGet(int reportID) {
            return _conn.ReportPermissionsGet(reportID);
        }
        public static DataTable ReportsListGet(int userID, bool adminMode) {
            return _conn.ReportsListGet(userID, adminMode);
        }

        public static dsMiscData.ReportTreeDataTable ReportTreeGet(string user, bool refresh, bool forReport, bool adminMode) {
            return _conn.ReportTreeGet(user, refresh, forReport, adminMode);
        }
        
        public static bool RoleGet(int roleID, ref string name, ref dsMiscData.RolePermissionsDataTable permissionTable) {
            // permissionTable is ref, so the server may replace the caller's table instance rather
            // than fill it.
            return _conn.RoleGet(roleID, ref name, ref permissionTable);
        }
        public static DataTable RoleListGet(int roleID) {
            return _conn.RoleListGet(roleID);
        }
        public static bool RoleSave(int roleID, string name, string permissionsXML) {
            return _conn.RoleSave(roleID, name, permissionsXML);
        }

        public static bool SecurityTemplateSave(string name, string xml, int type, ref int id, ref string error) {
            // id and error are ref, so the saved id and any error text come back through them
            // alongside the bool.
            return _conn.SecurityTemplateSave(name, xml, type, ref id, ref error);
        }
        public static DataTable SecurityTemplatesGet(int type) {
            return _conn.SecurityTemplatesGet(type);
        }
        //--------------------TAG--------------------//
        public static DataTable TagAllDataListGet() {
            return _conn.TagAllDataListGet();
        }

        public static dsMiscData.TagDataTable TagListGet(ParameterTypes type, bool showEmpty) {
            return _conn.TagListGet(type, showEmpty);
        }
        public static bool TagSave(string name, int type, ref int id, ref string error) {
            // Same ref id and error pattern as SecurityTemplateSave, with the result flag returned
            // directly.
            return _conn.TagSave(name, type, ref id, ref error);
        }
        public static BListCollection TagsDataGet(string xml) {
            return _conn.TagsDataGet(xml);
        }
        //--------------------USER--------------------//
        public static dsUser UserGet(ref int userID, ref string firstName, ref string lastName, ref string loginName, ref string password, ref string email, bool getRoles, bool getPermissions) {
            // All five identity fields are ref, including password, so the server's values
            // overwrite the caller's variables.
            return _conn.UserGet(ref userID, ref firstName, ref lastName, ref loginName, ref password, ref email, getRoles, getPermissions);
        }
        public static DataTable UserListGet(int userID) {
            return _conn.UserListGet(userID);
        }
        public static dsUser.RolesDataTable UserRolesGet(int userID) {
            return _conn.UserRolesGet(userID);
        }
        //--------------------WORKSTATION--------------------//

        public static int WorkstationIDGet(string name) {
            // The workstation name is forwarded unchanged, and the server's id is returned without
            // any check.
            return _conn.WorkstationIDGet(name);
        }
        // -------------------- PARAMETER --------------------//
        public static RTShared.RTDataSets.dsMiscData.DescriptionListDataTable ParameterTypesListGet(bool showHidden, bool showComplex) {
            // showHidden and showComplex are filters applied by the server; the typed table is
            // returned unchanged.
            return _conn.ParameterTypesListGet(showHidden, showComplex);
        }
    }
}
