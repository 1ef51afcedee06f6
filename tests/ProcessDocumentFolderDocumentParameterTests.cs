using System;
using System.Data;
using System.IO;
using BDocumentsUI;
using BFilter.Conditions;
using BReport;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A document folder's parameter (BReport BDocumentsUI ProcessDocumentFolderDocumentParameterData):
    /// the condition text of a folder's filter, and the folder's documents. The SQL pieces are hidden
    /// (BData.Constants come back as their own names).
    /// </summary>
    public class ProcessDocumentFolderDocumentParameterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdfdp-" + Guid.NewGuid().ToString("N"));

        public ProcessDocumentFolderDocumentParameterTests()
        {
            Directory.CreateDirectory(dir);
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static Condition Leaf(string element, Comparisons comparison, object value)
        {
            Condition condition = new Condition { Element = element, Comparison = comparison };
            condition.Values.Add(value);
            return condition;
        }

        [Fact]
        public void AFolderFilterBecomesOneExistsClauseAndTheConditionGetsItsHooksBack()
        {
            Condition filter = new Condition { LogicalOperator = Condition.LogicalOperators.And };
            filter.Conditions = new Conditions(filter);
            Condition amount = Leaf("Amount", Comparisons.Equals, 5);
            amount.Key = "a";
            Condition name = Leaf("Name", Comparisons.Like, "x");
            name.Key = "n";
            filter.Conditions.Add(amount);
            filter.Conditions.Add(name);

            string sql = "";
            Assert.True(new ProcessDocumentFolderDocumentParameterData().PrepareComplexSQLClause(ref sql, filter, false));

            // each field becomes the property value format, each clause is followed by the AND
            // marker, and the whole is the direct select over the clauses, wrapped in EXISTS
            Assert.Equal("cExistsFormat" + "cRdfObjectValueScopeValuesAny" + "cDirectSelect[cqlDc_Nam]cEscapeFrom[DocKey]cDirectJoin[cqlEvent]cDirectWhere"
                + "cWhere(" + "cPropertyValueFormat = '5'cqlAnd" + "cPropertyValueFormat LIKE 'x'cqlAnd)" + "CRRP", sql);
            Assert.Equal("([Amount] = '5' AND [Name] LIKE 'x')", filter.GetSQLCondition(false));
        }

        [Fact]
        public void AFolderWithoutGroupedConditionsHoldsTheStoresDocumentsAndTheirFileTypes()
        {
            string file = Path.Combine(dir, "a.txt");
            File.WriteAllText(file, "a");
            DB.DocumentTransactions.Add(file, "a.txt", DB.DocumentSources.ImportedFile, "");

            DocumentFolderData data = new DocumentFolderData { ClassDefinition = new DocumentClassDefinition { Key = "Invoices" } };
            data.ClassDefinition.Filter.Add(new BFilter.Classes.ConditionListItem { Element = "Name" });
            ProcessDocumentFolderDocumentParameterData parameter = new ProcessDocumentFolderDocumentParameterData();
            parameter.Process(data, null);

            string fileTypes = "";
            DataSet documents = parameter.GetFolderData(true, false, DB.FolderTreeType.All, ref fileTypes);
            Assert.Equal(1, documents.Tables["Documents"].Rows.Count);
            Assert.Equal(".txt", fileTypes);
            Assert.Empty(parameter.GetFolderData(false, false, DB.FolderTreeType.All, ref fileTypes).Tables);
        }
    }
}
