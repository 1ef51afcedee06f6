/*
 * Windows form for editing one role: its name and a fixed tree of three-state permission
 * checkboxes. On load it fetches the role by RoleID, builds the tree, turns each stored permission
 * into a check state, and derives each category row's state from its children. A user click is
 * remapped in BeforeCheckNode, then AfterCheckNode pushes the new state down to the children and
 * recomputes the ancestors. On save the name is validated, leaf states are written back into the
 * same role object fetched at load, and the form stays open if anything fails. Role id 0 is a
 * system role whose four locked permissions cannot be toggled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElleNex;
using BDataManager;
using ZalriLor;
using BReport;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;


namespace ZenveTro
{
    /// <summary>
    /// Form Manage Role
    /// </summary>
    public sealed class frmRole : DevExpress.XtraEditors.XtraForm
    {
        #region define property
        /// <summary>
        /// RoleID
        /// </summary>
        public int RoleID
        {
            // Read by LoadRoleInfo, AddPermissionNode and BeforeCheckNode, so it must be set
            // before the form loads.
            get { return roleId; }
            set { roleId = value; }
        }
        #endregion

        #region define variable
        Boolean isConstructor = false;
        /// <summary>
        /// Created in frmRole_Load and filled again by MappingToRole on save, so both steps work on
        /// the same instance.
        /// </summary>
        BReport.Role role;
        /// <summary>
        /// -1 means a new role that is not fetched from storage, and 0 marks the system role.
        /// </summary>
        int roleId = -1;    //Id of role.

        private DevExpress.XtraEditors.TextEdit txtRoleName;
        private System.Windows.Forms.Label lblRoleName;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Every row holds five values in column order: tcFuncId, tcFuncName, tcValue,
        /// tcValueString, tcDeny.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeListPermissions;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcFuncName;
        /// <summary>
        /// Holds a category id from 1 to 10 or a FixedPermissions value; values above 1000 mark
        /// permission rows.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcFuncId;
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// Set to 0 on category rows and 1 on permission rows.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcValue;
        private DevExpress.XtraEditors.SimpleButton btnCheckAll;
        private DevExpress.XtraEditors.SimpleButton btnFalseAll;
        private DevExpress.XtraEditors.SimpleButton btnNull;
        private DevExpress.XtraEditors.SimpleButton btnExpandAll;
        private DevExpress.XtraEditors.SimpleButton btnCollapeAll;
        /// <summary>
        /// Boolean flag that makes a row bold through the first format condition; a category row is
        /// bold when any of its children is.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcValueString;
        private DevExpress.XtraEditors.LabelControl lblSystemRole;
        /// <summary>
        /// Boolean flag that greys a row; such rows and their subtrees are skipped by bulk and
        /// cascading check changes.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcDeny;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        ///  frmRole Constructor.
        /// </summary>
        /// <para></para>
        public frmRole()
        {
            InitializeComponent();
        }

        /// <summary>
        /// frmRole Destructor
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageCollection1 and dxErrorProvider1, which were created with it as
            // their container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region define event
        /// <summary>
        /// frmRole_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRole_Load(object sender, System.EventArgs e)
        {
            // Any failure is reported and the form stays open with whatever was loaded up to that
            // point.
            try
            {
                //load data to display
                role = LoadRoleInfo(RoleID);

                //get data and show to UI
                txtRoleName.Text = BReport.RoleExFn.GetName(role);
                // The tree must exist before LoadValueForControl walks it, because check states
                // are set on the rows created here.
                LoadPermitionToTree();      //load list to treeview
                LoadValueForControl(treeListPermissions.Nodes, role);    //move data to control it's.

                //system role
                if (RoleID == 0)
                {
                    lblSystemRole.Visible = true;
                    // With the designer positions the label starts at 369 and the text box at 78,
                    // so the width becomes 369 - 78 - 6 = 285, which leaves a 6-pixel gap before
                    // the label.
                    txtRoleName.Width = lblSystemRole.Left - txtRoleName.Left - 6;
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);

            }
        }

        /// <summary>
        /// Load information of role and show it's on form.
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        /// <para></para>
        private BReport.Role LoadRoleInfo(int roleId)
        {
            // A blank role is returned when the id is -1 or the fetch fails, so callers never get
            // null.
            BReport.Role role = new BReport.Role();

            try
            {
                if (roleId > -1)
                {
                    // Fills the passed instance in place rather than returning a new one.
                    RoleManager.GetObject(role, roleId);
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return role;
        }

        /// <summary>
        /// Load permition list to treeview
        /// </summary>
        /// <para></para>
        private void LoadPermitionToTree()
        {
            // Rows are appended between BeginUnboundLoad and EndUnboundLoad so the tree is updated
            // once at the end.
            treeListPermissions.BeginUnboundLoad();
            // Category rows use ids 1 to 10, which stay at or below 1000, so LoadValueForControl
            // and MappingToRole treat them as containers rather than permissions. Their
            // Indeterminate state is only a starting value, recomputed later from the children.
            TreeListNode category1 = treeListPermissions.AppendNode(new object[] { 1, "WMS_SYSTEM3", 0, false, false }, null); //System
            category1.CheckState = CheckState.Indeterminate;

            TreeListNode category2 = treeListPermissions.AppendNode(new object[] { 2, "DM_PARTNER_SUPPLIER", 0, false, false }, category1); //Category Supplier
            category2.CheckState = CheckState.Indeterminate;
            TreeListNode node1 = AddPermissionNode(FixedPermissions.Supplier_Method, "PP_CONTRACT", category2);
            TreeListNode node2 = AddPermissionNode(FixedPermissions.Supplier_Add, "ADD", category2);
            TreeListNode node3 = AddPermissionNode(FixedPermissions.Supplier_Edit, "EDIT", category2);
            TreeListNode node4 = AddPermissionNode(FixedPermissions.Supplier_Delete, "DELETE", category2);
            TreeListNode node5 = AddPermissionNode(FixedPermissions.Supplier_Like, "LIKE", category2);

            TreeListNode category3 = treeListPermissions.AppendNode(new object[] { 3, "DM_PARTNER_CUSTOMER", 0, false, false }, category1);    //Category Customer
            TreeListNode node11 = AddPermissionNode(FixedPermissions.Customer_Method, "PP_CONTRACT", category3);
            category3.CheckState = CheckState.Indeterminate;
            TreeListNode node6 = AddPermissionNode(FixedPermissions.Customer_Add, "ADD", category3);
            TreeListNode node7 = AddPermissionNode(FixedPermissions.Customer_Edit, "EDIT", category3);
            TreeListNode node8 = AddPermissionNode(FixedPermissions.Customer_Delete, "DELETE", category3);
            TreeListNode node9 = AddPermissionNode(FixedPermissions.Customer_Like, "LIKE", category3);

            TreeListNode category4 = treeListPermissions.AppendNode(new object[] { 4, "COM_USER_COMPANY", 0, false, false }, category1); //Category Company
            category4.CheckState = CheckState.Indeterminate;
            TreeListNode node13 = AddPermissionNode(FixedPermissions.UserComp_Add, "ADD", category4);
            TreeListNode node14 = AddPermissionNode(FixedPermissions.UserComp_Edit, "EDIT", category4);
            TreeListNode node15 = AddPermissionNode(FixedPermissions.UserComp_Delete, "DELETE", category4);
            TreeListNode node16 = AddPermissionNode(FixedPermissions.UserComp_Like, "LIKE", category4);

            TreeListNode category5 = treeListPermissions.AppendNode(new object[] { 5, "DM_EMPLOYEE", 0, false, false }, category1); //Category employee
            category5.CheckState = CheckState.Indeterminate;

            TreeListNode category6 = treeListPermissions.AppendNode(new object[] { 6, "DM_EMPLOYEE_MANAGER", 0, false, false }, category5);    //Category manageremployee
            category6.CheckState = CheckState.Indeterminate;
            TreeListNode node26 = AddPermissionNode(FixedPermissions.Manager_Add, "ADD", category6);
            TreeListNode node27 = AddPermissionNode(FixedPermissions.Manager_Edit, "EDIT", category6);
            TreeListNode node29 = AddPermissionNode(FixedPermissions.Manager_Like, "LIKE", category6);
            TreeListNode node28 = AddPermissionNode(FixedPermissions.Manager_Delete, "DELETE", category6);

            TreeListNode category7 = treeListPermissions.AppendNode(new object[] { 7, "DM_EMPLOYEE_STAFF", 0, false, false }, category5);   //Category Staffemployee
            category7.CheckState = CheckState.Indeterminate;
            TreeListNode node31 = AddPermissionNode(FixedPermissions.Staff_Add, "ADD", category7);
            TreeListNode node32 = AddPermissionNode(FixedPermissions.Staff_Edit, "EDIT", category7);
            TreeListNode node33 = AddPermissionNode(FixedPermissions.Staff_Delete, "DELETE", category7);
            TreeListNode node34 = AddPermissionNode(FixedPermissions.Staff_Like, "LIKE", category7);

            TreeListNode category8 = treeListPermissions.AppendNode(new object[] { 8, "DM_STOCK", 0, false, false }, category5);  //Category Stock
            category8.CheckState = CheckState.Indeterminate;
            TreeListNode node36 = AddPermissionNode(FixedPermissions.Stock_Add, "ADD", category8);
            TreeListNode node39 = AddPermissionNode(FixedPermissions.Stock_Like, "LIKE", category8);

            TreeListNode category9 = treeListPermissions.AppendNode(new object[] { 9, "COM_STAFF_POSITION_CODE_LIST", 0, false, false }, category5);  //Position
            category9.CheckState = CheckState.Indeterminate;
            TreeListNode node41 = AddPermissionNode(FixedPermissions.Position_Add, "ADD", category9);
            TreeListNode node42 = AddPermissionNode(FixedPermissions.Position_Edit, "EDIT", category9);
            TreeListNode node44 = AddPermissionNode(FixedPermissions.Position_Like, "LIKE", category9);

            TreeListNode category10 = treeListPermissions.AppendNode(new object[] { 10, "PRODUCT_LIST", 0, false, false }, category1);
            category10.CheckState = CheckState.Indeterminate;
            TreeListNode node45 = AddPermissionNode(FixedPermissions.Product_Method, "PP_CONTRACT", category10);
            TreeListNode node77 = AddPermissionNode(FixedPermissions.Permission_Method, "COM_USER_SETTING_PERMISSION_LIST", category10);
            TreeListNode node79 = AddPermissionNode(FixedPermissions.Import_Method, "IMPORT", category10);
            TreeListNode node81 = AddPermissionNode(FixedPermissions.ImportExternal_Method, "EXTERNAL", category10);
            TreeListNode node55 = AddPermissionNode(FixedPermissions.InputOutputStock_Method, "Xuất nhập tồn", category10);

            // Opens the root and the employee category so the second level is visible on first
            // display.
            category1.Expanded = true;
            category5.Expanded = true;
            treeListPermissions.EndUnboundLoad();
        }

        /// <summary>
        /// Add permition to node of treelist
        /// </summary>
        /// <param name="value"></param>
        /// <param name="text"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private TreeListNode AddPermissionNode(FixedPermissions value, string text, TreeListNode parentNode)
        {
            TreeListNode node = null;
            try
            {
                // Set only for the system role and only for these four permissions; it is stored
                // in tcDeny to lock the row.
                Boolean IsMethod = (RoleID == 0 && ((value == BReport.FixedPermissions.Permission_Method || value == BReport.FixedPermissions.Import_Method || value == BReport.FixedPermissions.ImportExternal_Method || value == BReport.FixedPermissions.InputOutputStock_Method))) ? true : false;
                // The displayed name is taken from the enum value's description, and tcValueString
                // starts false.
                node = treeListPermissions.AppendNode(new object[] { (int)value, Enums.GetDescription(value, null), 1, false, IsMethod }, parentNode);
                // Indeterminate means no stored value; LoadValueForControl replaces it when the
                // role has an entry.
                node.CheckState = CheckState.Indeterminate;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            // Returns null if appending failed, after the error has been shown.
            return node;
        }

        /// <summary>
        /// Map data to control
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="role"></param>
        /// <para></para>
        private void LoadValueForControl(TreeListNodes nodes, BReport.Role role)
        {
            try
            {
                int key;
                foreach (TreeListNode item in nodes)
                {
                    // Permission values must stay above 1000 and category ids at or below it;
                    // otherwise a row is treated as the wrong kind.
                    key = Convert.ToInt32(item.GetValue("tcFuncId"));
                    if (key > 1000)
                    {
                        //permission node
                        BReport.FixedPermissions permissionKey = (FixedPermissions)key;
                        if (RoleExFn.ContainKey(role, permissionKey))
                        {
                            // Deny maps to Unchecked, Allow to Checked and None to Indeterminate.
                            // A permission with no entry in the role also ends up Indeterminate.
                            switch (RoleExFn.GetItem(role, permissionKey).Value)
                            {
                                case PermissionValueList.Deny:
                                    item.CheckState = CheckState.Unchecked;
                                    break;
                                case PermissionValueList.Allow:
                                    item.CheckState = CheckState.Checked;
                                    break;
                                case PermissionValueList.None:
                                    item.CheckState = CheckState.Indeterminate;
                                    break;
                            }
                        }
                        else
                        {
                            item.CheckState = CheckState.Indeterminate;
                        }

                        // Only allowed permissions get the bold flag; the others keep the false
                        // set when the row was created.
                        if (item.CheckState == CheckState.Checked)
                            item.SetValue("tcValueString", true);
                    }
                    else
                    {
                        //child node
                        LoadValueForControl(item.Nodes, role);
                    }
                }

                // Runs at every recursion level after that level's rows are set, so category
                // states are derived from the child states just loaded.
                SetCheckAllNodes(nodes);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }


        /// <summary>
        /// Set Checked for treelist nodes
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void SetCheckAllNodes(TreeListNodes nodes, CheckState e)
        {
            try
            {
                // Begin is inside try and End is in finally, so an exception cannot leave the tree
                // in load mode; each recursive call opens and closes its own pair.
                treeListPermissions.BeginUnboundLoad();
                foreach (TreeListNode item in nodes)
                {
                    // A locked row keeps its state and its whole subtree is skipped. Only
                    // CheckState changes here; tcValueString flags keep their values.
                    if (!((Boolean)item.GetValue("tcDeny")))
                    {
                        item.CheckState = e;
                        SetCheckAllNodes(item.Nodes, e); //nodes of item
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            finally
            {
                treeListPermissions.EndUnboundLoad();
            }
        }

        /// <summary>
        /// Set Checked for nodes
        /// </summary>
        /// <param name="nodes"></param>
        /// <para></para>
        private void SetCheckAllNodes(TreeListNodes nodes)
        {
            try
            {
                treeListPermissions.BeginUnboundLoad();
                foreach (TreeListNode item in nodes)
                {
                    // Descends first, so the deepest levels update their parents before this
                    // level's parent is recomputed.
                    if (item.Nodes != null && item.Nodes.Count > 0)
                    {
                        SetCheckAllNodes(item.Nodes);
                    }
                }

                // The parent's state and bold flag are derived from this collection, compared
                // against the first node's state. Only nodes[0] is used, so the collection must
                // not be empty. An empty collection throws, and the catch below shows the error.
                UpdateParentCheckBoxes(nodes[0], nodes[0].CheckState);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            finally
            {
                treeListPermissions.EndUnboundLoad();
            }
        }

        /// <summary>
        /// Move data from control to object: then we save it's in database.
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="role"></param>
        /// <para></para>
        private void MappingToRole(TreeListNodes nodes, ref BReport.Role role)
        {
            try
            {
                // Only the call on the root collection has no parent node, so AddEmpty runs once,
                // before any AddDetail of the walk.
                if (nodes.ParentNode == null)
                {
                    RoleExFn.AddEmpty(role);
                }
                foreach (TreeListNode item in nodes)
                {
                    int id = Convert.ToInt32(item.GetValue("tcFuncId"));
                    // Only permission rows are saved; category check states are display-only and
                    // are recomputed on the next load.
                    if (id > 1000)
                    {
                        PermissionValue pemissionValue = null;
                        // Checked is saved as Allow and Unchecked as Deny. Indeterminate adds no
                        // detail, so that permission stays unset for the role.
                        switch (item.CheckState)
                        {
                            case CheckState.Checked:
                                {
                                    PermissionValue value = new PermissionValue();
                                    value.Type = (BReport.FixedPermissions)id;
                                    value.Value = BReport.PermissionValueList.Allow;
                                    pemissionValue = value;
                                    break;
                                }
                            case CheckState.Unchecked:
                                {
                                    PermissionValue value = new PermissionValue();
                                    value.Type = (BReport.FixedPermissions)id;
                                    value.Value = BReport.PermissionValueList.Deny;
                                    pemissionValue = value;
                                    break;
                                }
                            case CheckState.Indeterminate:
                                {

                                    //none checked
                                    break;
                                }
                        }
                        if (pemissionValue != null)
                        {
                            RoleExFn.AddDetail(role, pemissionValue);
                        }
                    }
                    else
                    {

                        // Recurses into a category with the same role, so all leaves land in one
                        // object.
                        MappingToRole(item.Nodes, ref role);
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Update value  for parent node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="state"></param>
        /// <para></para>
        private void UpdateParentCheckBoxes(TreeListNode node, CheckState state)
        {
            // Stops at a top-level row, because there is no parent left to update.
            if (node.ParentNode == null)
                return;
            bool isCheckedValue = false;
            bool isCheckedValueParent = false;
            int i = 0;
            // Scans all siblings, including the node itself, and stops as soon as both flags are
            // known. With state Checked and siblings ADD Checked and bold, EDIT Checked and DELETE
            // Unchecked, ADD sets the bold flag and DELETE sets the mixed flag, so the loop breaks
            // at DELETE.
            while (i < node.ParentNode.Nodes.Count)
            {
                CheckState currState = node.ParentNode.Nodes[i].CheckState;
                if (Convert.ToBoolean(node.ParentNode.Nodes[i].GetValue("tcValueString")))
                {
                    isCheckedValueParent = true;
                    if (isCheckedValue)
                        break;
                }
                if (!isCheckedValue && !Equals(state, currState))
                {
                    isCheckedValue = true;
                    if (isCheckedValueParent)
                        break;
                }

                i++;

            }
            // A parent whose children all match the state takes that state; any mismatch makes it
            // Indeterminate.
            node.ParentNode.CheckState = isCheckedValue ? CheckState.Indeterminate : state;
            node.ParentNode.SetValue("tcValueString", isCheckedValueParent);
            // Passes the original state, not the parent's new one. In the example the category
            // becomes Indeterminate, so at the next level it differs from Checked and its parent
            // also becomes Indeterminate.
            UpdateParentCheckBoxes(node.ParentNode, state);
        }

        /// <summary>
        /// Update value for child node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="state"></param>
        /// <para></para>
        private void UpdateChildCheckBoxes(TreeListNode node, CheckState state)
        {
            // A leaf has no children, so there is nothing to push down.
            if (node.FirstNode == null)
                return;
            // Only a Checked state makes children bold; Unchecked and Indeterminate clear the
            // flag.
            Boolean isChecked = state == CheckState.Checked ? true : false;
            // node.FirstNode.ParentNode is the node itself, so this loops over the node's direct
            // children.
            for (int i = 0; i < node.FirstNode.ParentNode.Nodes.Count; i++)
            {
                // Locked children keep their state, and so does their subtree.
                if (!Convert.ToBoolean(node.FirstNode.ParentNode.Nodes[i].GetValue("tcDeny")))
                {
                    node.FirstNode.ParentNode.Nodes[i].CheckState = state;
                    node.FirstNode.ParentNode.Nodes[i].SetValue("tcValueString", isChecked);
                    UpdateChildCheckBoxes(node.FirstNode.ParentNode.Nodes[i], state);
                }
            }
        }

        /// <summary>
        /// Treelist node check state changed.
        /// </summary>
        /// <param name="e1">NodeEventArgs.</param>
        /// <param name="sender">object.</param>
        /// <para></para>
        private void treeListPermissions_AfterCheckNode(object sender, NodeEventArgs e1)
        {
            try
            {
                // The node's own bold flag is set first because UpdateParentCheckBoxes reads it as
                // one of the siblings.
                if (e1.Node.CheckState == CheckState.Checked)
                {
                    e1.Node.SetValue("tcValueString", true);
                }
                else
                {
                    e1.Node.SetValue("tcValueString", false);
                }
                // Children take the new state first, then the ancestors are recomputed from the
                // node and its siblings.
                UpdateChildCheckBoxes(e1.Node, e1.Node.CheckState);
                UpdateParentCheckBoxes(e1.Node, e1.Node.CheckState);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// action for checkbox
        /// </summary>
        /// <param name="e1"></param>
        /// <param name="sender"></param>
        /// <para></para>
        private void treeListPermissions_BeforeCheckNode(object sender, CheckNodeEventArgs e1)
        {
            try
            {
                // For the system role, the four locked permissions reject the click and show an
                // error box.
                if (RoleID == 0)
                {
                    int formValue = (int)e1.Node.GetValue("tcFuncId");
                    if (BasicCTV.Wrap(formValue).IsIn((int)FixedPermissions.Permission_Method, (int)FixedPermissions.Import_Method, (int)FixedPermissions.ImportExternal_Method, (int)FixedPermissions.InputOutputStock_Method))
                    {
                        e1.CanCheck = false;
                        DialogResult resultOfMessage = XtraMessageBox.Show(string.Format(null
                                                                            , "PERMISSION_MESSAGE.4"
                                                                            , Enums.GetDescription(FixedPermissions.Permission_Method, null)
                                                                            , Enums.GetDescription(FixedPermissions.Import_Method, null)
                                                                            , Enums.GetDescription(FixedPermissions.ImportExternal_Method, null)
                                                                            , Enums.GetDescription(FixedPermissions.InputOutputStock_Method, null))
                                                                            , "CAPTION_MESSAGE"
                                                                            , MessageBoxButtons.OK
                                                                            , MessageBoxIcon.Error
                                                                             );
                    }
                }

                // e1.State is the state the control proposes, and it is remapped here: a proposed
                // Checked becomes Unchecked, Unchecked becomes Indeterminate, and Indeterminate
                // becomes Checked.
                switch (e1.State)
                {
                    case CheckState.Checked:
                        {
                            e1.State = CheckState.Unchecked;
                            break;
                        }

                    case CheckState.Unchecked:
                        {
                            e1.State = CheckState.Indeterminate;
                            break;
                        }

                    case CheckState.Indeterminate:
                        {
                            e1.State = CheckState.Checked;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }
        /// <summary>
        /// Expand all node on tree list control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnExpandAll_Click(object sender, System.EventArgs e)
        {
            treeListPermissions.ExpandAll();
        }

        /// <summary>
        /// Collapse all node on tree list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnCollapeAll_Click(object sender, System.EventArgs e)
        {
            treeListPermissions.CollapseAll();
            // Re-opens the first root row, which LoadPermitionToTree always creates, so its direct
            // children stay visible.
            treeListPermissions.Nodes[0].Expanded = true;
        }

        /// <summary>
        /// Nodes checkded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnCheckAll_Click(object sender, System.EventArgs e)
        {
            // The three bulk buttons set every row that is not locked, category rows included,
            // without touching the bold flags.
            SetCheckAllNodes(treeListPermissions.Nodes, CheckState.Checked);
        }

        /// <summary>
        /// Nodes unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnFalseAll_Click(object sender, System.EventArgs e)
        {
            SetCheckAllNodes(treeListPermissions.Nodes, CheckState.Unchecked);
        }

        /// <summary>
        /// Nodes  are determine.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnNull_Click(object sender, System.EventArgs e)
        {
            SetCheckAllNodes(treeListPermissions.Nodes, CheckState.Indeterminate);
        }

        /// <summary>
        /// btnSave_Click for save Role
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            Boolean isOK = false;
            try
            {
                // Mapping and saving run only when the name is valid, so an invalid name leaves
                // the role object unchanged.
                if (CheckData())
                {
                    MappingToRole(treeListPermissions.Nodes, ref role);
                    RoleExFn.SetName(role, txtRoleName.Text);

                    isOK = RoleManager.Save(role);
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is also shown against the name box.
                XtraEx.SetErrorProviderData(ref dxErrorProvider1, txtRoleName, ex.Message, ErrorTypes.Undefined);
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            // btnSave has DialogResult OK, which would close the form; resetting it to None keeps
            // the form open after a failed check, an exception or a false result from Save.
            if (!isOK)
                this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Check data.
        /// </summary>
        /// <returns></returns>
        /// <para></para>
        private Boolean CheckData()
        {
            Boolean resultCheck = false;
            try
            {
                // Old errors are cleared first so a corrected name no longer shows a stale error.
                dxErrorProvider1.ClearErrors();

                // A name of only spaces counts as empty.
                if (string.IsNullOrEmpty(txtRoleName.Text.Trim()))
                {
                    XtraEx.SetErrorProviderData(ref dxErrorProvider1, txtRoleName, "RULE.VALIDATOR_REQUIRED_01", ErrorTypes.Undefined);
                }

                // The result reads the error provider, so any error set above makes it false; an
                // exception also returns false.
                resultCheck = !dxErrorProvider1.HasErrors;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return resultCheck;
        }

        /// <summary>
        /// Validate role name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <para></para>
        private void txtRoleName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only shows or clears the error icon; e.Cancel is never set, so focus can still leave
            // the box.
            CheckData();
        }
        #endregion

        #region Generate by Windows Form
        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRole));
            this.tcValueString = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcDeny = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtRoleName = new DevExpress.XtraEditors.TextEdit();
            this.lblRoleName = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.label13 = new System.Windows.Forms.Label();
            this.treeListPermissions = new DevExpress.XtraTreeList.TreeList();
            this.tcFuncId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcFuncName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnFalseAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnNull = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpandAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnCollapeAll = new DevExpress.XtraEditors.SimpleButton();
            this.lblSystemRole = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtRoleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tcValueString
            // 
            this.tcValueString.AllNodesSummary = false;
            this.tcValueString.Caption = "tcSearch";
            this.tcValueString.FieldName = "tcValueString";
            this.tcValueString.Name = "tcValueString";
            this.tcValueString.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // tcDeny
            // 
            this.tcDeny.Caption = "tcDeny";
            this.tcDeny.FieldName = "tcDeny";
            this.tcDeny.Name = "tcDeny";
            this.tcDeny.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
            // 
            // txtRoleName
            // 
            this.txtRoleName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtRoleName.Location = new System.Drawing.Point(78, 24);
            this.txtRoleName.Name = "txtRoleName";
            this.txtRoleName.Properties.MaxLength = 50;
            this.txtRoleName.Size = new System.Drawing.Size(431, 20);
            this.txtRoleName.TabIndex = 3;
            this.txtRoleName.Validating += new System.ComponentModel.CancelEventHandler(this.txtRoleName_Validating);
            // 
            // lblRoleName
            // 
            this.lblRoleName.AutoSize = true;
            this.lblRoleName.Location = new System.Drawing.Point(12, 27);
            this.lblRoleName.Name = "lblRoleName";
            this.lblRoleName.Size = new System.Drawing.Size(34, 13);
            this.lblRoleName.TabIndex = 2;
            this.lblRoleName.Text = "RoleName";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(529, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 29);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(529, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 29);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(62, 13);
            this.label13.TabIndex = 19;
            this.label13.Text = "Permission";
            // 
            // treeListPermissions
            // 
            this.treeListPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListPermissions.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcFuncId,
            this.tcFuncName,
            this.tcValue,
            this.tcValueString,
            this.tcDeny});
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.tcValueString;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.tcDeny;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = true;
            this.treeListPermissions.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.treeListPermissions.Location = new System.Drawing.Point(78, 50);
            this.treeListPermissions.Name = "treeListPermissions";
            this.treeListPermissions.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeListPermissions.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.treeListPermissions.OptionsView.ShowCheckBoxes = true;
            this.treeListPermissions.OptionsView.ShowColumns = false;
            this.treeListPermissions.OptionsView.ShowHorzLines = false;
            this.treeListPermissions.OptionsView.ShowIndicator = false;
            this.treeListPermissions.OptionsView.ShowVertLines = false;
            this.treeListPermissions.SelectImageList = this.imageCollection1;
            this.treeListPermissions.Size = new System.Drawing.Size(431, 329);
            this.treeListPermissions.TabIndex = 20;
            this.treeListPermissions.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.treeListPermissions_BeforeCheckNode);
            this.treeListPermissions.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListPermissions_AfterCheckNode);
            // 
            // tcFuncId
            // 
            this.tcFuncId.Caption = "Id";
            this.tcFuncId.FieldName = "tcFuncId";
            this.tcFuncId.Name = "tcFuncId";
            this.tcFuncId.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // tcFuncName
            // 
            this.tcFuncName.Caption = "Chức năng";
            this.tcFuncName.FieldName = "tcFuncName";
            this.tcFuncName.MinWidth = 35;
            this.tcFuncName.Name = "tcFuncName";
            this.tcFuncName.OptionsColumn.AllowEdit = false;
            this.tcFuncName.OptionsColumn.AllowMove = false;
            this.tcFuncName.OptionsColumn.AllowSort = false;
            this.tcFuncName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.tcFuncName.Visible = true;
            this.tcFuncName.VisibleIndex = 0;
            // 
            // tcValue
            // 
            this.tcValue.Caption = "Quyền";
            this.tcValue.FieldName = "tcValue";
            this.tcValue.Name = "tcValue";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "UnCheck.gif");
            this.imageCollection1.Images.SetKeyName(1, "Check.gif");
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckAll.Location = new System.Drawing.Point(529, 185);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(83, 29);
            this.btnCheckAll.TabIndex = 21;
            this.btnCheckAll.Text = "Chọn tất cả";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnFalseAll
            // 
            this.btnFalseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFalseAll.Location = new System.Drawing.Point(529, 220);
            this.btnFalseAll.Name = "btnFalseAll";
            this.btnFalseAll.Size = new System.Drawing.Size(83, 29);
            this.btnFalseAll.TabIndex = 22;
            this.btnFalseAll.Text = "Bỏ chọn";
            this.btnFalseAll.Click += new System.EventHandler(this.btnFalseAll_Click);
            // 
            // btnNull
            // 
            this.btnNull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNull.Location = new System.Drawing.Point(529, 255);
            this.btnNull.Name = "btnNull";
            this.btnNull.Size = new System.Drawing.Size(83, 29);
            this.btnNull.TabIndex = 23;
            this.btnNull.Text = "Mặc định";
            this.btnNull.Click += new System.EventHandler(this.btnNull_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpandAll.Location = new System.Drawing.Point(529, 350);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(83, 29);
            this.btnExpandAll.TabIndex = 24;
            this.btnExpandAll.Text = "Mở rộng";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // btnCollapeAll
            // 
            this.btnCollapeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCollapeAll.Location = new System.Drawing.Point(529, 315);
            this.btnCollapeAll.Name = "btnCollapeAll";
            this.btnCollapeAll.Size = new System.Drawing.Size(83, 29);
            this.btnCollapeAll.TabIndex = 25;
            this.btnCollapeAll.Text = "Thu về";
            this.btnCollapeAll.Click += new System.EventHandler(this.btnCollapeAll_Click);
            // 
            // lblSystemRole
            // 
            this.lblSystemRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSystemRole.Appearance.BackColor = System.Drawing.Color.Wheat;
            this.lblSystemRole.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblSystemRole.Appearance.Options.UseBackColor = true;
            this.lblSystemRole.Appearance.Options.UseForeColor = true;
            this.lblSystemRole.Appearance.Options.UseTextOptions = true;
            this.lblSystemRole.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSystemRole.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblSystemRole.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSystemRole.Location = new System.Drawing.Point(369, 23);
            this.lblSystemRole.Name = "lblSystemRole";
            this.lblSystemRole.Size = new System.Drawing.Size(140, 21);
            this.lblSystemRole.TabIndex = 40;
            this.lblSystemRole.Text = "System Role";
            this.lblSystemRole.Visible = false;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // frmRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 391);
            this.Controls.Add(this.lblSystemRole);
            this.Controls.Add(this.btnCollapeAll);
            this.Controls.Add(this.btnExpandAll);
            this.Controls.Add(this.btnNull);
            this.Controls.Add(this.btnFalseAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.treeListPermissions);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtRoleName);
            this.Controls.Add(this.lblRoleName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 350);
            this.Name = "frmRole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Role Permission";
            this.Load += new System.EventHandler(this.frmRole_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtRoleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPermissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
