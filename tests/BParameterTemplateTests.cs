using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BReport;
using BReport.Controls.Parameters;
using BSQLCE;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The parameter-template control (BReport BParameterTemplate) on a new local store.
    /// </summary>
    public class BParameterTemplateTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bptemplate-" + Guid.NewGuid().ToString("N"));

        private class TemplateReport : ReportBase
        {
            public override ZalriLor.Results Execute(int format, bool show) { return ZalriLor.Results.Success; }
        }

        public BParameterTemplateTests()
        {
            Directory.CreateDirectory(dir);
            LicenseDatabase store = new LicenseDatabase();
            store.SetConnectionString("Data Source=" + Path.Combine(dir, "RTDB.sdf"));
            DBTraffic.Init(store);
            // No one is signed in (an earlier test may have left its user): the template belongs to user 0.
            User.Init("nobody");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void ATemplatesValuesAreShownForItsReportAndSavedWithTheEditedValue()
        {
            TemplateReport report = new TemplateReport { ReportID = 7 };
            report.Parameters.Add(new FilterComponents.Parameter("From", report.Parameters) { Value = "2020-01-01" });
            report.Parameters.Add(new FilterComponents.Parameter("Region", report.Parameters) { Value = "North" });

            using (Form host = new Form())
            {
                BParameterTemplate control = new BParameterTemplate();
                control.ParameterTemplate = new ParameterTemplate { Variables = "<xml><P Name=\"From\" Value=\"2024-01-01\" /></xml>" };
                control.ParametersOwner = report;
                host.Controls.Add(control);
                host.Show();

                BFilter.BContainer filter = Field<BFilter.BContainer>(control, "forControlParameterFilter");
                Assert.Equal(new[] { "From=2024-01-01", "Region=North" },
                    filter.Parameters.Cast<BFilter.Item>().Select(i => i.Parameter.Name + "=" + i.Value).ToArray());

                filter.Parameters.Cast<BFilter.Item>().Last().Value = "South";
                // A new template: the lookup's row with ID 0.
                DataTable templates = new DataTable();
                templates.Columns.Add(Globals.FieldId, typeof(int));
                templates.Columns.Add(Globals.FieldCaption, typeof(string));
                templates.Rows.Add(0, "Monthly");
                control.SetTemplatesDataSource(templates);
                Field<ElleNex.BGridLookUp>(control, "lookUpEditTemplateId").EditValue = 0;
                control.AllowAccessToParent = true;
                Assert.True(control.DataSave());

                Assert.Equal(new[] { "From=2024-01-01", "Region=South" }, System.Xml.Linq.XElement.Parse(control.ParameterTemplate.Variables)
                    .Elements("P").Select(p => (string)p.Attribute("Name") + "=" + (string)p.Attribute("Value")).ToArray());
            }

            DataTable list = DBTraffic.ParameterTemplateListGet(0, ZalriLor.TriStateBoolean.Unknown, ZalriLor.TriStateBoolean.Unknown,
                7, RTShared.ParametersOwnerTypeList.Report, true, false);
            Assert.Single(list.Rows);
        }
    }
}
