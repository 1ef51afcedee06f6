#region Using directives

using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;
using DevExpress.XtraLayout;


using BDataManager;
using BDataManager.Interfaces;

#endregion

namespace App.Holders
{
    partial class ConnectionEditorForm : XtraForm, IConnectionUser
    {
        private const int intMZSS2 = 0;
        private const int intMZSS1 = 1;
        private const int intDisk = 2;
        private const int intAttributes = 3;
        private const int intWWW = 4;

        private bool m_ignoreChangesFlag = false;

        private ConnectionData m_connectionData;
        private ConnectionData.enOriginType m_originType;
        private Connections m_connections;

        private bool m_isEditable = false;
        private bool m_isSaved = false;
        private string m_oldVSConnectionString;
        private ConnectionData m_oldVSConnection; 

        System.ComponentModel.IContainer components;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private XtraTabPage tpAccounts;
        private GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gView;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAttributes;
        private GridControl grdAttributes;
        private XtraTabPage tpAttributes;
        private DevExpress.XtraGrid.Views.Grid.GridView grdSelect;
        private XtraTabPage tpSelectMethod;
        private Label label1;
        private TextEdit TextEdit1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private GroupControl GroupControl1;
        private SimpleButton btnAttachFolder;
        private MemoEdit memoEdit1;
        private GroupControl GroupControl2;
        private RadioButton radioButton3;
        private Label label2;
        private RadioButton radioButton4;
        private TextEdit textEdit2;
        private TextEdit textEdit3;
        private Label label3;
        private XtraTabControl xtraTabControl1;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarManager barManager1;
        private Bar bar2;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private ImageCollection imageCollection1;
        private GridColumn viewAttributesColumn1;
        private GridColumn viewAttributesColumn2;
        private GridColumn viewAttributesColumn3;
        private Label lblPassword;
        private GridColumn viewAttributesColumn4;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
