/*
 * Declares the data operations one database store offers the rest of the program: users and roles,
 * saved connections, the report and job trees, schedule events with their colour items, settings,
 * licence and system records, journal entries, tags and parameter templates. Callers pass ids and
 * names in and get results back as typed data sets, tables, return values, or ref and out
 * arguments. The interface is partial, so further declarations of IDBServer can add members that
 * every implementation must also supply.
 */
using System;
using System.Data;
using Col;
using BDataManager;
using ZalriLor;
using FilterComponents;
using RTShared;
using RTShared.RTDataSets;

namespace RTShared
{
	#region Interface : IDBServer
	public partial interface IDBServer
	{
		#region Public Methods

		#region Misc
		void					SetConnectionString(string connectionString);
		DataTable				ConnectionsGet();
		DateTime				GetLastUsedDate();
		bool					UserSave(int id, string firstName, string lastName, string login, string password, string email, string xml);
		bool					ConnectionSave(string name, string data, int id);
		int						GetJobsCount();
		int						GetWorkstationCount();
		int						GetScheduledTasksCount();
		int						GetScheduledTasksRank(int id);
		int						GetReportsCount();
		dsMiscData.DocumentFileTypesDataTable DocumentFileTypesGet(ConnectionData connection);
		#endregion

		#region DataTree
		/// <summary>
		/// The Activities value picks the tree the folder belongs to: Reports (1) or Jobs (2),
		/// which the aliases ReportTreeNodeUpdate, DataTreeNodeUpdate, ReportsSave and JobsSave
		/// also name, or DataDefinition (16). Since id is passed by ref, an implementation can hand
		/// back the id that a new node gets.
		/// </summary>
		bool					DataTreeNodeSave(int parenID, ref int id, string name, string description, Activities activity);
		bool					DataTreeNodeStatusSet(ref int id, bool status, Activities activity);
		bool					DataTreeNodeDelete(ref int id, Activities activity);
		#endregion

		#region Schedule
		DataSet					ScheduleDataGet(string user);
		#endregion

		#region Schedule Jobs
		/// <summary>
		/// Returns an int and also takes the event id by ref, so a caller can read both the result
		/// and any id written back.
		/// </summary>
		int						ScheduleJobEventSave(ref int id, int jobID, int statusID, int labelID, string subject, string description, DateTime startTime, DateTime endTime, bool allDay, int eventType, string location, string recurrenceInfo, string reminderInfo);
		bool					ScheduleJobEventDelete(int id);
		#endregion

		#region Schedule Back End(Markers And Categories)
		DataTable				ScheduleCategoryGet(int categoryID);
		DataTable				ScheduleMarkerGet(int markerID);
		bool					ScheduleMarkerDelete(int markerID);
		bool					ScheduleCategoryDelete(int categoryID);
		bool					UserDelete(int userID);
		bool					RoleDelete(int roleID);
		/// <summary>
		/// ColorItemTypes picks the kind of item: Category (also named Status) or Marker (also
		/// named Label). Both kinds share this one save call, with a name and an int colour.
		/// </summary>
		int						ScheduleColorItemSave(ColorItemTypes type, int ID, string name, int color);
		#endregion

		#region Constants
		bool					DBSettingsDataSave(string id, string xml);
		string					DBSettingsDataGet(string id);
		RTDataSets.dsMiscData.SettingsDataTable DBAllSettingsDataGet();
		#endregion

		#region Stamp
		byte[]					StampGet();
		#endregion

		#region License
		DataSet					LicenseDataGet();
		bool					LicenseDataSet(string data);
		bool					SystemRecordSet(int id, string data);
		bool					IsScheduleChanged(int changeType);
		bool					ResetLicense();
		#endregion

		#region Journal
		/// <summary>
		/// Error text can come back through the ref string, alongside the int result.
		/// </summary>
		int						JournalRecordAdd(int id, int sourceType, int userID, string xmlParameters, int jobJournalID,
			int scheduledByID, ref string error);
		int						JournalErrorAdd(int journalID, Exception ex);
		int						JournalRecordUpdate(int journalID);
		#endregion

		#region Reports
		DataTable				ReportsListGet(int userID, bool adminMode);
		dsMiscData.ReportTreeDataTable	ReportTreeGet(string user, bool refresh, bool forReport, bool adminMode);
		int						ReportDataSave(int reportID, string reportName, string reportType, bool hasPath, string reportDescription,
			string xmlData, int reportDefaultOutputFormat, int parent, bool isActive, string path,string xmlPermissions);
		/// <summary>
		/// Every report field comes back through a ref argument, and the bool is the result. C#
		/// requires the caller to initialise each ref variable before the call.
		/// </summary>
		bool					ReportDataGet(int reportID, int userID, ref string reportName, ref string reportType, ref int parentID, ref bool isActive, ref string description,
			ref string reportPath, ref string reportData, ref int outputType, ref DateTime lastModified, ref int permissions);
		#endregion

		#region Common
		int						WorkstationIDGet(string name);
		dsUser					UserGet(ref int userID, ref string firstName, ref string lastName, ref string loginName,
			ref string password, ref string email, bool getRoles, bool getPermissions);
		DataTable				UserListGet(int userID);
		dsMiscData.ParameterMaskListDataTable	ParameterMaskListGet();
		#endregion

		#region Jobs
		DataTable				JobsListGet(int userID, bool adminMode);
		int						JobDataSave(int jobID, string jobName, string jobDescription, string xmlData, int parent, bool isActive);
		/// <summary>
		/// dtRet is an out argument, so every implementation must assign it before returning, even
		/// when the bool result is false.
		/// </summary>
		bool					JobDataGet(int jobID, int userID, ref string jobData, ref DateTime lastModified, ref int permissions, out dsMiscData.ReportDataDataTable dtRet);
		bool					NodeParentSet(int id, int parentID, bool isJob);
		#endregion

		#region Database Server
		DataTable				ConnectionListGet();
		bool					GetSavedConnectionData(ConnectionData cnn, int id, ref string fullConnectionString, ref string displayString);
		#endregion

		#region Security
		dsUser.RolesDataTable	UserRolesGet(int userID);
		bool					CheckIfSPExists(string sp, ConnectionData conn);
		/// <summary>
		/// As with JournalRecordAdd, the id and the error text can be written back through ref
		/// arguments.
		/// </summary>
		bool					SecurityTemplateSave(string name, string xml, int type, ref int id, ref string error);
		DataTable				SecurityTemplatesGet(int type);
		#endregion

		#region Journal
		dsJournalData			JournalDataGet(int id, int userID, DateTime dateFrom, DateTime dateTo, int status, int flags, bool showDetails,
			ref string fileTypes);

		#endregion

		#region Jobs
		DataTable				JobTreeGet(string user, bool refresh, bool adminMode);
		#endregion

		#region DataTree
		/// <summary>
		/// Overloads the Activities-based form above, taking forReport as a bool instead of an
		/// Activities value to choose the tree.
		/// </summary>
		bool					DataTreeNodeSave(int parenID, ref int id, string name, string description, bool forReport);
		bool					DataTreeNodeStatusSet(ref int id, bool status, bool forReport);
		#endregion

		#region Parameters
		dsMiscData.DescriptionListDataTable ParameterTypesListGet(bool showHidden, bool showComplex);
		#endregion

		#region Roles
		bool					RoleSave(int roleID, string name, string permissionsXML);
		DataTable				RoleListGet(int roleID);
		bool					RoleGet(int roleID, ref string name, ref dsMiscData.RolePermissionsDataTable permissionTable);
		dsMiscData.RoleReportPermissionsDataTable ReportPermissionsGet(int reportID);
		#endregion

		#region Parameters
		dsMiscData.TagDataTable	TagListGet(ParameterTypes type, bool showEmpty);
		DataTable				TagAllDataListGet();
		bool					TagSave(string name, int type, ref int id, ref string error);
		BListCollection			TagsDataGet(string xml);
		#endregion

		#region Parameter Template
		/// <summary>
		/// The TriStateBoolean arguments let isActive and isPublic take a third state besides true
		/// and false. ownerTypeID uses ParametersOwnerTypeList, where Unknown is 0, Report 2,
		/// ReportVersion 3 and Job 4.
		/// </summary>
		dsMiscData.ParameterTemplatesListDataTable ParameterTemplateListGet(int userID, TriStateBoolean isActive, TriStateBoolean isPublic,
			int ownerID, ParametersOwnerTypeList ownerTypeID, bool forEdit, bool showEmptyItem);
		bool					ParameterTemplateDelete(int markerID);
		dsParameterTemplateData	ParameterTemplateDataGet(int templateID, ref string name, ref string data, ref DateTime lastModifiedDate, ref int lastModifiedByID,
			ref int flags);
		bool					ParameterTemplateDataSave(int templateID, int userID, int deleteID, string name, string permissions, string data, int flags,
			int ownerID, ParametersOwnerTypeList ownerTypeID);
		/// <summary>
		/// The owner is given the same way as in ParameterTemplateListGet: an owner id plus its
		/// ParametersOwnerTypeList kind.
		/// </summary>
		BListCollection			LastJournalRecordParametersGet(int userID, int ownerID, ParametersOwnerTypeList ownerTypeID);
		#endregion
		#endregion
	}
	#endregion
}
