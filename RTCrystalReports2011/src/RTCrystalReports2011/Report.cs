using System;
using BReport;
using CrystalDecisions.CrystalReports.Engine;
using ZalriLor;

namespace RTCrystalReports2011
{
    /// <summary>
    /// A report made with Crystal Reports 2011: its report file (ReportPath), the values of its
    /// parameters, and its record-selection formula (the Record Selection settings' formula, when
    /// used, with the parameters' values put in). A run hands them to the report document and
    /// shows it in frmViewer.
    /// </summary>
    public sealed class Report : ReportBase
    {
        private const string OutputFormatsXml = "<Formats><e Nm=\"On Screen\" ID=\"0\" Vw=\"1\" IsDefault=\"1\"/></Formats>";

        private ReportDocument _reportDocument;

        public Report()
        {
            _strReportTypeFullName = "Crystal Reports 2011";
            _strReportTypeCategory = "File";
            _dblReportTypeVersion = 1.0;
            _arrFileExtensions = new string[] { "rpt" };
            _reportOrigin = ReportOrigins.File;
            _blnRequireViewer = true;
        }

        /// <summary>The report document of the last run; null before the first.</summary>
        public ReportDocument ReportDocument
        {
            get { return _reportDocument; }
        }

        public override object ReportObject
        {
            get { return _reportDocument; }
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

        public override BReportSettingsDataCollection SettingsControls
        {
            get
            {
                if (_settingsControls == null)
                    InitSettingsControls();
                return _settingsControls;
            }
        }

        /// <summary>The report type's settings: the Record Selection formula.</summary>
        public override void InitSettingsControls()
        {
            LoadSettingsControls(this);
            RecordFormulaData recordFormula = new RecordFormulaData();
            recordFormula.Report = this;
            _settingsControls.Add(recordFormula);
        }

        /// <summary>
        /// The record-selection formula of a run: the Record Selection formula with the values of
        /// the parameters it names put in, when the settings say to use it; else empty.
        /// </summary>
        public string GetRecordSelectionFormula()
        {
            RecordFormulaData data = SettingsControls.Contains("RecordFormula") ? SettingsControls["RecordFormula"] as RecordFormulaData : null;
            if (data == null || !data.UseFormula || string.IsNullOrEmpty(data.Formula))
                return "";
            FormulaProcessor processor = new FormulaProcessor();
            processor.Formula = data.Formula;
            processor.ParametersOwner = this;
            return processor.Process();
        }

        public override void InitViewer(int format)
        {
            if (_frmViewer == null)
                _frmViewer = new frmViewer();
            ReportViewer.SetReportParent(_frmViewer, this);
        }

        /// <summary>
        /// Loads the report file, gives the document the parameters' values and the record-selection
        /// formula, and shows it in the viewer when asked.
        /// </summary>
        public override Results Execute(int format, bool show)
        {
            _blnShow = show;
            _format = GetOutputFormat(AvailableOutputFormats, format) ?? GetPreferredFormat(AvailableOutputFormats);
            if (_reportDocument == null)
                _reportDocument = new ReportDocument();
            _reportDocument.Load(ReportPath);
            foreach (FilterComponents.Parameter parameter in Parameters)
                _reportDocument.SetParameterValue(parameter.Name, parameter.Values.Count > 0 ? parameter.Values[0] : parameter.Value);
            _reportDocument.RecordSelectionFormula = GetRecordSelectionFormula();
            InitViewer(_format.Key);
            ((frmViewer)_frmViewer).ReportViewerSource = this;
            ((frmViewer)_frmViewer).ShowReport(_reportDocument);
            bool isShown = false;
            ExecuteView(this, InstanceKey, show, ref isShown);
            _result = Results.Success;
            return _result;
        }
    }
}
