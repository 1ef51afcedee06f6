/*
 * Builds a combo-style picker: a BComboBase editor docked at the top, plus a hidden BDBTree that
 * opens below it in a BPopup when the dropdown button or F4 is pressed. A pick is committed by
 * mouse click or Enter in the tree, or by SelectItem, and all three go through
 * TreeSelectedItemChange. That method hides the popup and raises the cancelable SelectedItemChange
 * with the new and old nodes. It then writes the node text into the editor, stores _SelectedItem,
 * disables the tree, refocuses the editor and raises SelectedItemChanged. A new popup is built on
 * each opening. The tree size is taken once, on the first opening, unless TreeSize was set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Export.Rtf;
using ZalriLor;
using ZalriLor.Interfaces;

namespace ElleNex
{
    public partial class BComboTree : UserControl
    {
        #region Fields (5)

        /// <summary>
        /// The tree shown inside the popup. Its selected node is what TreeSelectedItemChange
        /// commits.
        /// </summary>
        public BDBTree Tree;

        private BComboBase _comboControl;

        private SelectedItemChangedHandler _SelectedItemChangeEventHandler;

        private System.EventHandler _SelectedItemChangedEventHandler;

        private BPopup _popup = null;

        private string _SettingsKeyName = "";

        private System.Drawing.Size _TreeSize = new Size();

        /// <summary>
        /// The last committed node; null means nothing is selected. Changes are detected with
        /// Equals against this value.
        /// </summary>
        private BDBTree.DBNode _SelectedItem = null;

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors (1)

        public BComboTree()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Delegates and Events (2)

        // Events (2) 

        public event SelectedItemChangedHandler SelectedItemChange
        {
            add
            {
                // Compare-and-swap loop: it retries until the field still equals the snapshot it
                // combined into, so concurrent subscriptions are not lost.
                SelectedItemChangedHandler handler = this._SelectedItemChangeEventHandler;
                SelectedItemChangedHandler itemChange;
                do
                {
                    itemChange = handler;
                    SelectedItemChangedHandler updatingHandler = (SelectedItemChangedHandler)System.Delegate.Combine(itemChange, value);
                    handler = System.Threading.Interlocked.CompareExchange<SelectedItemChangedHandler>(ref this._SelectedItemChangeEventHandler, updatingHandler, itemChange);
                }
                while (handler != itemChange);
            }
            remove
            {
                SelectedItemChangedHandler handler = this._SelectedItemChangeEventHandler;
                SelectedItemChangedHandler itemChange;
                do
                {
                    itemChange = handler;
                    SelectedItemChangedHandler updatingHandler = (SelectedItemChangedHandler)System.Delegate.Remove(itemChange, value);
                    handler = System.Threading.Interlocked.CompareExchange<SelectedItemChangedHandler>(ref this._SelectedItemChangeEventHandler, updatingHandler, itemChange);
                }
                while (handler != itemChange);
            }
        }

        public event System.EventHandler SelectedItemChanged
        {
            add
            {
                // Same lock-free pattern for the plain notification raised after each commit.
                System.EventHandler handler = this._SelectedItemChangedEventHandler;
                System.EventHandler itemChanged;
                do
                {
                    itemChanged = handler;
                    System.EventHandler updatingHandler = (System.EventHandler)System.Delegate.Combine(itemChanged, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._SelectedItemChangedEventHandler, updatingHandler, itemChanged);
                }
                while (handler != itemChanged);
            }
            remove
            {
                System.EventHandler handler = this._SelectedItemChangedEventHandler;
                System.EventHandler itemChanged;
                do
                {
                    itemChanged = handler;
                    System.EventHandler updatingHandler = (System.EventHandler)System.Delegate.Remove(itemChanged, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this._SelectedItemChangedEventHandler, updatingHandler, itemChanged);
                }
                while (handler != itemChanged);
            }
        }
        #endregion Delegates and Events

        #region Properties (4)

        public string SettingsKeyName
        {
            get
            {
                return _SettingsKeyName;
            }
            set
            {
                _SettingsKeyName = value;
            }
        }

        public Size TreeSize
        {
            get
            {
                return _TreeSize;
            }
            set
            {
                _TreeSize = value;
            }
        }

        /// <summary>
        /// The setter only stores the node. It neither updates the editor text nor raises events;
        /// SelectItem goes through the full commit path.
        /// </summary>
        public BDBTree.DBNode SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                _SelectedItem = value;
            }
        }

        /// <summary>
        /// A null or empty key clears the tree selection, which commits null; any other key selects
        /// Tree[key]. It returns false when a handler cancels or an exception is thrown.
        /// </summary>
        public bool SelectItem(string key)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty(key))
                {
                    Tree.SelectedNode = null;
                }
                else
                {
                    Tree.SelectedNode = Tree[key];
                }
                result = TreeSelectedItemChange();
            }
            catch (Exception exc)
            {
            }
            return result;
        }

        #endregion Properties

        #region Methods (15)

        // Private Methods (12) 

        private void _comboControl_ControlLoaded(object sender, System.EventArgs e)
        {
            // Wired to VisibleChanged. It shrinks the control to the editor row, so an editor 20
            // high gives a height of 21, and the tree never takes space in the layout.
            this.Height = _comboControl.Height + 1;
        }

        private void _comboControl_PreviewKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
        {
            try
            {
                Keys key = args.KeyData;
                // Wired to the editor's KeyDown. F4 toggles the popup the same way as the dropdown
                // button.
                if (key == Keys.F4)
                {
                    buttonPressed();
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void _comboControl_PreviewMouseDown(object sender, System.Windows.Forms.MouseEventArgs args)
        {
            try
            {
                // Wired to Tree.MouseClick. It commits the node that Tree_MouseDown has already
                // selected.
                TreeSelectedItemChange();
            }
            catch (System.Exception)
            {
            }
        }

        private void Tree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs args)
        {
            try
            {
                // Selects the node under the pointer on mouse down, so the following MouseClick
                // commits that node. A click on empty space keeps the previous selection.
                TreeNode node = Tree.GetNodeAt(args.X, args.Y);
                if (node != null)
                {
                    Tree.SelectedNode = node;
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void Tree_SelectedNodeChanged(object sender, TreeViewEventArgs args)
        {
            // Only refreshes the editor text. It raises no events and leaves _SelectedItem
            // unchanged.
            refreshSelectedItem(Tree.SelectedDBNode());
        }

        private void Tree_TreeViewKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
        {
            try
            {
                Keys key = args.KeyData;
                if (key == Keys.Return)
                {
                    // Enter commits the current node, and marking the key handled stops the tree
                    // from processing Enter further.
                    TreeSelectedItemChange();
                    args.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Commits the tree's selected node and returns true, unless a SelectItemChange handler
        /// cancels (false) or an exception occurs (false).
        /// </summary>
        private bool TreeSelectedItemChange()
        {
            bool result = false;
            try
            {
                BDBTree.DBNode node = Tree.SelectedDBNode();
                if (node != null)
                {
                    // Nodes whose RecordCount is 0 are not committed and change nothing, yet the
                    // method still ends with true.
                    if (node.RecordCount() > 0)
                    {
                        if (_popup != null)
                        {
                            if (_popup.IsPanelVisible)
                            {
                                _popup.HidePopup();
                            }
                        }

                        // Re-picking the node that is already committed skips the cancelable event
                        // and the text refresh.
                        if (_SelectedItem == null || !_SelectedItem.Equals(node))
                        {
                            bool Cancel = false;
                            if (_SelectedItemChangeEventHandler != null)
                            {
                                _SelectedItemChangeEventHandler(node, _SelectedItem, ref Cancel);
                            }

                            if (Cancel == false)
                            {
                                refreshSelectedItem(node);
                                _SelectedItem = node;
                                result = true;
                            }
                            else
                            {
                                // After a cancel, text and _SelectedItem stay as they were,
                                // although the popup was already hidden above.
                                return false;
                            }
                        }

                        // The tree stays disabled until buttonPressed enables it again.
                        // SelectedItemChanged fires even when the same node was picked again.
                        Tree.Enabled = false;
                        _comboControl.Focus();
                        if (_SelectedItemChangedEventHandler != null)
                        {
                            _SelectedItemChangedEventHandler(this, System.EventArgs.Empty);
                        }
                    }
                }
                else //если не задан узел - просто выбираем нулл
                {
                    bool Cancel = false;
                    if (_SelectedItemChangeEventHandler != null)
                    {
                        // When clearing, the cancelable event is raised only if something was
                        // selected before, since a non-null item never equals null.
                        if (_SelectedItem != null && _SelectedItem.Equals(node) == false)
                        {
                            _SelectedItemChangeEventHandler(node, _SelectedItem, ref Cancel);
                        }
                    }

                    if (Cancel == false)
                    {
                        refreshSelectedItem(node);
                        _SelectedItem = node;
                        result = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Any path that has not returned early reports success.
                result = true;
            }
            catch (System.Exception exk)
            {
            }
            return result;
        }

        private void refreshSelectedItem(BDBTree.DBNode newNode)
        {
            try
            {
                // Clearing first leaves the editor empty when newNode is null.
                _comboControl.EditValue = null;
                if (newNode != null)
                {
                    _comboControl.EditValue = newNode.Text;
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        private void buttonPressed()
        {
            try
            {
                // A second press while the popup is open only closes it.
                if (_popup != null)
                {
                    if (_popup.IsPanelVisible)
                    {
                        _popup.HidePopup();
                        return;
                    }
                }
                // A fresh popup is built on every opening, with its settings key taken from
                // SettingsKeyName.
                _popup = new BPopup(PopupType.WithFocus);
                _popup.SettingsKeyName = _SettingsKeyName;
                _popup.MouseDownHide = true;
                _popup.StateCommon.Border.Width = 1;
                _popup.StateCommon.Border.Rounding = 0;
                _popup.AnimationDirection = AnimationDirection.TopToBottom;
                _popup.StateMouseOver.Back.Fade = 0;
                // A width of 0 means no size has been set. The first opening then uses the
                // control's width and the tree's current height (for example 584 x 158) and keeps
                // that size for later openings.
                if (_TreeSize.Width == 0)
                {
                    _TreeSize = new Size(this.Width, Tree.Height);
                }
                Tree.Size = _TreeSize;
                _popup.BackColor = Tree.BackColor;
                // Colors come from the skin of the hosting form. If that form is not an XtraForm,
                // the cast throws, the exception is caught, and the popup does not open.
                XtraForm formFromRow = (XtraForm)_comboControl.FindForm();
                DevExpress.Skins.Skin s = DevExpress.Skins.CommonSkins.GetSkin(formFromRow.LookAndFeel);
                _popup.StateCommon.Back.Color1 = s.Colors.GetColor(DevExpress.Skins.CommonColors.Control);
                _popup.StateCommon.Border.Color1 = s[DevExpress.Skins.CommonSkins.SkinTextBorder].Border.All;

                // Re-enabled here because every commit disables the tree.
                Tree.Enabled = true;
                _popup.ShowPopupToControl(Tree, _comboControl, 0, 1, Position.Bottom, 1);
            }
            catch (System.Exception ex)
            {
            }
        }

        private void DBButtonPressedClick(object sender, ButtonPressedEventArgs e)
        {
            // Handles any editor button, but InitializeComponent adds only the Down button.
            buttonPressed();
        }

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

        /// <summary>
        /// Starts the tree hidden and links its MouseDown, MouseClick and key events to select and
        /// commit. Assigning ControlToShow = null makes BComboBase create an empty popup container.
        /// VisibleChanged is tied to the resize that collapses the control to the editor row.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tree = new BDBTree();
            this._comboControl = new BComboBase();
            ((System.ComponentModel.ISupportInitialize)(this._comboControl.Properties)).BeginInit();
            this.SuspendLayout();
            this.Tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Tree.DataSource = null;
            this.Tree.DB = null;
            this.Tree.IgnoreDataIds = true;
            this.Tree.LookAndFeel.SkinName = null;
            this.Tree.Location = new System.Drawing.Point(3, 26);
            this.Tree.Name = BStatic.Language("POleDerev");
            this.Tree.NavigationParent = null;
            this.Tree.PreviousControl = null;
            this.Tree.Size = new System.Drawing.Size(225, 158);
            this.Tree.TabIndex = 1;
            this.Tree.TagObject = null;
            this.Tree.Visible = false;
            this.Tree.MouseClick += new System.Windows.Forms.MouseEventHandler(this._comboControl_PreviewMouseDown);
            this.Tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tree_MouseDown);
            this.Tree.TreeViewKeyDown += new System.Windows.Forms.KeyEventHandler(this.Tree_TreeViewKeyDown);
            this._comboControl.ControlToShow = null;
            this._comboControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._comboControl.Location = new System.Drawing.Point(0, 0);
            this._comboControl.Name = BStatic.Language("PComboBox2");
            this._comboControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this._comboControl.Size = new System.Drawing.Size(584, 20);
            this._comboControl.TabIndex = 2;
            this._comboControl.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.DBButtonPressedClick);
            this._comboControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this._comboControl_PreviewKeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._comboControl);
            this.Controls.Add(this.Tree);
            this.Name = BStatic.Language("PComboBox2");
            this.Size = new System.Drawing.Size(584, 403);
            this.VisibleChanged += new System.EventHandler(this._comboControl_ControlLoaded);
            ((System.ComponentModel.ISupportInitialize)(this._comboControl.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods

        /// <summary>
        /// Handlers receive the new and old nodes; setting cancel to true vetoes the commit and
        /// leaves the current selection in place.
        /// </summary>
        public delegate void SelectedItemChangedHandler(BDBTree.DBNode newItem, BDBTree.DBNode oldItem, ref bool cancel);
    }
}
