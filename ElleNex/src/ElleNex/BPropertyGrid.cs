/*
 * A WinForms user control that wraps a DevExpress PropertyGridControl with a toolbar, a
 * description pane docked at the bottom, and events that it raises again for callers.
 * InitializeComponent builds the child controls and wires the grid's events to private handlers.
 * The constructor then sets the starting toolbar state. Focus changes update the pane's header and
 * note text, and both focus changes and control resizes recompute the pane's height. Grid edits
 * are raised again as the parameterless PropertyChanging and PropertyChanged events, with any
 * subscriber exception swallowed, and AddButton lets callers add more toolbar buttons at run time.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Resources;
using System.Windows.Forms;

using ZalriLor;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Frames;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using Microsoft.Win32;

namespace ElleNex
{
	/// <summary>
	/// A property grid with a toolbar that switches between categories and a plain hierarchy, a
	/// description pane below, and change notifications.
	/// </summary>
	public class BPropertyGrid : XtraUserControl
	{
        /// <summary>
        /// Subscribers get no arguments, so they must read the grid themselves to learn which
        /// property changed.
        /// </summary>
        public delegate void PropertyChangedHandler();
        public event PropertyChangedHandler PropertyChanged;
        public event PropertyChangedHandler PropertyChanging;
        public event System.EventHandler ShownEditor;

        private BarDockControl m_dockBarTop;
        private BarDockControl m_dockBarBottom;
        private BarDockControl m_dockBarLeft;
        private BarDockControl m_dockBarRight;
        private BarManager m_barManager1;
        private BarCheckItem m_ShowHierarchy;
        private BarCheckItem m_ShowCategories;
        private BarButtonItem m_ShowDescription;
        private Bar m_toolBar;
        private IContainer components;
        private Label m_panelHeader;
        private PanelControl m_panelWhole;
        private Panel m_panelSeparator;
        private NotePanelEx m_notePanel1;
        private Panel m_panelButtons;
        /// <summary>
        /// Grid is a public field and the same object that PropertyGrid returns. It is only
        /// assigned in InitializeComponent, so it is null until the constructor has called that
        /// method.
        /// </summary>
        public PropertyGridControl Grid;
        private RepositoryItemCheckEdit m_repositoryCheckEdit;
        private ImageCollection m_imageList;
        private RepositoryItemColorEdit m_repositoryColorEdit;

        public  PropertyGridControl PropertyGrid
        {
            get { return Grid; }
        }

        /// <summary>
        /// Hiding the buttons hides both the toolbar and the panel of extra buttons.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowButtons
        {
            // The getter reads only the toolbar, though the setter also sets the button panel to
            // the same value.
            get { return m_toolBar.Visible; }

            set
            {
                m_toolBar.Visible = m_panelButtons.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowCategories
        {
            get { return m_ShowCategories.Checked; }

            // The two toolbar items share group index 1, so checking one unchecks the other.
            // Setting false checks the hierarchy item.
            set
            {
                if (value)
                {
                    m_ShowCategories.Checked = true;
                }
                else
                {
                    m_ShowHierarchy.Checked = true;
                }

                // This reads back the categories item rather than using value, so the grid follows
                // whichever item the shared group left checked.
                Grid.OptionsView.ShowRootCategories = m_ShowCategories.Checked;
            }
        }

        [DefaultValue(true)]
        public bool ShowDescription
        {
            get { return m_ShowDescription.Down; }
            set
            {
                // The setter updates the button state and both panels together, which matches what
                // m_OnClickShowDescription does after a click.
                m_ShowDescription.Down = value;
                m_panelWhole.Visible = m_panelSeparator.Visible = value;
            }
        }

        public BPropertyGrid()
		{
			InitializeComponent();

            // These defaults are applied after InitializeComponent so the control starts with
            // categories and the description pane shown.
            m_ShowDescription.Down = true;
            m_ShowCategories.Checked = true;
            m_barManager1.Images = m_imageList;
		}


        /// <summary>
        /// Shows the grid in categories or as a plain hierarchy.
        /// </summary>
        void m_OnClickPropertyGroup(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Both grouping items call this handler, so it reads the current check state of the
            // categories item.
            Grid.OptionsView.ShowRootCategories = m_ShowCategories.Checked;
        }


        /// <summary>
        /// Displays the description window on or off.
        /// </summary>
        void m_OnClickShowDescription(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The header and the note panel both sit inside m_panelWhole, so hiding it hides the
            // whole pane, and the separator strip goes with it.
            m_panelWhole.Visible = m_panelSeparator.Visible = m_ShowDescription.Down;
        }


        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls added to Controls are
            // disposed by the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (BPropertyGrid));
            this.m_notePanel1 = new NotePanelEx();
            this.m_barManager1 = new BarManager();
            this.m_toolBar = new Bar();
            this.m_ShowCategories = new BarCheckItem();
            this.m_ShowHierarchy = new BarCheckItem();
            this.m_ShowDescription = new BarButtonItem();
            this.m_dockBarTop = new BarDockControl();
            this.m_dockBarBottom = new BarDockControl();
            this.m_dockBarLeft = new BarDockControl();
            this.m_dockBarRight = new BarDockControl();
            this.m_imageList = new ImageCollection();
            this.m_panelHeader = new Label();
            this.m_panelWhole = new PanelControl();
            this.Grid = new PropertyGridControl();
            this.m_repositoryCheckEdit = new RepositoryItemCheckEdit();
            this.m_repositoryColorEdit = new RepositoryItemColorEdit();
            this.m_panelButtons = new Panel();
            this.m_panelSeparator = new Panel();
            ((ISupportInitialize) (this.m_barManager1)).BeginInit();
            ((ISupportInitialize) (this.m_imageList)).BeginInit();
            ((ISupportInitialize) (this.m_panelWhole)).BeginInit();
            this.m_panelWhole.SuspendLayout();
            ((ISupportInitialize) (this.Grid)).BeginInit();
            ((ISupportInitialize) (this.m_repositoryCheckEdit)).BeginInit();
            ((ISupportInitialize) (this.m_repositoryColorEdit)).BeginInit();
            base.SuspendLayout();
            // 
            // m_notePanel1
            // 
            this.m_notePanel1.Dock = DockStyle.Bottom;
            this.m_notePanel1.ForeColor = SystemColors.InfoText;
            this.m_notePanel1.Location = new Point(3, 30);
            this.m_notePanel1.MaxRows = 10;
            this.m_notePanel1.Name = "m_notePanel1";
            this.m_notePanel1.Size = new Size(266, 23);
            this.m_notePanel1.TabIndex = 0;
            this.m_notePanel1.TabStop = false;
            // 
            // m_barManager1
            // 
            this.m_barManager1.Bars.AddRange(new Bar[]
                {
                    this.m_toolBar
                });
            this.m_barManager1.DockControls.Add(this.m_dockBarTop);
            this.m_barManager1.DockControls.Add(this.m_dockBarBottom);
            this.m_barManager1.DockControls.Add(this.m_dockBarLeft);
            this.m_barManager1.DockControls.Add(this.m_dockBarRight);
            this.m_barManager1.Form = this;
            this.m_barManager1.Images = this.m_imageList;
            this.m_barManager1.Items.AddRange(new BarItem[]
                {
                    this.m_ShowCategories,
                    this.m_ShowHierarchy,
                    this.m_ShowDescription
                });
            this.m_barManager1.MaxItemId = 1;
            // 
            // m_toolBar
            // 
            this.m_toolBar.BarName = "Toolbar";
            this.m_toolBar.DockCol = 0;
            this.m_toolBar.DockRow = 0;
            this.m_toolBar.DockStyle = BarDockStyle.Top;
            this.m_toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
                {
                    new LinkPersistInfo(this.m_ShowCategories),
                    new LinkPersistInfo(this.m_ShowHierarchy),
                    new LinkPersistInfo(this.m_ShowDescription, true)
                });
            this.m_toolBar.OptionsBar.AllowQuickCustomization = false;
            this.m_toolBar.OptionsBar.DrawDragBorder = false;
            this.m_toolBar.OptionsBar.UseWholeRow = true;
            this.m_toolBar.Text = "Toolbar";
            // 
            // m_ShowCategories
            // 
            this.m_ShowCategories.Caption = "Show Categories";
            this.m_ShowCategories.GroupIndex = 1;
            this.m_ShowCategories.Hint = "Show Categories";
            this.m_ShowCategories.Id = 6;
            this.m_ShowCategories.ImageIndex = 0;
            this.m_ShowCategories.Name = "m_ShowCategories";
            this.m_ShowCategories.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.m_OnClickPropertyGroup);
            // 
            // m_ShowHierarchy
            // 
            this.m_ShowHierarchy.Caption = "Show Hierarchy";
            this.m_ShowHierarchy.GroupIndex = 1;
            this.m_ShowHierarchy.Hint = "Show Hierarchy";
            this.m_ShowHierarchy.Id = 1;
            this.m_ShowHierarchy.ImageIndex = 1;
            this.m_ShowHierarchy.Name = "m_ShowHierarchy";
            this.m_ShowHierarchy.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.m_OnClickPropertyGroup);
            // 
            // m_ShowDescription
            // 
            this.m_ShowDescription.ButtonStyle = BarButtonStyle.Check;
            this.m_ShowDescription.Caption = "Description";
            this.m_ShowDescription.Hint = "Description";
            this.m_ShowDescription.Id = 2;
            this.m_ShowDescription.ImageIndex = 2;
            this.m_ShowDescription.Name = "m_ShowDescription";
            this.m_ShowDescription.ItemClick +=
                new DevExpress.XtraBars.ItemClickEventHandler(this.m_OnClickShowDescription);
            // 
            // m_dockBarTop
            // 
            this.m_dockBarTop.CausesValidation = false;
            this.m_dockBarTop.Dock = DockStyle.Top;
            this.m_dockBarTop.Location = new Point(0, 0);
            this.m_dockBarTop.Size = new Size(272, 31);
            // 
            // m_dockBarBottom
            // 
            this.m_dockBarBottom.CausesValidation = false;
            this.m_dockBarBottom.Dock = DockStyle.Bottom;
            this.m_dockBarBottom.Location = new Point(0, 226);
            this.m_dockBarBottom.Size = new Size(272, 0);
            // 
            // m_dockBarLeft
            // 
            this.m_dockBarLeft.CausesValidation = false;
            this.m_dockBarLeft.Dock = DockStyle.Left;
            this.m_dockBarLeft.Location = new Point(0, 31);
            this.m_dockBarLeft.Size = new Size(0, 195);
            // 
            // m_dockBarRight
            // 
            this.m_dockBarRight.CausesValidation = false;
            this.m_dockBarRight.Dock = DockStyle.Right;
            this.m_dockBarRight.Location = new Point(272, 31);
            this.m_dockBarRight.Size = new Size(0, 195);
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream =
                (ImageCollectionStreamer)
                    resources.GetObject(
                        "m_imageList.ImageStream");
            this.m_imageList.Images.SetKeyName(0, null);
            this.m_imageList.Images.SetKeyName(1, null);
            this.m_imageList.Images.SetKeyName(2, null);
            // 
            // m_panelHeader
            // 
            this.m_panelHeader.BackColor = Color.Transparent;
            this.m_panelHeader.Dock = DockStyle.Bottom;
            this.m_panelHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.m_panelHeader.Location = new Point(3, 6);
            this.m_panelHeader.Name = "m_panelHeader";
            this.m_panelHeader.Size = new Size(266, 24);
            this.m_panelHeader.TabIndex = 5;
            this.m_panelHeader.Text = "Describe";
            this.m_panelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_panelWhole
            // 
            this.m_panelWhole.Appearance.BackColor = Color.Transparent;
            this.m_panelWhole.Appearance.Options.UseBackColor = true;
            this.m_panelWhole.Controls.Add(this.m_panelHeader);
            this.m_panelWhole.Controls.Add(this.m_notePanel1);
            this.m_panelWhole.Dock = DockStyle.Bottom;
            this.m_panelWhole.Location = new Point(0, 170);
            this.m_panelWhole.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.m_panelWhole.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_panelWhole.Name = "m_panelWhole";
            this.m_panelWhole.Size = new Size(272, 56);
            this.m_panelWhole.TabIndex = 6;
            // 
            // Grid
            // 
            this.Grid.DefaultEditors.AddRange(new DefaultEditor[]
                {
                    new DefaultEditor(typeof (bool), this.m_repositoryCheckEdit),
                    new DefaultEditor(typeof (Color), this.m_repositoryColorEdit)
                });
            this.Grid.Dock = DockStyle.Fill;
            this.Grid.Location = new Point(0, 33);
            this.Grid.Name = "Grid";
            this.Grid.RepositoryItems.AddRange(new RepositoryItem[]
                {
                    this.m_repositoryCheckEdit,
                    this.m_repositoryColorEdit
                });
            this.Grid.Size = new Size(272, 135);
            this.Grid.TabIndex = 7;
            this.Grid.FocusedRowChanged +=
                new FocusedRowChangedEventHandler(this.m_OnShowDescription);
            this.Grid.ShownEditor += new EventHandler(this.m_OnEditorValueChanged);
            this.Grid.CellValueChanging +=
                new CellValueChangedEventHandler(this.m_OnEditorValueChanged);
            this.Grid.CellValueChanged +=
                new CellValueChangedEventHandler(this.m_OnCellValueChanged);
            // 
            // m_repositoryCheckEdit
            // 
            this.m_repositoryCheckEdit.AutoHeight = false;
            this.m_repositoryCheckEdit.Name = "m_repositoryCheckEdit";
            // 
            // m_repositoryColorEdit
            // 
            this.m_repositoryColorEdit.AutoHeight = false;
            this.m_repositoryColorEdit.Buttons.AddRange(new EditorButton[]
                {
                    new EditorButton(
                        ButtonPredefines.Combo)
                });
            this.m_repositoryColorEdit.Name = "m_repositoryColorEdit";
            this.m_repositoryColorEdit.TextEditStyle = TextEditStyles.Standard;
            // 
            // m_panelButtons
            // 
            this.m_panelButtons.Dock = DockStyle.Top;
            this.m_panelButtons.Location = new Point(0, 31);
            this.m_panelButtons.Name = "m_panelButtons";
            this.m_panelButtons.Size = new Size(272, 2);
            this.m_panelButtons.TabIndex = 8;
            // 
            // m_panelSeparator
            // 
            this.m_panelSeparator.Dock = DockStyle.Bottom;
            this.m_panelSeparator.Location = new Point(0, 168);
            this.m_panelSeparator.Name = "m_panelSeparator";
            this.m_panelSeparator.Size = new Size(272, 2);
            this.m_panelSeparator.TabIndex = 9;
            // 
            // BPropertyGrid
            // 
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.m_panelSeparator);
            this.Controls.Add(this.m_panelButtons);
            this.Controls.Add(this.m_panelWhole);
            this.Controls.Add(this.m_dockBarLeft);
            this.Controls.Add(this.m_dockBarRight);
            this.Controls.Add(this.m_dockBarBottom);
            this.Controls.Add(this.m_dockBarTop);
            this.Name = "BPropertyGrid";
            this.Size = new Size(272, 226);
            this.Resize += new EventHandler(this.m_OnShowDescription);
            ((ISupportInitialize) (this.m_barManager1)).EndInit();
            ((ISupportInitialize) (this.m_imageList)).EndInit();
            ((ISupportInitialize) (this.m_panelWhole)).EndInit();
            this.m_panelWhole.ResumeLayout(false);
            ((ISupportInitialize) (this.Grid)).EndInit();
            ((ISupportInitialize) (this.m_repositoryCheckEdit)).EndInit();
            ((ISupportInitialize) (this.m_repositoryColorEdit)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Falls back to the row's properties text when the row has no property descriptor, and
        /// clears both texts when no row is focused.
        /// </summary>
        void m_OnShowDescription(object sender, FocusedRowChangedEventArgs e)
        {
            PropertyDescriptor pDesc = null;

            if(e.Row != null)
            {
                // A focused row does not always yield a descriptor, so pDesc can still be null
                // here, and that selects the second branch below.
                pDesc = Grid.GetPropertyDescriptor(e.Row);
            }

            if (pDesc != null)
            {
                m_panelHeader.Text = pDesc.DisplayName;
                m_notePanel1.Text = pDesc.Description;
            }
            else if(e.Row != null)
            {
                // With no descriptor, the header shows the text that the row's Properties object
                // produces.
                m_panelHeader.Text = e.Row.Properties.ToString();
                m_notePanel1.Text = string.Empty;
            }
            else
            {
                m_panelHeader.Text = m_notePanel1.Text = string.Empty;
            }

            // The height is recomputed on every focus change as well as on Resize.
            m_AdjustDescriptionHeight();
        }

        void m_AdjustDescriptionHeight()
        {
            // Height 4 adds a margin to the header and note panel heights. With a 24 header and a
            // 23 note panel the pane is 51 high.
            m_panelWhole.Height = m_panelHeader.Height + m_notePanel1.Height + 4;
        }

        /// <summary>
        /// This overload is wired to Resize and only resizes the pane.
        /// </summary>
        void m_OnShowDescription(object sender, EventArgs e)
        {
            m_AdjustDescriptionHeight();
        }


        /// <summary>
        /// Adds a button to the tool bar.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem AddButton(string text, System.Drawing.Image image)
        {
            // The button is created outside the try so that the catch can replace it with null.
            BarButtonItem b = new DevExpress.XtraBars.BarButtonItem();

            try
            {
                b.ButtonStyle = BarButtonStyle.Default;
                b.Caption = text;
                b.Hint = text;
                b.Visibility = BarItemVisibility.Always;
                // The name drops any "&" accelerator mark from the caption.
                b.Name = text.Replace("&", "");
                ((ISupportInitialize) (m_barManager1)).BeginInit();
                // The item is registered with the manager before a link to it goes on the toolbar.
                // The true argument begins a new group, so a separator comes before the button, as
                // with the Description item.
                m_barManager1.Items.Add(b);
                m_toolBar.LinksPersistInfo.Add(new LinkPersistInfo(b, true));

                if (image != null)
                {
                    // Images are appended to the end of the list, so Count - 1 after the add is
                    // the new image. With the three starting images at 0 to 2, the first added
                    // image gets index 3.
                    m_imageList.Images.Add(image);
                }

                // With no image the button takes the index of the last image already in the list.
                b.ImageIndex = m_imageList.Images.Count - 1;

                ((ISupportInitialize) (m_barManager1)).EndInit();
            }
            catch (Exception exc)
            {
                // On failure null is returned, so callers must check for it.
                b = null;
                Errors.Handle(exc, ErrorTypes.Override, "", false, false);
            }

            return b;
        }


        /// <summary>
        /// Wired to CellValueChanging, so it fires on every edit before the value is committed.
        /// Exceptions from subscribers are swallowed.
        /// </summary>
        private void m_OnEditorValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Invoking an event with no subscribers would throw, hence the null check.
                if (PropertyChanging != null)
                {
                    PropertyChanging(); 
                }
            }
            catch (Exception)
            {
            }
        }


        private void m_OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Wired to CellValueChanged, so this runs once the grid commits a value, after any
            // PropertyChanging calls for that edit.
            try
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(); 
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to the grid's ShownEditor and passes the grid as sender.
        /// </summary>
        private void m_OnEditorValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both arguments are passed through unchanged, so subscribers see the grid as
                // sender and the grid's own EventArgs.
                if (ShownEditor != null)
                {
                    ShownEditor(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
		#endregion
    }
}
