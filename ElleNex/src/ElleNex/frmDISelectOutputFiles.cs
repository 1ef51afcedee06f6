/*
 * Runs a dialog that shows the delivery lists of DataSource in a BDeliveryList control set to the
 * Selector parent type. DataSource must be set before the form loads, because the Load handler
 * builds the tree from it. OK and Cancel close the form with their DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Singletons;
using DevExpress.XtraEditors;

namespace ElleNex
{
    public class frmDISelectOutputFiles : XtraForm
    {
        public frmDISelectOutputFiles()
        {
            InitializeComponent();
        }

        #region Define fields

        private DeliveryList _oDataSource;

        #endregion

        #region Define properties

        /// <summary>
        /// Gets or sets the data source containing the list of delivery lists for this destination.
        /// </summary>


        public DeliveryList DataSource
        {
            get { return _oDataSource; }
            set { _oDataSource = value; }
        }

        #endregion

        #region MethodsConstructorsDestructors


        /// <summary>
        /// Populates once, when the form loads; a DataSource changed after that is not shown.
        /// </summary>
        private void frmDISelectOutputFiles_Load(object sender, EventArgs e)
        {
            bDeliveryListOutputFiles1.PopulateDeliveryListTree(_oDataSource);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private BDeliveryList bDeliveryListOutputFiles1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree control is anchored on all four sides, so it grows with the form while the
        /// buttons stay at the top-right.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            bDeliveryListOutputFiles1 = new BDeliveryList();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(480, 47);
            btnCancel.Name = ResourceStrings.Get(5546);
            btnCancel.Size = new System.Drawing.Size(83, 29);
            btnCancel.TabIndex = 8;
            btnCancel.Text = ResourceStrings.Get(5565);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(480, 12);
            btnOK.Name = ResourceStrings.Get(5578);
            btnOK.Size = new System.Drawing.Size(83, 29);
            btnOK.TabIndex = 7;
            btnOK.Text = ResourceStrings.Get(5589);
            // 
            // bDeliveryListOutputFiles1
            // 
            bDeliveryListOutputFiles1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bDeliveryListOutputFiles1.DataSource = null;
            bDeliveryListOutputFiles1.Location = new System.Drawing.Point(12, 12);
            bDeliveryListOutputFiles1.Name = ResourceStrings.Get(33125);
            bDeliveryListOutputFiles1.ParentObjectType = DeliveryListParentTypes.Selector;
            bDeliveryListOutputFiles1.Size = new System.Drawing.Size(462, 331);
            bDeliveryListOutputFiles1.TabIndex = 9;
            // 
            // frmDISelectOutputFiles
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(575, 355);
            Controls.Add(bDeliveryListOutputFiles1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceStrings.Get(33154);
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.Get(33199);
            Load += new EventHandler(frmDISelectOutputFiles_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
