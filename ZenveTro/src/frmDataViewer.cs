/*
 * Shows whatever object is assigned to DataSource in a read-only grid that fills the form. The
 * form binds the data only once, when it loads, and builds the columns from the data itself. So
 * DataSource must be set before the form is first shown.
 */
namespace ZenveTro
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using App.Singletons;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public sealed class frmDataViewer : XtraForm
    {
        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        /// <summary>
        /// Read only in frmDataViewer_Load, so assigning a new value after the form has loaded does
        /// not refresh the grid.
        /// </summary>
        private object oDataSource;
        
        public frmDataViewer()
        {
            this.InitializeComponent();
        }

        public object DataSource
        {
            get
            {
                return this.oDataSource;
            }
            set
            {
                this.oDataSource = value;
            }
        }
        
        /// <summary>
        /// PopulateColumns builds the columns from the bound data. A null DataSource leaves the
        /// grid empty and columnless.
        /// </summary>
        private void frmDataViewer_Load(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                this.gridControl1.DataSource = this.DataSource;
                this.gridView1.PopulateColumns();
            }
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
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout hold back init and layout until every
        /// property is set. Turning off Editable makes the grid view-only.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDataViewer));
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.SuspendLayout();
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = EmbeddedResources.GetString(6108);
            this.gridControl1.Size = new Size(616, 322);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = EmbeddedResources.GetString(6123);
            this.gridView1.OptionsBehavior.Editable = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(616, 322);
            this.Controls.Add(this.gridControl1);
            this.Icon = (Icon) resources.GetObject(EmbeddedResources.GetString(6136));
            this.Name = EmbeddedResources.GetString(6157);
            this.Text = EmbeddedResources.GetString(2700);
            this.Load += new EventHandler(this.frmDataViewer_Load);
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
