using System;
using System.Windows.Forms;
using System.Xml;
using BReport;
using ZalriLor;

namespace RTReportingServices2008
{
    /// <summary>
    /// A report on a Reporting Services report server: its address (server, login and report path)
    /// is chosen in frmChooseReport and kept in the report's AdditionalData; a run shows the report
    /// in frmViewer.
    /// </summary>
    public sealed class Report : ReportBase
    {
        private const string OutputFormatsXml = "<Formats><e Nm=\"On Screen\" ID=\"0\" Vw=\"1\" IsDefault=\"1\"/></Formats>";

        public Report()
        {
            _strReportTypeFullName = "Reporting Services 2008";
            _strReportTypeCategory = "Server";
            _dblReportTypeVersion = 1.0;
            _reportOrigin = ReportOrigins.Server;
            _blnAllowParameterTypeChange = false;
            _icon = App.Resources2.Rs2005Icon;
        }

        public override OutputFormats AvailableOutputFormats
        {
            get
            {
                if (_colAvailableOutputFormats == null)
                    _colAvailableOutputFormats = InitAvailableOutputFormats(this, OutputFormatsXml);
                return _colAvailableOutputFormats;
            }
        }

        /// <summary>Lets the user pick a report of a server; null when the dialog is cancelled.</summary>
        public override AdditionalData ChooseReport()
        {
            using (frmChooseReport dialog = new frmChooseReport())
            {
                dialog.ReportAddress = AdditionalData;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                AdditionalData = dialog.ReportAddress;
            }
            return AdditionalData;
        }

        public override void InitViewer(int format)
        {
            if (_frmViewer == null)
            {
                _blnRequireViewer = true;
                _frmViewer = new frmViewer();
            }
            ReportViewer.SetReportParent(_frmViewer, this);
        }

        /// <summary>Points the viewer at the report's server and path, and shows it when asked.</summary>
        public override Results Execute(int format, bool show)
        {
            _blnShow = show;
            _format = GetOutputFormat(AvailableOutputFormats, format) ?? GetPreferredFormat(AvailableOutputFormats);
            InitViewer(_format.Key);
            frmViewer viewer = (frmViewer)_frmViewer;
            viewer.Viewer.ServerReport.ReportServerUrl = new Uri(GetServerAddress(AdditionalData));
            viewer.Viewer.ServerReport.ReportPath = GetReportPath(AdditionalData);
            bool isShown = false;
            ExecuteView(this, InstanceKey, show, ref isShown);
            _result = Results.Success;
            return _result;
        }

        /// <summary>The definition, with the report's address.</summary>
        public override XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = base.XMLNodeGet(xmlDoc, name, password, options);
            if (AdditionalData != null)
                element.AppendChild(AdditionalData.XMLNodeGet(xmlDoc, "AdditionalData", password, options));
            return element;
        }

        public override bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool done = base.XMLNodeSet(node, password, options);
            XmlNode address = node.SelectSingleNode("AdditionalData");
            if (address != null)
            {
                AdditionalData = new AdditionalData();
                AdditionalData.XMLNodeSet(address, password, options);
            }
            return done;
        }
    }
}
