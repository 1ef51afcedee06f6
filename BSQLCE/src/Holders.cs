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

    public static class SequenceHelper
    {
        public static ParameterDirection yy(BDataManager.Parameter parameter) { return parameter.Direction; }
    }

    public static class CounterHelper
    {
        public static int za(ICollection items) { return items.Count; }
    }

    public static class BufferHelper
    {
        public static string ze(string text, char start, char end) { return text.Trim(start, end); }
    }

    public static class CacheHelper
    {
        public static void aaa(FilterComponents.Parameter.ParameterProcessingRequestEventHandler handler, FilterComponents.Parameter parameter, FilterComponents.Parameter.ParameterProcessingEventArgs args) { handler(parameter, args); }
    }

    public static class StreamHelper
    {
        public static int zc(SqlCeCommand cmd) { return cmd.ExecuteNonQuery(); }
    }

    public static class SingletonHolder1 { public static object aac(SqlCeCommand cmd) { return cmd.ExecuteReader(); } }
    public static class SingletonHolder2 { public static string aae(Match match) { return match.Value; } }
    public static class SingletonHolder13 { public static void aba(FilterComponents.Parameter.ParameterProcessingEventArgs args, FilterComponents.Parameter.ParameterProcessingEventArgs.ParameterProcessinTypes type) { args.ParameterProcessinType = type; } }
    public static class SingletonHolder14 { public static int abc(SqlCeDataAdapter adapter, DataTable table) { return adapter.Fill(table); } }
    public static class SingletonHolder15 { public static Match abe(MatchCollection matches, int index) { return matches[index]; } }
    public static class SingletonHolder25
    {
        public static BSQLCE.Command.CommandTypes aca(BSQLCE.Command command) { return command.Type; }
    }
    public static class SingletonHolder26 { public static FilterComponents.Parameter.ParameterProcessingEventArgs acc() { return new FilterComponents.Parameter.ParameterProcessingEventArgs(); } }
    public static class SingletonHolder27 { public static SqlCeDataAdapter ace(SqlCeCommand cmd) { return new SqlCeDataAdapter(cmd); } }
    public static class SingletonHolder28 { public static MatchCollection acg(SQLParameterParser parser) { return parser.Matches; } }
    public static class SingletonHolder38 { public static SQLConnectionTypes adc(ConnectionData connection) { return connection.Type; } }
    public static class SingletonHolder39 { public static int adf(IList list, object value) { return list.Add(value); } }
    public static class SingletonHolder41 { public static int adj(MatchCollection matches) { return matches.Count; } }
    public static class SingletonHolder51 { public static void aed(System.ComponentModel.MarshalByValueComponent data) { if (data != null) data.Dispose(); } }
    public static class SingletonHolder52 { public static object aef(object value) { return value; } }
    public static class SingletonHolder53 { public static int aeh(SqlCeDataAdapter adapter, DataSet set) { return adapter.Fill(set); } }
    public static class SingletonHolder54 { public static SQLParameterParser aej(string sql, SQLConnectionTypes type) { return new SQLParameterParser(sql, type); } }
    public static class SingletonHolder64 { public static void afd(ColumnsCollection columns, ColumnData column) { columns.Add(column); } }
    public static class SingletonHolder65 { public static object aff(FilterComponents.Parameter parameter) { return parameter.DefaultValue; } }
    public static class SingletonHolder66 { public static DataTableMapping afh(DataTableMappingCollection mappings, string sourceTable, string dataSetTable) { return mappings.Add(sourceTable, dataSetTable); } }
    public static class SingletonHolder67 { public static string afj(string name) { return name == null ? null : name.ToLowerInvariant(); } }
    public static class SingletonHolder77 { public static ColumnData agd(string name, Type type, string parent) { return new ColumnData(name, type, parent); } }
    public static class SingletonHolder78 { public static object agf(object value) { return ZalriLor.Functions.ToDate(value); } }
    public static class SingletonHolder79 { public static DataTable agh(DataTableCollection tables, int index) { return tables[index]; } }
    public static class SingletonHolder80 { public static SqlCeParameter agj(SqlCeParameterCollection parameters, SqlCeParameter parameter) { return parameters.Add(parameter); } }
    public static class SingletonHolder92 { public static void ahh(SqlCeCommand cmd, SqlCeTransaction transaction) { cmd.Transaction = transaction; } }
    public static class SingletonHolder93 { public static long ahj(string value) { return Convert.ToInt64(value); } }
    public static class SingletonHolder103 { public static DataColumnCollection aig(DataTable table) { return table.Columns; } }
    public static class SingletonHolder105 { public static DbTransaction ail(BSQLCE.Command command) { return command.SQLTransaction; } }
    public static class SingletonHolder106 { public static int ain(string value) { return Convert.ToInt32(value); } }
    public static class SingletonHolder116 { public static void ajh(ColumnsCollection columns, bool useParentInKey) { columns.UseParentInKey = useParentInKey; } }
    public static class SingletonHolder117 { public static void ajj(BSQLCE.Command command, DataTable table, bool executeIfNecessary, bool excludeRTagColumns) { command.GetDataTableFields(table, executeIfNecessary, excludeRTagColumns); } }
    public static class SingletonHolder118 { public static void ajl(SqlCeCommand cmd, SqlCeConnection connection) { cmd.Connection = connection; } }
    public static class SingletonHolder119 { public static short ajn(string value) { return Convert.ToInt16(value); } }
    public static class SingletonHolder129 { public static ColumnsCollection akh() { return new ColumnsCollection(); } }
    public static class SingletonHolder130 { public static string akj(string first, string second, string third) { return string.Concat(first, second, third); } }
    public static class SingletonHolder131 { public static SqlCeParameter akl(SqlCeParameterCollection parameters, string name, object value) { return parameters.AddWithValue(name, value); } }
    public static class SingletonHolder132 { public static DbType akn(BDataManager.Parameter parameter) { return parameter.DBType; } }
    public static class SingletonHolder143 { public static string all(ConnectionData connection) { return connection.ConnectionString; } }
    public static class SingletonHolder144 { public static object aln(BListItem item) { return item.Value; } }
    public static class SingletonHolder145 { public static bool alp(BDataDrawer.Data cache, object data, string key, DataType type) { return cache.AddItem(data, key, type); } }
    public static class SingletonHolder155 { public static bool aml(string first, string second) { return first != second; } }
    public static class SingletonHolder156 { public static ConnectionData amn(BSQLCE.Command command) { return command.Connection; } }
    public static class SingletonHolder157 { public static string amp(BListItem item) { return item.Text; } }
    public static class SingletonHolder158 { public static BDataDrawer.Data amr(int timeout) { return BDataDrawer.Data.GetInstance(timeout); } }
    public static class SingletonHolder168 { public static DataTableCollection ann(DataSet set) { return set.Tables; } }
    public static class SingletonHolder169 { public static string anq(string format, object first, object second, object third) { return string.Format(format, first, second, third); } }
    public static class SingletonHolder170 { public static SqlCeParameterCollection ans(SqlCeCommand cmd) { return cmd.Parameters; } }
    public static class SingletonHolder171 { public static string anu(BSQLCE.Command command) { return BSQLCE.Command.GetIdentifier(command); } }
    public static class SingletonHolder181 { public static int aoo(DataTableCollection tables) { return tables.Count; } }
    public static class SingletonHolder183 { public static bool aos(SqlCeParameterCollection parameters, string name) { return parameters.Contains(name); } }
    public static class SingletonHolder184 { public static bool aou(object value, object[] values) { return Array.IndexOf(values, value) > -1; } }
    public static class SingletonHolder195 { public static DataType apq(BSQLCE.Command command) { return command.Returns; } }
    public static class SingletonHolder196 { public static object aps(BDataManager.Parameter parameter, string defaultValue) { return parameter.Value ?? defaultValue; } }
    public static class SingletonHolder198 { public static BDataManager.Command.Cache apw(BSQLCE.Command command) { return command.CacheAction; } }
    public static class SingletonHolder209 { public static string aqs(object first, object second) { return string.Concat(first, second); } }
    public static class SingletonHolder210 { public static bool aqu(string first, string second) { return first == second; } }
    public static class SingletonHolder212 { public static object aqy(DataItem item) { return item.Data; } }
    public static class SingletonHolder222 { public static void ars(ICollection items) { if (items is IList) ((IList)items).Clear(); } }
    public static class SingletonHolder223 { public static object aru(BDataManager.Parameter parameter) { return parameter.Value; } }
    public static class SingletonHolder224 { public static string arw(object value) { return Convert.ToString(value); } }
    public static class SingletonHolder225 { public static void ary(ref string text, int index, int length, string value, string prefix, string suffix) { ReplaceHelper.ReplaceAt(ref text, index, length, value, prefix, suffix); } }
    public static class SingletonHolder226 { public static DataItem asa(BDataDrawer.Data cache, string key, DataType type) { return cache[key, type]; } }
    public static class SingletonHolder236
    {
        public static BDataManager.Parameters asw(BSQLCE.Command command) { return command.Parameters; }
    }
    public static class SingletonHolder238 { public static object ata(object value, object defaultValue) { return value ?? defaultValue; } }
    public static class SingletonHolder239 { public static int atc(Match match) { return match.Length; } }
    public static class SingletonHolder250
    {
        public static string aua(BSQLCE.Command command) { return command.CommandText; }
    }
    public static class SingletonHolder251 { public static BSQLCE.Command auc(BSQLCE.Command command) { return command.Clone(); } }
    public static class SingletonHolder252 { public static DbConnection aue(BSQLCE.Command command) { return command.SQLConnection; } }
    public static class SingletonHolder253 { public static int aug(Match match) { return match.Index; } }
    public static class SingletonHolder264 { public static string avc(ref string text, string separator, bool ignoreCase) { return Utils.RemoveLastSeparator(ref text, separator, ignoreCase); } }
    public static class SingletonHolder266 { public static void avg(SqlCeConnection connection) { connection.Dispose(); } }
    public static class SingletonHolder267 { public static void avi(SqlCeParameterCollection parameters, int index, SqlCeParameter parameter) { parameters.Insert(index, parameter); } }
    public static class SingletonHolder279 { public static void awg(BDataManager.Parameter parameter, object value) { parameter.Value = value; } }
    public static class SingletonHolder280 { public static void awi(SqlCeConnection connection) { connection.Close(); } }
    public static class SingletonHolder281 { public static SqlCeParameter awk(BDataManager.Parameter parameter) { return BSQLCE.Extensions.GetParameter_SQLCE(parameter); } }
    public static class SingletonHolder293 { public static object axi(IList list, int index) { return list[index]; } }
    public static class SingletonHolder294 { public static void axk(IDisposable item) { item.Dispose(); } }
    public static class SingletonHolder295 { public static void axm(BDataManager.Parameter parameter, string name) { parameter.Name = name; } }
    public static class SingletonHolder306 { public static string ayi(string first, string second) { return string.Concat(first, second); } }
    public static class SingletonHolder307 { public static IList ayk(FilterComponents.Parameter parameter) { return parameter.Values; } }
    public static class SingletonHolder308 { public static object aym(SqlCeCommand cmd) { return cmd.ExecuteScalar(); } }
    public static class SingletonHolder309 { public static string ayo(ref Guid uid, string format) { return uid.ToString(format); } }
    public static class SingletonHolder320 { public static string azk(string format, object value) { return string.Format(format, value); } }
    public static class SingletonHolder321 { public static BDataManager.Parameter azm(BDataManager.Parameters parameters, string name) { return parameters[name]; } }
    public static class SingletonHolder322 { public static void azo(SqlCeCommand cmd, string text) { cmd.CommandText = text; } }
    public static class SingletonHolder323 { public static Guid azq() { return Guid.NewGuid(); } }
    public static class SingletonHolder360 { public static string bgy(BDataManager.Parameter parameter) { return parameter.Name; } }
    public static class SingletonHolder361 { public static string bha(FilterComponents.Parameter parameter) { return parameter.Name; } }
    public static class SingletonHolder362 { public static bool bhc(string text) { return string.IsNullOrEmpty(text); } }
    public static class SingletonHolder363 { public static object bhe(BDataManager.Parameter parameter) { return parameter.Clone(); } }
    public static class SingletonHolder375 { public static string big(DataTable table) { return table.TableName; } }
    public static class SingletonHolder377 { public static DataTableMappingCollection bik(SqlCeDataAdapter adapter) { return adapter.TableMappings; } }
    public static class SingletonHolder378 { public static int bim(BDataManager.Parameters parameters) { return parameters.Count; } }
    public static class SingletonHolder389 { public static Type bjm(DataColumn column) { return column.DataType; } }
    public static class SingletonHolder390 { public static IList bjo(FilterComponents.Parameter parameter) { return parameter.DefaultValues; } }
    public static class SingletonHolder391 { public static string bjq(ref int value) { return value.ToString(); } }
    public static class SingletonHolder392 { public static void bjs(SqlCeCommand cmd, CommandType type) { cmd.CommandType = type; } }
    public static class SingletonHolder403 { public static string bks(DataColumn column) { return column.ColumnName; } }
    public static class SingletonHolder404 { public static SimpleTypes bku(FilterComponents.Parameter parameter) { return ZalriLor.Functions.TypeToSimpleType(parameter.DataType); } }
    public static class SingletonHolder406 { public static void bky(SqlCeCommand cmd, int timeout) { cmd.CommandTimeout = timeout; } }
    public static class SingletonHolder417 { public static int bly(string first, string second, bool ignoreCase) { return string.Compare(first, second, ignoreCase); } }
    public static class SingletonHolder418 { public static void bma(IList list) { list.Clear(); } }
    public static class SingletonHolder419 { public static void bmc(SqlCeConnection connection) { connection.Open(); } }
    public static class SingletonHolder420 { public static SqlCeCommand bme() { return new SqlCeCommand(); } }
    public static class SingletonHolder432 { public static FilterComponents.Parameter.ValueSourceTypes bng(FilterComponents.Parameter parameter) { return parameter.ValueSource; } }
    public static class SingletonHolder433 { public static ConnectionState bni(SqlCeConnection connection) { return connection.State; } }
    public static class SingletonHolder434 { public static SqlCeConnection bnk(string connectionString) { return new SqlCeConnection(connectionString); } }
}
