/*
 * Reads and writes user, journal, connection and parameter-template data by composing SQL text in
 * code and running it through the static CommandExt helper. The read methods (last journal
 * parameters, connections, last used date, template data) fill a table or list and map it into
 * return values. The two save methods (users with their role links, templates with their role,
 * user and owner links) share one pattern: open a connection, call InitializeConfirm, begin a
 * transaction, run every statement on that connection and transaction, commit at the end, roll
 * back and rethrow on any exception, and close the connection in finally. SetConnectionString
 * writes CommandExt's static ConnectionString, so the value is shared by every instance in the
 * process rather than held by this object.
 */
using BDataDrawer;
using BDataManager;
using Col;
using NLog;
using RTShared;
using RTDataSets = RTShared.RTDataSets;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Xml;

namespace BSQLCE
{
  public sealed partial class LicenseDatabase : IDBServer
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();
    private static byte[] buffer = new byte[8];
    private static object licenseHandle = null;

    #region Methods

    #region Public methods
    /// <summary>
    /// A static constructor runs once, before the first instance is created or any static member is
    /// touched, so the function registration happens before any method of this class runs.
    /// </summary>
    static LicenseDatabase()
    {
      // The store's SQL function, bound to each store connection as it opens.
      Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(UserReportPermissionsFunction));
    }

    /// <summary>
    /// Holds no per-instance state; every method works through the static CommandExt helper.
    /// </summary>
    public LicenseDatabase()
    {
    }

    /// <summary>
    /// Because the target is a static property, calling this on one instance changes the connection
    /// string seen by all instances and by any other code using CommandExt.
    /// </summary>
    public void SetConnectionString(string connectionString)
    {
      CommandExt.ConnectionString = connectionString; 
    }

    /// <summary>
    /// Builds one SQL batch whose middle part depends on ownerTypeID, runs it once, and turns the
    /// rows into a BListCollection with at most one entry per element key. Process selects from
    /// journal_parameters joined to the user's journal rows, and Report selects from
    /// report_parameters. Any other owner type adds neither branch, so only the shared head and
    /// tail are sent. When the query returns no rows the empty collection is returned; any
    /// exception is rethrown.
    /// </summary>
    public BListCollection LastJournalRecordParametersGet(int userID, int ownerID, ParametersOwnerTypeList ownerTypeID)
    {
      // The result collection starts empty and is filled only inside the row loop, so callers get
      // an empty collection, not null, when nothing matches.
      BListCollection retColl = new BListCollection();
      // A typed table from the dsMiscData dataset, so the loop below can read typed properties
      // such as ElementID and KeyDataValueInt instead of column names.
      RTDataSets.dsMiscData.ParameterDetailValuesDataTable dtValues = new RTDataSets.dsMiscData.ParameterDetailValuesDataTable();
      try
      {
        // All statements go into one builder and are sent as a single command text, so declared
        // variables such as @journal_id stay in scope across the statements.
        StringBuilder sbQuery = new StringBuilder();

        #region Compose query

        // The batch opens by storing in @journal_id the highest journal id among the user's rows
        // with element type 7; @p1 is bound to userID further down.
        sbQuery.AppendLine("declare @journal_id int");
        sbQuery.AppendLine("select @journal_id = max([id]) from [dbo].[journal]");
        sbQuery.AppendLine("where [element_type_id] = 7 --RString");
        sbQuery.AppendLine("and [user_id] = @p1;");

        // Process owners read journal_parameters rows through the user's journal entries and add a
        // fallback on whether each journal row has parameters.
        if (ownerTypeID == ParametersOwnerTypeList.Process)
        {
          sbQuery.AppendLine("declare @process_id int;");

          #region Filter query components

          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--Filter DataTable: filter parameter value pairs");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--Cannot use parametric CTE, CTEs are static one shot deals, does not get useful query plan.");
          sbQuery.AppendLine("--It also assumes no data is pending cooling.");
          sbQuery.AppendLine("with FilterComponents");
          sbQuery.AppendLine("(");
          sbQuery.AppendLine("  [otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[otv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[otv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("  ,[itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[itv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[itv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[itv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("  ,[f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[f4_key_data_value_datetime]");
          sbQuery.AppendLine(")");
          sbQuery.AppendLine("as");
          sbQuery.AppendLine("(");
          sbQuery.AppendLine("select");
          sbQuery.AppendLine("  --X component, otv filter is element bound");
          sbQuery.AppendLine("  [journal_parameters].[otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[journal_parameters].[otv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[journal_parameters].[otv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[journal_parameters].[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[journal_parameters].[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("  --Y component, itv filter (filter is label instance bound) value key data");
          // Y component: each case copies the otv value only when the row's element type id is the
          // one paired with that column, and yields null otherwise. For example, a row with
          // element_type_id 22 gets itv_f1_key_data_value_int set and the other four itv columns
          // null.
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 23 then [journal_parameters].[otv_f0_key_data_value_rstring_id] else null end as [itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 22 then [journal_parameters].[otv_f1_key_data_value_int] else null end as [itv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 25 then [journal_parameters].[otv_f2_key_data_value_double] else null end as [itv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 20 then [journal_parameters].[otv_f3_key_data_value_bool] else null end as [itv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 24 then [journal_parameters].[otv_f4_key_data_value_datetime] else null end as [itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("  --Z component, use the lookedup itv filter value key data");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 23 then [journal_parameters].[otv_f0_key_data_value_rstring_id] else [journal_parameters].[otv_f0_key_data_value_rstring_id] end as [f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 22 then [journal_parameters].[otv_f1_key_data_value_int] else [journal_parameters].[otv_f1_key_data_value_int] end as [f1_key_data_value_int]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 25 then [journal_parameters].[otv_f2_key_data_value_double] else [journal_parameters].[otv_f2_key_data_value_double] end as [f2_key_data_value_double]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 20 then [journal_parameters].[otv_f3_key_data_value_bool] else [journal_parameters].[otv_f3_key_data_value_bool] end as [f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,case when [journal_parameters].[element_type_id] = 24 then [journal_parameters].[otv_f4_key_data_value_datetime] else [journal_parameters].[otv_f4_key_data_value_datetime] end as [f4_key_data_value_datetime]");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--X component, otv filter on element bound value");
          sbQuery.AppendLine("--Y component, itv filter on label instance bound value (use the data value key for lookup)");
          sbQuery.AppendLine("--Z component, the filter passed (assumed to be provided by calling method with necessary data key of the data type appropriate for use");
          sbQuery.AppendLine(")");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("select");
          sbQuery.AppendLine("[journal_parameters].[element_type_id]");
          sbQuery.AppendLine("");
          // Each value column takes the key-data column when the row's element type is the one
          // paired with that value type, and the data column otherwise. For example, a row with
          // element_type_id 25 takes double_value from key_data_value_double but int_value from
          // data_value_int.
          sbQuery.AppendLine(",[rstring_id_value] = case when [journal_parameters].[element_type_id] = 7 then [journal_parameters].[key_data_value_rstring_id] else [journal_parameters].[data_value_rstring_id] end");
          sbQuery.AppendLine(",[int_value] = case when [journal_parameters].[element_type_id] = 22 then [journal_parameters].[key_data_value_int] else [journal_parameters].[data_value_int] end");
          sbQuery.AppendLine(",[double_value] = case when [journal_parameters].[element_type_id] = 25 then [journal_parameters].[key_data_value_double] else [journal_parameters].[data_value_double] end");
          sbQuery.AppendLine(",[bool_value] = case when [journal_parameters].[element_type_id] = 20 then [journal_parameters].[key_data_value_bool] else [journal_parameters].[data_value_bool] end");
          sbQuery.AppendLine(",[datetime] = case when [journal_parameters].[element_type_id] = 24 then [journal_parameters].[key_data_value_datetime] else [journal_parameters].[data_value_datetime] end");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[otv_f1_key_data_value_int]");
          sbQuery.AppendLine(",[otv_f2_key_data_value_double]");
          sbQuery.AppendLine(",[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine(",[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[itv_f1_key_data_value_int]");
          sbQuery.AppendLine(",[itv_f2_key_data_value_double]");
          sbQuery.AppendLine(",[itv_f3_key_data_value_bool]");
          sbQuery.AppendLine(",[itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[f1_key_data_value_int]");
          sbQuery.AppendLine(",[f2_key_data_value_double]");
          sbQuery.AppendLine(",[f3_key_data_value_bool]");
          sbQuery.AppendLine(",[f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("from [dbo].[journal_parameters]");
          // In SQL Server, the READPAST hint makes the join skip journal rows that are locked by
          // other transactions instead of waiting for them.
          sbQuery.AppendLine("inner join [dbo].[journal] with (readpast) on [journal].[id] = [journal_parameters].[journal_id]");
          // Limits rows to the user's journal entries of element type 7, the same filter used for
          // the @journal_id lookup at the top of the batch.
          sbQuery.AppendLine(" where [journal].[element_type_id] = 7 --RString");
          sbQuery.AppendLine(" and [journal].[user_id] = @p1;");

          #endregion

          #region Context query, adding element context restriction clause

          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--$$Cooling data visibility restriction$$");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--Context query to ensure cooing visibility is honoured");
          sbQuery.AppendLine("--");
          // The inner case uses @p2, which is bound to ownerID. It gives 1 when element_instances
          // has any row for that element. Otherwise it gives 1 only when the current journal row
          // has no journal_parameters rows, and 0 when it has some.
          sbQuery.AppendLine("and exists");
          sbQuery.AppendLine("(");
          sbQuery.AppendLine("	select");
          sbQuery.AppendLine("	case when");
          sbQuery.AppendLine("	");
          sbQuery.AppendLine("	(");
          sbQuery.AppendLine("		select count([id]) from [dbo].[element_instances]");
          sbQuery.AppendLine("		where [element_id] = @p2");
          sbQuery.AppendLine("	)");
          sbQuery.AppendLine("	> 0");
          sbQuery.AppendLine("	then 1");
          sbQuery.AppendLine("	else");
          sbQuery.AppendLine("	--");
          sbQuery.AppendLine("	--Bubble last used value query, note the process id usage.");
          sbQuery.AppendLine("	--Last used value query only applies when no element view context is selected, no journal parameters table processes will exist in that case.");
          sbQuery.AppendLine("	--(");
          sbQuery.AppendLine("	case when");
          sbQuery.AppendLine("		(");
          sbQuery.AppendLine("			select count([id]) from [dbo].[journal_parameters]");
          sbQuery.AppendLine("			where [journal_id] = [journal].[id]");
          sbQuery.AppendLine("		) = 0");
          sbQuery.AppendLine("		then 1");
          sbQuery.AppendLine("		else 0");
          sbQuery.AppendLine("	end");
          sbQuery.AppendLine("	--)");
          sbQuery.AppendLine("	end");
          sbQuery.AppendLine(")");
          sbQuery.AppendLine("--");

          #endregion
        }
        else if (ownerTypeID == ParametersOwnerTypeList.Report)
        {
          #region Filter query components

          // The Report branch declares the same variable and builds the same CTE shape over
          // report_parameters. Its select has no join to journal, so @p1 plays no part in the rows
          // this branch reads.
          sbQuery.AppendLine("creport_fc:;");
          sbQuery.AppendLine("declare @process_id int;");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--Filter DataTable:");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--Cannot use parametric CTE, CTEs are static one shot deals, does not get useful query plan.");
          sbQuery.AppendLine("with FilterComponents");
          sbQuery.AppendLine("(");
          sbQuery.AppendLine("  [otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[otv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[otv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("  ,[itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[itv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[itv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[itv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("  ,[f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[f4_key_data_value_datetime]");
          sbQuery.AppendLine(")");
          sbQuery.AppendLine("as");
          sbQuery.AppendLine("(");
          sbQuery.AppendLine("--Inner");
          sbQuery.AppendLine("--OTV: Filter is element bound (element_instance_id != NULL)");
          sbQuery.AppendLine("--ITV: Filter is on label instance value, lookup the value key data, display value key data is ignored");
          sbQuery.AppendLine("select");
          sbQuery.AppendLine("--X component, otv filter is element bound");
          sbQuery.AppendLine("  [report_parameters].[otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,[report_parameters].[otv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,[report_parameters].[otv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,[report_parameters].[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,[report_parameters].[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("--Y component, itv filter (filter is label instance bound) value key data");
          // Same Y-component rule as the process branch: each itv column is filled only for the
          // element type id paired with it, and is null for every other type.
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 23 then [report_parameters].[otv_f0_key_data_value_rstring_id] else null end as [itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 22 then [report_parameters].[otv_f1_key_data_value_int] else null end as [itv_f1_key_data_value_int]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 25 then [report_parameters].[otv_f2_key_data_value_double] else null end as [itv_f2_key_data_value_double]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 20 then [report_parameters].[otv_f3_key_data_value_bool] else null end as [itv_f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 24 then [report_parameters].[otv_f4_key_data_value_datetime] else null end as [itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("--Z component, use the lookedup itv filter value key data");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 23 then [report_parameters].[otv_f0_key_data_value_rstring_id] else [report_parameters].[otv_f0_key_data_value_rstring_id] end as [f0_key_data_value_rstring_id]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 22 then [report_parameters].[otv_f1_key_data_value_int] else [report_parameters].[otv_f1_key_data_value_int] end as [f1_key_data_value_int]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 25 then [report_parameters].[otv_f2_key_data_value_double] else [report_parameters].[otv_f2_key_data_value_double] end as [f2_key_data_value_double]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 20 then [report_parameters].[otv_f3_key_data_value_bool] else [report_parameters].[otv_f3_key_data_value_bool] end as [f3_key_data_value_bool]");
          sbQuery.AppendLine("  ,case when [report_parameters].[element_type_id] = 24 then [report_parameters].[otv_f4_key_data_value_datetime] else [report_parameters].[otv_f4_key_data_value_datetime] end as [f4_key_data_value_datetime]");
          sbQuery.AppendLine("--");
          sbQuery.AppendLine("--X component, otv filter on element bound value");
          sbQuery.AppendLine("--Y component, itv filter on label instance bound value (use the data value key for lookup)");
          sbQuery.AppendLine("--Z component, the filter passed (assumed to be provided by calling method with necessary data key of the data type appropriate for use");
          sbQuery.AppendLine(")");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("select");
          sbQuery.AppendLine("[report_parameters].[element_type_id]");
          sbQuery.AppendLine("");
          // Same value-column rule as the process branch: a matching element type reads the
          // key-data column, and any other type reads the data column.
          sbQuery.AppendLine(",[rstring_id_value] = case when [report_parameters].[element_type_id] = 7 then [report_parameters].[key_data_value_rstring_id] else [report_parameters].[data_value_rstring_id] end");
          sbQuery.AppendLine(",[int_value] = case when [report_parameters].[element_type_id] = 22 then [report_parameters].[key_data_value_int] else [report_parameters].[data_value_int] end");
          sbQuery.AppendLine(",[double_value] = case when [report_parameters].[element_type_id] = 25 then [report_parameters].[key_data_value_double] else [report_parameters].[data_value_double] end");
          sbQuery.AppendLine(",[bool_value] = case when [report_parameters].[element_type_id] = 20 then [report_parameters].[key_data_value_bool] else [report_parameters].[data_value_bool] end");
          sbQuery.AppendLine(",[datetime] = case when [report_parameters].[element_type_id] = 24 then [report_parameters].[key_data_value_datetime] else [report_parameters].[data_value_datetime] end");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[otv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[otv_f1_key_data_value_int]");
          sbQuery.AppendLine(",[otv_f2_key_data_value_double]");
          sbQuery.AppendLine(",[otv_f3_key_data_value_bool]");
          sbQuery.AppendLine(",[otv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[itv_f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[itv_f1_key_data_value_int]");
          sbQuery.AppendLine(",[itv_f2_key_data_value_double]");
          sbQuery.AppendLine(",[itv_f3_key_data_value_bool]");
          sbQuery.AppendLine(",[itv_f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine(",[f0_key_data_value_rstring_id]");
          sbQuery.AppendLine(",[f1_key_data_value_int]");
          sbQuery.AppendLine(",[f2_key_data_value_double]");
          sbQuery.AppendLine(",[f3_key_data_value_bool]");
          sbQuery.AppendLine(",[f4_key_data_value_datetime]");
          sbQuery.AppendLine("");
          sbQuery.AppendLine("from [dbo].[report_parameters]");

          #endregion

          #region Context query, adding element context restriction clause

          // For reports the case gives 1 when the element bound to @p2 has instances and 0
          // otherwise; there is no journal-based fallback as in the process branch.
          sbQuery.AppendLine("")
            .AppendLine("and exists")
            .AppendLine("(")
            .AppendLine("  select")
            .AppendLine("  case")
            .AppendLine("  when")
            .AppendLine("  (")
            .AppendLine("    select count([id]) from [dbo].[element_instances]")
            .AppendLine("    where [element_id] = @p2")
            .AppendLine("  )")
            .AppendLine("  > 0")
            .AppendLine("  then 1")
            .AppendLine("  else")
            .AppendLine("  0")
            .AppendLine("  end")
            .AppendLine(")")
            .AppendLine("--");

          #endregion
        }

        // These closing marker lines are appended whatever the owner type, so the tail of the
        // batch is the same for Process, Report and any other value.
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("--$$End Cooling data visibility restriction$$");
        sbQuery.AppendLine("--");

        #region Format DO NOT CHANGE

        sbQuery.AppendLine("");
        // The final select returns element-type id, name and references alongside the typed
        // values. Because this is a right outer join, every parameter_list row is kept even when
        // no element_types row matches its id.
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("[element_types].[id] as [param_id]");
        sbQuery.AppendLine(",[element_types].[name] as [param_name]");
        sbQuery.AppendLine(",[element_types].[references]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine(",[parameter_list].[element_type_id]");
        sbQuery.AppendLine(",[parameter_list].[string_value]");
        sbQuery.AppendLine(",[parameter_list].[int_value]");
        sbQuery.AppendLine(",[parameter_list].[double_value]");
        sbQuery.AppendLine(",[parameter_list].[bool_value]");
        sbQuery.AppendLine(",[parameter_list].[datetime]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("right outer join");
        sbQuery.AppendLine("(");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("--$$Main query$$");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("--RString");

        #endregion

        #region Extract RString component. DO NOT CHANGE

        // Five selects, one per value type, each join element_types.store_1_id to one typed
        // dictionary. Each fills only its own value column and sets the other four to null, so all
        // five have the same shape for the union. COLLATE Latin1_General_CS_AS makes the string
        // column compare as case- and accent-sensitive.
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("[element_types].[id] as [element_type_id]");
        sbQuery.AppendLine(",[r_string_dictionary].[value] COLLATE Latin1_General_CS_AS as [string_value]");
        sbQuery.AppendLine(",null as [int_value]");
        sbQuery.AppendLine(",null as [double_value]");
        sbQuery.AppendLine(",null as [bool_value]");
        sbQuery.AppendLine(",null as [datetime]");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("inner join [dbo].[r_string_dictionary] on [r_string_dictionary].[id] = [element_types].[store_1_id]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--");
        // UNION, unlike UNION ALL, removes duplicate rows, so two identical typed values for the
        // same element type collapse into one row.
        sbQuery.AppendLine("union");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--Int");
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("[element_types].[id] as [element_type_id]");
        sbQuery.AppendLine(",null as [string_value]");
        sbQuery.AppendLine(",[r_int_dictionary].[value] as [int_value]");
        sbQuery.AppendLine(",null as [double_value]");
        sbQuery.AppendLine(",null as [bool_value]");
        sbQuery.AppendLine(",null as [datetime]");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("inner join [dbo].[r_int_dictionary] on [r_int_dictionary].[id] = [element_types].[store_1_id]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("union");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--Double");
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("[element_types].[id] as [element_type_id]");
        sbQuery.AppendLine(",null as [string_value]");
        sbQuery.AppendLine(",null as [int_value]");
        sbQuery.AppendLine(",[r_double_dictionary].[value] as [double_value]");
        sbQuery.AppendLine(",null as [bool_value]");
        sbQuery.AppendLine(",null as [datetime]");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("inner join [dbo].[r_double_dictionary] on [r_double_dictionary].[id] = [element_types].[store_1_id]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("union");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--Bool");
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("[element_types].[id] as [element_type_id]");
        sbQuery.AppendLine(",null as [string_value]");
        sbQuery.AppendLine(",null as [int_value]");
        sbQuery.AppendLine(",null [double_value]");
        sbQuery.AppendLine(",[r_bool_dictionary].[value] as [bool_value]");
        sbQuery.AppendLine(",null as [datetime]");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("inner join [dbo].[r_bool_dictionary] on [r_bool_dictionary].[id] = [element_types].[store_1_id]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("union");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--DateTime");
        sbQuery.AppendLine("select");
        sbQuery.AppendLine("[element_types].[id] as [element_type_id]");
        sbQuery.AppendLine(",null as [string_value]");
        sbQuery.AppendLine(",null as [int_value]");
        sbQuery.AppendLine(",null as [double_value]");
        sbQuery.AppendLine(",null as [bool_value]");
        sbQuery.AppendLine(",[r_date_time_dictionary].[value] as [datetime]");
        sbQuery.AppendLine("from [dbo].[element_types]");
        sbQuery.AppendLine("inner join [dbo].[r_date_time_dictionary] on [r_date_time_dictionary].[id] = [element_types].[store_1_id]");
        sbQuery.AppendLine(")");
        sbQuery.AppendLine("as [parameter_list]");
        sbQuery.AppendLine("on [element_types].[id] = [parameter_list].[element_type_id]");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("--$$End main query$$");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("where [parameter_list].[element_type_id] = @element_type_id");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("order by");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("--$$Order by clause$$");
        sbQuery.AppendLine("--");
        sbQuery.AppendLine("[element_types].[id]");

        #endregion

        #endregion

        // The command is built as plain text on the ZalriLor connection type with the Native data
        // type; the batch composed above becomes its text.
        Command cmd = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.Native, SQLConnectionTypes.ZalriLor);
        cmd.SetCommandText(sbQuery.ToString());
        cmd.SetConnection(CommandExt.OpenConnection());
        // Parameters are bound by name: @p1 to userID for the journal filters, @p2 to ownerID for
        // the element_instances check, and @p3 to the numeric value of ownerTypeID.
        cmd.Parameters.AddNewParameter("@p1", SqlDbType.Int, ParameterDirection.Input, 0, userID);
        cmd.Parameters.AddNewParameter("@p2", SqlDbType.Int, ParameterDirection.Input, 0, ownerID);
        cmd.Parameters.AddNewParameter("@p3", SqlDbType.Int, ParameterDirection.Input, 0, (int)ownerTypeID);

        // FillTable loads the batch's result rows into the typed table; the mapping below reads
        // only from dtValues.
        bool result = CommandExt.FillTable(cmd, dtValues, "");

        #region Extract parameter value and invoke the appropriate converter to return corrected user selection type

        if (dtValues != null)
        {
          if (dtValues.Rows != null)
          {
            // The loop index i becomes each entry's item key as text, while the element key from
            // GetParameterMapKey is passed as the third argument and used for the duplicate check.
            // For example, if rows 0 and 2 share ElementID 5, only row 0 is added, with item key
            // "0".
            for (int i = 0; i < dtValues.Rows.Count; i++)
            {
              RTDataSets.dsMiscData.ParameterDetailValuesRow rowCurrent = dtValues.Rows[i] as RTDataSets.dsMiscData.ParameterDetailValuesRow;
              string key = ParametersHelper.GetParameterMapKey(rowCurrent.ElementID);

              // Only the first row per element key is used; later rows with the same key are
              // skipped, so row order decides which value wins.
              if (!retColl.ContainsKey(key))
              {
                // The row's ElementTypeID is cast to FilterComponents.ParameterTypes, and only the
                // five listed members produce an entry. A row of any other type adds nothing,
                // which leaves its key free for a later row of a handled type.
                switch ((FilterComponents.ParameterTypes)rowCurrent.ElementTypeID)
                {
                  case FilterComponents.ParameterTypes.RIntOnly:
                    retColl.Add(i.ToString(), ParametersHelper.GetElementValue((object)rowCurrent.KeyDataValueInt, (FilterComponents.ParameterTypes)rowCurrent.ElementTypeID), key);
                    break;
                  case FilterComponents.ParameterTypes.RDouble:
                    retColl.Add(i.ToString(), ParametersHelper.GetElementValue((object)rowCurrent.KeyDataValueDouble, (FilterComponents.ParameterTypes)rowCurrent.ElementTypeID), key);
                    break;
                  // RMethod values are read from the RString key column and passed without the
                  // object cast used in the other cases.
                  case FilterComponents.ParameterTypes.RMethod:
                    retColl.Add(i.ToString(), ParametersHelper.GetElementValue(rowCurrent.KeyDataValueRString, (FilterComponents.ParameterTypes)rowCurrent.ElementTypeID), key);
                    break;
                  case FilterComponents.ParameterTypes.RBool:
                    retColl.Add(i.ToString(), ParametersHelper.GetElementValue((object)rowCurrent.KeyDataValueBool, (FilterComponents.ParameterTypes)rowCurrent.ElementTypeID), key);
                    break;
                  case FilterComponents.ParameterTypes.RDate:
                    retColl.Add(i.ToString(), ParametersHelper.GetElementValue((object)rowCurrent.KeyDataValueDatetime, (FilterComponents.ParameterTypes)rowCurrent.ElementTypeID), key);
                    break;
                }
              }
            }
          }
        }

        #endregion
      }
      catch (Exception)
      {
        // A bare throw rethrows the original exception with its stack trace intact; this catch
        // adds no handling of its own.
        throw;
      }

      return retColl;
    }

    /// <summary>
    /// Runs the stored procedure connections_get with the Provider_Result cache option and returns
    /// the filled table. The table is empty when the procedure returns no rows, and exceptions
    /// propagate to the caller.
    /// </summary>
    public DataTable ConnectionsGet()
    {
      DataTable dtConnections = new DataTable();
      try
      {
        Command cmd = CommandExt.NewCommand(Command.CommandTypes.StoredProc, DataType.Native, SQLConnectionTypes.ZalriLor);
        cmd.SetCommandText("[dbo].[connections_get]");
        cmd.SetConnection(CommandExt.OpenConnection());
        cmd.SetCache(Command.Cache.Provider_Result);
        // The fill result is not checked, so the returned table is whatever FillTableFromCommand
        // loaded into dtConnections.
        bool filled = CommandExt.FillTableFromCommand(cmd, false, dtConnections);
      }
      catch (Exception)
      {
        throw;
      }

      return dtConnections;
    }

    /// <summary>
    /// Returns the datetime parameter (element type 24) of the newest journal row with element type
    /// 6. Every exception is swallowed here, so a failed query and a missing value both give the
    /// caller the value from DateHelper.GetNullDate.
    /// </summary>
    public DateTime GetLastUsedDate()
    {
      // dt keeps this starting value whenever the query, the list check or the parse does not
      // replace it.
      DateTime dt = DateHelper.GetNullDate();
      try
      {
        StringBuilder sbQuery = new StringBuilder();

        #region Compose query

        // If no journal row has element type 6, @max_id stays null, the next select matches no
        // rows, and the final select returns a single null value.
        sbQuery.AppendLine("declare @max_id int");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("select @max_id = max([id]) from [dbo].[journal]");
        sbQuery.AppendLine("where");
        sbQuery.AppendLine("[element_type_id] = 6 --Set user");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("declare @key_value_last_date_time datetime");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("select @key_value_last_date_time = [key_data_value_datetime]");
        sbQuery.AppendLine("from [dbo].[journal_parameters]");
        sbQuery.AppendLine("where [journal_id] = @max_id");
        sbQuery.AppendLine("and [element_type_id] = 24 --datetime");
        sbQuery.AppendLine("");
        sbQuery.AppendLine("select @key_value_last_date_time");

        #endregion

        // The batch ends with one scalar select, so the value wanted is the first item of the
        // returned list.
        ArrayList bl = CommandExt.ExecuteList(sbQuery.ToString(), null, null);

        #region Extract results
        if (bl != null)
        {
          if (UT.GetListCount(bl) > 0)
          {
            // The first list item is handed to MathHelper.TryParse with dt by reference and
            // DateTime.MinValue as the fallback argument.
            MathHelper.TryParse(UT.GetListItem(bl, 0), ref dt, DateTime.MinValue);
          }
        }

        #endregion
      }
      catch (Exception)
      {
      }

      return dt;
    }

    /// <summary>
    /// Saves a user and syncs the user's role links inside one transaction. An id of -1 means
    /// insert, and any other id means update. The xml argument must have a root element named roles
    /// whose child nodes hold role ids. Returns true after commit; every failure rolls back and
    /// rethrows, so false is never returned.
    /// </summary>
    public bool UserSave(int id, string firstName, string lastName, string login, string password, string email, string xml)
    {
      bool success = false;
      SqlCeTransaction tx = null;
      SqlCeConnection conn = null;
      try
      {
        conn = CommandExt.OpenConnection();
        CommandExt.InitializeConfirm(conn);

        // The transaction is started on the same connection used by every statement below, so the
        // user row and its role links are committed or rolled back together.
        tx = conn.BeginTransaction();

        int[] i = null;

        #region Get the user id first

        if (id != -1)
        {
          #region Update

          // The Rowcount result mode makes i[0] the number of rows the UPDATE changed, and the
          // check below relies on that.
          CommandExt.ExecuteInsert("UPDATE [users] SET [first_name] = @p1 , [last_name] = @p2 , [login] = @p3 , [password] = @p4 , [email] = @p5 WHERE [id] = @id", conn, tx, CommandExt.InsertResult.Rowcount, out i, firstName, lastName, login, password, email, id);

          // An update that changes no rows, for example when the id does not exist, turns id into
          // -1. The role section is then skipped and the else branch throws, which rolls back the
          // transaction.
          if (i[0] < 1)
          {
            id = -1;
          }

          #endregion
        }
        else
        {
          #region Insert

          // The Identity result mode puts the value from SCOPE_IDENTITY() in i[0], which is the id
          // the new users row received within this batch.
          CommandExt.ExecuteInsert("INSERT INTO [users] ( [first_name] , [last_name] , [login] , [password] , [email] ) VALUES ( @p1 , @p2 , @p3 , @p4 , @p5 ); SELECT SCOPE_IDENTITY()", conn, tx, CommandExt.InsertResult.Identity, out i, firstName, lastName, login, password, email);

          // A non-positive identity leaves id at -1, so the save ends in the "Error in saving user
          // record." exception.
          if (i[0] > 0)
          {
            id = i[0];
          }

          #endregion
        }

        #endregion

        #region Insert user roles

        if (id > -1)
        {
          #region Build role identity up from the roles already linked to the user

          // The builder is seeded with the column delimiter, and each stored role id is followed
          // by another one. Roles 3 and 12 therefore give delimiter, 3, delimiter, 12, delimiter,
          // so every id sits between delimiters for the presence check below.
          StringBuilder sbQuery = new StringBuilder(BCoreCommon.kColDelim);
          DataTable dtRoleSet = new DataTable();

          // id is an int at this point, so formatting it into the SQL text puts only digits into
          // the query.
          bool filled = CommandExt.FillDataTable(string.Format("SELECT [dependency] FROM [dependencies] WHERE [user_id] = {0}", id), conn, tx, ref dtRoleSet);
          foreach (DataRow dr in dtRoleSet.Rows)
          {
            sbQuery.Append(string.Concat(dr[0].ToString(), BCoreCommon.kColDelim));
          }

          #endregion

          #region Check insertion of roles ids against userid in dependencies table

          XmlDocument xmlDoc = new XmlDocument();
          // With no resolver, LoadXml does not fetch external DTDs or entities that the XML text
          // points to.
          xmlDoc.XmlResolver = null;
          xmlDoc.LoadXml(xml);

          // The roles element must be the document root. If it is missing, dependenciesNode is
          // null, the loop below throws, and the whole save rolls back.
          XmlNode dependenciesNode = xmlDoc.SelectSingleNode("roles");
          string strNewRoleIdentity = string.Empty;
          string strRolesIdentity = sbQuery.ToString();

          foreach (XmlNode dependencyNode in dependenciesNode.ChildNodes)
          {
            string strRole = DataFormatHelper.GetXmlNodeValue(dependencyNode);

            // Role text that does not parse is passed to Parse_Int with 0 as the fallback
            // argument.
            int roleID = MathHelper.Parse_Int(strRole, 0);

            // This collects every requested role id followed by the delimiter, so roles 3 and 12
            // give 3, delimiter, 12, delimiter; it later feeds the NOT IN list.
            strNewRoleIdentity = string.Concat(strNewRoleIdentity, roleID.ToString(), BCoreCommon.kColDelim);

            // The presence check searches the existing-role string for the role text wrapped in
            // square brackets. A role not found there gets a new dependencies row.
            if (!StringHelper.IsStringPresent(strRolesIdentity, string.Format("[{0}]", strRole)))
            {
              CommandExt.ExecuteInsert("INSERT INTO [dependencies] ([user_id] , [dependency]) VALUES ( @p1 , @p2 )", conn, tx, CommandExt.InsertResult.Rowcount, out i, id, roleID);

              // Each link insert must affect exactly one row; any other count throws and rolls
              // back the user row and all links added so far.
              if (i[0] != 1)
              {
                throw new Exception(string.Format("Saving user role link failed for user {0} and role {1}.", id, strRole));
              }
            }
          }

          #endregion

          #region Remove the dependencies

          // When the roles element has no children, no NOT IN clause is added, so the DELETE below
          // removes every dependencies row for the user. Otherwise the trailing delimiter is
          // trimmed and the id list is placed inside NOT IN, which keeps the requested roles.
          if (!string.IsNullOrEmpty(strNewRoleIdentity))
          {
            StringHelper.TrimDelimiter(ref strNewRoleIdentity, BCoreCommon.kColDelim, false);
            strNewRoleIdentity = string.Format(" AND [dependency] NOT IN ({0})", strNewRoleIdentity);
          }

          CommandExt.ExecuteInsert(string.Format("DELETE FROM [dependencies] WHERE [user_id] = {0}{1}", id, strNewRoleIdentity), conn, tx, CommandExt.InsertResult.None, out i);

          #endregion

          // Commit comes only after the user row, the new links and the removals have all
          // succeeded.
          tx.Commit();

          success = true;
        }
        else
        {
          throw new Exception("Error in saving user record.");
        }

        #endregion
      }
      catch (Exception)
      {
        // tx is still null if the failure happened before BeginTransaction, for example while
        // opening the connection, so a rollback is attempted only when a transaction exists.
        if (tx != null)
        {
          tx.Rollback();
        }
        throw;
      }
      finally
      {
        // Runs on both success and failure, so the connection opened at the start is always closed
        // and disposed before the method returns or rethrows.
        if (conn != null)
        {
          conn.Close();
          conn.Dispose();
        }
      }

      return success;
    }

    /// <summary>
    /// Reads one parameter template. Name, data, last-modified date, last-modified-by id and flags
    /// come back through the ref arguments, and the returned dataset holds two tables: the
    /// template's role links with their permission rows, and its user links with their permission
    /// rows. All three queries use one connection, which is closed in finally.
    /// </summary>
    public RTDataSets.dsParameterTemplateData ParameterTemplateDataGet(int templateID, ref string name, ref string data, ref DateTime lastModifiedDate, ref int lastModifiedByID, ref int flags)
    {
      RTDataSets.dsParameterTemplateData dsTemplate = new RTDataSets.dsParameterTemplateData();

      SqlCeConnection conn = null;
      try
      {
        conn = CommandExt.OpenConnection();
        CommandExt.InitializeConfirm(conn);

        #region main data

        // The columns are selected in a fixed order, and the reads below take them by position 0
        // to 4, so the select list and the indexes must change together.
        ArrayList bl = CommandExt.ExecuteList("SELECT [name] , [data] , [last_modified_date] , [last_modified_by_id] , [flags] FROM [parameter_templates] WHERE [id] = @p1", conn, null, templateID);

        // Each read passes a default (string.Empty, DateTime.MinValue or 0) for use when the list
        // has no value at that position.
        name = Utils.GetStringFromObject(bl, 0, string.Empty);
        data = Utils.GetStringFromObject(bl, 1, string.Empty);
        lastModifiedDate = bl.GetDateSafe(2, DateTime.MinValue);
        lastModifiedByID = Utils.GetIntFromObject(bl, 3, 0);
        flags = Utils.GetIntFromObject(bl, 4, 0);

        #endregion

        // One text command on the already open connection serves both queries below; only its text
        // changes between them.
        Command cmd = CommandExt.NewCommand(Command.CommandTypes.Text, DataType.Native, SQLConnectionTypes.ZalriLor);
        cmd.SetConnection(conn);

        // @p1 is added once and stays on the command, so both the roles query and the users query
        // filter on templateID without binding it again.
        BDataManager.Parameter templateIDToken = cmd.Parameters.AddNewParameter("@p1", SqlDbType.Int, ParameterDirection.Input, 0, templateID);

        StringBuilder sbQuery = new StringBuilder();

        #region Roles, permissions

        // The roles query selects the template's role-link rows for @p1 and left-joins the
        // permission rows of rbac table definition 33 for the same template. Because it is a left
        // join, role links without a permission row are still returned. The text is passed to
        // FillTable as composed, including its marker comments.
        sbQuery.AppendLine("select [[__R$$O$$L$$E$$S$$__]].DATATABLE_NAME_ARRAY from")
          .AppendLine("(")
          .AppendLine("  select")
          .AppendLine("  --");
        sbQuery.AppendLine("  --$$DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  [dbo].[parameter_template_roles].[id]")
          .AppendLine("  ,[dbo].[parameter_template_roles].[parameter_template_id]")
          .AppendLine("  ,[dbo].[parameter_template_roles].[role_id]")
          .AppendLine("  ,[permission_list] = ''");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$Data DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  from [dbo].[parameter_template_roles]");
        sbQuery.AppendLine("  --Target table(s) restriction specification");
        sbQuery.AppendLine("  --DatatableOnly[RolesDataTable]");
        sbQuery.AppendLine("  --Concatenation column, if used, used for restriction specification");
        sbQuery.AppendLine("  --DatatableOnly[DGridRestriction:roleConcatCol]");
        sbQuery.AppendLine("  where");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$RBAC DGrid Row Restriction$$");
        sbQuery.AppendLine("  --DGrid reads all role ids, should not concatenate rows for restriction coupled with use of 'EMIT standard list'");
        sbQuery.AppendLine("  --DatatableOnly[DGridRestriction:roleConcatDemand]");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --so this clause is needed always");
        // The restriction on @p1 is written outside every marker comment, so it is part of the
        // executed WHERE clause.
        sbQuery.AppendLine("  [dbo].[parameter_template_roles].[parameter_template_id] = @p1");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$End RBAC DGrid Row Restriction$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  )");
        sbQuery.AppendLine("  as [[__R$$O$$L$$E$$S$$__]]");
        sbQuery.AppendLine("  left outer join");
        sbQuery.AppendLine("  (");
        sbQuery.AppendLine("  select");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  [dbo].[rbac_table_permissions].[rbac_table_definition_id]");
        sbQuery.AppendLine("  ,[dbo].[rbac_table_permissions].[application_roleid]");
        sbQuery.AppendLine("  ,[dbo].[rbac_permissions].[rbac_permission_name]");
        sbQuery.AppendLine("  ,0 as [rbac_permission_id]");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$Data DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  ,[dbo].[parameter_template_roles].[parameter_template_id]");
        sbQuery.AppendLine("  ,[dbo].[parameter_template_roles].[role_id]");
        sbQuery.AppendLine("  from [dbo].[rbac_table_permissions]");
        sbQuery.AppendLine("  inner join [dbo].[rbac_permissions] on [dbo].[rbac_permissions].[rbac_permission_id]=[dbo].[rbac_table_permissions].[rbac_permission_id]");
        // The permission rows are tied to the template's roles by matching role_id to
        // application_roleid.
        sbQuery.AppendLine("  inner join [dbo].[parameter_template_roles] on [dbo].[parameter_template_roles].[role_id] = [dbo].[rbac_table_permissions].[application_roleid]");
        sbQuery.AppendLine("  where [dbo].[rbac_table_permissions].[rbac_table_definition_id] = 33");
        sbQuery.AppendLine("  and [dbo].[parameter_template_roles].[parameter_template_id] = @p1");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  )");
        // Each role-link row is joined to permission rows whose rbac_table_definition_id equals
        // the role-link row's id.
        sbQuery.AppendLine("  as [[__P$$E$$R$$M$$I$$S$$S$$I$$O$$N$$S$$__]] on [[__R$$O$$L$$E$$S$$__]].[id] = [[__P$$E$$R$$M$$I$$S$$S$$I$$O$$N$$S$$__]].[rbac_table_definition_id]");
        sbQuery.AppendLine();

        sbQuery.AppendLine("order by [[__R$$O$$L$$E$$S$$__]].[id]");

        cmd.SetCommandText(sbQuery.ToString());
        // FillTable loads the roles query result into the dataset's Roles table.
        CommandExt.FillTable(cmd, dsTemplate.Roles, "");

        #endregion

        #region Users

        // Clearing the builder lets the users query reuse it; SetCommandText below then replaces
        // the roles text on the same command.
        sbQuery.Clear();

        sbQuery.AppendLine("select [[__U$$S$$E$$R$$S$$__]].DATATABLE_NAME_ARRAY from")
          .AppendLine("(")
          .AppendLine("  select")
          .AppendLine("  --");
        sbQuery.AppendLine("  --$$DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  [dbo].[parameter_template_users].[id]")
          .AppendLine("  ,[dbo].[parameter_template_users].[parameter_template_id]")
          .AppendLine("  ,[dbo].[parameter_template_users].[user_id]")
          .AppendLine("  ,[permission_list] = ''");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$Data DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  from [dbo].[parameter_template_users]");
        sbQuery.AppendLine("  --Target table(s) restriction specification");
        sbQuery.AppendLine("  --DatatableOnly[UsersDataTable]");
        sbQuery.AppendLine("  --Concatenation column, if used, used for restriction specification");
        sbQuery.AppendLine("  --DatatableOnly[DGridRestriction:userConcatCol]");
        sbQuery.AppendLine("  where");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$RBAC DGrid Row Restriction$$");
        sbQuery.AppendLine("  --DGrid reads all user ids, should not concatenate rows for restriction coupled with use of 'EMIT standard list'");
        sbQuery.AppendLine("  --DatatableOnly[DGridRestriction:userConcatDemand]");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --so this clause is needed always");
        sbQuery.AppendLine("  [dbo].[parameter_template_users].[parameter_template_id] = @p1");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$End RBAC DGrid Row Restriction$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  )");
        sbQuery.AppendLine("  as [[__U$$S$$E$$R$$S$$__]]");
        sbQuery.AppendLine("  left outer join");
        sbQuery.AppendLine("  (");
        sbQuery.AppendLine("  select");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  [dbo].[rbac_table_permissions].[rbac_table_definition_id]");
        sbQuery.AppendLine("  ,[dbo].[rbac_table_permissions].[application_roleid]");
        sbQuery.AppendLine("  ,[dbo].[rbac_permissions].[rbac_permission_name]");
        sbQuery.AppendLine("  ,0 as [rbac_permission_id]");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  --$$Data DGrid Row Navigation$$");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  ,[dbo].[parameter_template_users].[parameter_template_id]");
        sbQuery.AppendLine("  ,[dbo].[parameter_template_users].[user_id]");
        sbQuery.AppendLine("  from [dbo].[rbac_table_permissions]");
        sbQuery.AppendLine("  inner join [dbo].[rbac_permissions] on [dbo].[rbac_permissions].[rbac_permission_id]=[dbo].[rbac_table_permissions].[rbac_permission_id]");
        // The permission rows are tied to template users by matching user_id to
        // application_roleid, and the subquery is restricted to rbac table definition 34.
        sbQuery.AppendLine("  inner join [dbo].[parameter_template_users] on [dbo].[parameter_template_users].[user_id] = [dbo].[rbac_table_permissions].[application_roleid]");
        sbQuery.AppendLine("  where [dbo].[rbac_table_permissions].[rbac_table_definition_id] = 34");
        sbQuery.AppendLine("  and [dbo].[parameter_template_users].[parameter_template_id] = @p1");
        sbQuery.AppendLine("  --");
        sbQuery.AppendLine("  )");
        sbQuery.AppendLine("  as [[__P$$E$$R$$M$$I$$S$$S$$I$$O$$N$$S$$__]] on [[__U$$S$$E$$R$$S$$__]].[id] = [[__P$$E$$R$$M$$I$$S$$S$$I$$O$$N$$S$$__]].[rbac_table_definition_id]");
        sbQuery.AppendLine();

        sbQuery.AppendLine("order by [[__U$$S$$E$$R$$S$$__]].[id]");

        cmd.SetCommandText(sbQuery.ToString());
        // FillTable loads the users query result into the dataset's Users table, the second table
        // of the returned dataset.
        CommandExt.FillTable(cmd, dsTemplate.Users, "");

        #endregion
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        // The connection is closed in finally even when one of the queries throws, and the
        // exception then reaches the caller.
        if (conn != null)
        {
          conn.Close();
          conn.Dispose();
        }
      }

      return dsTemplate;
    }

    /// <summary>
    /// Saves a parameter template and its links in one transaction. The steps run in order: an
    /// optional delete of deleteID, an insert or update of the template row, a sync of role and
    /// user links from the data XML, and a link to the owning process or report. Returns true after
    /// commit; any failure rolls back and rethrows.
    /// </summary>
    public bool ParameterTemplateDataSave(int templateID, int userID, int deleteID, string name, string permissions, string data, int flags, int ownerID, ParametersOwnerTypeList ownerTypeID)
    {
      bool success = false;
      SqlCeTransaction tx = null;
      SqlCeConnection conn = null;
      try
      {
        conn = CommandExt.OpenConnection();
        CommandExt.InitializeConfirm(conn);

        tx = conn.BeginTransaction();

        // The delete runs inside the same transaction, so if a later step fails the rollback
        // restores the deleted template.
        if (deleteID > 0)
        {
          if (!DeleteTemplateData(deleteID, conn, tx))
          {
            throw new Exception(string.Format("Error deleting exiting parameter template definition with id: {0}", deleteID));
          }
        }

        int[] i = null;
        StringBuilder sbQuery = new StringBuilder();

        #region Insert outer data

        // A templateID of 0 means a new row, stamped with the server's GETDATE(). With the
        // ScopeIdentity mode the code treats i[0] as the success flag and reads the new id from
        // i[1]. If i[0] is not positive, templateID stays 0.
        if (templateID == 0)
        {
          sbQuery.AppendLine("INSERT INTO [parameter_templates] ( [name] , [data] , [last_modified_date] , [last_modified_by_id] , [flags])");
          sbQuery.AppendLine("VALUES ( @p1 , @p2 , GETDATE() , @p3 , @p4)");
          CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.ScopeIdentity, out i, name, data, userID, flags);

          if (i[0] > 0)
          {
            templateID = i[1];
          }
        }
        else
        {
          // For an existing id, a COUNT check runs first; an id with no row throws, which rolls
          // back the deleteID step as well.
          ArrayList bl = CommandExt.ExecuteList("SELECT COUNT([id]) FROM [parameter_templates] WHERE [id] = @p1", conn, tx, templateID);
          if (Utils.GetIntFromObject(bl, 0, 0) > 0)
          {
            sbQuery.Clear();
            sbQuery.AppendLine("UPDATE [parameter_templates] SET [name] = @p1 , [data] = @p2 , [last_modified_date] = GETDATE() , [last_modified_by_id] = @p3 , [flags] = @p4 WHERE [id] = @p5");
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.Rowcount, out i, name, data, userID, flags, templateID);

            // An update that changes no rows resets templateID to 0, and the link statements below
            // then use 0 as the template id.
            if (i[0] == 0)
            {
              templateID = 0;
            }
          }
          else
          {
            throw new Exception(string.Format("Error updating parameter template record with id: {0}", templateID));
          }
        }

        #endregion

        #region Data pump

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        // data must be well-formed XML. LoadXml throws on bad input, and the whole save, including
        // the template row, is rolled back.
        xmlDoc.LoadXml(data);

        // The sync runs only when the document root is named xml; any other root leaves all role
        // and user links untouched while the template row is still saved.
        XmlNode rootNode = xmlDoc.SelectSingleNode("xml");

        if (rootNode != null)
        {
          string removedIDs = string.Empty;
          string addedIDs = string.Empty;
          string changedIDs = string.Empty;

          #region Roles

          XmlNode rolesNode = rootNode.SelectSingleNode("roles");

          if (rolesNode != null)
          {
            foreach (XmlNode nlRole in rolesNode.ChildNodes)
            {
              // Each role child supplies an id attribute (fallback 0) and a type attribute
              // (fallback -1). AppendValuesByKind receives the type and id together with the three
              // comma lists by reference, and the trailing comma is then trimmed from each list.
              int roleID = MathHelper.Parse_Int(DataFormatHelper.GetXmlAttributeValue(nlRole, "id"), 0);
              AppendValuesByKind(MathHelper.Parse_Int(DataFormatHelper.GetXmlAttributeValue(nlRole, "type"), -1), roleID, ref removedIDs, ref addedIDs, ref changedIDs);
            }

            StringHelper.TrimDelimiter(ref removedIDs, ",", false);
            StringHelper.TrimDelimiter(ref addedIDs, ",", false);
            StringHelper.TrimDelimiter(ref changedIDs, ",", false);
            // An empty list becomes -1 so every IN clause below stays valid SQL; IN (-1) affects
            // only rows whose id is -1.
            if (string.IsNullOrEmpty(removedIDs))
            {
              removedIDs = "-1";
            }
            if (string.IsNullOrEmpty(addedIDs))
            {
              addedIDs = "-1";
            }
            if (string.IsNullOrEmpty(changedIDs))
            {
              changedIDs = "-1";
            }

            sbQuery.Clear();
            // All three lists are deleted first, and then the added and changed ids are inserted
            // again. A removed role ends with no link, and an added or changed role ends with one
            // link. For example, removed 4 and added 7 deletes the links for 4 and 7 and then
            // inserts 7.
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_roles] WHERE [parameter_template_id] = @p1 AND [role_id] IN ({0})", removedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_roles] WHERE [parameter_template_id] = @p1 AND [role_id] IN ({0})", addedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_roles] WHERE [parameter_template_id] = @p1 AND [role_id] IN ({0})", changedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine("INSERT INTO [parameter_template_roles] ([parameter_template_id] , [role_id])");
            // Inserting through a SELECT from roles means an id with no roles row produces no
            // link; it is dropped without raising an error.
            sbQuery.AppendLine(string.Format("SELECT @p1 , [id] FROM [roles] WHERE [id] IN ({0})", addedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine("INSERT INTO [parameter_template_roles] ([parameter_template_id] , [role_id])");
            sbQuery.AppendLine(string.Format("SELECT @p1 , [id] FROM [roles] WHERE [id] IN ({0})", changedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);
          }

          #endregion

          #region Users

          // The three lists still hold the role ids at this point, so they are emptied before the
          // user pass fills them again.
          removedIDs = string.Empty;
          addedIDs = string.Empty;
          changedIDs = string.Empty;

          // The path is taken from the document node, so it reaches the same users element as
          // looking under the xml root.
          XmlNode usersNode = xmlDoc.SelectSingleNode("xml/users");

          if (usersNode != null)
          {
            foreach (XmlNode nlUser in usersNode.ChildNodes)
            {
              int userItemID = MathHelper.Parse_Int(DataFormatHelper.GetXmlAttributeValue(nlUser, "id"), 0);
              AppendValuesByKind(MathHelper.Parse_Int(DataFormatHelper.GetXmlAttributeValue(nlUser, "type"), -1), userItemID, ref removedIDs, ref addedIDs, ref changedIDs);
            }

            StringHelper.TrimDelimiter(ref removedIDs, ",", false);
            StringHelper.TrimDelimiter(ref addedIDs, ",", false);
            StringHelper.TrimDelimiter(ref changedIDs, ",", false);
            if (string.IsNullOrEmpty(removedIDs))
            {
              removedIDs = "-1";
            }
            if (string.IsNullOrEmpty(addedIDs))
            {
              addedIDs = "-1";
            }
            if (string.IsNullOrEmpty(changedIDs))
            {
              changedIDs = "-1";
            }

            sbQuery.Clear();
            // Same delete-then-insert order as for roles: removed users lose their links, and
            // added or changed users end with exactly one link.
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_users] WHERE [parameter_template_id] = @p1 AND [user_id] IN ({0})", removedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_users] WHERE [parameter_template_id] = @p1 AND [user_id] IN ({0})", addedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine(string.Format("DELETE FROM [parameter_template_users] WHERE [parameter_template_id] = @p1 AND [user_id] IN ({0})", changedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine("INSERT INTO [parameter_template_users] ([parameter_template_id] , [user_id])");
            // Only ids present in the users table produce a link row.
            sbQuery.AppendLine(string.Format("SELECT @p1 , [id] FROM [users] WHERE [id] IN ({0})", addedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);

            sbQuery.Clear();
            sbQuery.AppendLine("INSERT INTO [parameter_template_users] ([parameter_template_id] , [user_id])");
            sbQuery.AppendLine(string.Format("SELECT @p1 , [id] FROM [users] WHERE [id] IN ({0})", changedIDs));
            CommandExt.ExecuteInsert(sbQuery.ToString(), conn, tx, CommandExt.InsertResult.None, out i, templateID);
          }

          #endregion
        }

        #endregion

        #region Link template owners

        // Owner linking needs a positive ownerID and an owner type other than None. Process and
        // Report are handled, and any other type adds no link.
        if (ownerID > 0 && ownerTypeID != ParametersOwnerTypeList.None)
        {
          if (ownerTypeID == ParametersOwnerTypeList.Process)
          {
            // Deleting the pair first means a repeated save for the same template and process does
            // not leave duplicate link rows.
            CommandExt.ExecuteInsert("DELETE FROM [parameter_template_processes] WHERE [parameter_template_id] = @p1 AND [process_id] = @p2", conn, tx, CommandExt.InsertResult.None, out i, templateID, ownerID);

            ArrayList bl = CommandExt.ExecuteList("SELECT [parameter_template_id] FROM [parameter_template_processes] WHERE [parameter_template_id] = @p1 AND [process_id] = @p2", conn, tx, templateID, ownerID);

            if (Utils.GetIntFromObject(bl, 0, 0) == 0)
            {
              CommandExt.ExecuteInsert("INSERT INTO [parameter_template_processes] ([process_id] , [parameter_template_id]) VALUES ( @p1 , @p2)", conn, tx, CommandExt.InsertResult.None, out i, ownerID, templateID);
            }
          }
          else if (ownerTypeID == ParametersOwnerTypeList.Report)
          {
            // Same pattern for reports: the pair is deleted, checked and then inserted, so a
            // repeated save for the same template and report leaves no duplicate link rows.
            CommandExt.ExecuteInsert("DELETE FROM [parameter_template_reports] WHERE [parameter_template_id] = @p1 AND [report_id] = @p2", conn, tx, CommandExt.InsertResult.None, out i, templateID, ownerID);

            ArrayList bl = CommandExt.ExecuteList("SELECT [parameter_template_id] FROM [parameter_template_reports] WHERE [parameter_template_id] = @p1 AND [report_id] = @p2", conn, tx, templateID, ownerID);

            if (Utils.GetIntFromObject(bl, 0, 0) == 0)
            {
              CommandExt.ExecuteInsert("INSERT INTO [parameter_template_reports] ([report_id] , [parameter_template_id]) VALUES ( @p1 , @p2)", conn, tx, CommandExt.InsertResult.None, out i, ownerID, templateID);
            }
          }
        }

        #endregion

        // Commit is reached only after the template row, the role and user sync and the owner link
        // have all run without an exception.
        tx.Commit();

        success = true;
      }
      catch (Exception)
      {
        // tx is null if the failure happened before BeginTransaction, for example in
        // OpenConnection or InitializeConfirm, so a rollback runs only when a transaction exists.
        if (tx != null)
        {
          tx.Rollback();
        }
        throw;
      }
      finally
      {
        // The connection is closed and disposed whether the save committed or rolled back.
        if (conn != null)
        {
          conn.Close();
          conn.Dispose();
        }
      }
      // success is set only after commit, and every failure rethrows, so callers receive either
      // true or an exception.
      return success;
    }
    #endregion

    #endregion
  }
}
