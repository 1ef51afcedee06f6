/*
 * Runs a database command from the report's first data source with the report's parameter values,
 * then exports or prints the resulting DataSet. CreateInstance builds the command and merges its
 * parameters into the report's parameter collection. CacheGet fills the shared _cache through
 * FetchData, and CreateFile, ExportData and PrintData attach that DataSet to a frmViewer to write
 * a file. Execute picks an output format, writes the file through a two-argument CreateFile and
 * then opens the view. ProcessDelivery sends a delivery either to printing or to export, invoking
 * onto the thread of a control when that control requires it.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;

using DataManager = BDataManager.DataManager;
using ErrorManager = BSource.ErrorManager;
using ErrorType = ZalriLor.ErrorTypes;
using OutputFormat = ZalriLor.OutputFormat;
using Results = ZalriLor.Results;

using ReportBase = BReport.ReportBase;
using GridViewer = BReport.GridViewer;
using ReportViewer = BReport.ReportViewer;
using NLog;
using System.Windows.Forms;

public sealed partial class Report
{
    #region Logger

    /// <summary>
    /// One static logger is shared by every instance; the debug messages below trace each stage of
    /// fetching, exporting and printing.
    /// </summary>
    static Logger _logger = LogManager.GetCurrentClassLogger();

    #endregion Logger

    #region Constructors (2)

    /// <summary>
    /// Default constructor
    /// </summary>
    public Report()
        : base()
    {
        // Fills the descriptive fields kept by the base class. An exception here is caught and
        // ignored, so the instance still exists with whichever fields were set before the failure.
        try
        {
            _strReportTypeFullName = "SQLServer";
            _strReportTypeCategory = "Database";
            _dblReportTypeVersion = 1.0;


            // No file extensions are registered for this report type.
            _arrFileExtensions = new string[0];
            _reportOrigin = BReport.ReportOrigins.Built_In;
            _blnAllowParameterTypeChange = false;
            // Set to true. ProcessDelivery below runs its export and print calls through Invoke on
            // ParentControl or the viewer whenever either of them requires it.
            _blnRequiresUISynchronizationForExport = true;
            _enConnectionPosition = BReport.Interfaces.ConnectionPositions.MultiDBMultiDS;

            _icon = torbeto_sql.Properties.Resources.SQLServer;
        }
        catch(Exception Exc)
        {
            // do nothing on error
        }
    }

    #endregion Constructors (2)


    #region Properties (4)

    /// <summary>
    /// Always true, so callers can use CacheGet, CacheSet and CacheClear on this report.
    /// </summary>
    public override bool IsCacheSupported
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// True from the moment a DataSet is stored until CacheClear runs, or until a CacheSet call
    /// with anything other than a DataSet empties the cache.
    /// </summary>
    public override bool HasCache
    {
        get
        {
            return (_cache != null);
        }
    }


    /// <summary>
    /// Parameters default to a single value.
    /// </summary>
    public override FilterComponents.MultivalueScenarios DefaultMultivalueScenario
    {
        get { return FilterComponents.MultivalueScenarios.SingleValue; }
    }

    /// <summary>
    /// OR, AND and NOT multi-value use are permitted as well; CreateInstance marks every command
    /// parameter it adds with AllowMultiValue.
    /// </summary>
    public override FilterComponents.MultivalueScenarios SupportedMultivalueScenarios
    {
        get { return FilterComponents.MultivalueScenarios.SingleValue | FilterComponents.MultivalueScenarios.MultiValue_OR | FilterComponents.MultivalueScenarios.MultiValue_AND | FilterComponents.MultivalueScenarios.MultiValue_NOT; }
    }

    /// <summary>
    /// Get the available output formats
    /// </summary>
    public override ZalriLor.OutputFormats AvailableOutputFormats
    {
        get
        {
            // Built once from OutputFormatsXml and then kept, so later reads return the same
            // collection object.
            if (_colAvailableOutputFormats == null)
                _colAvailableOutputFormats = BReport.ReportBase.InitAvailableOutputFormats(this, OutputFormatsXml);
            return _colAvailableOutputFormats;
        }
    }

    /// <summary>
    /// Gets the user settings UI controls.
    /// </summary>
    /// <value>The settings controls.</value>
    public override BReport.BReportSettingsDataCollection SettingsControls
    {
        get
        {
            // The first read fills the collection through InitSettingsControls.
            if (_settingsControls == null)
                InitSettingsControls();
            return _settingsControls;
        }
    }

    #endregion

    #region Methods (13)

    /// <summary>
    /// Inits the viewer.
    /// </summary>
    /// <param name="format">The format.</param>
    public override void InitViewer(int format)
    {
        // Only the first call can create a viewer. Once _frmViewer exists, later calls do nothing
        // and ignore the format they receive.
        if (_frmViewer == null)
        {
            // This reads the format list through AvailableOutputFormats, which builds it on first
            // access.
            OutputFormat outputFormat = BReport.ReportBase.GetOutputFormat(AvailableOutputFormats, format);
            // A viewer form is created only when CreateViewer accepts the format. Otherwise
            // _frmViewer stays null, and the export methods later create a temporary viewer.
            if (CreateViewer(outputFormat))
            {
                _blnRequireViewer = true;
                _frmViewer = new frmViewer();
            }
        }
    }

    /// <summary>
    /// Processes the delivery.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <param name="deliveryData">The delivery data.</param>
    /// <returns></returns>

    public override bool ProcessDelivery(OutputFormat format, ElleNex.DeliveryData deliveryData)
    {
        bool blnReturn = false;

        try
        {
            // A null format falls back to _format, the format chosen by the last Execute call.
            if (format == null)
                format = _format;


            // Printer formats go to PrintData with the name held in _strPrinterName; every other
            // format type is exported to a file by ExportData. Both receive _cache, so the cache
            // should be filled before delivery.
            if (BReport.ReportBase.GetFormatType(format) == (int)BReport.ReportBase.FormatTypes.Printer)
            {
                string printerName = _strPrinterName;
                _logger.Debug("Report output to printer " + printerName);
                // SetPrinter takes the name by reference, so the name used below is the value it
                // leaves behind. A false result raises an exception, while a name that is blank
                // afterwards skips printing without any error.
                if (!BDataManager.DataManager.SetPrinter(ref printerName, true))
                    throw new Exception("Cannot initialize printer " + printerName);

                if (!String.IsNullOrWhiteSpace(printerName))
                {
                    // Printing works on the viewer form. It is invoked on ParentControl first,
                    // then on the viewer, when the current thread is not theirs, and otherwise it
                    // runs directly.
                    if (ParentControl != null && ParentControl.InvokeRequired)
                    {
                        ParentControl.Invoke(new MethodInvoker(() => PrintData(printerName, _cache)));
                    }
                    else if (_frmViewer != null && _frmViewer.InvokeRequired)
                    {
                        _frmViewer.Invoke(new MethodInvoker(() => PrintData(printerName, _cache)));
                    }
                    else
                        PrintData(printerName, _cache);
                }
            }
            else
            {
                _logger.Debug("Report output to delivery output file");
                // The same thread rule as for printing applies to the file export.
                if (ParentControl != null && ParentControl.InvokeRequired)
                {
                    ParentControl.Invoke(new MethodInvoker(() => ExportData(format, _cache, deliveryData)));
                }
                else if (_frmViewer != null && _frmViewer.InvokeRequired)
                {
                    _frmViewer.Invoke(new MethodInvoker(() => ExportData(format, _cache, deliveryData)));
                }
                else
                    ExportData(format, _cache, deliveryData);
            }
        }
        catch (Exception Exc)
        {

            // Exceptions pass on unchanged. blnReturn is never set to true, so a call that
            // completes returns false.
            throw;
        }
        return blnReturn;
    }
    
    #region Cache methods

    public override object CacheGet(bool refresh)
    {
        DataSet dsReturn = null;
        try
        {
            // refresh forces a new query even when a cache exists. Without refresh, the cached
            // DataSet is reused and the query runs only when nothing is cached. Example:
            // CacheGet(false) called twice runs FetchData once.
            if (refresh)
            {
                // We discard the cache and we refetch the values
                dsReturn = FetchData();
                // If FetchData throws, this assignment is skipped and the previous cache stays as
                // it was.
                _cache = dsReturn;
            }
            else if (_cache != null)
            {
                dsReturn = _cache;
            }
            else
            {
                dsReturn = FetchData();
                _cache = dsReturn;
            }
        }
        catch (Exception Exc)
        {
            throw;
        }

        return dsReturn;
    }

    public override bool CacheSet(object cacheData)
    {
        bool blnReturn = false;
        try
        {
            // The cache is cleared first. An argument that is not a DataSet, including null,
            // therefore leaves no cache and returns false.
            _cache = null;
            if (cacheData is DataSet)
            {
                _cache = cacheData as DataSet;
                blnReturn = (_cache != null);
            }

        }
        catch (Exception Exc)
        {
            throw;
        }
        return blnReturn;
    }

    /// <summary>
    /// Always succeeds; the next CacheGet(false) runs the query again.
    /// </summary>
    public override bool CacheClear()
    {
        _cache = null;
        return true;
    }

    private DataSet FetchData()
    {
        _logger.Debug("Executing query");
        DataSet dsReturn = null;
        try
        {
            // Only the first command in DataSources is executed. If it has no connection or a
            // blank server name, the report's ConnectionString is applied to it first.
            BDataManager.Command cmd = DataManager.GetCommand(DataSources, 0);
            if (cmd.Connection == null || String.IsNullOrWhiteSpace(cmd.Connection.Server))
                DataManager.SetConnection(cmd, this.ConnectionString);


            _logger.Debug("Setting command text");

            //set the parameters
            foreach (FilterComponents.Parameter parameter in this.Parameters)
            {
                // Only report parameters that are mapped to a command parameter are copied;
                // CreateInstance sets this mapping name from the command parameter's name. Each
                // value is looked up in the command's parameters by that name.
                if (!String.IsNullOrWhiteSpace(parameter.ReportParameterName))
                {
                    _logger.Debug(String.Format("Setting parameter {0}={1}", parameter.ParameterName,parameter.Value));
                    DataManager.GetParameters(cmd)[parameter.ReportParameterName].Value = parameter.Value;
                }
            }


            // The command runs into a new DataSet created by ExecuteData; the caller decides
            // whether to store it in the cache.
            dsReturn = ExecuteData(cmd);
        }
        catch (Exception Exc)
        {
            dsReturn = null;
            throw;
        }
        return dsReturn;

    }

    public override string CacheRender(OutputFormat format, ElleNex.DeliveryData deliveryData)
    {
        _logger.Debug("Cache render is execute");
        // _result starts as Success and becomes Failed if file creation throws, before the
        // exception is rethrown.
        _result = Results.Success;
        _logger.Debug("Output format is " + _format);

        try
        {
            CreateFile(format, deliveryData);
        }
        catch (Exception Exc)
        {
            _result = Results.Failed;
            throw;
        }
        // The returned name comes from GetStructuredOutputFileName, not from the CreateFile call.
        return GetStructuredOutputFileName();
        }
    /// <summary>
    /// Writes _cache to a file in the given format and returns through file the path that the
    /// viewer export produced. The result is true only if that file exists afterwards. edt is used
    /// only when a Local or ECMS delivery evaluates the file name.
    /// </summary>
    public override bool CreateFile(OutputFormat format, ElleNex.DeliveryData deliveryData, BReport.Expressions.DataTable edt, out string file)
    {
        bool boolReturn = false;
        try
        {
            _logger.Debug("CreateFile is execute");


            // Records whether this call created the viewer. Only a viewer made here is disposed at
            // the end, so a viewer created by InitViewer is kept.
            bool blnCreateFrmViewer = false;
            if (_frmViewer == null)
            {
                _logger.Debug("inside _frmViewer == null condition");
                _frmViewer = new frmViewer();
                blnCreateFrmViewer = true;
            }

            // The viewer needs this report as its parent before exporting; an existing parent is
            // left in place.
            if (_frmViewer._ReportParent == null)
                ReportViewer.SetReportParent(_frmViewer, this);


            // we need the extension
            string strEXT = Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format));

            _logger.Debug("read the data result");

            // The export always reads _cache, so CacheGet or CacheSet must have filled it before
            // this call.
            _frmViewer.DataSources = new DataSet[] { _cache };

            _logger.Debug("build the exportServerPath");
            // The extension starts as the one derived from the format. With no delivery data, or
            // with delivery types other than Local and ECMS, this default path and extension are
            // used unchanged.
            string exportServerPath = _strExportFilePath;


            if (deliveryData != null)
            {
                switch (deliveryData.FileType)
                {
                    case ElleNex.DeliveryFileTypes.Local:
                        ElleNex.LocalFileData lfd = deliveryData as ElleNex.LocalFileData;

                        _frmViewer.SetAdditionalFileNameArguments(lfd.AdditionalFileNameArguments);
                        // A non-blank delivery file name overrides the extension passed to
                        // EvaluateFileName and ExportFile.
                        if (!String.IsNullOrWhiteSpace(lfd.FileExtension))
                            strEXT = lfd.FileExtension;

                        // Builds the target file name from the local delivery settings. The
                        // compression argument is true unless the delivery's compression type is
                        // DoNotUse.
                        exportServerPath = BReport.Extensions.EvaluateFileName(lfd, _appDomain, true, (lfd.Compress.Type != ElleNex.Compress.Compression.DoNotUse), strEXT, edt, true);
                        break;
                    case ElleNex.DeliveryFileTypes.ECMS:
                        // ECMS deliveries follow the same steps using their document-management
                        // file data.
                        ElleNex.DMFileData dmfile = deliveryData as ElleNex.DMFileData;

                        _frmViewer.SetAdditionalFileNameArguments(dmfile.AdditionalFileNameArguments);
                        if (!String.IsNullOrWhiteSpace(dmfile.FileExtension))
                            strEXT = dmfile.FileExtension;

                        exportServerPath = BReport.Extensions.EvaluateFileName(dmfile, _appDomain, true, (dmfile.Compress.Type != ElleNex.Compress.Compression.DoNotUse), strEXT, edt, true);
                        break;
                    default:

                        _frmViewer.SetAdditionalFileNameArguments("");

                        break;
                }

            }
            else
            {

                _frmViewer.SetAdditionalFileNameArguments("");

            }
            _logger.Debug(String.Format("ExportDSFile {0} to format {1}", exportServerPath, Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format))));

            // file receives the path that ExportFile returns, which can differ from
            // exportServerPath; the log line below prints exportServerPath.
            file = BReport.ReportViewer.ExportFile(_frmViewer, exportServerPath, strEXT, false, true);



            _logger.Debug("Output file : " + exportServerPath);

            // boolReturn stays false when no file exists at the returned path.
            if (Globals.FileExists(file))
            {
                boolReturn = true;
                _logger.Debug("File exist " + file);
            }
            // A viewer created at the start of this call is disposed and cleared, so the next call
            // creates a fresh one.
            if (blnCreateFrmViewer)
            {
                _frmViewer.Dispose();
                _frmViewer = null;
            }
        }
        catch (Exception Exc)
        {
            throw;
        }
        return boolReturn;
    }

    #endregion Cache methods

    /// <summary>
    /// Executes the specified output format.
    /// </summary>
    /// <param name="outputFormat">The output format.</param>
    /// <param name="show">if set to <c>true</c> [show].</param>
    /// <returns></returns>

    public override Results Execute(int outputFormat, bool show)
    {
        try
        {
            _logger.Debug("Execute is execute");
            _result = Results.Success;
            _blnShow = show;


            // An unknown format number yields null; the preferred format from the same list is
            // then used.
            _format = BReport.ReportBase.GetOutputFormat( AvailableOutputFormats,outputFormat);
            // if the output formatis not valid I select for display the preferred outputformat
            if (_format == null)
            {
                _format = BReport.ReportBase.GetPreferredFormat(AvailableOutputFormats);
            }
            _logger.Debug("Output format is " + _format);
            //initialize the error manager
            BSource.ErrorManager.InitializeErrors(this, true);

            Result = Results.NotGenerated;

            // Verify if requires fetch datasource
            if (GetDataSource() == null)
            {
                // Data sources are fetched only when GetDataSource returns null.
                Results r = FetchDataSources();
            }


            // Writes the output with no delivery data. The branch below depends on whether
            // _strOutputFileName names an existing file.
            CreateFile(_format, null);


            bool blnCompleted = false;
             // show the report in the viewer if that is desired
            if (Globals.FileExists(_strOutputFileName))
            {
                // With a file present, preview formats use the caller's show flag and other
                // formats open the view with show false. Without a file, the view still opens with
                // show false.
                if (BReport.ReportViewer.IsPreview(_format))
                    ExecuteView(this, Guid.Empty, show, ref blnCompleted);
                else
                    ExecuteView(this, Guid.Empty, false, ref blnCompleted);
            }
            else
            {
                _logger.Debug("File not exists : " + _strOutputFileName);

                // show the report in the viewer whit no file creation
                ExecuteView(this, Guid.Empty, false, ref blnCompleted);
            }


        }
        catch (Exception Exc)
        {
            _result = Results.Failed;
            throw;
        }
        return _result;
    }
    /// <summary>
    /// Executes the specified cmd.
    /// </summary>
    /// <param name="cmd">The cmd.</param>
    /// <returns></returns>
    private DataSet ExecuteData(BDataManager.Command cmd)
    {
        // Each call creates and fills a new DataSet; nothing is shared with _cache until a caller
        // stores the result.
        DataSet dataSource = new DataSet();
        DataManager.Execute(cmd, true, dataSource);

        return dataSource;
    }

    /// <summary>
    /// Exports the data.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <param name="dsSource">The ds source.</param>
    private void ExportData(OutputFormat format, DataSet dsSource, ElleNex.DeliveryData deliveryData)
    {
        try
        {
            _logger.Debug("CreateFile is execute");
            bool blnCreateFrmViewer = false;
            if (_frmViewer == null)
            {
                _logger.Debug("inside _frmViewer == null condition");
                _frmViewer = new frmViewer();
                blnCreateFrmViewer = true;
            }

            if (_frmViewer._ReportParent == null)
                ReportViewer.SetReportParent(_frmViewer, this);

            
            // handle the case of internal ReportViewer
            if (!BReport.ReportViewer.IsPreview( format))
            {
                // Formats that are not previews only attach the data to the viewer. No file is
                // written, and _result becomes NotCompleted.
                frmViewer HtmlPreviewer = _frmViewer as frmViewer;

                _logger.Debug("read the data result");

                HtmlPreviewer.DataSources = new DataSet[] { dsSource };
                _result = Results.NotCompleted;
            }
            else
            {
                _logger.Debug("read the data result");

                _frmViewer.DataSources = new DataSet[] { dsSource };

                _logger.Debug("build the exportServerPath");
                // The path stays _strExportFilePath here. Only Local deliveries add extra file
                // name arguments, and no file name is evaluated from the delivery, as CreateFile
                // does.
                string exportServerPath = _strExportFilePath;


                if (deliveryData != null)
                {
                    switch (deliveryData.FileType)
                    {
                        case ElleNex.DeliveryFileTypes.Local:
                            ElleNex.LocalFileData lfd = deliveryData as ElleNex.LocalFileData;

                            _frmViewer.SetAdditionalFileNameArguments(lfd.AdditionalFileNameArguments);

                            break;
                        default:

                            bool blnSetAdditionalFileNameArgumentsDef = _frmViewer.SetAdditionalFileNameArguments("");

                        break;
                    }

                }
                else
                {

                    bool blnSetAdditionalFileNameArgumentsDef = _frmViewer.SetAdditionalFileNameArguments("");

                }
                _logger.Debug(String.Format("ExportDSFile {0} to format {1}", exportServerPath, Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format))));

                // The written path is kept in the shared _strOutputFileName field, which Execute
                // also reads.
                _strOutputFileName = BReport.ReportViewer.ExportFile(_frmViewer, exportServerPath, Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format)), false, true);



                _logger.Debug("Output file set as " + _strOutputFileName);

                // just to make sure that the file really do exist
                if (Globals.FileExists(_strOutputFileName))
                {
                    // _result becomes NotCompleted only when the exported file exists.
                    _result = Results.NotCompleted;
                    _logger.Debug("File exist " + _strOutputFileName);
                }
                // An e-mail delivery sends the file written as its attachment; a SharePoint
                // delivery uploads it into its folder of the site.
                string uploaded;
                if (deliveryData is ElleNex.EmailData)
                    BEmail.EmailSender.Send((ElleNex.EmailData)deliveryData, _strOutputFileName);
                else if (deliveryData is DalviRex.SharePointFileData)
                    BReport.Extensions.UploadFile((DalviRex.SharePointFileData)deliveryData, _appDomain, _strOutputFileName, false, null, out uploaded);
            }
            // Only a viewer created at the start of this call is disposed.
            if (blnCreateFrmViewer)
            {
                _frmViewer.Dispose();
                _frmViewer = null;
            }
        }
        catch (Exception Exc)
        {
            throw;
        }
    }
    /// <summary>
    /// Prints the data.
    /// </summary>
    /// <param name="printerName">The printer name.</param>
    /// <param name="dsSource">The ds source.</param>
    private void PrintData(string printerName, DataSet dsSource)
    {

        try
        {
            _logger.Debug("Searching printable format");

            //search for a printable format
            OutputFormat format = null;
            // The printable format is the first one whose extension matches xlsx, ignoring case.
            // In OutputFormatsXml only the Excel 2007 entry has that ext. If nothing matches, the
            // method returns without printing or raising an error.
            foreach (OutputFormat ofEntry in AvailableOutputFormats)
            {
                if (String.Compare(Globals.GetFileExtensionFromOutputFormat(ofEntry), "xlsx", true) == 0)
                {
                    format = ofEntry;
                    break;
                }
            }

            if (format != null)
            {
                if (_frmViewer == null)
                    _frmViewer = new frmViewer();

                // Unlike the export methods, this sets the report parent on every call.
                ReportViewer.SetReportParent(_frmViewer, this);
                _logger.Debug("read the data result");
                _frmViewer.DataSources = new DataSet[] { dsSource };

                _logger.Debug("build the exportServerPath");

                _frmViewer.SetAdditionalFileNameArguments("");

                _logger.Debug(String.Format("ExportDSFile {0} to format {1}", _strExportFilePath, Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format))));

                // The print file is exported with an empty target path; strPrintFile holds
                // whatever path ExportFile returns.
                string exportServerPath = "";
                string strPrintFile = BReport.ReportViewer.ExportFile(_frmViewer, exportServerPath, Globals.Trim(Globals.GetFileExtensionFromOutputFormat(format)), false, true);



                _logger.Debug("Output file set as " + _strOutputFileName);


                // just to make sure that the file really do exist
                if (Globals.FileExists(strPrintFile))
                {
                    _logger.Debug(String.Format("Printing data result {0} with excel on {1}", strPrintFile, printerName));
                    // The file is printed through the shell print verb of its associated
                    // application, with the printer name passed as the argument. The process
                    // object is disposed right after Start, without waiting for printing to
                    // finish.
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = strPrintFile;
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.StartInfo.Verb = "print";
                    p.StartInfo.Arguments = printerName;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.Dispose();
                    _logger.Debug("End printing data result");
                    _result = Results.NotCompleted;
                }
                // The viewer is disposed and cleared here even if it existed before this call.
                // ExportData and CreateFile, by contrast, dispose only a viewer they created
                // themselves.
                if (_frmViewer != null)
                {
                    _frmViewer.Dispose();
                    _frmViewer = null;
                }

            }
        }
        catch (Exception Exc)
        {
            throw;
        }
    }
    /// <summary>
    /// Depth-first search for the first DevExpress GridControl. A grid among the direct children
    /// wins; otherwise each child's subtree is searched in order. Returns null when no grid is
    /// found or when the search throws.
    /// </summary>
    private DevExpress.XtraGrid.GridControl FindGrid(Control.ControlCollection ctrl)
    {
        DevExpress.XtraGrid.GridControl grdReturn = null;
        try
        {
            foreach (Control ctrlEntry in ctrl)
            {
                if (ctrlEntry is DevExpress.XtraGrid.GridControl)
                {
                    grdReturn = (DevExpress.XtraGrid.GridControl)ctrlEntry;
                    break;

                }
                else
                {
                    grdReturn = FindGrid(ctrlEntry.Controls);
                    if (grdReturn != null)
                        break;
                }

            }
        }
        catch (Exception Exc)
        {
        }
        return grdReturn;
    }

    /// <summary>
    /// Sets up the command if none exists yet, then copies its non-return parameters into the
    /// report's parameter collection. Returns true on success; exceptions are rethrown.
    /// </summary>
    public override bool CreateInstance(object data)
    {
        bool blnReturn = false;
        try
        {
            if (DataSources == null)
            {
                string strDataSource = "";
                // With AdditionalData and a blank CommandType, a connection string is read and the
                // connection is set up as a stored procedure. With a CommandType value, that value
                // is parsed as XML and its DataProvider node becomes the command.
                if (data is BReport.AdditionalData)
                {   //Support Stored Procedure Command type
                    BReport.AdditionalData rData = data as BReport.AdditionalData;

                    string strCmdType = GetXmlStringValue(rData, "CommandType", "", "");
                    if (String.IsNullOrWhiteSpace(strCmdType))
                    {
                        strDataSource = GetConnectionStringValue(rData, "", "");

                        InitializeConnection(strDataSource, ConnectionString, (BDataManager.Command.CommandTypes.StoredProcedure));
                    }
                    else
                    {

                        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                        // With a null resolver, external resources referenced by the XML are not
                        // fetched while loading.
                        xmlDocument.XmlResolver = null;
                        xmlDocument.LoadXml(strCmdType);
                        // Selects the first DataProvider element at any depth; the result is null
                        // if there is none.
                        XmlNode node = xmlDocument.SelectSingleNode("//DataProvider");

                        BDataManager.Command command = DataManager.InsertConnection(node, "", 0, "", null);

                        if (_dataSources == null)
                            _dataSources = new BDataManager.Commands();

                        //Initialize connection when calling from DM
                        this.Connection = command.Connection;
                        _dataSources.Add(command);
                    }
                }
                else
                {
                    // Any other data is used as a string through Globals.Trim.
                    strDataSource = Globals.Trim(data);
                }

                // The same string becomes the template name, the data source and the connection
                // string. In the CommandType branch it stays empty, so all three are set to "".
                SetTemplateName(strDataSource);
                DataSource = strDataSource;
                ConnectionString = strDataSource;
            }
            else if (DataManager.GetCommand(DataSources, 0).Connection == null)
            {
                // When data sources already exist but the first command has no connection,
                // ConnectionString is applied to it.
                DataManager.SetConnection(DataManager.GetCommand(DataSources, 0), ConnectionString);
            }
            foreach (BDataManager.Parameter prm in DataManager.GetParameters(DataManager.GetCommand(DataSources, 0)))
            {
                // Return-value parameters are skipped, so only the other command parameters become
                // report parameters.
                if(prm.Direction != ParameterDirection.ReturnValue)
                {
                    // The command parameter becomes a FilterComponents.Parameter; its
                    // ReportParameterName lets FetchData copy the value back into the command.
                    FilterComponents.Parameter p = prm;
                    p.ReportParameterName = prm.Name;
                    p.AllowMultiValue = true;

                    // On a name clash the existing report parameter is kept and only its
                    // ReportParameterType is updated. The new p, with its mapping name and
                    // multi-value flag, is discarded.
                    if (_colParameters.Contains(p.Name))
                    {
                        // if there is a parameter with the same name we add to that the retrieved information
                        p = _colParameters[p.Name];
                        p.ReportParameterType = prm.ParameterType;
                    }
                    else
                    {
                        _colParameters.Add(p);
                    }
                }
            }
            
            SetAdditionalFileNameArguments("");


            blnReturn = true;
        }
        catch (Exception Exc)
        {

            throw;
        }
        return blnReturn;
    }
    #region Settings Controls
    /// <summary>
    /// Loads the settings controls.
    /// </summary>
    public override void InitSettingsControls()
    {
        // Delegates to the base loader; the SettingsControls getter calls this while
        // _settingsControls is null.
        LoadSettingsControls(this);
    }
    #endregion Settings Controls
    #endregion
}
