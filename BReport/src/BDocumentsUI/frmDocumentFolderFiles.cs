/*
 * Wizard dialog that edits a file collection's settings: a property filter, a tag filter, two
 * option checkboxes and role permissions. Init must be called first; it stores the incoming
 * values, sets the checkboxes, initializes both filter controls and loads the role grid. Nothing
 * is read back from the controls until Finish, when the handler copies the permissions, both
 * filter conditions and the checkbox states into fields that callers read through the public
 * properties. Role requests raised by the roles control are forwarded to this form's RolesRequest
 * event.
 */
namespace BDocumentsUI
{
    using ZalriLor;
    using BReport;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraWizard;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmDocumentFolderFiles : XtraForm
    {
        private BDocumentFolderFilter dockDocumentFolderFilter;
        private WizardControl wizardControl;
        private WelcomeWizardPage wizPgStartPage;
        private CompletionWizardPage wizPgRoles;
        private BRolesRight rightsRoles;
        private BDocumentFolderFilter dockPropertyFilter;
        private WizardPage wizPgDoucmentFolderFilter;
        private WizardPage wizPgPropertyFilter;
        private WizardPage wizPgOptions;
        private LabelControl Label3;
        private LabelControl Label2;
        private CheckEdit CheckEdit2;
        private CheckEdit CheckEdit1;
        private bool useInheritedTagsField;
        private bool allDocumentVersionsField;
        /// <summary>
        /// Hold the values given to Init until Finish replaces them. If the wizard is closed
        /// without finishing, they still hold the Init values.
        /// </summary>
        private BFilter.Conditions.Condition tagConditionField;
        private BFilter.Conditions.Condition propertyConditionField;
        private string permissionsField;
        private IContainer components;

        /// <summary>
        /// Passes handled by reference, so a subscriber's change reaches the roles control.
        /// </summary>
        public event BRolesRight.RolesRequestHandler RolesRequest;

        public frmDocumentFolderFiles()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the grid only when force is set or the grid has no data source yet, then applies
        /// the stored permissions. Errors go to Errors.Handle instead of propagating. The returned
        /// flag is never set, so callers always get false.
        /// </summary>
        private bool LoadRoles(bool force)
        {
            bool flag = false;
            try
            {
                if (force || this.rightsRoles.grdRoles.DataSource == null)
                {
                    this.rightsRoles.grdRoles.DataSource = BRolesRight.GetRoles(0);
                    // An empty or null permissions string leaves whatever the roles control
                    // already holds.
                    if (!string.IsNullOrEmpty(this.permissionsField))
                    {
                        this.rightsRoles.Permissions = this.permissionsField;
                    }
                    this.rightsRoles.ApplyPermissions();
                }
            }
            catch (Exception exception)
            {
                ZalriLor.Errors.Handle(exception, ErrorTypes.Error, "", false, false);
            }
            return flag;
        }

        /// <summary>
        /// With no subscriber, handled is left as the roles control passed it.
        /// </summary>
        private void rightsRoles_RolesRequest(ref bool handled)
        {
            if (this.RolesRequest != null)
            {
                this.RolesRequest(ref handled);
            }
        }

        /// <summary>
        /// Steps run in order: permissions, tag filter, property filter, then checkboxes. If one
        /// throws, e.Cancel keeps the wizard open. Fields assigned earlier in this call keep their
        /// new values, while later ones keep their previous values.
        /// </summary>
        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                this.permissionsField = this.rightsRoles.Permissions;
                this.tagConditionField = this.dockDocumentFolderFilter.ProcessFilterControl(false);
                this.propertyConditionField = this.dockPropertyFilter.ProcessFilterControl(false);
                this.UseInheritedTags = this.CheckEdit1.Checked;
                this.AllDocumentVersions = this.CheckEdit2.Checked;
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                ZalriLor.Errors.Handle(exception, ErrorTypes.Error, "", false, false);
            }
        }

        public bool UseInheritedTags
        {
            get
            {
                return this.useInheritedTagsField;
            }
            set
            {
                this.useInheritedTagsField = value;
            }
        }

        public bool AllDocumentVersions
        {
            get
            {
                return this.allDocumentVersionsField;
            }
            set
            {
                this.allDocumentVersionsField = value;
            }
        }

        public string Permissions
        {
            get
            {
                return this.permissionsField;
            }
            set
            {
                this.permissionsField = value;
            }
        }

        public BFilter.Conditions.Condition TagCondition
        {
            get
            {
                return this.tagConditionField;
            }
            set
            {
                this.tagConditionField = value;
            }
        }

        public BFilter.Conditions.Condition PropertyCondition
        {
            get
            {
                return this.propertyConditionField;
            }
            set
            {
                this.propertyConditionField = value;
            }
        }

        /// <summary>
        /// Stores the conditions and flags before the controls are filled. documentFolder goes to
        /// both filters, and tagFields only to the tag filter.
        /// </summary>
        public void Init(ElleNex.BFilterSourceControl tagFilterSource, BFilter.Conditions.Condition tagCondition, BDataManager.ColumnsCollection tagFields, GridControl propertyFilterSource, BFilter.Conditions.Condition propertyCondition, BDocuments.DocumentFolder documentFolder, string permissions, bool useInheritedTags, bool allVersions)
        {
            this.tagConditionField = tagCondition;
            this.propertyConditionField = propertyCondition;
            this.permissionsField = permissions;
            this.UseInheritedTags = useInheritedTags;
            this.AllDocumentVersions = allVersions;
            // Sets the checkboxes from the stored flags so the options page shows the incoming
            // values.
            this.CheckEdit1.Checked = this.UseInheritedTags;
            this.CheckEdit2.Checked = this.AllDocumentVersions;
            this.dockDocumentFolderFilter.Init(tagFilterSource, tagCondition, documentFolder, tagFields);
            this.dockPropertyFilter.Init(propertyFilterSource, propertyCondition, documentFolder);
            // Forcing the load means a repeated Init call rebuilds the role grid and reapplies the
            // new permissions.
            this.LoadRoles(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Pages list, not the Controls order, sets the step order: start, property filter, tag
        /// filter, options, and then the roles page as the completion page.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDocumentFolderFiles));
            this.dockDocumentFolderFilter = new BDocumentFolderFilter();
            this.wizardControl = new WizardControl();
            this.wizPgStartPage = new WelcomeWizardPage();
            this.wizPgRoles = new CompletionWizardPage();
            this.rightsRoles = new BRolesRight();
            this.wizPgPropertyFilter = new WizardPage();
            this.dockPropertyFilter = new BDocumentFolderFilter();
            this.wizPgDoucmentFolderFilter = new WizardPage();
            this.wizPgOptions = new WizardPage();
            this.Label3 = new LabelControl();
            this.Label2 = new LabelControl();
            this.CheckEdit2 = new CheckEdit();
            this.CheckEdit1 = new CheckEdit();
            ((ISupportInitialize)this.wizardControl).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizPgRoles.SuspendLayout();
            this.wizPgPropertyFilter.SuspendLayout();
            this.wizPgDoucmentFolderFilter.SuspendLayout();
            this.wizPgOptions.SuspendLayout();
            ((ISupportInitialize)this.CheckEdit2.Properties).BeginInit();
            ((ISupportInitialize)this.CheckEdit1.Properties).BeginInit();
            this.SuspendLayout();
            this.dockDocumentFolderFilter.Appearance.BackColor = Color.Transparent;
            this.dockDocumentFolderFilter.Appearance.Options.UseBackColor = true;
            this.dockDocumentFolderFilter.Caption = "";
            this.dockDocumentFolderFilter.ColumnIndex = 0;
            this.dockDocumentFolderFilter.Content = null;
            this.dockDocumentFolderFilter.Dock = DockStyle.Fill;
            this.dockDocumentFolderFilter.DocumentFolder = null;
            this.dockDocumentFolderFilter.Location = new Point(0, 0);
            this.dockDocumentFolderFilter.Name = "dockDocumentFolderFilter";
            this.dockDocumentFolderFilter.Size = new Size(606, 289);
            this.dockDocumentFolderFilter.TabIndex = 11;
            this.dockDocumentFolderFilter.VariableCollectionType = BDocumentFolderFilter.VariableCollectionTypes.OutputColumns;
            this.wizardControl.AllowTransitionAnimation = false;
            this.wizardControl.Controls.Add(this.wizPgStartPage);
            this.wizardControl.Controls.Add(this.wizPgRoles);
            this.wizardControl.Controls.Add(this.wizPgPropertyFilter);
            this.wizardControl.Controls.Add(this.wizPgDoucmentFolderFilter);
            this.wizardControl.Controls.Add(this.wizPgOptions);
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.Location = new Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new BaseWizardPage[] { this.wizPgStartPage, this.wizPgPropertyFilter, this.wizPgDoucmentFolderFilter, this.wizPgOptions, this.wizPgRoles });
            this.wizardControl.Size = new Size(606, 432);
            this.wizardControl.WizardStyle = WizardStyle.WizardAero;
            this.wizardControl.FinishClick += new CancelEventHandler(this.wizardControl_FinishClick);
            this.wizPgStartPage.Name = "wizPgStartPage";
            this.wizPgStartPage.Size = new Size(606, 289);
            this.wizPgStartPage.Text = "";
            this.wizPgRoles.Controls.Add(this.rightsRoles);
            this.wizPgRoles.Name = "wizPgRoles";
            this.wizPgRoles.Size = new Size(606, 289);
            this.wizPgRoles.Text = "";
            this.rightsRoles.Dock = DockStyle.Fill;
            this.rightsRoles.Location = new Point(0, 0);
            this.rightsRoles.Name = "rightsRoles";
            this.rightsRoles.Size = new Size(606, 289);
            this.rightsRoles.TabIndex = 13;
            this.rightsRoles.TemplateType = BRolesRight.TemplateTypes.Document;
            this.rightsRoles.RolesRequest += new BRolesRight.RolesRequestHandler(this.rightsRoles_RolesRequest);
            this.wizPgPropertyFilter.Controls.Add(this.dockPropertyFilter);
            this.wizPgPropertyFilter.Name = "wizPgPropertyFilter";
            this.wizPgPropertyFilter.Size = new Size(606, 289);
            this.wizPgPropertyFilter.Text = "";
            this.dockPropertyFilter.Appearance.BackColor = Color.Transparent;
            this.dockPropertyFilter.Appearance.Options.UseBackColor = true;
            this.dockPropertyFilter.Caption = "";
            this.dockPropertyFilter.ColumnIndex = 0;
            this.dockPropertyFilter.Content = null;
            this.dockPropertyFilter.Dock = DockStyle.Fill;
            this.dockPropertyFilter.DocumentFolder = null;
            this.dockPropertyFilter.Location = new Point(0, 0);
            this.dockPropertyFilter.Name = "dockPropertyFilter";
            this.dockPropertyFilter.Size = new Size(606, 289);
            this.dockPropertyFilter.TabIndex = 12;
            this.dockPropertyFilter.VariableCollectionType = BDocumentFolderFilter.VariableCollectionTypes.Property;
            this.wizPgDoucmentFolderFilter.Controls.Add(this.dockDocumentFolderFilter);
            this.wizPgDoucmentFolderFilter.Name = "wizPgDoucmentFolderFilter";
            this.wizPgDoucmentFolderFilter.Size = new Size(606, 289);
            this.wizPgDoucmentFolderFilter.Text = "";
            this.wizPgOptions.Controls.Add(this.Label3);
            this.wizPgOptions.Controls.Add(this.Label2);
            this.wizPgOptions.Controls.Add(this.CheckEdit2);
            this.wizPgOptions.Controls.Add(this.CheckEdit1);
            this.wizPgOptions.Name = "wizPgOptions";
            this.wizPgOptions.Size = new Size(606, 289);
            this.wizPgOptions.Text = "";
            this.Label3.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.Label3.Location = new Point(45, 112);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(491, 39);
            this.Label3.TabIndex = 16;
            this.Label3.Text = resources.GetString("Label3.Text");
            this.Label2.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.Label2.Location = new Point(45, 40);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(511, 26);
            this.Label2.TabIndex = 15;
            this.Label2.Text = resources.GetString("Label2.Text");
            this.CheckEdit2.Location = new Point(23, 87);
            this.CheckEdit2.Name = "CheckEdit2";
            this.CheckEdit2.Properties.Caption = "Include All Document Versions";
            this.CheckEdit2.Size = new Size(406, 19);
            this.CheckEdit2.TabIndex = 14;
            this.CheckEdit1.Location = new Point(23, 15);
            this.CheckEdit1.Name = "CheckEdit1";
            this.CheckEdit1.Properties.Caption = "Use Inherited Tags from Parent Folders";
            this.CheckEdit1.Size = new Size(406, 19);
            this.CheckEdit1.TabIndex = 13;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(606, 432);
            base.Controls.Add(this.wizardControl);
            base.Name = "frmDocumentFolderFiles";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add/Edit/Delete File Collection";
            ((ISupportInitialize)this.wizardControl).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizPgRoles.ResumeLayout(false);
            this.wizPgPropertyFilter.ResumeLayout(false);
            this.wizPgDoucmentFolderFilter.ResumeLayout(false);
            this.wizPgOptions.ResumeLayout(false);
            this.wizPgOptions.PerformLayout();
            ((ISupportInitialize)this.CheckEdit2.Properties).EndInit();
            ((ISupportInitialize)this.CheckEdit1.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
