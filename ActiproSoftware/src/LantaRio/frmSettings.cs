/*
 * Lets the user choose which assemblies a ProjectResolver references, applying each choice to the
 * resolver as soon as it is made. On load, the resolver's external references are copied into a
 * string collection and bound to the list box. Three folders are then scanned into two tables, one
 * per grid, and rows whose full name is already referenced start out ticked. Ticking or unticking
 * the selected cell in either grid adds or removes that reference on the resolver, then rebuilds
 * the list. Set Resolver before the form loads: the refresh reads it, and the grid and button
 * handlers call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using LantaRio.DataSets;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using BSource;
using ZalriLor;
using BDataManager;
using ElleNex;
using System.Reflection;
using System.Diagnostics;
using DevExpress.XtraEditors.Repository;

namespace LantaRio
{
    #region frmElleNex
    public class frmSettings : XtraForm
    {
        /// <summary>
        /// The custom scan tests a product name with Contains against this whole comma-joined
        /// string, so the test is a substring match rather than a lookup in a split list.
        /// </summary>
        private const string cRTagDlls = "ZalriLor,BDataManager,BEvents";
        private const string cProgramDataSubFolder = "[program-data-folder]";
        private const string cFrameworkRootVariable = "[framework-root-variable]";
        private const string cFrameworkSubFolder = "[framework-folder]";
        private const string cAssemblySearchPattern = "[assembly-pattern]";
        private const string cReferenceAssembliesSubFolder = "[reference-assemblies-folder]";
        private const string cCompanyName = "[company-name]";
        private const string cInnerExceptionPrefix = "[inner-exception] ";
        private const string cAddReferenceErrorFormat = "[add-reference-error] {0} {1}";
        private const string cAddReferenceErrorCaption = "[add-reference-caption]";
        private const string cSelectedField = "[selected-field]";
        private const string cNameField = "[name-field]";
        private const string cReferencePathField = "[reference-path-field]";
        private const string cVersionField = "[version-field]";
        private const string cCompanyField = "[company-field]";
        private const string cReferenceField = "[reference-field]";
        /// <summary>
        /// Filled on first read of AssemblyFolder when empty; a value assigned through the setter
        /// is kept instead.
        /// </summary>
        private string _strAssemblyFolder;
        /// <summary>
        /// Both tables are recreated by each GetAssemblyList call; this one receives rows from both
        /// the framework folder and the reference assemblies folder.
        /// </summary>
        private dsAssemblyData.AssembliesDataTable _dtFramework;
        private dsAssemblyData.AssembliesDataTable _dtCustom;
        /// <summary>
        /// Mirrors the resolver's ExternalReferences, and GetAssemblyList reads it to pre-tick
        /// rows, so it must be built before the scan.
        /// </summary>
        private Collection<string> _colReferences;
        private ProjectResolver _resolver;

        #region Constructor
        public frmSettings()
        {
            InitializeComponent();            
        }        

        #endregion

        #region Properties

        /// <summary>
        /// Every read tries to create the folder if it is missing and ignores any error, so the
        /// path is returned even when creation fails.
        /// </summary>
        public string AssemblyFolder
        {
            get
            {
                if (String.IsNullOrEmpty(_strAssemblyFolder))
                {
                    _strAssemblyFolder = ZalriLor.Functions.GetProgramDataFolderFilePath(cProgramDataSubFolder, "");
                }

                try
                {
                    if (!Directory.Exists(_strAssemblyFolder))  //Does it exist on
                    {
                        BFile.CreatePath(_strAssemblyFolder);
                    }
                }
                catch (Exception)
                {
                }
                return _strAssemblyFolder;
            }
            set
            {
                _strAssemblyFolder = value;
            }
        }

        /// <summary>
        /// Write-only; the form only reads the resolver through the field.
        /// </summary>
        public ProjectResolver Resolver
        {
            set { _resolver = value; }
        }
        #endregion

        #region Form Events

        private void frmSettings_Load(object sender, EventArgs e)
        {
            try
            {                
                // Must run first: with _colReferences still null, each Contains call would throw
                // inside the per-file catch, every file would be skipped, and both grids would
                // load empty.
                RefreshReferencesListBox();
                GetAssemblyList();
                // Binding must follow the scan because GetAssemblyList creates new table
                // instances; any exception from the scan is swallowed here, leaving the grids
                // unbound.
                grdFramework.DataSource = _dtFramework;
                grdCustom.DataSource = _dtCustom;                
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region Private Subs

        /// <summary>
        /// Scans the framework folder, the reference assemblies folder and the startup folder, in
        /// that order, building one row per readable assembly.
        /// </summary>
        private void GetAssemblyList()
        {
            //Get the Framwork Assemblies
            try
            {
                // Path.Combine throws if the environment variable is unset; this happens before
                // the tables are created, so both stay null and the outer catch rethrows to the
                // load handler.
                String AssemblyFolderLocation = System.IO.Path.Combine(Environment.GetEnvironmentVariable(cFrameworkRootVariable), cFrameworkSubFolder);
                string[] FileName = Directory.GetFileSystemEntries(AssemblyFolderLocation, cAssemblySearchPattern);
                _dtFramework = new dsAssemblyData.AssembliesDataTable();
                _dtCustom = new dsAssemblyData.AssembliesDataTable();

                foreach (string FullFileName in FileName)
                {
                    try
                    {
                        // Files that are not managed assemblies make GetAssemblyName throw; the
                        // per-file catch skips just that file.
                        AssemblyName an = AssemblyName.GetAssemblyName(FullFileName);
                        FileVersionInfo fi = FileVersionInfo.GetVersionInfo(FullFileName);

                        dsAssemblyData.AssembliesRow dr = _dtFramework.NewAssembliesRow();
                        // Matches on the exact full display name, including version, culture and
                        // key token, so another version of an already referenced assembly starts
                        // unticked.
                        if (_colReferences.Contains(an.FullName))
                        { dr.IsSelected = true; }
                        else
                        { dr.IsSelected = false; }

                        dr.FullName = an.FullName;
                        dr.Name = an.Name;
                        dr.Version = an.Version.ToString();
                        dr.CompanyName = fi.CompanyName;
                        dr.Filename = FullFileName;

                        _dtFramework.Rows.Add(dr);
                    }
                    catch (Exception ex)
                    { //just move onto the next one so we don't lose the whole library
                    }
                }

                //Get the .Net Assemblies
                AssemblyFolderLocation = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), cReferenceAssembliesSubFolder);
                // Rows from this second folder also go into _dtFramework, so the framework tab
                // lists both sets together.
                FileName = Directory.GetFileSystemEntries(AssemblyFolderLocation, cAssemblySearchPattern);
                foreach (string FullFileName in FileName)
                {
                    try
                    {
                        AssemblyName an = AssemblyName.GetAssemblyName(FullFileName);
                        FileVersionInfo fi = FileVersionInfo.GetVersionInfo(FullFileName);

                        dsAssemblyData.AssembliesRow dr = _dtFramework.NewAssembliesRow();
                        if (_colReferences.Contains(an.FullName))
                        { dr.IsSelected = true; }
                        else
                        { dr.IsSelected = false; }

                        dr.FullName = an.FullName;
                        dr.Name = an.Name;
                        dr.Version = an.Version.ToString();
                        dr.CompanyName = fi.CompanyName;
                        dr.Filename = FullFileName;

                        _dtFramework.Rows.Add(dr);
                    }
                    catch (Exception ex)
                    { //just move onto the next one so we don't lose the whole library
                    }
                }

                //Get the Special Assemblies for the application
                AssemblyFolderLocation = ZalriLor.Functions.GetAppStartupPath();
                // The application startup folder is scanned with the same pattern, but its rows go
                // to the custom table only if they pass the two filters below.
                FileName = Directory.GetFileSystemEntries(AssemblyFolderLocation, cAssemblySearchPattern);
                foreach (string FullFileName in FileName)
                {
                    try
                    {
                        AssemblyName an = AssemblyName.GetAssemblyName(FullFileName);
                        FileVersionInfo fi = FileVersionInfo.GetVersionInfo(FullFileName);

                        // Compared with ==, so a file with no company name fails this test instead
                        // of throwing.
                        if (fi.CompanyName == cCompanyName)
                        {
                            // A null product name makes Contains throw, and the per-file catch
                            // skips that file.
                            if (cRTagDlls.Contains( fi.ProductName))
                            {
                                dsAssemblyData.AssembliesRow dr = _dtCustom.NewAssembliesRow();
                                if (_colReferences.Contains(an.FullName))
                                { dr.IsSelected = true; }
                                else
                                { dr.IsSelected = false; }

                                dr.FullName = an.FullName;
                                dr.Name = an.Name;
                                dr.Version = an.Version.ToString();
                                dr.CompanyName = fi.CompanyName;
                                dr.Filename = FullFileName;

                                _dtCustom.Rows.Add(dr);
                            }
                        }
                    }
                    catch (Exception ex)
                    { }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack; the load handler is the caller that absorbs
                // it.
                throw;
            }
        }

        /// <summary>
        /// Replaces the collection on every call, so names added to or removed from the old one by
        /// the grid handler are discarded, and the list then reflects only what the resolver
        /// reports.
        /// </summary>
        private void RefreshReferencesListBox()
        {
            try
            {
                //First get all referenced assemblies
                _colReferences = new Collection<string>();
                // BeginUpdate and EndUpdate bracket the rebinding so the list is redrawn once;
                // when _resolver is null, the list keeps its previous data source.
                lstReferences.BeginUpdate();                

                if (_resolver != null)
                {
                    foreach (string AssemblyName in _resolver.ExternalReferences)
                    {
                        _colReferences.Add(AssemblyName);
                    }

                    lstReferences.DataSource = _colReferences;
                }
                
                lstReferences.EndUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Button/Control Events
        /// <summary>
        /// The button is created hidden in InitializeComponent, so this runs only if it is made
        /// visible.
        /// </summary>
        private void cmdReferenceAdd_Click(object sender, EventArgs e)
        {
            try
            {
                //open the open file dialog
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                { return; }

                // The inner catch turns a failed add into a warning box and leaves the list
                // unchanged; the outer catch only rethrows.
                try
                {
                    String strFileName = openFileDialog1.FileName;
                    if (!String.IsNullOrEmpty(strFileName))
                    {
                        // Try to add the reference
                        _resolver.AddExternalReference(strFileName);
                        // Refresh
                        RefreshReferencesListBox();
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's message is appended when present, since the outer
                    // message alone may not show the cause.
                    string strInnerException = string.Empty;
                    if (ex.InnerException != null)
                        strInnerException = cInnerExceptionPrefix + ex.InnerException.Message;

                    DialogResult res =
                        MessageBox.Show(this, string.Format(cAddReferenceErrorFormat,
                            ex.Message, strInnerException), cAddReferenceErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// With nothing selected, SelectedItem is null, the ToString call throws, and the empty
        /// catch makes the click do nothing.
        /// </summary>
        private void cmdReferenceRemove_Click(object sender, EventArgs e)
        {
            try
            {
                string AssemblyName = lstReferences.SelectedItem.ToString();
                _resolver.RemoveExternalReference(AssemblyName);
                // The name is also removed from ReferencedAssembliesData, but only when it is
                // present there.
                if (_resolver.ReferencedAssembliesData.Contains(AssemblyName))
                { _resolver.ReferencedAssembliesData.Remove(AssemblyName); }

                RefreshReferencesListBox();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Closes without further action; every tick and untick has already been applied to the
        /// resolver.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion      
      
        /// <summary>
        /// PostEditor commits the check box value at once, so CellValueChanged fires on the click
        /// rather than when focus leaves the cell.
        /// </summary>
        private void chkEdit_EditValueChanged(object sender, EventArgs e)
        {
            gvFramework.PostEditor();
        }

        private void chkCustom_EditValueChanged(object sender, EventArgs e)
        {
            gvCustom.PostEditor();
        }

        /// <summary>
        /// Shared by both grid views, so the sender is cast to find which grid changed; only edits
        /// to the selected column are acted on.
        /// </summary>
        private void gv_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == cSelectedField)
            {
                if (e.Value is bool)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView current_view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                    // Reads the focused row, which during an in-place edit is the row being
                    // edited.
                    string usefilename = current_view.GetFocusedRowCellValue(cReferenceField).ToString();
                    
                    // A tick adds the reference by the row's path field and records the reference
                    // field in the collection. An untick removes by the reference field. The two
                    // directions therefore key on different columns.
                    if ((bool) e.Value)
                    {
                        try
                        {
                            //Add the Reference
                            _resolver.AddExternalReference(current_view.GetFocusedRowCellValue(cReferencePathField).ToString());
                            //and then add this to the references collection
                            _colReferences.Add(usefilename);
                        }
                        catch (Exception ex)
                        {
                            string strInnerException = string.Empty;
                            if (ex.InnerException != null)
                                strInnerException = cInnerExceptionPrefix + ex.InnerException.Message;

                            MessageBox.Show(this, string.Format(cAddReferenceErrorFormat,
                                ex.Message, strInnerException), cAddReferenceErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        //Remove the reference
                        _resolver.RemoveExternalReference(usefilename);
                        //And, if it is in the other collection, remove it
                        if (_resolver.ReferencedAssembliesData.Contains(usefilename))
                        { bool BSuccess = _resolver.ReferencedAssembliesData.Remove(usefilename); }
                        //and then remove it from the list of references
                        _colReferences.Remove(usefilename);
                    }

                    //Refresh the frontpage
                    RefreshReferencesListBox();
                }
            }
        }

        #region Designer

        /// <summary>
        /// Holds components created with a container, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton cmdOK;
        private DevExpress.XtraEditors.SimpleButton cmdCancel;
        private DevExpress.XtraEditors.ListBoxControl lstReferences;
        private DevExpress.XtraEditors.SimpleButton cmdReferenceAdd;
        private DevExpress.XtraEditors.SimpleButton cmdReferenceRemove;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTab.XtraTabControl tabAssemblies;
        private DevExpress.XtraTab.XtraTabPage tpFramework;
        private DevExpress.XtraTab.XtraTabPage tpCustom;
        private DevExpress.XtraGrid.GridControl grdFramework;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFramework;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.GridControl grdCustom;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCustom;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFramework;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkCustom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Generated layout: both grid views route CellValueChanged to gv_CellValueChanged, and
        /// each selected column uses a check edit whose EditValueChanged posts the value straight
        /// away.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lstReferences = new DevExpress.XtraEditors.ListBoxControl();
            this.cmdReferenceAdd = new DevExpress.XtraEditors.SimpleButton();
            this.cmdReferenceRemove = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.tabAssemblies = new DevExpress.XtraTab.XtraTabControl();
            this.tpFramework = new DevExpress.XtraTab.XtraTabPage();
            this.grdFramework = new DevExpress.XtraGrid.GridControl();
            this.gvFramework = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkFramework = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tpCustom = new DevExpress.XtraTab.XtraTabPage();
            this.grdCustom = new DevExpress.XtraGrid.GridControl();
            this.gvCustom = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkCustom = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lstReferences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAssemblies)).BeginInit();
            this.tabAssemblies.SuspendLayout();
            this.tpFramework.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFramework)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFramework)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFramework)).BeginInit();
            this.tpCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustom)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(517, 476);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(65, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "[ok]";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(427, 476);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "[cancel]";
            this.cmdCancel.Visible = false;
            // 
            // lstReferences
            // 
            this.lstReferences.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstReferences.Location = new System.Drawing.Point(12, 326);
            this.lstReferences.Name = "lstReferences";
            this.lstReferences.Size = new System.Drawing.Size(570, 144);
            this.lstReferences.TabIndex = 2;
            // 
            // cmdReferenceAdd
            // 
            this.cmdReferenceAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReferenceAdd.Location = new System.Drawing.Point(12, 476);
            this.cmdReferenceAdd.Name = "cmdReferenceAdd";
            this.cmdReferenceAdd.Size = new System.Drawing.Size(65, 23);
            this.cmdReferenceAdd.TabIndex = 3;
            this.cmdReferenceAdd.Text = "[add]";
            this.cmdReferenceAdd.Visible = false;
            this.cmdReferenceAdd.Click += new System.EventHandler(this.cmdReferenceAdd_Click);
            // 
            // cmdReferenceRemove
            // 
            this.cmdReferenceRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReferenceRemove.Location = new System.Drawing.Point(83, 476);
            this.cmdReferenceRemove.Name = "cmdReferenceRemove";
            this.cmdReferenceRemove.Size = new System.Drawing.Size(65, 23);
            this.cmdReferenceRemove.TabIndex = 4;
            this.cmdReferenceRemove.Text = "[remove]";
            this.cmdReferenceRemove.Visible = false;
            this.cmdReferenceRemove.Click += new System.EventHandler(this.cmdReferenceRemove_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "[file-name]";
            this.openFileDialog1.Filter = "[filter]|[pattern]";
            this.openFileDialog1.Title = "[title]";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "[references]";
            // 
            // tabAssemblies
            // 
            this.tabAssemblies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabAssemblies.Location = new System.Drawing.Point(12, 12);
            this.tabAssemblies.Name = "tabAssemblies";
            this.tabAssemblies.SelectedTabPage = this.tpFramework;
            this.tabAssemblies.Size = new System.Drawing.Size(570, 286);
            this.tabAssemblies.TabIndex = 8;
            this.tabAssemblies.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFramework,
            this.tpCustom});
            // 
            // tpFramework
            // 
            this.tpFramework.Controls.Add(this.grdFramework);
            this.tpFramework.Name = "tpFramework";
            this.tpFramework.Size = new System.Drawing.Size(564, 258);
            this.tpFramework.Text = "[framework]";
            // 
            // grdFramework
            // 
            this.grdFramework.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFramework.Location = new System.Drawing.Point(0, 0);
            this.grdFramework.MainView = this.gvFramework;
            this.grdFramework.Name = "grdFramework";
            this.grdFramework.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkFramework});
            this.grdFramework.Size = new System.Drawing.Size(564, 258);
            this.grdFramework.TabIndex = 0;
            this.grdFramework.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFramework});
            // 
            // gvFramework
            // 
            this.gvFramework.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsSelected,
            this.colName,
            this.colVersion,
            this.colCompany,
            this.colDescription});
            this.gvFramework.GridControl = this.grdFramework;
            this.gvFramework.Name = "gvFramework";
            this.gvFramework.OptionsView.EnableAppearanceEvenRow = true;
            this.gvFramework.OptionsView.ShowGroupPanel = false;
            this.gvFramework.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvFramework.OptionsView.ShowIndicator = false;
            this.gvFramework.PreviewFieldName = cReferenceField;
            this.gvFramework.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gv_CellValueChanged);
            // 
            // colIsSelected
            // 
            this.colIsSelected.Caption = "[selected]";
            this.colIsSelected.ColumnEdit = this.chkFramework;
            this.colIsSelected.FieldName = cSelectedField;
            this.colIsSelected.Name = "colIsSelected";
            this.colIsSelected.OptionsColumn.FixedWidth = true;
            this.colIsSelected.Visible = true;
            this.colIsSelected.VisibleIndex = 0;
            this.colIsSelected.Width = 29;
            // 
            // chkFramework
            // 
            this.chkFramework.AutoHeight = false;
            this.chkFramework.Name = "chkFramework";
            this.chkFramework.EditValueChanged += new System.EventHandler(this.chkEdit_EditValueChanged);
            // 
            // colName
            // 
            this.colName.FieldName = cNameField;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 176;
            // 
            // colVersion
            // 
            this.colVersion.FieldName = cVersionField;
            this.colVersion.Name = "colVersion";
            this.colVersion.OptionsColumn.AllowEdit = false;
            this.colVersion.OptionsColumn.FixedWidth = true;
            this.colVersion.Visible = true;
            this.colVersion.VisibleIndex = 2;
            this.colVersion.Width = 92;
            // 
            // colCompany
            // 
            this.colCompany.FieldName = cCompanyField;
            this.colCompany.Name = "colCompany";
            this.colCompany.OptionsColumn.AllowEdit = false;
            this.colCompany.Visible = true;
            this.colCompany.VisibleIndex = 3;
            this.colCompany.Width = 183;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = cReferenceField;
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.Width = 109;
            // 
            // tpCustom
            // 
            this.tpCustom.Controls.Add(this.grdCustom);
            this.tpCustom.Name = "tpCustom";
            this.tpCustom.Size = new System.Drawing.Size(564, 258);
            this.tpCustom.Text = "[custom]";
            // 
            // grdCustom
            // 
            this.grdCustom.AccessibleDescription = "";
            this.grdCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCustom.Location = new System.Drawing.Point(0, 0);
            this.grdCustom.MainView = this.gvCustom;
            this.grdCustom.Name = "grdCustom";
            this.grdCustom.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkCustom});
            this.grdCustom.Size = new System.Drawing.Size(564, 258);
            this.grdCustom.TabIndex = 1;
            this.grdCustom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCustom});
            // 
            // gvCustom
            // 
            this.gvCustom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gvCustom.GridControl = this.grdCustom;
            this.gvCustom.Name = "gvCustom";
            this.gvCustom.OptionsView.EnableAppearanceEvenRow = true;
            this.gvCustom.OptionsView.ShowGroupPanel = false;
            this.gvCustom.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvCustom.OptionsView.ShowIndicator = false;
            this.gvCustom.PreviewFieldName = cReferenceField;
            this.gvCustom.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gv_CellValueChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "[selected]";
            this.gridColumn1.ColumnEdit = this.chkCustom;
            this.gridColumn1.FieldName = cSelectedField;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 29;
            // 
            // chkCustom
            // 
            this.chkCustom.AutoHeight = false;
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.EditValueChanged += new System.EventHandler(this.chkCustom_EditValueChanged);
            // 
            // gridColumn2
            // 
            this.gridColumn2.FieldName = cNameField;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 176;
            // 
            // gridColumn3
            // 
            this.gridColumn3.FieldName = cVersionField;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 92;
            // 
            // gridColumn4
            // 
            this.gridColumn4.FieldName = cCompanyField;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 183;
            // 
            // gridColumn5
            // 
            this.gridColumn5.FieldName = cReferenceField;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Width = 109;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(594, 511);
            this.Controls.Add(this.tabAssemblies);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdReferenceRemove);
            this.Controls.Add(this.cmdReferenceAdd);
            this.Controls.Add(this.lstReferences);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[settings]";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstReferences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAssemblies)).EndInit();
            this.tabAssemblies.ResumeLayout(false);
            this.tpFramework.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFramework)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFramework)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFramework)).EndInit();
            this.tpCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
    #endregion
}
