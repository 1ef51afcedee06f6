using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using BReport;
using BReport.Jobs;
using BSQLCE;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The report, job and document model (BReport) on a new local store.
    /// </summary>
    public class BReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "breport-" + Guid.NewGuid().ToString("N"));
        private readonly LicenseDatabase store = new LicenseDatabase();

        public BReportTests()
        {
            Directory.CreateDirectory(dir);
            store.SetConnectionString("Data Source=" + Path.Combine(dir, "RTDB.sdf"));
            DBTraffic.Init(store);
            DB.DocumentStorePath = Path.Combine(dir, "Documents");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static Job TwoStepJob()
        {
            Job job = new Job { Name = "Nightly", Description = "two steps" };
            job.Add(new JobStep("s1", "Sales", StepTypes.Report));
            job.Add(new JobStep("s2", "Mail", StepTypes.Command));
            JobStepCondition condition = job.Steps["s1"].Conditions.NewCondition();
            condition.Element = "Rows";
            condition.Comparison = BFilter.Conditions.Comparisons.Equals;
            condition.Values.Add("0");
            condition.GotoStep = new GoToStepData("s2", FixedSteps.Unknown);
            // The rule the condition editor writes: clauses joined by the condition's operator.
            condition.StepCondition.Add(new BFilter.Conditions.Condition { Key = "C1", Element = "VCurrentStepIndex", Comparison = BFilter.Conditions.Comparisons.Greater, Values = { "3" } });
            condition.LogicalOperator = BFilter.Conditions.Condition.LogicalOperators.Or;
            return job;
        }

        [Fact]
        public void AJobWithTwoStepsAndAConditionIsSavedAndLoadedBack()
        {
            Job job = TwoStepJob();
            Assert.True(job.Save(0, true));
            Assert.True(job.ID > 0);

            Job loaded = Job.Load(job.ID);
            Assert.Equal("Nightly", loaded.Name);
            Assert.Equal(new[] { "s1", "s2" }, loaded.Select(s => s.Key).ToArray());
            Assert.Equal(StepTypes.Command, loaded.Steps["s2"].Type);
            JobStepCondition condition = (JobStepCondition)loaded.Steps["s1"].Conditions.Single();
            Assert.Equal("Rows", condition.Element);
            Assert.Same(loaded.Steps["s2"], condition.GotoStep.GetStep(loaded, "s1"));
            Assert.Equal("VCurrentStepIndex", condition.StepCondition.Single().Element);
            Assert.Equal(BFilter.Conditions.Condition.LogicalOperators.Or, condition.LogicalOperator);
        }

        [Fact]
        public void AGotoTargetResolvesRelativeToTheRunningStepAndEndsAtTheEdges()
        {
            Job job = TwoStepJob();
            Assert.Same(job.Steps["s2"], new GoToStepData(null, FixedSteps.Next).GetStep(job, "s1"));
            Assert.Null(new GoToStepData(null, FixedSteps.Next).GetStep(job, "s2"));
            Assert.Null(new GoToStepData(null, FixedSteps.Exit).GetStep(job, "s1"));
            Assert.Null(new GoToStepData("nope", FixedSteps.Unknown).GetStep(job, "s1"));
            Assert.False(new Job().LoadFromXML(""));
        }

        [Fact]
        public void ADocumentKeepsItsTagsNotesAndProperties()
        {
            string file = Path.Combine(dir, "a.txt");
            File.WriteAllText(file, "hello");
            int id = BDocuments.Document.Add(file, "a.txt", DB.DocumentSources.ImportedFile,
                "<Tags><Tag TypeID=\"3\" StringValue=\"red\" /></Tags>");
            Assert.True(id > 0);

            BDocuments.Document doc = new BDocuments.Document();
            Assert.True(doc.Load(id, 0));
            DateTime created = DateTime.MinValue;
            int noteID = 0;
            Assert.True(BDocuments.Document.NoteAdd(doc.VersionID, 1, "checked", 0, ref created, ref noteID));
            Assert.True(doc.Load(id, 0));
            Assert.Equal("checked", doc.NotesDataTable.Rows[0]["Note"]);
            Assert.Equal("red", doc.Tags.Single().Value);

            var properties = new BDocumentsUI.BDocumentProperties { AttachmentName = "att" };
            properties.Add(new BDocumentsUI.BDocumentProperty { Key = "k1", DefaultValue = "10", Required = true });
            var xml = new System.Xml.XmlDocument();
            var read = new BDocumentsUI.BDocumentProperties();
            Assert.True(read.XMLNodeSet(properties.XMLNodeGet(xml, "Properties", "", 0), "", 0));
            Assert.Equal("att", read.AttachmentName);
            Assert.Equal("10", read["k1"].DefaultValue);
            Assert.True(read["k1"].Required);
        }

        [Fact]
        public void TheDocumentStoreRefusesUnknownVersionsNotesAndMissingFiles()
        {
            DateTime created = DateTime.MinValue;
            int noteID = 0;
            Assert.False(DB.DocumentTransactions.NoteAdd(999, 1, "x", 0, ref created, ref noteID));
            Assert.False(DB.DocumentTransactions.NoteDelete(999));
            Assert.Null(DB.DocumentTransactions.Retrieve(999));
            Assert.Throws<FileNotFoundException>(() => DB.DocumentTransactions.Add(Path.Combine(dir, "missing.txt"), "m", DB.DocumentSources.ImportedFile, ""));

            string file = Path.Combine(dir, "b.txt");
            File.WriteAllText(file, "v1");
            int id = DB.DocumentTransactions.Add(file, "b.txt", DB.DocumentSources.ImportedFile, "");
            string copy, second;
            Assert.Equal(1, DB.DocumentTransactions.CheckOut(id, true, out copy));
            Assert.Equal(0, DB.DocumentTransactions.CheckOut(id, true, out second));
            int version = 0;
            DateTime modified = DateTime.MinValue;
            File.WriteAllText(copy, "v2");
            Assert.True(DB.DocumentTransactions.CheckIn(id, ref version, ref modified) > 0);
            Assert.Equal(2, version);
        }

        [Fact]
        public void AnExpressionTableThatCannotCalculateReportsTheError()
        {
            // No formula added yet: the calculation fails and the error is shown (the guard closes it).
            var seen = new System.Collections.Generic.List<string>();
            using (var guard = new System.Windows.Forms.Timer { Interval = 100 })
            {
                guard.Tick += (s, e) => { foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToArray()) { seen.Add(box.Text); box.Close(); } };
                guard.Start();
                new BReport.Expressions.DataTable().CalculateValues(false);
            }
            Assert.Equal(new[] { "Errors" }, seen);
        }

        [Fact]
        public void AnExpressionTableTakesAColumnForEachPropertyOfTheOwnersCode()
        {
            // The property's type is named as the code writes it, which the core library does not resolve.
            Job job = new Job { SourceCode = new BSource.CodeNamespace() };
            job.SourceCode.ItemAreas.AddItem("k1", "Twice", 0, 10, BSource.CodeAreaTypes.ClassProperty, "int", "");
            BReport.Expressions.DataTable table = new BReport.Expressions.DataTable();
            // An error would be shown: the guard closes it, and the test fails instead of waiting.
            using (var guard = new System.Windows.Forms.Timer { Interval = 100 })
            {
                guard.Tick += (s, e) => { foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToArray()) box.Close(); };
                guard.Start();
                Assert.True(table.AddSourceOwnerData(job, ElleNex.ResolveTypes.Source));
            }
            Assert.True(table.Columns.Contains(FilterComponents.Parameter.ValueSourceTypes.Property + "Twice"));
        }

        /// <summary>
        /// Loading a template back (ParameterTemplateDataGet) rests on the store's given T-SQL,
        /// which the local SQLite store does not run; the saved template is read from the list.
        /// </summary>
        [Fact]
        public void AParameterTemplateIsSavedAndListedForItsReport()
        {
            ParameterTemplate template = new ParameterTemplate
            {
                Caption = "Q1",
                Variables = "<xml><P Name=\"From\" Value=\"2024-01-01\" /></xml>",
                ParentId = 5,
                ParentTypeId = RTShared.ParametersOwnerTypeList.Report
            };
            Assert.True(template.Save(1, ""));
            DataTable list = DBTraffic.ParameterTemplateListGet(1, ZalriLor.TriStateBoolean.Unknown, ZalriLor.TriStateBoolean.Unknown,
                5, RTShared.ParametersOwnerTypeList.Report, true, false);
            Assert.Equal("Q1", list.Rows.Cast<DataRow>().Single()["name"]);
        }

        [Fact]
        public void AvailablePluginsFindsAReportTypeInAPluginDllAndCreatesIt()
        {
            string plugins = Path.Combine(dir, "plugins");
            Directory.CreateDirectory(plugins);
            var parameters = new CompilerParameters { OutputAssembly = Path.Combine(plugins, "TestReportType.dll") };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Windows.Forms.dll", typeof(ReportBase).Assembly.Location,
                typeof(ZalriLor.Results).Assembly.Location });
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "public class TestReport : BReport.ReportBase { public override ZalriLor.Results Execute(int f, bool s) { return ZalriLor.Results.Success; } }" +
                "public abstract class NotAPlugin : BReport.ReportBase { }");
            Assert.Empty(result.Errors.Cast<CompilerError>().Where(e => !e.IsWarning));

            var found = new Plugins.AvailablePlugins().FindPlugins(plugins, "IRtReport", "*", ".dll");
            Assert.Equal(new[] { "TestReport" }, found.Select(p => p.ClassName).ToArray());
            var report = Plugins.AvailablePlugins.CreateInstance(found[0]) as BReport.Interfaces.IRtReport;
            Assert.NotNull(report);
            Assert.Equal(ZalriLor.Results.Success, report.Execute(0, false));

            Assert.Null(new Plugins.AvailablePlugins().FindPlugins(dir, "IRtReport", "*", ".dll"));
            Assert.Null(Plugins.AvailablePlugins.CreateInstance(new Plugins.AvailablePlugins.AvailablePlugin { AssemblyPath = found[0].AssemblyPath, ClassName = "Nope" }));
        }

        [Fact]
        public void AReportsPermissionsDecideWhatAUserMayDo()
        {
            var rights = new BRolesRight();
            var roles = new DataTable();
            roles.Columns.Add(BRolesRight.RoleIdColumn, typeof(int));
            roles.Rows.Add(1);
            roles.Rows.Add(2);
            rights.grdRoles.DataSource = roles;
            rights.Permissions = "<Roles><Role ID=\"1\" Value=\"1\" /><Role ID=\"2\" Value=\"0\" /></Roles>";
            rights.ApplyPermissions();
            Assert.True(rights.ValidateRoles());
            Assert.Equal(rights.Permissions, rights.GetRoles());

            var editor = new Role { ID = 1 };
            editor.Add(new PermissionValue { Type = FixedPermissions.ReportRun, Value = PermissionValueList.Allowed });
            editor.Add(new PermissionValue { Type = FixedPermissions.ReportEdit, Value = PermissionValueList.NotAllowed });
            Assert.True(editor.IsAllowed(FixedPermissions.ReportRun));
            Assert.False(editor.IsAllowed(FixedPermissions.ReportEdit));
            Assert.Equal(PermissionValueList.NotSet, editor.GetValue(FixedPermissions.ReportDelete));
            Assert.True(editor.IsOneAllowed(FixedPermissions.ReportEdit, FixedPermissions.ReportRun));
            Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Never, editor.IsVisible(FixedPermissions.ReportEdit));

            var userRoles = new Roles { editor };
            Assert.True(userRoles.GetValue(FixedPermissions.ReportRun));
            Assert.False(userRoles.GetValue(FixedPermissions.ReportDelete));

            rights.Permissions = "<Roles><Role ID=\"1\" Value=\"7\" /></Roles>";
            rights.ApplyPermissions();
            Assert.False(rights.ValidateRoles());
        }
    }
}
