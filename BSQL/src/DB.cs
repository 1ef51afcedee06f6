using System;
using System.Data;
using NLog;
using System.Collections.Generic;
using System.Data.SqlClient;

using BDataManager;
using Microsoft.SqlServer.Server;
using RTShared.RTDataSets;

namespace BSQL
{
   /// <summary>
   /// BS001 _______________________________________________________________ 20090108
   /// DB  class handles connections and access to database.
   /// </summary>
   public sealed partial class DB : RTShared.IDBServer
   {
      /// <summary>
      /// Connection data used by most methods through GetConnectionData. It is null until
      /// SetConnectionString succeeds, and a failed later call leaves the previous value in place.
      /// </summary>
      private ConnectionData _myConnection;

      /// <summary>
      /// Does nothing itself. The instance has no connection until SetConnectionString is called.
      /// </summary>
      public DB()
      {
      }

      /// <summary>
      /// Class-wide NLog logger. UserGet, JobDataGet and NodeParentSet use it to log when a command
      /// starts and finishes and to trace the IDs involved.
      /// </summary>
      static private Logger _logger = LogManager.GetCurrentClassLogger();
      /// <summary>
      /// Lock object for JournalRecordAdd, JournalErrorAdd and JournalRecordUpdate. It is static,
      /// so it is shared by all instances, and it starts null; each of those methods creates it on
      /// first use.
      /// </summary>
      static private object _lockObject = null;
      static byte[] _Stamp = new byte[8]; 

      ///_________________________________________________________________________20090108
      /// <summary>
      /// BS007 Sets connection string
      /// </summary>
      public void SetConnectionString(string connectionString)
      {
         // The constructor of ConnectionData may reject the string. In that case the assignment
         // below never runs and _myConnection keeps whatever it held before.
         try
         {
            _myConnection = new ConnectionData(connectionString);
         }
         catch (Exception ex)
         {
            // A bad connection string is reported through the shared exception display and is not
            // rethrown, so the caller gets no signal apart from that display.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
      }

      /// <summary>
      /// Returns actual connection data
      /// </summary>
      private ConnectionData GetConnectionData()
      {
         // Returns the field as it stands, including null before any successful
         // SetConnectionString. Most methods take their connection only from here.
         return _myConnection;
      }

     ///_________________________________________________________________________20090902
      /// <summary>
      /// BS00 Saves a parameter template
      /// </summary>
      public bool ParameterTemplateDataSave(
         int templateID,
         int userID,
         int deleteID,
         string name,
         string permissions,
         string data,
         int flags,
         int ownerID,
         RTShared.ParametersOwnerTypeList ownerTypeID)
      {
         // The result becomes true only after the procedure runs without throwing; no output value
         // is inspected to decide success.
         bool retVal = false;
         try
         {
            // DataType.Else is used because no result set is filled; only the execution itself
            // matters here.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            // The number passed to GetStoredProcedureNameWithResursion selects which stored
            // procedure name the command runs. Each method in this class uses its own fixed index.
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(1));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            // @ID is InputOutput and carries templateID into the procedure. The deleteID, owner
            // and flags values below travel as separate plain inputs.
            Parameter templateIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, templateID);
            Parameter deleteIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@DeleteID", SqlDbType.Int, ParameterDirection.Input, 0, deleteID);
            Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
            // @Data and @Permissions are declared as Xml with size 0, so both strings must hold
            // XML the server accepts, or the call fails and the exception is rethrown.
            Parameter dataIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Data", SqlDbType.Xml, ParameterDirection.Input, 0, data);
            Parameter permissionsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Permissions", SqlDbType.Xml, ParameterDirection.Input, 0, permissions);
            Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastModifiedByID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
            Parameter ownerIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerID", SqlDbType.Int, ParameterDirection.Input, 0, ownerID);
            // The owner type enum is cast to its integer value, because @OwnerTypeID is declared
            // Int.
            Parameter ownerTypeIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerTypeID", SqlDbType.Int, ParameterDirection.Input, 0, (int)ownerTypeID);
            Parameter flagsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Flags", SqlDbType.Int, ParameterDirection.Input, 0, flags);
            // Runs the procedure. Success is judged only by the absence of an exception, which is
            // why retVal is set straight after.
            object o = Process_Data.ExecuteScalar(oComm);
            retVal = true;
         }
         catch (Exception ex)
         {
            // A bare throw rethrows the caught exception with its original stack trace. The same
            // pattern ends many methods below, so callers of those methods must handle database
            // errors themselves.
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090110
      /// <summary>
      /// BS012 Returns all connections from DB
      /// </summary>
      public System.Data.DataTable ConnectionsGet()
      {
         // The table is created before the try block, so a successful call always returns a table
         // object, even an empty one.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();

         try
         {
            // Table selects filling a DataTable rather than a scalar or dataset result. The
            // procedure index 0 is also used by ConnectionListGet.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(0));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            // Cache.DontControl is set for most reads in this class. Only ReportTreeGet and
            // JobTreeGet choose the cache type from a refresh flag.
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);
            bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
         }
         catch (Exception ex)
         {
            throw;
         }

         return dtRetVal;
      }


      ///_________________________________________________________________________20090110
      /// <summary>
      /// BS014 Reiurns last date and time used for full description of process
      /// </summary>
      public System.DateTime GetLastUsedDate()
      {
         // The minimum date from Process_ConvertDT serves three roles: initial return value,
         // initial value of the output parameter, and conversion fallback after the call.
         System.DateTime retLastDateTime = Process_ConvertDT.GetDateMin();

         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(82));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // @LastDate is a pure Output parameter of type DateTime2. The value handed in only
            // seeds the parameter object.
            Parameter lastDateOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastDate", SqlDbType.DateTime2, ParameterDirection.Output, 0, retLastDateTime);
            object o = Process_Data.ExecuteScalar(oComm);
            // The output is read after execution, and GetDateMin is passed as the fallback
            // argument of the conversion. If no usable date comes back, the caller gets the same
            // minimum date it would get from the initial value.
            retLastDateTime = Process_Convert.ToDateTime(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LastDate"), Process_ConvertDT.GetDateMin());
         }
         catch (Exception ex)
         {
            throw;
         }
         return retLastDateTime;
      }

      ///_________________________________________________________________________20090127
      /// <summary>
      /// BS019 Saves user into DB. Returns true when saved
      /// </summary>
      public bool UserSave(
         int id,
         string firstName,
         string lastName,
         string login,
         string password,
         string email,
         string xml)
      {
         // Returns true or false only. The ID the procedure writes back into @ID is checked but
         // not handed to the caller.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(31));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // Name, login and password fields are declared VarChar(50) and email VarChar(100).
            // These sizes bound what the parameters carry to the procedure.
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@FirstName", SqlDbType.VarChar, ParameterDirection.Input, 50, firstName);
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastName", SqlDbType.VarChar, ParameterDirection.Input, 50, lastName);
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LoginName", SqlDbType.VarChar, ParameterDirection.Input, 50, login);
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Password", SqlDbType.VarChar, ParameterDirection.Input, 50, password);
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Email", SqlDbType.VarChar, ParameterDirection.Input, 100, email);
            // Permissions travel as Xml, so the xml argument must be well-formed for the server to
            // accept the call.
            Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@XmlPermission", SqlDbType.Xml, ParameterDirection.Input, 0, xml);
            // @ID is InputOutput: the caller's id goes in, and the procedure's value is read back
            // below to judge success.
            Parameter userIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
            object o = Process_Data.ExecuteScalar(oComm);
            // Success means the returned @ID is greater than -1. For example, -1 gives false,
            // while 0 or 12 give true, so 0 counts as saved here, unlike DataTreeNodeSave, which
            // needs a value above 0.
            if (Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"))) > -1)
            {
               retVal = true;
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090201
      /// <summary>
      /// BS021 Returns number of jobs
      /// </summary>
      public int GetJobsCount()
      {
         int retVal = 0;
         try
         {
            // CommandTypes.View is used here for ad hoc SQL text rather than a stored procedure.
            // The count query needs no parameters.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // The table name comes from the meta-structure list at index 2 and is concatenated
            // into the SQL text. The result is a single row with a single column.
            Process_Comm.SetText(oComm, "Select Count(*) From " + Process_Meta.GetMetaStructureNameWithRecursion(2));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // A temporary table receives the count row and is disposed in the finally block
            // whether or not reading the value succeeds.
            DataTable dtRet = Process_MiscData.BDataTableCreate();
            try
            {
               bool stat = Process_Data.FillBDataTable(oComm, dtRet);
               // The count is taken from row 0, column 0 and converted to int. For example, a
               // table of 17 rows yields 17.
               retVal = Process_Conversion.ToInteger(Process_Rows.GetValueFromColumnIndex(Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtRet), 0), 0));
            }
            finally
            {
               // The table is checked for null before disposal because its creation happens
               // outside this inner try.
               if (dtRet != null)
                  dtRet.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090201
      /// <summary>
      /// BS022 Returns number of registred workstation from View
      /// </summary>
      public int GetWorkstationCount()
      {
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // The Workstation filter uses this machine's name as a SQL literal. A null name
            // becomes an empty string, and each single quote is doubled, so a name like AB'C is
            // written as 'AB''C'.
            Process_Comm.SetText(oComm, String.Format("Select Count(*) From {0} Where Workstation = '{1}'", Process_Meta.GetMetaStructureNameWithRecursion(10), (ZalriLor.Functions.GetComputerName() ?? String.Empty).Replace("'", "''")));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // Same disposal pattern as GetJobsCount: the one-row result table is released in the
            // finally block.
            DataTable dtRet = Process_MiscData.BDataTableCreate();
            try
            {
               bool stat = Process_Data.FillBDataTable(oComm, dtRet);
               // Reads the single count value. A machine with no matching rows gets 0.
               retVal = Process_Conversion.ToInteger(Process_Rows.GetValueFromColumnIndex(Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtRet), 0), 0));
            }
            finally
            {
               if (dtRet != null)
                  dtRet.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }
      ///_________________________________________________________________________20090217
      /// <summary>
      /// BS023 Returns number of nodes in the schedule
      /// </summary>
      public int GetScheduledTasksCount()
      {
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // Same count pattern over the meta-structure at index 8. GetScheduledTasksRank counts
            // the same structure with an ID filter.
            Process_Comm.SetText(oComm, "Select Count(*) From " + Process_Meta.GetMetaStructureNameWithRecursion(8));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            DataTable dtRet = Process_MiscData.BDataTableCreate();
            try
            {
               bool stat = Process_Data.FillBDataTable(oComm, dtRet);
               // Returns the plain row count of the schedule structure.
               retVal = Process_Conversion.ToInteger(Process_Rows.GetValueFromColumnIndex(Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtRet), 0), 0));
            }
            finally
            {
               if (dtRet != null)
                  dtRet.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090217
      /// <summary>
      /// BS024 Returns number of nodes in the schedule until node ID
      /// </summary>
      public int GetScheduledTasksRank(int id)
      {
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // Counts rows whose ID is strictly below the given id. The id is an int formatted into
            // the text, so no quoting is needed. The alias MA is only used to qualify the ID
            // column.
            Process_Comm.SetText(oComm, String.Format("Select Count(*) From {0} MA Where MA.ID < {1}", Process_Meta.GetMetaStructureNameWithRecursion(8), id));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            DataTable dtRet = Process_MiscData.BDataTableCreate();
            try
            {
               bool stat = Process_Data.FillBDataTable(oComm, dtRet);
               // Adding one turns the count of smaller IDs into a one-based position. For example,
               // with IDs 3, 7 and 9 and id 7, one smaller ID is counted, so the rank is 2. An id
               // that does not exist still gets a position, for example id 8 gives 3.
               retVal = 1 + Process_Conversion.ToInteger(Process_Rows.GetValueFromColumnIndex(Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtRet), 0), 0));
            }
            finally
            {
               if (dtRet != null)
                  dtRet.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090310
      /// <summary>
      /// BS026 Returns number of reports in the system
      /// </summary>
      public int GetReportsCount()
      {
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // Same count pattern over the meta-structure at index 9.
            Process_Comm.SetText(oComm, "Select Count(*) From " + Process_Meta.GetMetaStructureNameWithRecursion(9));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            DataTable dtRet = Process_MiscData.BDataTableCreate();
            try
            {
               bool stat = Process_Data.FillBDataTable(oComm, dtRet);
               // Returns the plain row count of the reports structure.
               retVal = Process_Conversion.ToInteger(Process_Rows.GetValueFromColumnIndex(Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtRet), 0), 0));
            }
            finally
            {
               if (dtRet != null)
                  dtRet.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090311 Creada
      /// <summary>
      /// BS027 Saves data of node into DB. Both of reports and schedules. 
      ///       If activity is unknow, no procedure is set.
      /// </summary>
      /// <param name="activity">Selects the procedure</param>
      public bool DataTreeNodeSave(int parenID, ref int id, string name, string description, RTShared.Activities activity)
      {
         // Shares the procedure indexes and parameters with the bool overload below; this overload
         // chooses by activity instead of a flag.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               // JobsSave maps to index 33 and ReportsSave to 38. Any other activity skips SetText
               // here, so the command runs with no procedure text set by this method.
               switch (activity)
               {
                  case RTShared.Activities.JobsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(33));
                     break;
                  case RTShared.Activities.ReportsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(38));
                     break;
                  default:
                     break;
               }
               // The connection is attached after the text is chosen; both must be on the command
               // before ExecuteScalar.
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());


               Parameter parentIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Parent", SqlDbType.Int, ParameterDirection.Input, 0, parenID);
               // @TreeNodeName is VarChar(50) and @Description is VarChar(100). These sizes bound
               // what the procedure receives.
               Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@TreeNodeName", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
               Parameter descriptionIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Description", SqlDbType.VarChar, ParameterDirection.Input, 100, description);
               // @ID is InputOutput, so the caller's id goes in and the procedure's resulting id
               // comes back out.
               Parameter hierarchyIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               object o = Process_Data.ExecuteScalar(oComm);
               // The returned @ID is written back to the ref id with 0 as the CheckValue fallback
               // argument. The caller sees the procedure's id even when the method then returns
               // false.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0));
            }
            finally
            {
               // The command is disposed in the finally block, so it is released even when
               // execution throws, before the exception reaches the outer catch and is rethrown.
               if (oComm != null)
                  oComm.Dispose();
            }
            // Success requires an id above 0. For example, a returned 0 or -1 gives false, and 25
            // gives true.
            retVal = id > 0 ? true : false;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;

      }

      ///_________________________________________________________________________20090625 Creada
      /// <summary>
      /// BS031 Set status of node
      /// </summary>
      public bool DataTreeNodeStatusSet(ref int id, bool status, RTShared.Activities activity)
      {
         // Unlike the save overload, this one also handles DataDefinition, which maps to index 66.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               // JobsSave maps to 34, ReportsSave to 39 and DataDefinition to 66. Other activities
               // leave the command without procedure text from this method.
               switch (activity)
               {
                  case RTShared.Activities.JobsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(34));
                     break;
                  case RTShared.Activities.ReportsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(39));
                     break;
                  case RTShared.Activities.DataDefinition:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(66));
                     break;
                  default:
                     break;
               }
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());


               Parameter hierarchyIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               // The status flag is sent as a Bit.
               Parameter statusIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Status", SqlDbType.Bit, ParameterDirection.Input, 0, status);
               object o = Process_Data.ExecuteScalar(oComm);
               // Reads back the id the procedure returns, with fallback argument 0, into the
               // caller's ref variable.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
            // Success again needs an id above 0, so a procedure that returns 0 signals failure.
            retVal = id > 0 ? true : false;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;

      }

      ///_________________________________________________________________________20090310 Creada
      /// <summary>
      /// BS029 Delete a node in the tree hierarchy
      /// </summary>
      public bool DataTreeNodeDelete(ref int id, RTShared.Activities activity)
      {
         // Deletion uses the same InputOutput @ID handshake as the save and status methods; the
         // procedure's returned id decides the result.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               // JobsSave maps to 35, ReportsSave to 41 and DataDefinition to 67. Any other
               // activity leaves the command text unset here.
               switch (activity)
               {
                  case RTShared.Activities.JobsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(35));
                     break;
                  case RTShared.Activities.ReportsSave:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(41));
                     break;
                  case RTShared.Activities.DataDefinition:
                     Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(67));
                     break;
                  default:
                     break;
               }
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());


               Parameter hierarchyIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               object o = Process_Data.ExecuteScalar(oComm);
               // After the delete, the id left in @ID is copied back to the caller. A value above
               // 0 is reported as success below.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
            // For example, if the procedure writes back the deleted id 14, the result is true; if
            // it writes 0, the result is false.
            retVal = id > 0 ? true : false;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;

      }
      /// TE001 +================================================================110929
      /// <summary>
      /// BS033 Returns all schedules for one user
      /// </summary>
      public System.Data.DataSet ScheduleDataGet(string user)
      {
         // A typed dsScheduleData dataset is filled directly. retVal stays null until the fill
         // completes, so a failure anywhere leaves the caller with null rather than a partly
         // filled dataset.
         BSQL.DataSets.dsScheduleData dt = new BSQL.DataSets.dsScheduleData();
         System.Data.DataSet retVal = null;

         try
         {
            // DataType.DataSet is chosen because the procedure's result fills a whole dataset
            // rather than one table.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.DataSet, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(54));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // The user is passed as text (VarChar(50)), not as a numeric ID.
               Parameter userIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@User", SqlDbType.VarChar, ParameterDirection.Input, 50, user);
               bool stat = Process_Data.FillBDataTable(oComm, dt);
               // The dataset is returned only after FillBDataTable has run; this is the only place
               // retVal becomes non-null.
               retVal = dt;
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            // Errors are shown and not rethrown, so callers must treat a null return as failure.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }

         return retVal;
      }



      ///_________________________________________________________________________20100222 Creada
      /// <summary>
      /// BS034 Delete Event
      /// </summary>
      public bool ScheduleJobEventDelete(int id)
      {
         // Returns true only when the procedure ran without throwing. Errors are shown and give
         // false.
         bool retVal = false;
         
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(64));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // Here @ID is a plain Input, unlike the save methods, so nothing is read back after
               // execution.
               Parameter eventIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.Input, 0, id);
               object o = Process_Data.ExecuteScalar(oComm);
               retVal = true;
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }


      ///_________________________________________________________________________20100311 Creada
      /// <summary>
      /// BS036 Save Event, creates one if id = 0
      /// </summary>
      public int ScheduleJobEventSave(
         ref int id, 
         int jobID,
         int statusID,
         int labelID, 
         string subject, 
         string description, 
         System.DateTime startTime, 
         System.DateTime endTime, 
         bool allDay, 
         int eventType,
         string location,
         string recurrenceInfo,
         string reminderInfo)
      {
         // The int result is initialised to 0 and is what the method returns. The event's id
         // reaches the caller through the ref parameter.
         int retVal = 0;

         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(63));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // @ID is InputOutput: the caller's id goes in (0 creates an event, per the summary
               // above), and the id the procedure leaves is copied back into the ref parameter.
               Parameter eventIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               Parameter subjectIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Subject", SqlDbType.VarChar, ParameterDirection.Input, 50, subject);
               // Description, recurrence and reminder text are created with size -1, while subject
               // and location use 50. The long free-text fields are therefore not cut to a fixed
               // width by this call.
               Parameter descriptionIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Description", SqlDbType.VarChar, ParameterDirection.Input, -1, description);
               Parameter locationIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Location", SqlDbType.VarChar, ParameterDirection.Input, 50, location);
               Parameter jobIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobID", SqlDbType.Int, ParameterDirection.Input, 0, jobID);
               Parameter statusIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@StatusID", SqlDbType.Int, ParameterDirection.Input, 0, statusID);
               Parameter labelIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LabelID", SqlDbType.Int, ParameterDirection.Input, 0, labelID);
               // Start and end times are sent as DateTime, not DateTime2, so they carry that SQL
               // type's range and precision.
               Parameter startTimeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@StartTime", SqlDbType.DateTime, ParameterDirection.Input, 0, startTime);
               Parameter endTimeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@EndTime", SqlDbType.DateTime, ParameterDirection.Input, 0, endTime);
               // The all-day flag is a Bit, and the event type is a plain Int the caller supplies.
               Parameter allDayIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@AllDayEvent", SqlDbType.Bit, ParameterDirection.Input, 0, allDay);
               Parameter eventTypeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@EventType", SqlDbType.Int, ParameterDirection.Input, 0, eventType);
               Parameter recurrenceInfoIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@RecurrenceInfo", SqlDbType.VarChar, ParameterDirection.Input, -1, recurrenceInfo);
               Parameter reminderInfoIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ReminderInfo", SqlDbType.VarChar, ParameterDirection.Input, -1, reminderInfo);
               object o = Process_Data.ExecuteScalar(oComm);
               // The returned @ID is copied into the ref id with no fallback argument given to
               // CheckValue.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID")));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            // Failures are shown and not rethrown. If the failure happens before the id is read
            // back, the ref id keeps the caller's value.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }

      ///_________________________________________________________________________20100308 Creada
      /// <summary>
      /// BS037 Returns all values in job category table
      /// </summary>
      /// <param name="categoryID">If zero returns all</param>
      public System.Data.DataTable ScheduleCategoryGet(int categoryID)
      {
         // The table exists before the query runs, so callers always receive a table object.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();

         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(55));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            try
            {
               Parameter categoryIDIn;
               // A categoryID of 0 becomes a null parameter value, and any other value is sent as
               // is. The procedure reads null as "all categories", as the param note says.
               if (categoryID == 0)
                  categoryIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@CategoryID", SqlDbType.Int, ParameterDirection.Input, 0, null);
               else
                  categoryIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@CategoryID", SqlDbType.Int, ParameterDirection.Input, 0, categoryID);

               bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
            }
            finally
            {
               // The command is disposed in finally whether the fill succeeds or throws.
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }

         return dtRetVal;
      }

      ///_________________________________________________________________________20100308 Creada
      /// <summary>
      /// BS038 Returns all values in Markers table
      /// </summary>
      /// <param name="markerID">If zero returns all</param>
      public System.Data.DataTable ScheduleMarkerGet(int markerID)
      {
         // Same shape as ScheduleCategoryGet, but for markers with procedure index 56.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();

         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(56));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            Parameter markerIDIn;
            // A markerID of 0 is sent as null so the procedure returns every marker; any other
            // value selects one.
            if (markerID == 0)
               markerIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@MarkerID", SqlDbType.Int, ParameterDirection.Input, 0, null);
            else
               markerIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@MarkerID", SqlDbType.Int, ParameterDirection.Input, 0, markerID);

            bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
         }
         catch (Exception ex)
         {
            throw;
         }

         return dtRetVal;
      }

      ///_________________________________________________________________________20100309 Creada
      /// <summary>
      /// BS039 Delete a marker in the markers table
      /// </summary>
      public bool ScheduleMarkerDelete(int markerID)
      {
         bool retVal = false;
         try
         {
            // DataType.Scalar is chosen, but the outcome is read from the InputOutput @MarkerID
            // rather than from the scalar result.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(57));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            Parameter markerIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@MarkerID", SqlDbType.Int, ParameterDirection.InputOutput, 0, markerID);

            object o = Process_Data.ExecuteScalar(oComm);

            // True when the @MarkerID value left by the procedure converts to more than 0, with 0
            // as the fallback argument. For example, 5 gives true, and 0 or -1 give false.
            retVal = (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@MarkerID"), 0) > 0);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20100308 Creada
      /// <summary>
      /// BS040 Delete a values in the category table
      /// </summary>
      public bool ScheduleCategoryDelete(int categoryID)
      {
         bool retVal = false;
         try
         {
            // Same handshake as ScheduleMarkerDelete, using @CategoryID and procedure index 58.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(58));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            Parameter categoryIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@CategoryID", SqlDbType.Int, ParameterDirection.InputOutput, 0, categoryID);

            object o = Process_Data.ExecuteScalar(oComm);

            // A returned category id above 0 means deleted. For example, 3 gives true and 0 gives
            // false.
            retVal = (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@CategoryID"), 0) > 0);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      /// TE001--------------------------------------------------------------110929


      ///_________________________________________________________________________20090502 Creada
      /// <summary>
      /// BS041 Delete a user
      /// </summary>
      public bool UserDelete(int userID)
      {
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(26));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            // @UserID is InputOutput; the procedure's value decides the result below.
            Parameter userIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.InputOutput, 0, userID);

            object o = Process_Data.ExecuteScalar(oComm);

            // Unlike the marker and category deletes, the fallback argument is -1 and the test is
            // greater than -1. A returned 0 therefore counts as deleted, while -1 does not.
            retVal = (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@UserID"), -1) > -1);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }



      ///_________________________________________________________________________20090502 Creada
      /// <summary>
      /// BS042 Delete a role
      /// </summary>
      public bool RoleDelete(int roleID)
      {
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(23));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            // @RoleID follows the same InputOutput pattern as UserDelete.
            Parameter roleIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@RoleID", SqlDbType.Int, ParameterDirection.InputOutput, 0, roleID);

            object o = Process_Data.ExecuteScalar(oComm);

            // Same threshold as UserDelete: any returned value from 0 upward means success.
            retVal = (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@RoleID"), -1) > -1);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      /// <summary>
      /// BS043 Save color item in appropriate table
      /// </summary>
      public int ScheduleColorItemSave(RTShared.ColorItemTypes type, int ID, string name, int color)
      {
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            // The connection is attached before the procedure is chosen. Both are set before
            // execution, so the order does not matter here.
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            string targetID;
            // Category uses procedure index 59 with @CategoryID. Every other ColorItemTypes value
            // uses index 60 with @MarkerID.
            if (type == RTShared.ColorItemTypes.Category)
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(59));
               targetID = "@CategoryID";
            }
            else
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(60));
               targetID = "@MarkerID";
            }
            // The same targetID string names the parameter here and when reading it back, so the
            // value is read from whichever ID parameter was created.
            Parameter IDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), targetID, SqlDbType.Int, ParameterDirection.InputOutput, 0, ID);
            Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
            // The colour is sent as a plain Int; how it is encoded is left to the caller.
            Parameter colorIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Color", SqlDbType.Int, ParameterDirection.Input, 0, color);
            object o = Process_Data.ExecuteScalar(oComm);
            // Returns the id the procedure leaves in the chosen parameter, which is the new or
            // existing row id for the category or marker.
            retVal = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), targetID)));
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }



      ///_________________________________________________________________________20090410 Creada
      /// <summary>
      /// BS046 Saves settings for actual database into DB
      /// </summary>
      public bool DBSettingsDataSave(string id, string xml)
      {
         // Returns true whenever the procedure runs without throwing; the saved content is not
         // read back.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(28));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // Here the settings key @ID is a VarChar(50) string, unlike the integer IDs elsewhere
            // in this class.
            Parameter idIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.VarChar, ParameterDirection.Input, 50, id);
            // The settings payload travels as Xml, so it must be well-formed XML.
            Parameter xangeXIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@XmlData", SqlDbType.Xml, ParameterDirection.Input, 0, xml);
            object o = Process_Data.ExecuteScalar(oComm);

            retVal = true;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090410 Creada
      /// <summary>
      /// BS047 Loads one setting from DB
      /// </summary>
      public string DBSettingsDataGet(string id)
      {
         // retVal starts as an empty string, but every failure is rethrown, so the caller gets
         // either the stored value or an exception.
         string retVal = "";
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(29));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            Parameter idIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.VarChar, ParameterDirection.Input, 50, id);
            // @XmlData is Output only; the empty string merely seeds the parameter.
            Parameter xmlDataOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@XmlData", SqlDbType.Xml, ParameterDirection.Output, 0, "");
            object o = Process_Data.ExecuteScalar(oComm);
            // The output value is passed through CheckValue and converted to a string before being
            // returned.
            retVal = Process_Convert.ToString(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@XmlData")));

         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090420 Creada
      /// <summary>
      /// BS048 Loads all settings for qctual machine
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.SettingsDataTable DBAllSettingsDataGet()
      {
         // Fills a typed Settings table from plain SQL text rather than a stored procedure.
         RTShared.RTDataSets.dsMiscData.SettingsDataTable dt = Process_MiscData.SettingsDataTableCreate();
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            // Reads every column and row of the meta-structure at index 7; no filter is applied in
            // this query.
            Process_Comm.SetText(oCom, "select * from " + Process_Meta.GetMetaStructureNameWithRecursion(7));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

            bool stat = Process_Data.FillBDataTable(oCom, dt);
         }
         catch (Exception ex)
         {
            // On failure the method returns null, not a partly filled table, so callers must check
            // for null.
            dt = null;
            // The shown message is a fixed caption looked up through Process_Text.GetCaption; the
            // caught exception's own text is not part of it.
            Global.ShowException(new Exception(Process_Text.GetCaption("Naloading mash ups setting... Failed!!")), ZalriLor.ErrorTypes.Error);
         }

         return dt;
      }

      ///_________________________________________________________________________20090420 Creada
      /// <summary>
      /// BS049 Returns last timestamp
      /// </summary>
      public byte[] StampGet()
      {
         // retVal starts as a new eight-byte array, but it is replaced by the query result or the
         // method rethrows.
         byte[] retVal = new byte[8]; 
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            // @@DBTS is SQL Server's last-used rowversion value for the current database. Wrapping
            // it in max over a FROM-less select still yields that single value.
            Process_Comm.SetText(oCom, "Select max(@@dbts)");
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);
            // The scalar result is cast straight to byte[]; a result of any other type makes the
            // cast throw, and the exception is rethrown.
            retVal = (byte[])Process_Data.ExecuteScalar(oCom);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090420 Creada
      /// <summary>
      /// BS050 Returns last variant of license data for actual DB. If it is not supported on dedicated DB, than return empty table.
      /// </summary>
      public System.Data.DataSet LicenseDataGet()
      {
         // The license dataset is created first and filled in place, so its structure comes from
         // DataSetLicenseCreate.
         System.Data.DataSet retVal = Process_MiscData.DataSetLicenseCreate();
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.DataSet, BDataManager.SQLConnectionTypes.Internal);
            // The CTE selects every row of the meta-structure at index 5. It is then left-joined
            // to the structure at index 6 on Workstation = LD.WorkstationID, so rows with no
            // matching workstation are kept with nulls in the joined columns.
            Process_Comm.SetText(oCom, String.Format("WITH CTE_LIC_DATA AS (SELECT M.* FROM {0} M) SELECT * FROM CTE_LIC_DATA LD Left Outer Join {1} on Workstation = LD.WorkstationID",
                                                     Process_Meta.GetMetaStructureNameWithRecursion(5),
                                                     Process_Meta.GetMetaStructureNameWithRecursion(6)));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

            // The joined rows are filled into the dataset returned to the caller.
            bool stat = Process_Data.FillBDataTable(oCom, retVal);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090420 Creada
      /// <summary>
      /// BS051 Saves license data
      /// </summary>
      public bool LicenseDataSet(string data)
      {
         // Returns true when the procedure at index 32 runs without throwing.
         bool retVal = false;
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(32));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

            // The license data travels as Xml, so the data string must be well-formed XML.
            Parameter dataIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@Data", SqlDbType.Xml, ParameterDirection.Input, 0, data);

            object o = Process_Data.ExecuteScalar(oCom);
            retVal = true;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090421 Creada
      /// <summary>
      /// BS052 Writes system data to DB. Because the writing to the DB must be everytime, security cannot done.  
      /// </summary>
      public bool SystemRecordSet(int id, string data)
      {
         bool retVal = false;
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            // Placeholders are out of order: {1} is the table name, {0} the data and {2} the id.
            // Single quotes in data are doubled and null becomes empty. For example, id 4 and data
            // a'b give: Update <table> Set Data = 'a''b', LastUse = getdate() Where ID = 4.
            // getdate() stamps LastUse with server time.
            Process_Comm.SetText(oCom, String.Format("Update {1} Set Data = '{0}', LastUse = getdate() Where ID = {2}",
                                                     (data ?? String.Empty).Replace("'", "''"),
                                                     Process_Meta.GetMetaStructureNameWithRecursion(6),
                                                     id));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

            // The update runs through ExecuteScalar; the result does not depend on how many rows
            // the statement touched.
            object o = Process_Data.ExecuteScalar(oCom);
            retVal = true;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090426 Creada
      /// <summary>
      /// ;BS053 Checks changing of schedule rules
      /// </summary>
      public bool IsScheduleChanged(int changeType)
      {
         // Returns true only when the stamp from the database differs from the one stored by the
         // previous call.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(51));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // changeType is passed to the procedure as an Int; its values are defined by the
            // caller and the procedure.
            Parameter changeTypeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ChangeType", SqlDbType.Int, ParameterDirection.Input, 0, changeType);
            // @Stamp is an eight-byte Timestamp output, which matches the eight-byte _Stamp it is
            // compared against.
            Parameter stampOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Stamp", SqlDbType.Timestamp, ParameterDirection.Output, 8, null);
            Parameter dateOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Date", SqlDbType.DateTime, ParameterDirection.Output, 0, null);
            object o = Process_Data.ExecuteScalar(oComm);
            // The returned stamp goes through CheckValue and is cast to byte[] before the
            // comparison.
            byte[] newstamp = (byte[])Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Stamp"));
            // Compares byte by byte with the static _Stamp. For example: call 1 returns stamp A,
            // which differs from the stored value, so the result is true and A is stored. Call 2
            // returns A again and gets false. Call 3 returns B and gets true. Because _Stamp is
            // shared, one instance's call consumes the change for every instance and every
            // changeType.
            if (!Process_ByteArray.AreByteArraysEqual(newstamp, _Stamp))
            {
               retVal = true;
               // Storing the new stamp is what makes the next call with the same stamp report no
               // change.
               _Stamp = newstamp;
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090514 Creada
      /// <summary>
      /// BS057 Resets all connected settings according to connected license
      /// </summary>
      public bool ResetLicense()
      {
         bool retVal = false;
         try
         {
            // Plain SQL text against the meta-structure at index 5, run through ExecuteScalar.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, "Select * From " + Process_Meta.GetMetaStructureNameWithRecursion(5));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            object o = Process_Data.ExecuteScalar(oComm);
            // Returns true whenever the query runs without throwing.
            retVal = true;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090421 Creada
      /// <summary>
      /// BS058 Inserts all initial parameters into table for job just started; or when started from manually 
      /// </summary>
      public int JournalRecordAdd(int id, int sourceType, int userID, string xmlParameters, int parentJournalID, int scheduledByID, ref string error)
      {
         // Returns the new journal id, or 0 on failure with the error text in the ref error.
         int retVal = 0;
         try
         {
            // The shared lock object is created on first use by whichever journal method runs
            // first.
            if (_lockObject == null)
            {
               _lockObject = new object();
            }
            // All three journal writers lock on the same static object, so within this process
            // their commands run one at a time across all DB instances.
            lock (_lockObject)
            {
               BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
               try
               {
                  Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(24));
                  Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
                  Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

                  // The id argument is sent as @ReportID; sourceType and parentJournalID describe
                  // how the run was started and what it depends on.
                  Parameter idIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@ReportID", SqlDbType.Int, ParameterDirection.Input, 0, id);
                  Parameter sourceIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@SourceType", SqlDbType.Int, ParameterDirection.Input, 0, sourceType);
                  Parameter parentIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@ParentDependenceID", SqlDbType.Int, ParameterDirection.Input, 0, parentJournalID);
                  Parameter userIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
                  // The workstation recorded in the journal is this machine's name, not a
                  // caller-supplied value.
                  Parameter wsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@Workstation", SqlDbType.VarChar, ParameterDirection.Input, 50, ZalriLor.Functions.GetComputerName());
                  // The initial parameters go in as Xml, so xmlParameters must be well-formed XML.
                  Parameter xmlIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@XmlParameters", SqlDbType.Xml, ParameterDirection.Input, 0, xmlParameters);
                  Parameter scheduledByIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@ScheduledByUserID", SqlDbType.Int, ParameterDirection.Input, 0, scheduledByID);
                  // @JournalID is Output only, seeded with 0.
                  Parameter journalOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@JournalID", SqlDbType.Int, ParameterDirection.Output, 0, 0);
                  object o = Process_Data.ExecuteScalar(oCom);
                  // The new journal id is read with 0 as the fallback argument, so 0 is the value
                  // callers see when no id comes back.
                  retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oCom), "@JournalID"), 0);
               }
               finally
               {
                  if (oCom != null)
                     oCom.Dispose();
               }
            }
         }
         catch (Exception ex)
         {
            // The ref error is overwritten, not appended to, with text built from the exception,
            // and nothing is rethrown.
            error = Process_Display.GetErrorTextFromException(ex);
            retVal = 0;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090421 Creada
      /// <summary>
      /// BS059 Adds stack of thrown exception to the journal record
      /// </summary>
      public int JournalErrorAdd(int journalID, Exception ex)
      {
         // Returns the id of the stored error detail, or 0 when anything fails.
         int retVal = 0;
         try
         {
            if (_lockObject == null)
            {
               _lockObject = new object();
            }
            lock (_lockObject)
            {
               BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
               try
               {
                  Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(25));
                  Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
                  Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

                  Parameter JournalIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@JournalID", SqlDbType.Int, ParameterDirection.Input, 0, journalID);
                  // Only the exception's stack trace is stored, not its message. A null ex makes
                  // this line throw, which the catch below turns into a 0 result.
                  string errorStack = ex.StackTrace;
                  // The stack trace is sent in a parameter declared Xml, so the procedure receives
                  // it as XML content.
                  Parameter stackIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@ErrorStack", SqlDbType.Xml, ParameterDirection.Input, 0, errorStack);
                  // @ErrorDetailID is InputOutput seeded with -1; the procedure's value replaces
                  // it.
                  Parameter outputOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@ErrorDetailID", SqlDbType.Int, ParameterDirection.InputOutput, 0, -1);
                  object o = Process_Data.ExecuteScalar(oCom);
                  retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oCom), "@ErrorDetailID"), 0);
               }
               finally
               {
                  if (oCom != null)
                     oCom.Dispose();
               }
            }
         }
         catch (Exception e)
         {
            // Every exception is swallowed without display or logging. Recording an error
            // therefore never raises a second exception into the caller's own error handling.
            retVal = 0;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090421 Creada
      /// <summary>
      /// BS060 Updates journal after job finished up. Datetime to, results, result size,
      /// </summary>
      public int JournalRecordUpdate(int journalID)
      {
         // Closes a journal record. It returns the procedure's @Output value, or 0 on failure.
         int retVal = 0;
         try
         {
            if (_lockObject == null)
            {
               _lockObject = new object();
            }
            // Runs under the same static lock as the other journal methods, so updates do not
            // overlap an add or error write from this process.
            lock (_lockObject)
            {
               BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
               try
               {
                  Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(27));
                  Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
                  Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

                  Parameter JournalIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@JournalID", SqlDbType.Int, ParameterDirection.Input, 0, journalID);
                  // @Output is InputOutput seeded with -1, and its returned value becomes the
                  // result.
                  Parameter outputOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@Output", SqlDbType.Int, ParameterDirection.InputOutput, 0, -1);
                  object o = Process_Data.ExecuteScalar(oCom);
                  retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oCom), "@Output"), 0);
               }
               finally
               {
                  if (oCom != null)
                     oCom.Dispose();
               }
            }

         }
         catch (Exception ex)
         {
            // On failure the result is 0 and the exception is shown, not rethrown.
            retVal = 0;
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }





      ///_________________________________________________________________________20090501 Creada
      /// <summary>
      /// BS062 Returns list of reports for any user
      /// </summary>
      public System.Data.DataTable ReportsListGet(int userID, bool adminMode)
      {
         // The table is created up front and filled in place, so callers always get a table
         // object.
         System.Data.DataTable retVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(36));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // userID and adminMode are passed to the procedure, which decides which reports the
               // list contains.
               Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
               Parameter adminModeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@AdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
               bool stat = Process_Data.FillBDataTable(oComm, false, retVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090505 Creada
      /// <summary>
      /// BS063 Returns datatable of full description of tree structure of rtReports
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.ReportTreeDataTable ReportTreeGet(string user, bool refresh, bool forReport, bool adminMode)
      {
         // The table comes from BDataTableCreateReportTreeStructure, so the fill lands in that
         // prepared typed structure.
         RTShared.RTDataSets.dsMiscData.ReportTreeDataTable retVal = Process_MiscData.BDataTableCreateReportTreeStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(46));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // The user is sent as text (VarChar(50)) together with the admin flag.
               Parameter userIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@User", SqlDbType.VarChar, ParameterDirection.Input, 50, user);
               Parameter adminModeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@AdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
               // Unlike most reads here, the cache type depends on refresh, mapped through
               // Bool2CommandCache. JobTreeGet uses the same mapping.
               Process_Comm.SetCacheType(oComm, Process_MiscObject.Bool2CommandCache(refresh));
               bool stat = Process_Data.FillBDataTable(oComm, false, retVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090521 Creada
      /// <summary>
      /// BS065 Save report : data only
      /// </summary>
      public int ReportDataSave(int reportID, string reportName, string reportType, bool hasPath, string reportDescription, string xmlData, int reportDefaultOutputFormat, int parent, bool isActive, string path, string xmlPermissions)
      {
         // Returns the saved report's id, or 0 when saving fails.
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(45));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            // Name and description pass through DisplayToDatabase and then ToString before being
            // sent. ReportDataGet reverses this with DatabaseToDisplay when reading.
            Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 50, Process_Convert.ToString(Process_Display.DisplayToDatabase(reportName)));
            // @Type is VarChar(10); longer type strings cannot fit this parameter.
            Parameter typeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Type", SqlDbType.VarChar, ParameterDirection.Input, 10, reportType);
            Parameter parentIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Parent", SqlDbType.Int, ParameterDirection.Input, 0, parent);
            Parameter isActiveIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@IsActive", SqlDbType.Bit, ParameterDirection.Input, 0, isActive);
            Parameter descriptionIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Description", SqlDbType.VarChar, ParameterDirection.Input, 100, Process_Convert.ToString(Process_Display.DisplayToDatabase(reportDescription)));
            // @Path allows 400 characters, the same size ReportDataGet uses for reading it back.
            Parameter pathIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Path", SqlDbType.VarChar, ParameterDirection.Input, 400, path);
            // The XML data is passed through unchanged.
            String toDataConversion = xmlData;
            Parameter dataIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Data", SqlDbType.Xml, ParameterDirection.Input, 0, toDataConversion);
            // The caller's int format is mapped through ReportDefaultOutputFormat and cast back to
            // int.
            Parameter outputFormatIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OutputFormat", SqlDbType.Int, ParameterDirection.Input, 0, (int)Process_MiscData.ReportDefaultOutputFormat(reportDefaultOutputFormat));
            Parameter permissionsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Permissions", SqlDbType.Xml, ParameterDirection.Input, 0, xmlPermissions);
            // @ReportID is InputOutput: the existing id goes in, and the procedure's id comes back
            // and is returned.
            Parameter reportIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ReportID", SqlDbType.Int, ParameterDirection.InputOutput, 0, reportID);
            object o = Process_Data.ExecuteScalar(oComm);

            // The returned id is converted with 0 as the fallback argument.
            retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ReportID"), 0);

         }
         catch (Exception ex)
         {
            // Failures are shown and the method returns 0, which callers must read as not saved.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
            retVal = 0;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090507 Creada
      /// <summary>
      /// BS070 Returns connection string with profiling to particular database
      /// </summary>
      public bool GetSavedConnectionData(ConnectionData cnn, int id, ref string fullConnectionString, ref string displayString)
      {

         // Uses the ConnectionData passed in, not the stored one. This lets a caller read a saved
         // profile from a database other than the current one.
         bool retVal = false;
         try
         {
            // A null connection skips the query entirely and returns false.
            if (cnn != null)
            {
               BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(65));
               Parameter IDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.Input, 0, id);
               // Name and connection data are InputOutput with sizes 200 and 3000, the same sizes
               // ConnectionSave writes with, so saved values fit when read back.
               Parameter nameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.InputOutput, 200, "");
               Parameter connDataOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ConnectionData", SqlDbType.NVarChar, ParameterDirection.InputOutput, 3000, "");
               Process_Comm.SetConnectionForCommand(oComm, cnn);
               Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

               object o = Process_Data.ExecuteScalar(oComm);

               // The stored connection string and its display name are copied into the ref
               // arguments after execution.
               fullConnectionString = Process_Convert.ToString(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ConnectionData")));
               displayString = Process_Convert.ToString(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Name")));
               // True only after both ref strings have been assigned.
               retVal = true;
            }
         }
         catch (Exception ex)
         {
         }
         // Any exception ends in the empty catch and gives false. The ref strings may then still
         // hold the caller's values.
         return retVal;
      }


      ///_________________________________________________________________________20090509 Creada
      /// <summary>
      /// BS71 Returns data of report 
      /// </summary>
      public bool ReportDataGet(
         int reportID,
         int userID,
         ref string reportName,
         ref string reportType,
         ref int parentID,
         ref bool isActive,
         ref string description,
         ref string reportPath,
         ref string reportData,
         ref int outputType,
         ref DateTime lastModified,
         ref int permissions)
      {
         // Fills a report's fields through Output parameters; each ref argument seeds its
         // parameter and receives the returned value.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(43));
            // The cache type is set before the connection; both are set before execution, so the
            // order does not matter here.
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);
            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // Parameter names are built with ToMetaParameterName instead of literal "@"
               // strings. The reads below use the same helper with the same text, so creation and
               // lookup stay in step.
               Parameter reportIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("ReportID"), SqlDbType.Int, ParameterDirection.Input, 0, reportID);
               Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("UserID"), SqlDbType.Int, ParameterDirection.Input, 0, userID);
               // Each Output parameter is seeded with the caller's current value, and each has the
               // same size limit used when saving: 50, 10, 100 and 400 characters.
               Parameter nameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Name"), SqlDbType.VarChar, ParameterDirection.Output, 50, reportName);
               Parameter typeOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Type"), SqlDbType.VarChar, ParameterDirection.Output, 10, reportType);
               Parameter parentIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Parent"), SqlDbType.Int, ParameterDirection.Output, 0, parentID);
               Parameter isActiveOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("IsActive"), SqlDbType.Bit, ParameterDirection.Output, 0, isActive);
               Parameter descriptionOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Description"), SqlDbType.VarChar, ParameterDirection.Output, 100, description);
               Parameter pathOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Path"), SqlDbType.VarChar, ParameterDirection.Output, 400, reportPath);
               Parameter dataOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Data"), SqlDbType.Xml, ParameterDirection.Output, 0, reportData);
               Parameter outputFormatOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("OutputFormat"), SqlDbType.Int, ParameterDirection.Output, 0, outputType);
               Parameter lastModifiedOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("LastModified"), SqlDbType.DateTime, ParameterDirection.Output, 0, lastModified);
               Parameter permissionsOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Permissions"), SqlDbType.Int, ParameterDirection.Output, 0, permissions);
               // Only the output parameters matter; the scalar result is not used.
               object o = Process_Data.ExecuteScalar(oComm);
               // Text fields such as name, type, description and path pass through
               // DatabaseToDisplay with an empty-string fallback, which mirrors DisplayToDatabase
               // in ReportDataSave.
               reportName = Process_Convert.ToString(Process_Display.DatabaseToDisplay(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Name")), ""));
               reportType = Process_Convert.ToString(Process_Display.DatabaseToDisplay(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Type")), ""));
               // Non-text outputs go through CheckValue with their own fallbacks: 0 for ints,
               // false for the flag, "" for data and DateTime.MinValue for the date.
               parentID = Process_Convert.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Parent")), 0));
               isActive = Process_Convert.ToBoolean(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("IsActive")), false));
               description = Process_Convert.ToString(Process_Display.DatabaseToDisplay(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Description")), ""));
               reportPath = Process_Convert.ToString(Process_Display.DatabaseToDisplay(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Path")), ""));
               reportData = Process_Convert.ToString(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Data")), ""));
               outputType = Process_Convert.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("OutputFormat")), 0));
               lastModified = Process_Convert.ToDateTime(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("LastModified")), DateTime.MinValue));
               permissions = Process_Convert.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), Process_Text.ToMetaParameterName("Permissions")), 0));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }

            // Success here depends only on the reportID the caller passed in, not on anything
            // returned. For example, reportID 0 yields false even when the procedure ran.
            if (reportID != 0)
               retVal = true;
         }
         catch (Exception ex)
         {
            // On failure the exception is shown and false is returned. Ref arguments updated
            // before the failure keep their new values.
            retVal = false;
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }

      ///_________________________________________________________________________20090512 Creada
      /// <summary>
      /// BS073 Returns collection of tags for given tag IDs
      /// </summary>
      public Col.BListCollection TagsDataGet(string xml)
      {
         // The collection is created first; rows from the query are added to it, and it is
         // returned.
         Col.BListCollection retVal = Process_CollectionsD.BListCollectionCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(52));
            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // The tag IDs to look up travel as one Xml parameter.
               Parameter xmlIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@XmlTagIDs", SqlDbType.Xml, ParameterDirection.Input, 0, xml);
               System.Data.DataTable dtJobs = Process_MiscData.BDataTableCreate();
               // Results land in a temporary table that is read row by row below.
               bool stat = Process_Data.FillBDataTable(oComm, false, dtJobs);

               foreach (DataRow drJob in Process_Table.GetRowsFromTable(dtJobs))
               {
                  // Each row is handed to BListItemCreate together with retVal, the collection
                  // being returned: its Name as a string first, then its Name and ID values.
                  Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, Process_Convert.ToString(Process_Rows.GetValueFromColumnName(drJob, "Name")), Process_Rows.GetValueFromColumnName(drJob, "Name"), Process_Rows.GetValueFromColumnName(drJob, "ID"));
               }
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }

         return retVal;
      }

      ///_________________________________________________________________________20090514 Creada
      /// <summary>
      /// BS074 Returns ID of workstation of actual connection
      /// </summary>
      public int WorkstationIDGet(string name)
      {
         // Looks up the workstation by the name argument, which may differ from this machine's
         // name.
         int retVal = 0;
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(47));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);

            Parameter workstationIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@Workstation", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
            // @MachineConfigID is Output only, seeded with 0.
            Parameter workstationIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@MachineConfigID", SqlDbType.Int, ParameterDirection.Output, 0, 0);
            object o = Process_Data.ExecuteScalar(oCom);
            // The found id is read with 0 as the fallback argument.
            retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oCom), "@MachineConfigID"), 0);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090514 Creada
      /// <summary>
      /// BS075 Returns fullname user from User table
      /// </summary>
      public RTShared.RTDataSets.dsUser UserGet(ref int userID, ref string firstName, ref string lastName, ref string loginName, ref string password, ref string email, bool getRoles, bool getPermissions)
      {
         // Returns the filled dsUser dataset, while the user's scalar fields come back through the
         // ref arguments.
         RTShared.RTDataSets.dsUser table = Process_RTShared.BDataSetUserCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.DataSet, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(40));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);


            // @UserID is InputOutput, so a known id can be sent and the resolved id is read back.
            Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.InputOutput, 0, userID);
            // The login name and password pass through Process_Security helpers before being sent,
            // instead of going in raw.
            Parameter loginNameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LoginName", SqlDbType.VarChar, ParameterDirection.InputOutput, 50, Process_Security.GetLoginName(loginName));
            Parameter passwordIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Password", SqlDbType.VarChar, ParameterDirection.InputOutput, 50, Process_Security.GetLoginPassword(password));
            // Name and email are Output only, seeded with empty strings.
            Parameter firstNameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@FirstName", SqlDbType.VarChar, ParameterDirection.Output, 50, "");
            Parameter lastNameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastName", SqlDbType.VarChar, ParameterDirection.Output, 50, "");
            Parameter emailOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Email", SqlDbType.VarChar, ParameterDirection.Output, 100, "");
            // getRoles and getPermissions are sent as Bit inputs.
            Parameter rolesOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@GetRoles", SqlDbType.Bit, ParameterDirection.Input, 0, getRoles);
            Parameter permissionsOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@GetPermissions", SqlDbType.Bit, ParameterDirection.Input, 0, getPermissions);
            _logger.Info("Executing database command... Started");
            // FillBDataTable fills the dataset, and the output parameters are read afterwards.
            bool stat = Process_Data.FillBDataTable(oComm, false, table);
            _logger.Info("Executing database command... Done");

            // The procedure's @UserID is written back to the ref userID with 0 as the fallback
            // argument.
            userID = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@UserID"), 0);
            _logger.Trace("Execution result is UserID: {0}", userID);
            // The other ref strings are only overwritten when the returned id is above -1. For
            // example, -1 leaves firstName and the rest as the caller passed them.
            if (userID > -1)
            {
               firstName = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@FirstName"), "");
               lastName = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LastName"), "");
               loginName = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LoginName"), "");
               // The ref password is replaced by whatever the procedure returns in @Password.
               password = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Password"), "");
               email = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Email"), "");
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return table;
      }

      ///_________________________________________________________________________20090518 Creada
      /// <summary>
      /// BS077 Returns list of all users in the system for one user
      /// </summary>
      public System.Data.DataTable UserListGet(int userID)
      {
         // Fills a fresh table with users as seen by the given userID.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(49));
            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // userID is the only parameter; the procedure decides which users that user may
               // see.
               Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
               bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }

         return dtRetVal;
      }


      ///_________________________________________________________________________20090707 Creada
      /// <summary>
      /// BS078 Get table of parameters that can be masked for rendering
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.ParameterMaskListDataTable ParameterMaskListGet()
      {
         // Fills the prepared ParameterMaskList structure with every row the procedure returns.
         RTShared.RTDataSets.dsMiscData.ParameterMaskListDataTable dt = Process_MiscData.BDataTableCreateParameterMaskListStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(69));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            bool stat = Process_Data.FillBDataTable(oComm, false, dt);
         }
         catch (Exception ex)
         {
            throw;
         }
         return dt;
      }

      ///_________________________________________________________________________20090501 Creada
      /// <summary>
      /// BS080 Returns list of jobs for any user #RFCBASE
      /// </summary>
      public System.Data.DataTable JobsListGet(int userID, bool adminMode)
      {
         // Same pattern as ReportsListGet, using procedure index 37.
         System.Data.DataTable retVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(37));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // userID and adminMode are passed to the procedure, which decides which jobs the
               // list contains.
               Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
               Parameter adminModeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@AdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
               bool stat = Process_Data.FillBDataTable(oComm, false, retVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090521 Creada
      /// <summary>
      /// BS082 Save jobe : data only
      /// </summary>
      public int JobDataSave(int jobID, string jobName, string jobDescription, string xmlData, int parent, bool isActive)
      {
         // Returns the saved job id, or 0 on failure.
         int retVal = 0;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(30));
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);
            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // Name and description pass through DisplayToDatabase before being sent, as in
               // ReportDataSave; the XML data goes unchanged.
               Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobName", SqlDbType.VarChar, ParameterDirection.Input, 50, Process_Convert.ToString(Process_Display.DisplayToDatabase(jobName)));
               Parameter parentIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Parent", SqlDbType.Int, ParameterDirection.Input, 0, parent);
               Parameter isActiveIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@IsActive", SqlDbType.Bit, ParameterDirection.Input, 0, isActive);
               Parameter descriptionIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Description", SqlDbType.VarChar, ParameterDirection.Input, 100, Process_Convert.ToString(Process_Display.DisplayToDatabase(jobDescription)));
               Parameter dataIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobData", SqlDbType.Xml, ParameterDirection.Input, 0, xmlData);
               // @JobID is InputOutput; the returned value becomes the result.
               Parameter jobIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobID", SqlDbType.Int, ParameterDirection.InputOutput, 0, jobID);
               object o = Process_Data.ExecuteScalar(oComm);
               // The id is read with 0 as the fallback argument.
               retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@JobID"), 0);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            // Failures are shown and 0 is returned, so callers must read 0 as not saved.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
            retVal = 0;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090525 Creada
      /// <summary>
      /// BS083 Returns data of job 
      /// </summary>
      public bool JobDataGet(int jobID, int userID, ref string jobData, ref DateTime lastModified, ref int permissions, out RTShared.RTDataSets.dsMiscData.ReportDataDataTable dtRet)
      {
         bool retVal = false;
         _logger.Trace("Job ID: {0}", jobID);

         // dtRet is assigned before the try block, so the out parameter is set even when the call
         // fails, as C# requires for every return path.
         dtRet = Process_RTShared.BDataTableCreateReportDataStructure();
         try
         {
            _logger.Info("Executing database command... Started");
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(48));
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // @JobID is InputOutput, and its returned value decides success below.
               Parameter jobIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobID", SqlDbType.Int, ParameterDirection.InputOutput, 0, jobID);
               _logger.Info("Executing database command with JobID=");
               Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
               // Job data, last-modified date and permissions are Output parameters seeded from
               // the caller's ref values.
               Parameter dataOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@JobData", SqlDbType.Xml, ParameterDirection.Output, 0, jobData);
               Parameter lastModifiedOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastModified", SqlDbType.DateTime, ParameterDirection.Output, 0, lastModified);
               Parameter permissionsOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Permissions", SqlDbType.Int, ParameterDirection.Output, 0, permissions);

               // The result set fills dtRet, and the output parameters are read only after the
               // fill.
               bool stat = Process_Data.FillBDataTable(oComm, false, dtRet);
               _logger.Info("Executing database command... Done");
               // The local jobID is replaced by the procedure's value, with 0 as the fallback
               // argument.
               jobID = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@JobID"), 0);
               jobData = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@JobData"), "");
               lastModified = Process_Convert.ToDateTime(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LastModified"), DateTime.MinValue);
               permissions = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Permissions"), 0);
               _logger.Info("Definition: Last modified: ");
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
            // Unlike ReportDataGet, success depends on the returned id. For example, a procedure
            // that leaves @JobID at 0 makes the method return false.
            if (jobID != 0)
            {
               retVal = true;
            }
         }
         catch (Exception ex)
         {
            // On failure the exception is shown and false is returned; dtRet still refers to the
            // table created at the start.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
            retVal = false;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090529 Creada
      /// <summary>
      /// BS084 Set parent id for jub or node in the tree
      /// </summary>
      public bool NodeParentSet(int id, int parentID, bool isJob)
      {
         // Moves a node to a new parent. The id is a value parameter, so the id read back is only
         // used to decide success.
         bool retVal = false;
         _logger.Trace("Node (job or report) ID: {0}", id);
         try
         {
            _logger.Info("Executing database command... Started");
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // Jobs use procedure index 50 and anything else uses 53; isJob is the only thing
               // choosing between them.
               if (isJob)
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(50));
               }
               else
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(53));
               }
               // @ID is InputOutput, so the procedure can signal failure by changing it.
               Parameter nodeIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               Parameter parentIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Parent", SqlDbType.Int, ParameterDirection.Input, 0, parentID);
               object o = Process_Data.ExecuteScalar(oComm);
               _logger.Info("Executing database command... Done");
               id = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0);
               // Success here is any id other than 0. A negative id counts as success, unlike
               // DataTreeNodeSave, which needs an id above 0.
               retVal = (id != 0);
               _logger.Trace("Update id parent was successful: {0}", retVal);

            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }

         }
         catch (Exception ex)
         {
            // Failures are shown and give false.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
            retVal = false;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090518 Creada
      /// <summary>
      /// BS087 Returns datatable of full description of tree structure of connections
      /// </summary>
      public System.Data.DataTable ConnectionListGet()
      {
         System.Data.DataTable retVal = Process_MiscData.BDataTableCreate();
         try
         {
            // Runs the same procedure index 0 with the same fill call as ConnectionsGet.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(0));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            bool stat = Process_Data.FillBDataTable(oComm, false, retVal);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }


      ///_________________________________________________________________________20090508 Creada
      /// <summary>
      /// BS089 Save connection as profile in app database
      /// </summary>
      public bool ConnectionSave(string name, string data, int id)
      {
         // Saves a connection profile; the resulting id is checked but not returned.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(44));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 200, name);
            // Connection data is NVarChar(3000), the size GetSavedConnectionData reads back with.
            Parameter dataIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ConnectionData", SqlDbType.NVarChar, ParameterDirection.Input, 3000, data);
            // @ID is InputOutput; pass an existing id to update that profile.
            Parameter idOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
            object o = Process_Data.ExecuteScalar(oComm);
            // Success requires a returned id above 0. For example, 7 gives true and 0 gives false.
            if (Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"))) > 0)
            {
               retVal = true;
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090510 Creada
      /// <summary>
      /// BS090 Returns dataset with roles for particular user
      /// </summary>
      public RTShared.RTDataSets.dsUser.RolesDataTable UserRolesGet(int userID)
      {
         // Fills the typed Roles table for one user.
         RTShared.RTDataSets.dsUser.RolesDataTable ds = Process_RTShared.BDataTableCreateRolesStructure();
         try
         {
            BDataManager.Command oCom = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oCom, Process_Meta.GetStoredProcedureNameWithResursion(85));
            Process_Comm.SetConnectionForCommand(oCom, this.GetConnectionData());

            Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oCom), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
            // The cache type is set after the parameter, still before the fill.
            Process_Comm.SetCacheType(oCom, Command.Cache.DontControl);
            bool stat = Process_Data.FillBDataTable(oCom, ds);

         }
         catch (Exception ex)
         {
            throw;
         }
         return ds;
      }



      ///_________________________________________________________________________20090511 Creada
      /// <summary>
      /// BS100 Checks SP - to determine that template supports implisit parameters
      /// </summary>
      public bool CheckIfSPExists(string sp, ConnectionData conn)
      {
         // Uses the connection passed in, which may differ from the stored one.
         bool retVal = false;
         try
         {
            // Only Internal connections are queried. Any other connection type returns true
            // without checking, so the template is treated as supporting implicit parameters.
            if (Process_MiscData.GetConnectionType(conn) == BDataManager.SQLConnectionTypes.Internal)
            {
               BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.View, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
               // Looks in sysobjects for a stored procedure (type 'P') owned by uid 1, which SQL
               // Server assigns to dbo. The name is quoted with single quotes doubled, and a null
               // name becomes empty.
               Process_Comm.SetText(oComm, "Select 1 from sysobjects where type ='P' and uid = 1 and name ='" + (sp ?? String.Empty).Replace("'", "''") + "'");
               Process_Comm.SetConnectionForCommand(oComm, conn);
               Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

               // The scalar result is unboxed to int. Any exception, including one from this cast,
               // ends in the empty catch below and gives false.
               int ret = (int)Process_Data.ExecuteScalar(oComm);
               // A value above 0, the 1 that the query selects for a found procedure, means it
               // exists.
               if (Process_Conversion.ToInteger(Process_CheckValue.CheckValue(ret, 0)) > 0)
               {
                  retVal = true;
               }
            }
            else
            {
               retVal = true;
            }

         }
         catch (Exception ex)
         {
         }
         return retVal;
      }

      ///_________________________________________________________________________20090930 Creada
      /// <summary>
      /// BS103 Saves a security template
      /// </summary>
      public bool SecurityTemplateSave(
         string name,
         string xml,
         int type,
         ref int id,
         ref string error)
      {
         // Returns true once the procedure has run. A SqlException fills the ref error and returns
         // false; other exceptions are shown.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(73));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
               Parameter xmlIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Data", SqlDbType.Xml, ParameterDirection.Input, 0, xml);
               Parameter typeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Type", SqlDbType.Int, ParameterDirection.Input, 0, type);
               // @ID is InputOutput: pass an existing id to update, and the procedure's id is
               // written back into the ref id.
               Parameter resultOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               object o = Process_Data.ExecuteScalar(oComm);
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID")));
               // Set only after the id has been read back.
               retVal = true;
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (SqlException sqlEx)
         {
            int count = 0;
            // Appends each SQL error's text to the existing ref error followed by a comma, then
            // removes the last comma. For example, with an empty error and two errors E1 and E2,
            // the text becomes "E1,E2," and then "E1,E2". Text the caller already had stays in
            // front.
            while (count < sqlEx.Errors.Count)
            {
               error = String.Concat(error, Process_Convert.ToString(sqlEx.Errors[count]), ",");
               count++;
            }
            string final = Process_Text.RemoveTrailingChar(ref error, ",");
         }
         catch (Exception ex)
         {
            // Exceptions other than SqlException are shown, and the ref error is left unchanged.
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }

      ///_________________________________________________________________________20090930 Creada
      /// <summary>
      /// BS104 Returns data table with security template
      /// </summary>
      public System.Data.DataTable SecurityTemplatesGet(int type)
      {
         // Fills a plain table with templates of the given type.
         System.Data.DataTable dt = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(74));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            Parameter typeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Type", SqlDbType.Int, ParameterDirection.Input, 0, type);
            // The cache type is set after the parameter, before the fill.
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            bool stat = Process_Data.FillBDataTable(oComm, dt);
         }
         catch (Exception ex)
         {
            throw;
         }
         return dt;
      }




      ///_________________________________________________________________________20100104 Creada
      /// <summary>
      /// BS*** Data from journal
      /// </summary>
      public RTShared.RTDataSets.dsJournalData JournalDataGet(int id, int userID, DateTime dateFrom, DateTime dateTo, int status, int flags, bool showDetails, ref string fileTypes)
      {
         // Fills a typed journal dataset and returns the document file types through the ref
         // fileTypes string.
         RTShared.RTDataSets.dsJournalData retVal = Process_RTShared.BDataSetJournalDataCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.DataSet, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(70));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

               Parameter idIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.Input, 0, id);
               // The date range is sent as DateTime values, together with status, flags and the
               // details flag.
               Parameter dateFromIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@DateFROM", SqlDbType.DateTime, ParameterDirection.Input, 0, dateFrom);
               Parameter dateToIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@DateTO", SqlDbType.DateTime, ParameterDirection.Input, 0, dateTo);
               Parameter statusIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Status", SqlDbType.Int, ParameterDirection.Input, 0, status);
               Parameter flagsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Flags", SqlDbType.Int, ParameterDirection.Input, 0, flags);
               Parameter showDetailsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ShowJournalDetails", SqlDbType.Bit, ParameterDirection.Input, 0, showDetails);
               // The same showDetails value is sent twice, as @ShowJournalDetails and
               // @SchShowJournalDetails.
               Parameter schShowDetailsIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@SchShowJournalDetails", SqlDbType.Bit, ParameterDirection.Input, 0, showDetails);
               // @UserID is declared VarChar(50) and receives the integer userID.
               Parameter userIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.VarChar, ParameterDirection.Input, 50, userID);
               // @xmlDocTypes is an Xml Output seeded with an empty string.
               Parameter xmlTypesOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@xmlDocTypes", SqlDbType.Xml, ParameterDirection.Output, 0, "");
               bool stat = Process_Data.FillBDataTable(oComm, retVal);
               // The file types come from the output parameter after the fill, with "" as the
               // fallback argument.
               fileTypes = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@xmlDocTypes"), "");
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20100212 Creada
      /// <summary>
      /// Returns document file types; uses actual connection when none is given
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.DocumentFileTypesDataTable DocumentFileTypesGet(ConnectionData connection)
      {
         // The prepared table is returned even after a failure, which is shown and not rethrown.
         RTShared.RTDataSets.dsMiscData.DocumentFileTypesDataTable retVal = Process_RTShared.BDataTableCreateDocumentFileTypedStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(72));
               // Without a connection argument the stored connection is used; otherwise the given
               // one.
               if (connection == null)
               {
                  Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               }
               else
               {
                  Process_Comm.SetConnectionForCommand(oComm, connection);
               }
               bool stat = Process_Data.FillBDataTable(oComm, retVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }



      ///_________________________________________________________________________20090606 Creada
      /// <summary>
      /// BS085 Returns datatable of full description of tree structure of rtJobs
      /// </summary>
      public System.Data.DataTable JobTreeGet(string user, bool refresh, bool adminMode)
      {
         // Same shape as ReportTreeGet, using procedure index 71 and a plain table.
         System.Data.DataTable retVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(71));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               Parameter userIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@User", SqlDbType.VarChar, ParameterDirection.Input, 50, user);
               Parameter adminModeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@AdminMode", SqlDbType.Bit, ParameterDirection.Input, 0, adminMode);
               // The refresh flag picks the cache type, as in ReportTreeGet.
               Process_Comm.SetCacheType(oComm, Process_MiscObject.Bool2CommandCache(refresh));
               bool stat = Process_Data.FillBDataTable(oComm, false, retVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090622 Creada
      /// <summary>
      /// BS086 Saves data of node into DB. Both of reports and schedules. 
      /// </summary>
      public bool DataTreeNodeSave(
          int parenID,
          ref int id,
          string name,
          string description,
          bool forReport)
      {
         // Same contract as the activity overload: success needs an id above 0, and the ref id
         // receives the procedure's id.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               // As in the activity overload: 33 for JobsSave, 38 for ReportsSave.
               if (!forReport)
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(33));
               }
               else
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(38));
               }
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // Parameters match the activity overload: @Parent, @TreeNodeName VarChar(50),
               // @Description VarChar(100) and an InputOutput @ID.
               Parameter parentIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Parent", SqlDbType.Int, ParameterDirection.Input, 0, parenID);

               Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@TreeNodeName", SqlDbType.VarChar, ParameterDirection.Input, 50, name);

               Parameter descriptionIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Description", SqlDbType.VarChar, ParameterDirection.Input, 100, description);
               Parameter hierarchyIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);

               object o = Process_Data.ExecuteScalar(oComm);

               // The returned id is copied back with 0 as the fallback argument.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
            // For example, a returned id of 42 gives true and 0 gives false; the ref id holds the
            // returned value either way.
            retVal = id > 0 ? true : false;
         }
         catch (Exception ex)
         {
            throw;
         }

         return retVal;

      }

      /// <summary>
      /// Set status of node of reports or jobs
      /// </summary>
      public bool DataTreeNodeStatusSet(ref int id, bool status, bool forReport)
      {
         // Bool form of the status setter. It covers only jobs and reports; DataDefinition is
         // reachable only through the activity overload.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               // As in the activity overload: 34 for JobsSave, 39 for ReportsSave.
               if (!forReport)
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(34));
               }
               else
               {
                  Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(39));
               }
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               Parameter hierarchyIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               // The status goes as a Bit, and @ID comes back through the ref id below.
               Parameter statusIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Status", SqlDbType.Bit, ParameterDirection.Input, 0, status);
               object o = Process_Data.ExecuteScalar(oComm);
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0));
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
            // Success requires the returned id to be above 0.
            retVal = id > 0 ? true : false;
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090624 Creada
      /// <summary>
      /// BS092 Returns list of parameter types
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.DescriptionListDataTable ParameterTypesListGet(bool showHidden, bool showComplex)
      {
         // The prepared description-list table is returned even after a failure, which is shown
         // and not rethrown.
         RTShared.RTDataSets.dsMiscData.DescriptionListDataTable dtRetVal = Process_MiscData.BDataTableCreateDescriptionListStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(68));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // Two Bit inputs control which parameter types the procedure includes.
               Parameter showHiddenIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ShowHidden", SqlDbType.Bit, ParameterDirection.Input, 0, showHidden);
               Parameter showComplexIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ShowComplex", SqlDbType.Bit, ParameterDirection.Input, 0, showComplex);
               bool stat = Process_Data.FillBDataTable(oComm, dtRetVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return dtRetVal;
      }

      ///_________________________________________________________________________18.09.2012 Creada RS1071
      /// <summary>
      /// Saves a role
      /// </summary>
      public bool RoleSave(
         int roleID,
         string name,
         string permissionsXML
        )
      {
         // Returns true when the procedure leaves @RoleID at 0 or above.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(83));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // @RoleID is InputOutput; an existing id selects the role to update.
               Parameter roleIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@RoleID", SqlDbType.Int, ParameterDirection.InputOutput, 0, roleID);
               Parameter nameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 50, name);
               // Permissions are Xml with size -1, so the XML is not held to a fixed width by this
               // call.
               Parameter xmlSecurityParameterIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Permissions", SqlDbType.Xml, ParameterDirection.Input, -1, permissionsXML);
               // A ReturnValue parameter is registered alongside the others.
               Parameter outReturnValue = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ReturnValue", SqlDbType.Int, ParameterDirection.ReturnValue, 0, 0);
               object o = Process_Data.ExecuteScalar(oComm);

               // Same threshold as RoleDelete: with -1 as the fallback argument, any value from 0
               // upward is success.
               if (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@RoleID"), -1) > -1)
               {
                  retVal = true;
               }
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090626 Creada
      /// <summary>
      /// BS094 Returns all data for one role
      /// </summary>
      public System.Data.DataTable RoleListGet(int roleID)
      {
         // Fills a plain table for the given role id.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(75));
            try
            {
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               Parameter roleIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@RoleID", SqlDbType.Int, ParameterDirection.Input, 0, roleID);
               bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }

         return dtRetVal;
      }

      ///_________________________________________________________________________20090626 Creada
      /// <summary>
      /// BS095 Returns name and permissions of one role
      /// </summary>
      public bool RoleGet(int roleID, ref string name, ref RTShared.RTDataSets.dsMiscData.RolePermissionsDataTable permissionTable)
      {
         // Returns the role's name through the ref argument and fills the given permissions table,
         // creating one if the caller passed null.
         bool retVal = false;
         try
         {
            // A null table is replaced by a new one and passed back through the ref parameter, so
            // callers can either supply their own table or receive one.
            if (permissionTable == null)
            {
               permissionTable = Process_MiscData.BDataTableCreateRolePermissionsStructure();
            }
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(76));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               Parameter roleIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@RoleID", SqlDbType.Int, ParameterDirection.InputOutput, 0, roleID);
               // @Name is Output only, seeded with an empty string.
               Parameter nameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Output, 50, "");

               // Permission rows fill the table before the output parameters are read.
               bool stat = Process_Data.FillBDataTable(oComm, false, permissionTable);

               name = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Name"), "");
               // Success uses 0 as the fallback argument and a threshold of -1. For example, -1
               // gives false, while 0 or 9 give true.
               retVal = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@RoleID"), 0) > -1 ? true : false;
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            // On failure the exception is shown and false is returned; permissionTable may already
            // have been created.
            retVal = false;
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }

      ///_________________________________________________________________________20100708 Creada
      /// <summary>
      /// BS096 Returns all permissions from report for all user roles
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.RoleReportPermissionsDataTable ReportPermissionsGet(int reportID)
      {
         // Fills a typed table of role permissions for one report.
         RTShared.RTDataSets.dsMiscData.RoleReportPermissionsDataTable dt = Process_MiscData.BDataTableCreateRoleReportPermissionsStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(77));
               // The parameter is added before the connection is attached; both are in place
               // before the fill.
               Parameter reportIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ReportID", SqlDbType.Int, ParameterDirection.Input, 0, reportID);
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               bool stat = Process_Data.FillBDataTable(oComm, false, dt);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return dt;
      }





      ///_________________________________________________________________________20090706 Creada
      /// <summary>
      /// BS101 Returns all values in the tag table for one particular parameter type
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.TagDataTable TagListGet(FilterComponents.ParameterTypes type, bool showEmpty)
      {
         // The prepared tag table is returned even after a failure, which is shown and not
         // rethrown.
         RTShared.RTDataSets.dsMiscData.TagDataTable dt = Process_MiscData.BDataTableCreate_TagStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(61));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
               // The parameter type enum is converted through Process_Conversion.ToInteger before
               // being sent as an Int.
               Parameter typeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Type", SqlDbType.Int, ParameterDirection.Input, 0, Process_Conversion.ToInteger(type));
               Parameter showEmptyIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ShowEmpty", SqlDbType.Bit, ParameterDirection.Input, 0, showEmpty);
               bool stat = Process_Data.FillBDataTable(oComm, dt);
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (Exception ex)
         {
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return dt;
      }


      ///_________________________________________________________________________20090706 Creada
      /// <summary>
      /// BS102 Returns all values in the tag table
      /// </summary>
      public System.Data.DataTable TagAllDataListGet()
      {
         // Fills a plain table with every tag row; the query takes no parameters.
         System.Data.DataTable dtRetVal = Process_MiscData.BDataTableCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(78));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Process_Comm.SetCacheType(oComm, Command.Cache.DontControl);

            bool stat = Process_Data.FillBDataTable(oComm, false, dtRetVal);
         }
         catch (Exception ex)
         {
            throw;
         }
         return dtRetVal;
      }

      ///_________________________________________________________________________20090706 Creada
      /// <summary>
      /// BS105 Save a tag item into tag table
      /// </summary>
      public bool TagSave(string name, int type, ref int id, ref string error)
      {
         // Mirrors SecurityTemplateSave: true once the procedure has run, SQL errors collected
         // into the ref error, other errors shown.
         bool retVal = false;
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Else, BDataManager.SQLConnectionTypes.Internal);
            try
            {
               Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(80));
               Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

               // The tag name allows 200 characters.
               Parameter nameIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Input, 200, name);
               Parameter typeIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Type", SqlDbType.Int, ParameterDirection.Input, 0, type);
               Parameter idOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, id);
               object o = Process_Data.ExecuteScalar(oComm);
               // The id the procedure returns is copied into the ref id.
               id = Process_Conversion.ToInteger(Process_CheckValue.CheckValue(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID")));
               retVal = true;
            }
            finally
            {
               if (oComm != null)
                  oComm.Dispose();
            }
         }
         catch (SqlException sqlEx)
         {
            int count = 0;
            // Appends each SQL error's text with a comma to the existing error and then drops the
            // final comma, as in SecurityTemplateSave.
            while (count < sqlEx.Errors.Count)
            {
               error = String.Concat(error, Process_Convert.ToString(sqlEx.Errors[count]), ",");
               count++;
            }
            string final = Process_Text.RemoveTrailingChar(ref error, ",");
         }
         catch (Exception ex)
         {
            Global.ShowException(ex, ZalriLor.ErrorTypes.Error);
         }
         return retVal;
      }



      ///_________________________________________________________________________20090704 Creada
      /// <summary>
      /// BS114 Returns Filters, Lists parameters and other information from soruce report or job
      /// </summary>
      public RTShared.RTDataSets.dsParameterTemplateData ParameterTemplateDataGet(
         int templateID,
         ref string name,
         ref string data,
         ref DateTime lastModifiedDate,
         ref int lastModifiedByID,
         ref int flags)
      {
         // Fills a typed dataset with the template's details and returns its scalar fields through
         // the ref arguments.
         RTShared.RTDataSets.dsParameterTemplateData retVal = Process_RTShared.BDataSetParameterTemplateDataCreate();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.DataSet, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(79));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            // A templateID of 0 is sent as a null @ID; any other value is sent as is.
            if (templateID == 0)
            {
               Parameter templateIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.Input, 0, null);
            }
            else
            {
               Parameter templateIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.Input, 0, templateID);
            }
            // Name, data, modified date, modifier and flags are Output parameters with neutral
            // seeds.
            Parameter templateNameOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Name", SqlDbType.VarChar, ParameterDirection.Output, 50, "");
            Parameter templateDataOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Data", SqlDbType.Xml, ParameterDirection.Output, 0, "");
            Parameter lastModifiedDateOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastModified", SqlDbType.DateTime, ParameterDirection.Output, 0, null);
            Parameter lastModifiedByOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@LastModifiedByID", SqlDbType.Int, ParameterDirection.Output, 0, 0);
            Parameter flagsOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@Flags", SqlDbType.Int, ParameterDirection.Output, 0, 0);
            // The result sets fill the dataset first; the output parameters are read after that.
            bool stat = Process_Data.FillBDataTable(oComm, retVal);

            name = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Name"), "");
            data = Process_Convert.ToString(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Data"), "");
            // Each output is converted with its own fallback argument: "" for text,
            // DateTime.MinValue for the date and 0 for the ints.
            lastModifiedDate = Process_Convert.ToDateTime(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LastModified"), DateTime.MinValue);
            lastModifiedByID = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@LastModifiedByID"), 0);
            flags = Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@Flags"), 0);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090707 Creada
      /// <summary>
      /// BS107 Get list of template names
      /// </summary>
      public RTShared.RTDataSets.dsMiscData.ParameterTemplatesListDataTable ParameterTemplateListGet(
         int userID, 
         ZalriLor.TriStateBoolean isActive, 
         ZalriLor.TriStateBoolean isPublic, 
         int ownerID, 
         RTShared.ParametersOwnerTypeList ownerTypeID, 
         bool forEdit,
         bool showEmptyItem)
      {
         // Fills a typed list of templates according to the filters.
         RTShared.RTDataSets.dsMiscData.ParameterTemplatesListDataTable dt = Process_RTShared.BDataTableCreateParameterTemplatesListStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(62));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
            // The TriStateBoolean filters are cast to int and sent as TinyInt, so each of the
            // three states travels as its underlying number.
            Parameter isActiveIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@IsActive", SqlDbType.TinyInt, ParameterDirection.Input, 0, (int)isActive);
            Parameter isPublicIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@IsPublic", SqlDbType.TinyInt, ParameterDirection.Input, 0, (int)isPublic);
            Parameter forEditIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ForEdit", SqlDbType.Bit, ParameterDirection.Input, 0, forEdit);
            Parameter ownerIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerID", SqlDbType.Int, ParameterDirection.Input, 0, ownerID);
            // The owner type enum is cast to int for the Int parameter.
            Parameter ownerTypeIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerTypeID", SqlDbType.Int, ParameterDirection.Input, 0, (int)ownerTypeID);
            Parameter showEmptyItemIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ShowEmpty", SqlDbType.Bit, ParameterDirection.Input, 0, showEmptyItem);
            bool stat = Process_Data.FillBDataTable(oComm, dt);
         }
         catch (Exception ex)
         {
            throw;
         }
         return dt;
      }

      ///_________________________________________________________________________20090728 Creada
      /// <summary>
      /// BS*** Get last used parameters
      /// </summary>
      public Col.BListCollection LastJournalRecordParametersGet(
         int userID,
         int ownerID,
         RTShared.ParametersOwnerTypeList ownerTypeID)
      {
         // Builds a collection holding one value per parameter from the journal's last recorded
         // parameter rows.
         Col.BListCollection retVal = Process_CollectionsD.BListCollectionCreate();
         RTShared.RTDataSets.dsMiscData.ParameterDetailValuesDataTable dtJournalRecords = Process_RTShared.BDataTableCreateParameterDetailValuesStructure();
         try
         {
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Table, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(84));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());
            Parameter userIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@UserID", SqlDbType.Int, ParameterDirection.Input, 0, userID);
            Parameter ownerIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerID", SqlDbType.Int, ParameterDirection.Input, 0, ownerID);
            Parameter ownerTypeIDIn = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@OwnerTypeID", SqlDbType.Int, ParameterDirection.Input, 0, (int)ownerTypeID);

            // Rows fill a typed ParameterDetailValues table that is walked below.
            bool stat = Process_Data.FillBDataTable(oComm, dtJournalRecords);

            if (dtJournalRecords != null)
            {
               if (Process_Table.GetRowsFromTable(dtJournalRecords) != null)
               {
                  // Rows are visited by index, and the row count is taken again on each pass.
                  for (int cntRow = 0; cntRow < Process_Rows.GetNumberOfRows(Process_Table.GetRowsFromTable(dtJournalRecords)); cntRow++)
                  {
                     // The row is cast with as. A row of any other type gives null, and the
                     // dt.Name read below then throws, which the outer catch rethrows.
                     RTShared.RTDataSets.dsMiscData.ParameterDetailValuesRow dt = Process_Rows.GetRowFromTable(Process_Table.GetRowsFromTable(dtJournalRecords), cntRow) as RTShared.RTDataSets.dsMiscData.ParameterDetailValuesRow;
                     // The collection key comes from the parameter name through ToParameterKey.
                     string id = Process_Text.ToParameterKey(dt.Name);
                     // Only the first row with a given key is kept. For example, if rows 0 and 3
                     // both map to the same key, row 3 is skipped, so the procedure's row order
                     // decides which value wins.
                     if (!Process_Collection.BListCollectionItemFind(retVal, id))
                     {
                        // The parameter type picks the value column: Text, Button, List,
                        // MultipleList and CooserTree each read their own field. Any other type
                        // adds no item, so a later row with the same key and a handled type can
                        // still be added.
                        switch ((FilterComponents.ParameterTypes)dt.ParameterType)
                        {
                           case FilterComponents.ParameterTypes.Text:
                              {
                                 // The row index is passed as text, then the value converted by
                                 // ParameterValueVariantToString for this type, then the key.
                                 Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, cntRow.ToString(), Process_MiscData.ParameterValueVariantToString(dt.TextValue, (FilterComponents.ParameterTypes)dt.ParameterType), id);
                                 break;
                              }
                           case FilterComponents.ParameterTypes.Button:
                              {
                                 Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, cntRow.ToString(), Process_MiscData.ParameterValueVariantToString(dt.ButtonValue, (FilterComponents.ParameterTypes)dt.ParameterType), id);
                                 break;
                              }
                           case FilterComponents.ParameterTypes.List:
                              {
                                 Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, cntRow.ToString(), Process_MiscData.ParameterValueVariantToString(dt.ListValue, (FilterComponents.ParameterTypes)dt.ParameterType), id);
                                 break;
                              }
                           case FilterComponents.ParameterTypes.MultipleList:
                              {
                                 Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, cntRow.ToString(), Process_MiscData.ParameterValueVariantToString(dt.MultipleListValue, (FilterComponents.ParameterTypes)dt.ParameterType), id);
                                 break;
                              }
                           case FilterComponents.ParameterTypes.CooserTree:
                              {
                                 Col.BListItem item = Process_CollectionsD.BListItemCreate(retVal, cntRow.ToString(), Process_MiscData.ParameterValueVariantToString(dt.TreeValue, (FilterComponents.ParameterTypes)dt.ParameterType), id);
                                 break;
                              }
                           default:
                              break;
                        }
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }

      ///_________________________________________________________________________20090710 Creada
      /// <summary>
      /// BS108 Deletes a template from database
      /// </summary>
      public bool ParameterTemplateDelete(int templateID)
      {
         bool retVal = false;
         try
         {
            // Deletes a parameter template; the id left by the procedure decides the result.
            BDataManager.Command oComm = Process_Data.CreateCommand(BDataManager.Command.CommandTypes.StoredProcedure, BDataDrawer.DataType.Scalar, BDataManager.SQLConnectionTypes.Internal);
            Process_Comm.SetText(oComm, Process_Meta.GetStoredProcedureNameWithResursion(81));
            Process_Comm.SetConnectionForCommand(oComm, this.GetConnectionData());

            Parameter templateIDOut = Process_Param.CreateParameter(Process_Comm.GetParameterCollection(oComm), "@ID", SqlDbType.Int, ParameterDirection.InputOutput, 0, templateID);

            object o = Process_Data.ExecuteScalar(oComm);

            // True when the returned @ID converts to more than 0, with 0 as the fallback argument.
            // For example, 11 gives true and 0 gives false.
            retVal = (Process_Conversion.ToInteger(Process_Param.GetParameterValue(Process_Comm.GetParameterCollection(oComm), "@ID"), 0) > 0);
         }
         catch (Exception ex)
         {
            throw;
         }
         return retVal;
      }




   }
}
