using System.Linq;
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Xml;
using BDataDrawer;
using BDataManager;
using BEvents;
using FilterComponents;
using Xunit;
using ZalriLor;

namespace Tests
{
    public class DataManagerTests
    {
        [Fact]
        public void ConnectionIsWrittenToTextAndXmlAndReadBack()
        {
            // The password has a character outside base64, so that its encrypted form never holds it by chance.
            ConnectionData connection = new ConnectionData("Data Source=srv1;Initial Catalog=reports;User ID=ann;Password=pw!");
            Assert.Equal("srv1", connection.Server);
            Assert.Equal("reports", connection.Database);
            Assert.Equal(SQLConnectionTypes.SQLClient, connection.Type);

            ConnectionData fromText = new ConnectionData(connection.ConnectionString);
            Assert.Equal("ann", fromText.User);
            Assert.Equal("pw!", fromText.Password);
            Assert.True(BDataManager.Functions.EqualConnections(connection, fromText));

            XmlDocument doc = new XmlDocument();
            XmlElement node = connection.XMLNodeGet(doc, "Connection", "key", 0);
            Assert.DoesNotContain("pw!", node.OuterXml);
            ConnectionData fromXml = new ConnectionData(node, "key");
            Assert.Equal("reports", fromXml.Database);
            Assert.Equal("pw!", fromXml.Password);
        }

        [Fact]
        public void AnOdbcConnectionKeepsItsUserAndShowsItWithTheSafeString()
        {
            ConnectionData connection = new ConnectionData("Dsn=Sales;UID=ann;Password=pw!");
            Assert.Equal("ann", connection.User);
            Assert.Equal("pw!", connection.Password);
            string safe = connection.ConnectionStringSafe("***");
            Assert.Contains("ann", safe);
            Assert.DoesNotContain("pw!", safe);
        }

        [Fact]
        public void AValueFromAFormulaKeepsItsTypeThroughXml()
        {
            ValueFromFunction value = new ValueFromFunction(FilterComponents.Parameter.ValueSourceTypes.Formula, "Today");
            XmlDocument doc = new XmlDocument();
            ValueFromFunction read = new ValueFromFunction(value.XMLNodeGet(doc, "Value", "", 0), "", 0);
            Assert.Equal(FilterComponents.Parameter.ValueSourceTypes.Formula, read.Type);
            Assert.Equal("Today", read.Value);
        }

        [Fact]
        public void AValueSourceSetFromNothingIsMadeAndSetToNoDataIsCleared()
        {
            BValueSource source = null;
            Assert.True(BValueSourceHelper.Set(ref source, "Today", FilterComponents.Parameter.ValueSourceTypes.Formula));
            Assert.Equal("Today", source.FunctionData);
            Assert.Equal(FilterComponents.Parameter.ValueSourceTypes.Formula, source.ValueSourceType);
            Assert.True(BValueSourceHelper.Set(ref source, null, FilterComponents.Parameter.ValueSourceTypes.Formula));
            Assert.Null(source);
        }

        [Fact]
        public void ALabelWithNoTranslationIsShownAsItIsWithItsPrefix()
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            System.Reflection.FieldInfo enabled = typeof(Translator).GetField("translationEnabled", flags);
            System.Reflection.FieldInfo table = typeof(Translator).GetField("translations", flags);
            enabled.SetValue(null, true);
            table.SetValue(null, new System.Collections.Generic.Dictionary<string, string> { { "Total", "Sum" } });
            try
            {
                Assert.Equal("+ Sum", Translator.GetTranslatedValue("[rp]Total"));
                Assert.Equal("Region", Translator.GetTranslatedValue("Region"));
                Assert.Equal("+ Region", Translator.GetTranslatedValue("*rp*Region"));
            }
            finally
            {
                enabled.SetValue(null, false);
                table.SetValue(null, null);
            }
        }

        [Fact]
        public void ConnectionWithoutServerIsInvalid()
        {
            ConnectionData connection = new ConnectionData("Initial Catalog=reports;Integrated Security=SSPI");
            ValidationError error = connection.GetValidationError(ErrorTypes.Error);
            Assert.NotNull(error);
            Assert.False(connection.ConnectionStringTest());
        }

        /// <summary>
        /// A new SQLite file with Sales (North 10, South 20, North 5); gives its ODBC connection string.
        /// </summary>
        internal static string SalesDatabase(string file)
        {
            string connectionString = "Driver=SQLite3;Database=" + file;
            using (OdbcConnection setup = new OdbcConnection(connectionString))
            {
                setup.Open();
                new OdbcCommand("CREATE TABLE Sales (Region TEXT, Amount INTEGER)", setup).ExecuteNonQuery();
                new OdbcCommand("INSERT INTO Sales VALUES ('North', 10), ('South', 20), ('North', 5)", setup).ExecuteNonQuery();
            }
            return connectionString;
        }

        [Fact]
        public void QueryWithParameterRunsOverOdbcAgainstSqlite()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            string connectionString = SalesDatabase(file);

            Command command = new Command(Command.CommandTypes.Text, DataType.DataTable, SQLConnectionTypes.ODBC);
            command.Connection = new ConnectionData(connectionString);
            command.CacheAction = Command.Cache.DoNotUse;
            command.CommandText = "SELECT Region, Amount FROM Sales WHERE Region = {region} ORDER BY Amount";
            command.Parameters.Add("region", SqlDbType.VarChar, ParameterDirection.Input, 10, "North");

            DataTable table = (DataTable)command.Execute();
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(5L, Convert.ToInt64(table.Rows[0]["Amount"]));
            Assert.Equal(10L, Convert.ToInt64(table.Rows[1]["Amount"]));

            // A braced parameter the command does not hold leaves its marker unbound.
            command.CommandText = "SELECT Region FROM Sales WHERE Amount > {minimum}";
            Assert.ThrowsAny<Exception>(() => command.Execute());
            File.Delete(file);
        }

        [Fact]
        public void CommandIsWrittenToXmlAndReadBackWithItsTypeAndParameters()
        {
            Command command = new Command(Command.CommandTypes.StoredProcedure, DataType.Scalar, SQLConnectionTypes.ODBC);
            command.CommandText = "SELECT 1";
            command.Parameters.Add("region", SqlDbType.VarChar, ParameterDirection.Input, 10, "North");
            XmlDocument doc = new XmlDocument();
            XmlElement node = command.XMLNodeGet(doc, "Command", "", 2);

            Command read = new Command(Command.CommandTypes.Text, DataType.DataTable, SQLConnectionTypes.ODBC);
            Assert.True(read.XMLNodeSet(node, "", 2));
            Assert.Equal(Command.CommandTypes.StoredProcedure, read.Type);
            Assert.Equal(DataType.Scalar, read.Returns);
            Assert.Equal("SELECT 1", read.CommandText);
            Assert.Equal("region", Assert.Single(read.Parameters.Cast<BDataManager.Parameter>()).Name);
        }

        [Fact]
        public void ParserFindsEachBracedParameterOnce()
        {
            SQLParameterParser parser = new SQLParameterParser("SELECT * FROM T WHERE a = {from} AND b < {to} OR c = {from}", SQLConnectionTypes.ODBC);
            Assert.Equal(3, parser.Splitters.Count);
            Assert.Equal(2, parser.Parameters.Count);
            Assert.True(parser.Parameters.Contains("from"));
            Assert.True(parser.Parameters.Contains("to"));
        }
    
        [Fact]
        public void SyncAddsNewFilterParametersAndBlanksTheMissingOnes()
        {
            FilterComponents.Parameters target = new FilterComponents.Parameters(null);
            FilterComponents.Parameters source = new FilterComponents.Parameters(null);
            FilterComponents.Parameter kept = new FilterComponents.Parameter("kept", target);
            FilterComponents.Parameter gone = new FilterComponents.Parameter("gone", target);
            FilterComponents.Parameter added = new FilterComponents.Parameter("added", source);
            gone.Value = "old";
            target.Add(kept);
            target.Add(gone);
            source.Add(kept);
            source.Add(added);

            Assert.True(target.SyncParameterCollections(source));
            Assert.Equal(3, target.Count);
            Assert.Same(added, target[added.IMID]);
            Assert.Equal("", gone.Value);
            Assert.False(gone.Adjustable);
            Assert.True(kept.Adjustable);
        }

        [Fact]
        public void InputConditionsRoundTripThroughXml()
        {
            InputConditions conditions = new InputConditions(7, "00/00/0000", 2);
            XmlDocument doc = new XmlDocument();
            XmlElement node = conditions.XMLNodeGet(doc, "Input", "", 0);
            InputConditions read = new InputConditions();
            read.XMLNodeSet(node, "", 0);
            Assert.Equal(7, read.ID);
            Assert.Equal("00/00/0000", read.Mask);
            Assert.Equal(2, read.Type);
        }

        [Fact]
        public void ReportEventIsActiveOnlyWithAMethodAndEnabledAndKeepsThatInXml()
        {
            ReportEvents events = new ReportEvents();
            Event beforeRun = null;
            foreach (Event e in events)
                if (e.DefaultMethodName == ObjectEvents.OnBeforeRun.ToString())
                    beforeRun = e;
            Assert.Equal(10, events.Count);
            Assert.False(events.IsEventActive(beforeRun.GetKey()));
            beforeRun.MethodName = "CheckBeforeRun";
            Assert.False(events.IsEventActive(beforeRun.GetKey()));
            beforeRun.Enabled = true;
            Assert.True(events.IsEventActive(beforeRun.ParentName, beforeRun.EventName));

            XmlDocument doc = new XmlDocument();
            XmlElement node = events.XMLNodeGet(doc, "Events", "", 0);
            Events read = new Events();
            Assert.True(read.XMLNodeSet(node, "", 0));
            Assert.Equal(10, read.Count);
            Assert.True(read.IsEventActive(beforeRun.GetKey()));
            Assert.Equal("CheckBeforeRun", read[beforeRun.GetKey()].GetActiveMethodName());
        }
    }
}
