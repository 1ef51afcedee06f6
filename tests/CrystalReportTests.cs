using System;
using System.IO;
using System.Reflection;
using System.Xml;
using BReport;
using Xunit;

namespace Tests
{
    public class CrystalReportTests
    {
        [Fact]
        public void TheCrystalReportTypeGivesItsDocumentTheParametersAndTheRecordSelectionFormula()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rpt");
            File.WriteAllText(file, "report");
            ReportBase report = BReport.Report.CreateInstance("RTCrystalReports2011.Report") as ReportBase;
            Assert.NotNull(report);
            report.ReportPath = file;
            FilterComponents.Parameter region = new FilterComponents.Parameter("Region", report.Parameters);
            region.Value = "North";
            report.Parameters.Add(region);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Settings><RecordFormula>{Orders.Region} = {?Region} AND {Orders.Amount} &gt; 5</RecordFormula><UseRecordFormula>True</UseRecordFormula></Settings>");
            report.SettingsControls["RecordFormula"].XMLNodeSet(doc.DocumentElement, "", 0);
            // The settings page's panel edits those settings: the report it is given is theirs.
            using (BReportSettingsControl panel = report.SettingsControls["RecordFormula"].CreateControl())
                panel.Report = report;
            Assert.Same(report, report.SettingsControls["RecordFormula"].Report);

            Assert.Equal(ZalriLor.Results.Success, report.Execute(0, false));
            var document = (CrystalDecisions.CrystalReports.Engine.ReportDocument)report.ReportObject;
            Assert.Equal(file, document.FileName);
            Assert.Equal("North", document.ParameterValues["Region"]);
            Assert.Equal("{Orders.Region} = {?Region} AND {Orders.Amount} > 5", document.RecordSelectionFormula);

            // Without Use Record Selection the document gets no formula.
            doc.LoadXml("<Settings><RecordFormula>{Orders.Amount} &gt; 5</RecordFormula><UseRecordFormula>False</UseRecordFormula></Settings>");
            report.SettingsControls["RecordFormula"].XMLNodeSet(doc.DocumentElement, "", 0);
            report.Execute(0, false);
            Assert.Equal("", document.RecordSelectionFormula);
            File.Delete(file);
        }

        [Fact]
        public void APropertyPickedInTheRecordFormulaPanelGoesIntoTheFormulaAsItsName()
        {
            ReportBase report = BReport.Report.CreateInstance("RTCrystalReports2011.Report") as ReportBase;
            using (BReportSettingsControl panel = report.SettingsControls["RecordFormula"].CreateControl())
            {
                panel.Report = report;
                // Given its settings again, the panel still inserts a pick once.
                PropertyInfo parent = panel.GetType().GetProperty("ParentObject");
                parent.SetValue(panel, parent.GetValue(panel));
                var formula = (System.Windows.Forms.TextBox)panel.GetType().GetField("txtFormula", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                formula.Text = "{Orders.Region} = ";
                formula.SelectionStart = formula.Text.Length;
                // A click on the node of the property Region in the panel's properties tree.
                object properties = panel.GetType().GetField("propertiesGridControl1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                var node = new System.Windows.Forms.TreeNode("Region") { Name = "Region", Tag = "Region" };
                properties.GetType().GetMethod("FunctionList_MouseClick_NotCreated", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(properties, new object[] { null, new System.Windows.Forms.TreeNodeMouseClickEventArgs(node, System.Windows.Forms.MouseButtons.Left, 1, 0, 0) });
                Assert.Equal("{Orders.Region} = Region", formula.Text);
            }
        }
    }
}
