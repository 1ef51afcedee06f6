using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;
using BDataDrawer;
using BDataManager;
using Col;
using ZalriLor;

namespace Holders
{
    // The call holders of BSQLCE.Command (Command.cs): each method stands for one member call the
    // command makes on the store's connection and command, on its own parameters and columns, and
    // on the result cache; the instance comes first, then the arguments of the call.

    public static class ParameterDirectionCall
    {
        public static ParameterDirection GetDirection(BDataManager.Parameter parameter) { return parameter.Direction; }
    }

    public static class CollectionCountCall
    {
        public static int GetCount(ICollection items) { return items.Count; }
    }

    public static class TrimCall
    {
        public static string Trim(string text, char start, char end) { return text.Trim(start, end); }
    }

    public static class ParameterProcessingRequestCall
    {
        public static void Invoke(FilterComponents.Parameter.ParameterProcessingRequestEventHandler handler, FilterComponents.Parameter parameter, FilterComponents.Parameter.ParameterProcessingEventArgs args) { handler(parameter, args); }
    }

    public static class ExecuteNonQueryCall
    {
        public static int ExecuteNonQuery(SqlCeCommand cmd) { return cmd.ExecuteNonQuery(); }
    }

    public static class ExecuteReaderCall { public static object ExecuteReader(SqlCeCommand cmd) { return cmd.ExecuteReader(); } }
    public static class MatchValueCall { public static string GetValue(Match match) { return match.Value; } }
    public static class SetProcessingTypeCall { public static void SetProcessingType(FilterComponents.Parameter.ParameterProcessingEventArgs args, FilterComponents.Parameter.ParameterProcessingEventArgs.ParameterProcessinTypes type) { args.ParameterProcessinType = type; } }
    public static class FillTableCall { public static int Fill(SqlCeDataAdapter adapter, DataTable table) { return adapter.Fill(table); } }
    public static class MatchAtCall { public static Match GetMatch(MatchCollection matches, int index) { return matches[index]; } }
    public static class CommandTypeCall
    {
        public static BSQLCE.Command.CommandTypes GetCommandType(BSQLCE.Command command) { return command.Type; }
    }
    public static class NewProcessingEventArgsCall { public static FilterComponents.Parameter.ParameterProcessingEventArgs Create() { return new FilterComponents.Parameter.ParameterProcessingEventArgs(); } }
    public static class NewDataAdapterCall { public static SqlCeDataAdapter Create(SqlCeCommand cmd) { return new SqlCeDataAdapter(cmd); } }
    public static class ParserMatchesCall { public static MatchCollection GetMatches(SQLParameterParser parser) { return parser.Matches; } }
    public static class ConnectionTypeCall { public static SQLConnectionTypes GetConnectionType(ConnectionData connection) { return connection.Type; } }
    public static class ListAddCall { public static int Add(IList list, object value) { return list.Add(value); } }
    public static class MatchCountCall { public static int GetCount(MatchCollection matches) { return matches.Count; } }
    public static class DisposeIfSetCall { public static void Dispose(System.ComponentModel.MarshalByValueComponent data) { if (data != null) data.Dispose(); } }
    public static class SameValueCall { public static object GetValue(object value) { return value; } }
    public static class FillSetCall { public static int Fill(SqlCeDataAdapter adapter, DataSet set) { return adapter.Fill(set); } }
    public static class NewParameterParserCall { public static SQLParameterParser Create(string sql, SQLConnectionTypes type) { return new SQLParameterParser(sql, type); } }
    public static class ColumnsAddCall { public static void Add(ColumnsCollection columns, ColumnData column) { columns.Add(column); } }
    public static class DefaultValueCall { public static object GetDefaultValue(FilterComponents.Parameter parameter) { return parameter.DefaultValue; } }
    public static class TableMappingsAddCall { public static DataTableMapping Add(DataTableMappingCollection mappings, string sourceTable, string dataSetTable) { return mappings.Add(sourceTable, dataSetTable); } }
    public static class ToLowerInvariantCall { public static string ToLowerInvariant(string name) { return name == null ? null : name.ToLowerInvariant(); } }
    public static class NewColumnDataCall { public static ColumnData Create(string name, Type type, string parent) { return new ColumnData(name, type, parent); } }
    public static class ToDateCall { public static object ToDate(object value) { return ZalriLor.Functions.ToDate(value); } }
    public static class TableAtCall { public static DataTable GetTable(DataTableCollection tables, int index) { return tables[index]; } }
    public static class SqlParametersAddCall { public static SqlCeParameter Add(SqlCeParameterCollection parameters, SqlCeParameter parameter) { return parameters.Add(parameter); } }
    public static class SetTransactionCall { public static void SetTransaction(SqlCeCommand cmd, SqlCeTransaction transaction) { cmd.Transaction = transaction; } }
    public static class ToInt64Call { public static long ToInt64(string value) { return Convert.ToInt64(value); } }
    public static class TableColumnsCall { public static DataColumnCollection GetColumns(DataTable table) { return table.Columns; } }
    public static class SQLTransactionCall { public static DbTransaction GetSQLTransaction(BSQLCE.Command command) { return command.SQLTransaction; } }
    public static class ToInt32Call { public static int ToInt32(string value) { return Convert.ToInt32(value); } }
    public static class SetUseParentInKeyCall { public static void SetUseParentInKey(ColumnsCollection columns, bool useParentInKey) { columns.UseParentInKey = useParentInKey; } }
    public static class GetDataTableFieldsCall { public static void GetDataTableFields(BSQLCE.Command command, DataTable table, bool executeIfNecessary, bool excludeRTagColumns) { command.GetDataTableFields(table, executeIfNecessary, excludeRTagColumns); } }
    public static class SetConnectionCall { public static void SetConnection(SqlCeCommand cmd, SqlCeConnection connection) { cmd.Connection = connection; } }
    public static class ToInt16Call { public static short ToInt16(string value) { return Convert.ToInt16(value); } }
    public static class NewColumnsCollectionCall { public static ColumnsCollection Create() { return new ColumnsCollection(); } }
    public static class ConcatThreeCall { public static string Concat(string first, string second, string third) { return string.Concat(first, second, third); } }
    public static class AddWithValueCall { public static SqlCeParameter AddWithValue(SqlCeParameterCollection parameters, string name, object value) { return parameters.AddWithValue(name, value); } }
    public static class ParameterDBTypeCall { public static DbType GetDBType(BDataManager.Parameter parameter) { return parameter.DBType; } }
    public static class ConnectionStringCall { public static string GetConnectionString(ConnectionData connection) { return connection.ConnectionString; } }
    public static class ListItemValueCall { public static object GetValue(BListItem item) { return item.Value; } }
    public static class CacheAddItemCall { public static bool AddItem(BDataDrawer.Data cache, object data, string key, DataType type) { return cache.AddItem(data, key, type); } }
    public static class StringsDifferCall { public static bool Differ(string first, string second) { return first != second; } }
    public static class CommandConnectionCall { public static ConnectionData GetConnection(BSQLCE.Command command) { return command.Connection; } }
    public static class ListItemTextCall { public static string GetText(BListItem item) { return item.Text; } }
    public static class CacheInstanceCall { public static BDataDrawer.Data GetInstance(int timeout) { return BDataDrawer.Data.GetInstance(timeout); } }
    public static class DataSetTablesCall { public static DataTableCollection GetTables(DataSet set) { return set.Tables; } }
    public static class FormatThreeCall { public static string Format(string format, object first, object second, object third) { return string.Format(format, first, second, third); } }
    public static class SqlParametersCall { public static SqlCeParameterCollection GetParameters(SqlCeCommand cmd) { return cmd.Parameters; } }
    public static class CommandIdentifierCall { public static string GetIdentifier(BSQLCE.Command command) { return BSQLCE.Command.GetIdentifier(command); } }
    public static class TablesCountCall { public static int GetCount(DataTableCollection tables) { return tables.Count; } }
    public static class SqlParametersContainsCall { public static bool Contains(SqlCeParameterCollection parameters, string name) { return parameters.Contains(name); } }
    public static class ArrayContainsCall { public static bool Contains(object value, object[] values) { return Array.IndexOf(values, value) > -1; } }
    public static class CommandReturnsCall { public static DataType GetReturns(BSQLCE.Command command) { return command.Returns; } }
    public static class ParameterValueOrDefaultCall { public static object GetValueOrDefault(BDataManager.Parameter parameter, string defaultValue) { return parameter.Value ?? defaultValue; } }
    public static class CacheActionCall { public static BDataManager.Command.Cache GetCacheAction(BSQLCE.Command command) { return command.CacheAction; } }
    public static class ConcatObjectsCall { public static string Concat(object first, object second) { return string.Concat(first, second); } }
    public static class StringsEqualCall { public static bool Equal(string first, string second) { return first == second; } }
    public static class DataItemCall { public static object GetData(DataItem item) { return item.Data; } }
    public static class ClearIfListCall { public static void Clear(ICollection items) { if (items is IList) ((IList)items).Clear(); } }
    public static class ParameterValueCall { public static object GetValue(BDataManager.Parameter parameter) { return parameter.Value; } }
    public static class ConvertToStringCall { public static string ConvertToString(object value) { return Convert.ToString(value); } }
    public static class ReplaceAtCall { public static void ReplaceAt(ref string text, int index, int length, string value, string prefix, string suffix) { ReplaceHelper.ReplaceAt(ref text, index, length, value, prefix, suffix); } }
    public static class CacheItemCall { public static DataItem GetItem(BDataDrawer.Data cache, string key, DataType type) { return cache[key, type]; } }
    public static class CommandParametersCall
    {
        public static BDataManager.Parameters GetParameters(BSQLCE.Command command) { return command.Parameters; }
    }
    public static class ValueOrDefaultCall { public static object GetValueOrDefault(object value, object defaultValue) { return value ?? defaultValue; } }
    public static class MatchLengthCall { public static int GetLength(Match match) { return match.Length; } }
    public static class CommandTextCall
    {
        public static string GetCommandText(BSQLCE.Command command) { return command.CommandText; }
    }
    public static class CommandCloneCall { public static BSQLCE.Command Clone(BSQLCE.Command command) { return command.Clone(); } }
    public static class SQLConnectionCall { public static DbConnection GetSQLConnection(BSQLCE.Command command) { return command.SQLConnection; } }
    public static class MatchIndexCall { public static int GetIndex(Match match) { return match.Index; } }
    public static class RemoveLastSeparatorCall { public static string RemoveLastSeparator(ref string text, string separator, bool ignoreCase) { return Utils.RemoveLastSeparator(ref text, separator, ignoreCase); } }
    public static class ConnectionDisposeCall { public static void Dispose(SqlCeConnection connection) { connection.Dispose(); } }
    public static class SqlParametersInsertCall { public static void Insert(SqlCeParameterCollection parameters, int index, SqlCeParameter parameter) { parameters.Insert(index, parameter); } }
    public static class SetParameterValueCall { public static void SetValue(BDataManager.Parameter parameter, object value) { parameter.Value = value; } }
    public static class ConnectionCloseCall { public static void Close(SqlCeConnection connection) { connection.Close(); } }
    public static class SqlCeParameterCall { public static SqlCeParameter GetSqlCeParameter(BDataManager.Parameter parameter) { return BSQLCE.Extensions.GetParameter_SQLCE(parameter); } }
    public static class ListItemAtCall { public static object GetItem(IList list, int index) { return list[index]; } }
    public static class DisposeCall { public static void Dispose(IDisposable item) { item.Dispose(); } }
    public static class SetParameterNameCall { public static void SetName(BDataManager.Parameter parameter, string name) { parameter.Name = name; } }
    public static class ConcatCall { public static string Concat(string first, string second) { return string.Concat(first, second); } }
    public static class ParameterValuesCall { public static IList GetValues(FilterComponents.Parameter parameter) { return parameter.Values; } }
    public static class ExecuteScalarCall { public static object ExecuteScalar(SqlCeCommand cmd) { return cmd.ExecuteScalar(); } }
    public static class GuidToStringCall { public static string GuidToString(ref Guid uid, string format) { return uid.ToString(format); } }
    public static class FormatCall { public static string Format(string format, object value) { return string.Format(format, value); } }
    public static class ParameterByNameCall { public static BDataManager.Parameter GetParameter(BDataManager.Parameters parameters, string name) { return parameters[name]; } }
    public static class SetCommandTextCall { public static void SetCommandText(SqlCeCommand cmd, string text) { cmd.CommandText = text; } }
    public static class NewGuidCall { public static Guid NewGuid() { return Guid.NewGuid(); } }
    public static class ParameterNameCall { public static string GetName(BDataManager.Parameter parameter) { return parameter.Name; } }
    public static class FilterParameterNameCall { public static string GetName(FilterComponents.Parameter parameter) { return parameter.Name; } }
    public static class IsNullOrEmptyCall { public static bool IsNullOrEmpty(string text) { return string.IsNullOrEmpty(text); } }
    public static class ParameterCloneCall { public static object Clone(BDataManager.Parameter parameter) { return parameter.Clone(); } }
    public static class TableNameCall { public static string GetTableName(DataTable table) { return table.TableName; } }
    public static class TableMappingsCall { public static DataTableMappingCollection GetTableMappings(SqlCeDataAdapter adapter) { return adapter.TableMappings; } }
    public static class ParametersCountCall { public static int GetCount(BDataManager.Parameters parameters) { return parameters.Count; } }
    public static class ColumnDataTypeCall { public static Type GetDataType(DataColumn column) { return column.DataType; } }
    public static class DefaultValuesCall { public static IList GetDefaultValues(FilterComponents.Parameter parameter) { return parameter.DefaultValues; } }
    public static class IntToStringCall { public static string IntToString(ref int value) { return value.ToString(); } }
    public static class SetCommandTypeCall { public static void SetCommandType(SqlCeCommand cmd, CommandType type) { cmd.CommandType = type; } }
    public static class ColumnNameCall { public static string GetColumnName(DataColumn column) { return column.ColumnName; } }
    public static class SimpleTypeCall { public static SimpleTypes GetSimpleType(FilterComponents.Parameter parameter) { return ZalriLor.Functions.TypeToSimpleType(parameter.DataType); } }
    public static class SetCommandTimeoutCall { public static void SetCommandTimeout(SqlCeCommand cmd, int timeout) { cmd.CommandTimeout = timeout; } }
    public static class StringCompareCall { public static int Compare(string first, string second, bool ignoreCase) { return string.Compare(first, second, ignoreCase); } }
    public static class ListClearCall { public static void Clear(IList list) { list.Clear(); } }
    public static class ConnectionOpenCall { public static void Open(SqlCeConnection connection) { connection.Open(); } }
    public static class NewSqlCeCommandCall { public static SqlCeCommand Create() { return new SqlCeCommand(); } }
    public static class ValueSourceCall { public static FilterComponents.Parameter.ValueSourceTypes GetValueSource(FilterComponents.Parameter parameter) { return parameter.ValueSource; } }
    public static class ConnectionStateCall { public static ConnectionState GetState(SqlCeConnection connection) { return connection.State; } }
    public static class NewSqlCeConnectionCall { public static SqlCeConnection Create(string connectionString) { return new SqlCeConnection(connectionString); } }
}
