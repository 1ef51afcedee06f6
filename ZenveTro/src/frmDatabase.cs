/*
 * Lets the user choose between a local database and a server connection, and hands the choice back
 * through the LocalDatabase and Connection properties. On load, fillData prepares the connection
 * editor and selects the combo item that matches LocalDatabase, which fires the selection handler
 * that shows or hides the connection row. On OK, saveData writes the choice back, but for the
 * server option only after a connection test passes; otherwise an error message appears and the
 * dialog stays open. Cancel closes the form without running saveData, so neither property changes.
 */
namespace ZenveTro
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Singletons;
    using BReport;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    /// <summary>
    /// Dialog that chooses between a local database and a server connection. The caller sets
    /// Connection and LocalDatabase before showing it and reads both back after OK.
    /// </summary>
    public sealed class frmDatabase : XtraForm
    {
        private IContainer components;
        private LayoutControl layoutControl1;
        private ComboBoxEdit cboUsernameType;
        private BConnectionData bConnectionData;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem3;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton cmdOK;
        private SimpleButton cmdCancel;
        private PictureBox pictureEdit1;
        /// <summary>
        /// Starts as the caller's connection and is replaced by the editor's ConnectionData only on
        /// a successful server save.
        /// </summary>
        private BDataManager.ConnectionData oConnection;
        /// <summary>
        /// Picks the combo item selected on load: true selects index 0 (local) and false selects
        /// index 1 (server).
        /// </summary>
        private bool oLocalDatabase;
        
        public frmDatabase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Read after OK. A local choice leaves this value as the caller passed it in.
        /// </summary>
        public BDataManager.ConnectionData Connection
        {
            get
            {
                return this.oConnection;
            }
            set
            {
                this.oConnection = value;
            }
        }
        
        public bool LocalDatabase
        {
            get
            {
                return this.oLocalDatabase;
            }
            set
            {
                this.oLocalDatabase = value;
            }
        }
        
        /// <summary>
        /// Load runs before the form is first shown, so the user never sees the selector without a
        /// choice.
        /// </summary>
        private void frmConnection_Load(object sender, EventArgs e)
        {
            this.fillData();
        }
        
        private void fillData()
        {
            try
            {
                // Initialize has to run before ConnectionData is assigned, so the editor is set up
                // for the current database and server type before it shows the caller's
                // connection.
                this.bConnectionData.Initialize(DatabaseContext.GetStoreConnection(), Functions.GetServerType(), null);
                this.bConnectionData.ConnectionData = this.Connection;
                // Setting SelectedIndex raises SelectedIndexChanged, which shows or hides the
                // connection row to match the starting choice.
                if (this.LocalDatabase)
                {
                    this.cboUsernameType.SelectedIndex = 0;
                }
                else
                {
                    this.cboUsernameType.SelectedIndex = 1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        private void cboUsernameType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 1 is the server option and index 0 is the local one. This numbering must
                // match the item order in InitializeComponent and the checks in saveData.
                this.toggleVisibility((this.cboUsernameType.SelectedIndex == 1));
            }
            catch (Exception ex)
            {
            }
        }
        
        private void toggleVisibility(bool SQLServer)
        {
            // Hiding the row collapses it in the layout, so with the local option the form shows
            // only the selector.
            LayoutVisibility visibility = LayoutVisibility.Never;
            if (SQLServer)
            {
                visibility = LayoutVisibility.Always;
            }
            this.layoutControlItem3.Visibility = visibility;
        }
        
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // A false result covers both a failed server test and an empty selection, and both
            // show the same message.
            if (!this.saveData())
            {
                DialogResult result = RTShared.ProcessMessages.ShowUserInputError(EmbeddedResources.GetString(5562));
                // Setting DialogResult to None here overrides the button's OK result, so the
                // dialog stays open after a failed save.
                this.DialogResult = DialogResult.None;
            }
        }
        
        /// <summary>
        /// Returns true for local, or for server only when TestConnection succeeds. With no
        /// selection (index -1) it returns false. A failed test leaves Connection and LocalDatabase
        /// unchanged.
        /// </summary>
        private bool saveData()
        {
            bool flag = false;
            try
            {
                if (this.cboUsernameType.SelectedIndex == 1)
                {
                    // If the editor's ConnectionData is null, this call throws, and the catch
                    // below rethrows it out of the OK handler.
                    if (this.bConnectionData.ConnectionData.ConnectionStringTest())
                    {
                        this.LocalDatabase = false;
                        // The connection is taken only after a successful test, so the caller
                        // never gets an untested server connection back.
                        this.Connection = this.bConnectionData.ConnectionData;
                        flag = true;
                    }
                }
                else if (this.cboUsernameType.SelectedIndex == 0)
                {
                    // Connection is not touched here, so the caller gets back whatever connection
                    // it passed in, even if the hidden editor was changed earlier.
                    this.LocalDatabase = true;
                    flag = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return flag;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the fixed-size dialog, with equal minimum and maximum sizes. The two combo items
        /// are added in the order that the index checks rely on, with the local option at 0 and the
        /// server option at 1. The connection row starts hidden until the selection handler shows
        /// it. SelectedIndexChanged is subscribed here, before Load, so the assignment in fillData
        /// already reaches the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.cboUsernameType = new ComboBoxEdit();
            this.bConnectionData = new BConnectionData();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.cmdCancel = new SimpleButton();
            this.cmdOK = new SimpleButton();
            this.pictureEdit1 = new PictureBox();
            ((ISupportInitialize) this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize) this.cboUsernameType.Properties).BeginInit();
            ((ISupportInitialize) this.bConnectionData.Properties).BeginInit();
            ((ISupportInitialize) this.Root).BeginInit();
            ((ISupportInitialize) this.layoutControlItem1).BeginInit();
            ((ISupportInitialize) this.layoutControlItem3).BeginInit();
            ((ISupportInitialize) this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize) this.pictureEdit1).BeginInit();
            this.SuspendLayout();
            this.layoutControl1.Controls.Add(this.cboUsernameType);
            this.layoutControl1.Controls.Add(this.bConnectionData);
            this.layoutControl1.Location = new Point(70, 13);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.layoutControl1.Name = EmbeddedResources.GetString(5639);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new Size(392, 50);
            this.layoutControl1.TabIndex = 41;
            this.layoutControl1.Text = EmbeddedResources.GetString(5658);
            this.cboUsernameType.Location = new Point(109, 2);
            this.cboUsernameType.Name = EmbeddedResources.GetString(5687);
            this.cboUsernameType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) (-5)) });
            this.cboUsernameType.Properties.Items.AddRange(new object[] { EmbeddedResources.GetString(5718), EmbeddedResources.GetString(5747) });
            this.cboUsernameType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cboUsernameType.Size = new Size(191, 20);
            this.cboUsernameType.StyleController = this.layoutControl1;
            this.cboUsernameType.TabIndex = 41;
            this.cboUsernameType.SelectedIndexChanged += new EventHandler(this.cboUsernameType_SelectedIndexChanged);
            this.bConnectionData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bConnectionData.Connection = null;
            this.bConnectionData.ConnectionData = null;
            this.bConnectionData.Location = new Point(109, 26);
            this.bConnectionData.MandatoryField = true;
            this.bConnectionData.Name = EmbeddedResources.GetString(5784);
            this.bConnectionData.NewDatabase = false;
            this.bConnectionData.Properties.Appearance.BackColor = Color.Transparent;
            this.bConnectionData.Properties.Appearance.Options.UseBackColor = true;
            this.bConnectionData.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton((ButtonPredefines) (-10)) });
            this.bConnectionData.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.bConnectionData.ShowName = true;
            this.bConnectionData.ShowServer = true;
            this.bConnectionData.Size = new Size(281, 20);
            this.bConnectionData.StyleController = this.layoutControl1;
            this.bConnectionData.TabIndex = 32;
            this.Root.CustomizationFormText = EmbeddedResources.GetString(5801);
            this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem3, this.emptySpaceItem1 });
            this.Root.Location = new Point(0, 0);
            this.Root.Name = EmbeddedResources.GetString(5801);
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(392, 50);
            this.Root.Text = EmbeddedResources.GetString(5801);
            this.Root.TextVisible = false;
            this.layoutControlItem1.Control = this.cboUsernameType;
            this.layoutControlItem1.CustomizationFormText = EmbeddedResources.GetString(5822);
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.MaxSize = new Size(302, 24);
            this.layoutControlItem1.MinSize = new Size(302, 24);
            this.layoutControlItem1.Name = EmbeddedResources.GetString(5849);
            this.layoutControlItem1.Size = new Size(302, 24);
            this.layoutControlItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = EmbeddedResources.GetString(5822);
            this.layoutControlItem1.TextSize = new Size(103, 13);
            this.layoutControlItem3.Control = this.bConnectionData;
            this.layoutControlItem3.CustomizationFormText = EmbeddedResources.GetString(5880);
            this.layoutControlItem3.Location = new Point(0, 24);
            this.layoutControlItem3.Name = EmbeddedResources.GetString(5919);
            this.layoutControlItem3.Size = new Size(392, 26);
            this.layoutControlItem3.Text = EmbeddedResources.GetString(5880);
            this.layoutControlItem3.TextSize = new Size(103, 13);
            this.layoutControlItem3.Visibility = LayoutVisibility.Never;
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = EmbeddedResources.GetString(5962);
            this.emptySpaceItem1.Location = new Point(302, 0);
            this.emptySpaceItem1.Name = EmbeddedResources.GetString(5962);
            this.emptySpaceItem1.Size = new Size(90, 24);
            this.emptySpaceItem1.Text = EmbeddedResources.GetString(5962);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(476, 47);
            this.cmdCancel.Name = EmbeddedResources.GetString(5993);
            this.cmdCancel.Size = new Size(83, 29);
            this.cmdCancel.TabIndex = 43;
            this.cmdCancel.Text = EmbeddedResources.GetString(6012);
            this.cmdOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new Point(476, 12);
            this.cmdOK.Name = EmbeddedResources.GetString(6027);
            this.cmdOK.Size = new Size(83, 29);
            this.cmdOK.TabIndex = 42;
            this.cmdOK.Text = EmbeddedResources.GetString(6038);
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.pictureEdit1.BackColor = Color.Transparent;
            this.pictureEdit1.Image = Properties.Resources.Database;
            this.pictureEdit1.Location = new Point(12, 13);
            this.pictureEdit1.Name = EmbeddedResources.GetString(6045);
            this.pictureEdit1.Size = new Size(48, 48);
            this.pictureEdit1.TabIndex = 44;
            this.pictureEdit1.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(571, 89);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(587, 127);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(587, 127);
            this.Name = EmbeddedResources.GetString(6068);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = EmbeddedResources.GetString(6091);
            this.Load += new EventHandler(this.frmConnection_Load);
            ((ISupportInitialize) this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize) this.cboUsernameType.Properties).EndInit();
            ((ISupportInitialize) this.bConnectionData.Properties).EndInit();
            ((ISupportInitialize) this.Root).EndInit();
            ((ISupportInitialize) this.layoutControlItem1).EndInit();
            ((ISupportInitialize) this.layoutControlItem3).EndInit();
            ((ISupportInitialize) this.emptySpaceItem1).EndInit();
            ((ISupportInitialize) this.pictureEdit1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
