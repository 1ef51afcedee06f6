using System;
using System.Data;
using System.Globalization;

using BDataManager;

namespace BSQL
{
   /// <summary>
   /// Creates and runs the BDataManager commands of DB.
   /// </summary>
   internal static class Process_Data
   {
      public static Command CreateCommand(Command.CommandTypes type, BDataDrawer.DataType returns, SQLConnectionTypes sqlType)
      {
         return new Command(type, returns, sqlType);
      }

      /// <summary>
      /// Runs the command for the result its Returns names: the first value for Scalar, null for
      /// a command with no result set. Output parameters of a stored procedure are read back into
      /// its parameters. Errors are passed on.
      /// </summary>
      public static object ExecuteScalar(Command command)
      {
         return command.Execute();
      }

      /// <summary>
      /// Fills the table or data set through Command.Execute, which reports an error instead of
      /// passing it on and then returns false.
      /// </summary>
      public static bool FillBDataTable(Command command, bool getResultColumns, object data)
      {
         return command.Execute(getResultColumns, data);
      }

      /// <summary>
      /// Fills the table or data set through Command.Fill. Errors are passed on.
      /// </summary>
      public static bool FillBDataTable(Command command, object data)
      {
         return command.Fill(data, "");
      }
   }

   /// <summary>
   /// Sets up a command before it runs.
   /// </summary>
   internal static class Process_Comm
   {
      public static void SetText(Command command, string text)
      {
         command.CommandText = text;
      }

      public static void SetConnectionForCommand(Command command, ConnectionData connection)
      {
         command.Connection = connection;
      }

      public static void SetCacheType(Command command, Command.Cache cache)
      {
         command.CacheAction = cache;
      }

      public static Parameters GetParameterCollection(Command command)
      {
         return command.Parameters;
      }
   }

   /// <summary>
   /// Adds parameters to a command's collection and reads their values back.
   /// </summary>
   internal static class Process_Param
   {
      public static Parameter CreateParameter(Parameters parameters, string name, SqlDbType type, ParameterDirection direction, int size, object value)
      {
         return parameters.Add(name, type, direction, size, value);
      }

      /// <summary>
      /// The value of the named parameter; a null value reads as DBNull.
      /// </summary>
      public static object GetParameterValue(Parameters parameters, string name)
      {
         return parameters[name].Value;
      }
   }

   /// <summary>
   /// Names of the stored procedures, tables and views of the program's database. They are hidden
   /// strings: nothing is decoded here, the number comes back as text.
   /// </summary>
   internal static class Process_Meta
   {
      public static string GetStoredProcedureNameWithResursion(int id)
      {
         return id.ToString(CultureInfo.InvariantCulture);
      }

      public static string GetMetaStructureNameWithRecursion(int id)
      {
         return id.ToString(CultureInfo.InvariantCulture);
      }
   }
}
