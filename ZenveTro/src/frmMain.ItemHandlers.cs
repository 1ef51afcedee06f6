/*
 * Event handlers for the main MDI ribbon form. They let the user open journal cross-tab reports in
 * child viewer windows, activate selected tree or folder items, import report files, filter and
 * drag tree nodes, and react to grid clicks, alerts and dock panels. Most handlers pass the work
 * to support classes and then reload the current view through LoadActivityData. Form fields such
 * as activeView, currentReport, statusImages, currentFilter and scheduleForm carry state between
 * calls. Exceptions are mostly sent to Errors.Handle, so a failing action shows an error and
 * returns false or nothing instead of ending the form.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using App.Singletons;
using ElleNex;
using BDocuments;
using ZalriLor;
using BReport;
using RTShared;
using RTShared.RTDataSets;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenveTro {
	public sealed partial class frmMain : RibbonForm {

		/// <summary>
		/// Opens the journal filter dialog with the focused tree item preselected. On OK it builds
		/// a cross-tab data object from the filter values and shows it in a new MDI child viewer.
		/// Grid views 0 and 2 of that viewer then get an image combo box, and their double-clicks
		/// go to OpenRowTarget.
		/// </summary>
		private void RunJournalReport(object sender, ItemClickEventArgs e) {
            try
            {
                frmJournalDataFilter fltr = new frmJournalDataFilter();                            //						Show the filter window

                // Get Tree View
                Int32 iID = 0;
                if (activeView == Activities.Journal)
                {
                    // In the Journal view the preset selection comes from activityTree; in every
                    // other view it comes from reportTree.
                    Support.DefaultSelection(fltr.Filter, TreeSupport.GetTreeItem(activityTree.FocusedNode));

                    // The value in iID tells CrossTabBOSupport.CreateInstance which kind of
                    // cross-tab to build: 2 in the report view (Journal), 4 otherwise.
                    iID = 2;
                }
                else
                {
                    Support.DefaultSelection(fltr.Filter, TreeSupport.GetTreeItem(reportTree.FocusedNode));

                    iID = 4;
                }

                // On Cancel nothing is created and the method ends without opening a window.
                if (fltr.ShowDialog() == DialogResult.OK)
                {
                    // Create a new child window
                    frmInternalViewer frmViewer = new frmInternalViewer();

                    // strEID is passed by reference into CreateInstance. Whatever value it holds
                    // afterwards is the one FillImageComboBox receives for every view.
                    string strEID = "";
                    // ConfigureGridLayout is registered as the handler for views that have no
                    // saved layout, so their columns are built from the grid name.
                    FormSupport.InitWindow(frmViewer, CrossTabBOSupport.CreateInstance(RDBDefaultParameter.ReferenceDate(fltr.Filter), RTShared.RDB.Entity.EntryScheme(Session.CurrentUser), RDBDefaultParameter.Grouping(fltr.Filter), RDBDefaultParameter.GroupType(fltr.Filter), RDBDefaultParameter.DateTimeSelection(fltr.Filter), iID, RDBDefaultParameter.ActiveStati(fltr.Filter), ref strEID), new ElleNex.ExtensionsGrid.MissingLayoutEventHandler(ConfigureGridLayout));

                    GridColumn filterCol;

                    // Add image combo boxes to the grid views
                    foreach (int iEntryType in new int[] { 0, 2 })
                    {
                        // iLoop is the view index in ViewCollection: 0 for the first pass and 2
                        // for the second. It also makes each repository item's name unique.
                        int iLoop = iEntryType;

                        RepositoryItemImageComboBox imgCmb = new RepositoryItemImageComboBox();
                        imgCmb.Name = EmbeddedResources.GetString(20395) + iLoop.ToString();
                        imgCmb.SmallImages = gridImages;
                        GridView view = frmViewer.GridControl.ViewCollection[iLoop] as GridView;
                        view.DoubleClick += new System.EventHandler(OpenRowTarget);
                        bool filled = JournalSupport.FillImageComboBox(imgCmb, strEID);
                        frmViewer.GridControl.RepositoryItems.AddRange(new RepositoryItem[] { imgCmb });

                        // The column looked up here uses the same field name that
                        // ConfigureGridLayout gives the narrow status column. When a view has no
                        // such column, the editor is still registered but left unassigned.
                        filterCol = FormSupport.FindByFieldName(view, EmbeddedResources.GetString(20416));
                        if (filterCol != null)
                        {
                            filterCol.ColumnEdit = imgCmb;
                            // Sorting by Value orders rows by the underlying code rather than by
                            // the text the combo box displays.
                            filterCol.SortMode = ColumnSortMode.Value;
                        }
                    }

                    frmViewer.MdiParent = this;
                    frmViewer.Show();
                }
            }
            catch (System.Exception exc)
            {
                Errors.Handle(exc, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Handles a missing layout by clearing every column and rebuilding the set chosen by the
        /// view's Name. One of three grid names is matched, and any other name leaves the view with
        /// no columns. OpenRowTarget checks the same three names to decide what a double-click
        /// opens.
        /// </summary>
        private void ConfigureGridLayout(GridView sender, string columnName) {
            sender.Columns.Clear();
            GridColumn col = null;

            string grdName;
            if ((grdName = sender.Name) != null) {
                if (grdName == EmbeddedResources.GetString(20449)) {
                    sender.OptionsBehavior.Editable = false;
                    sender.OptionsView.AnimationType = GridAnimationType.AnimateAllContent;
                    sender.OptionsSelection.MultiSelect = true;

                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(1786), EmbeddedResources.GetString(1786), false, 0, 0, true, true);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20524), EmbeddedResources.GetString(20524), false, 0, 0, true, true);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20541), EmbeddedResources.GetString(20541), false, 0, 70, true, true);
                    // This status column is pinned to 26 pixels wide. Its field name is the one
                    // RunJournalReport searches for when it attaches the image combo box.
                    col = ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(3533), EmbeddedResources.GetString(20416), true, 1, 24, true, true);
                    col.MaxWidth = 26;
                    col.MinWidth = 26;
                    GridSupport.SetHorizontalAlignment(col, System.Drawing.StringAlignment.Far);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(7949), EmbeddedResources.GetString(7949), true, 2, 70, true, true);
                    col = ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(13476), EmbeddedResources.GetString(13476), true, 3, 70, true, true);
                    col.DisplayFormat.FormatString = EmbeddedResources.GetString(13309);
                    col = ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(13245), EmbeddedResources.GetString(13245), true, 4, 70, true, true);
                    col.DisplayFormat.FormatString = EmbeddedResources.GetString(13309);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20562), EmbeddedResources.GetString(20581), true, 5, 70, true, true);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20598), EmbeddedResources.GetString(20598), true, 6, 70, true, true);
                    // FormatColumnText later formats this column's field, turning whole numbers
                    // into text through its own format string.
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(13348), EmbeddedResources.GetString(13348), true, 7, 70, true, true);
                }
                else if (grdName == EmbeddedResources.GetString(20472)) {
                    sender.OptionsBehavior.Editable = false;
                    sender.OptionsView.ShowGroupPanel = false;

                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(1786), EmbeddedResources.GetString(1786), false, 0, 0, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20621), EmbeddedResources.GetString(20621), false, 0, 0, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20644), EmbeddedResources.GetString(20644), false, 0, 0, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20675), EmbeddedResources.GetString(20675), false, 0, 0, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20686), EmbeddedResources.GetString(20715), true, 1, 100, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20742), EmbeddedResources.GetString(20759), true, 1, 100, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20774), EmbeddedResources.GetString(20785), true, 1, 300, true, false);
                }
                else if (grdName == EmbeddedResources.GetString(20499)) {
                    sender.OptionsBehavior.Editable = false;
                    sender.OptionsView.ShowGroupPanel = false;

                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20814), EmbeddedResources.GetString(20835), false, 0, 0, true, true);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20854), EmbeddedResources.GetString(20877), false, 0, 70, true, true);

                    // The third layout repeats the fixed-width status column from the first
                    // layout, so RunJournalReport can attach the image combo box here too.
                    col = ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(3533), EmbeddedResources.GetString(20416), true, 1, 24, true, true);
                    col.MaxWidth = 26;
                    col.MinWidth = 26;
                    GridSupport.SetHorizontalAlignment(col, System.Drawing.StringAlignment.Far);

                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20898), EmbeddedResources.GetString(20901), true, 2, 70, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20936), EmbeddedResources.GetString(20963), true, 3, 300, true, false);
                    ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(9799), EmbeddedResources.GetString(9799), true, 4, 300, true, false);
                    col = ExtensionsGrid.AddColumn(sender, EmbeddedResources.GetString(20988), EmbeddedResources.GetString(21009), true, 5, 70, true, true);
                    col.DisplayFormat.FormatString = EmbeddedResources.GetString(13309);
                }
            }
        }

		/// <summary>
		/// Only shows the filter dialog; neither its result nor its filter is read afterwards.
		/// </summary>
		private void ShowFilterDialog(object sender, ItemClickEventArgs e) {
			frmJournalDataFilter fltr = new frmJournalDataFilter();                         //						Show the filter window

			fltr.ShowDialog();
		}

		/// <summary>
		/// Supplies data for an unbound column on activityGrid2. The row's integer status field is
		/// converted to a JournalStatus, which picks the image for that row. Calls with IsGetData
		/// false, or rows with no DataRow, are left unchanged.
		/// </summary>
		private void ApplyStatusImage(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e) {
			if (e.IsGetData) {
				DataRow dr = activityGrid2.GetDataRow(e.ListSourceRowIndex);  // Get datarow from the grid
				if (dr == null) return;
				// The cast is direct, so the field must hold a boxed int; a DBNull or any other
				// type throws here.
				JournalStatus stat = (JournalStatus)(int)dr[EmbeddedResources.GetString(20524)];
				// statusImages caches one value per status, so each image is built or looked up
				// only once and then reused for every row.
				if (!statusImages.ContainsKey(stat)) {
					switch (stat) {
						case JournalStatus.Inactive:
							// For Inactive, the cached value is PNG bytes from a resource, not an
							// Image taken from gridImages like the other statuses.
							statusImages.Add(stat, LoadInactiveJournalImage());
							break;
						case JournalStatus.Active:
							// Active rows show no image, so an empty value is cached; the lookup
							// below throws KeyNotFoundException for any status the switch does
							// not list.
							statusImages.Add(stat, null);
							break;
						case JournalStatus.Present:
							statusImages.Add(stat, gridImages.Images[EmbeddedResources.GetString(21032)]);
							break;
						case JournalStatus.Available:
							statusImages.Add(stat, gridImages.Images[EmbeddedResources.GetString(21043)]);
							break;
					}
				}

				// Every status the switch handles is stored in the cache the first time it is
				// seen, so later rows reuse the cached value.
				e.Value = statusImages[stat];
			}
		}

		/// <summary>
		/// Converts the resource bitmap into a PNG-encoded byte array; ApplyStatusImage caches this
		/// array as the value for the Inactive status.
		/// </summary>
		private byte[] LoadInactiveJournalImage() {
			return ConversionSupport.GetByteArray(Properties.Resources.InactiveJournalEntry, ImageFormat.Png);
		}

		private void OnTreeActionClick(object sender, ItemClickEventArgs e) {
			ApplyTreeSelection(false);
		}

		/// <summary>
		/// Activates the folder selected in documentsTree, passing flag through to ActivateItem. A
		/// folder id of 0 counts as no selection and does nothing. On success the Documents view is
		/// reloaded; any exception is reported and false is returned.
		/// </summary>
		private bool ApplyMenuSelection(bool flag) {
			bool result = false;
			try {
				int id = documentsTree.GetSelectedFolderId(null, 0);
				if (id != 0) {
					// id is passed by reference, so ActivateItem may change it, but only the
					// boolean result is used here.
					result = DatabaseContext.ActivateItem(ref id, flag, Activities.Documents);
					if (result) {
						LoadActivityData(Activities.Documents);
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// Same pattern as ApplyMenuSelection, but the item comes from whichever tree
		/// GetActiveTreeList returns, and activeView is both passed on and reloaded. It returns
		/// false when there is no tree or no selected item.
		/// </summary>
		private bool ApplyTreeSelection(bool flag) {
			bool result = false;
			try {
				TreeItem item = null;
				TreeList tree = GetActiveTreeList();
				if (tree != null) {
					item = TreeSupport.GetSelectedItem(tree);
					if (item != null) {
						int id = 0;
						id = item.ID;
						result = DatabaseContext.ActivateItem(ref id, flag, activeView);
						if (result) {
							LoadActivityData(activeView);
						}
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// Like ApplyTreeSelection, but calls the ActivateItem overload that takes no flag.
		/// </summary>
		private bool ApplyRowSelection() {
			bool result = false;
			try {
				TreeItem item = null;
				TreeList tree = GetActiveTreeList();
				if (tree != null) {
					item = TreeSupport.GetSelectedItem(tree);
					if (item != null) {
						int id = 0;
						id = item.ID;
						result = DatabaseContext.ActivateItem(ref id, activeView);
						if (result) {
							LoadActivityData(activeView);
						}
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// Like ApplyMenuSelection, but calls the ActivateItem overload that takes no flag.
		/// </summary>
		private bool ApplyMenuDefault() {
			bool result = false;
			try {
				int id = documentsTree.GetSelectedFolderId(null, 0);
				if (id != 0) {
					result = DatabaseContext.ActivateItem(ref id, Activities.Documents);
					if (result) {
						LoadActivityData(Activities.Documents);
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// The steps run in order. First the toggle state is stored, then the task tree and view
		/// data are rebuilt under the new state, and only after that is filtering on activityTree
		/// turned on or off to match.
		/// </summary>
		private void OnHideEmptyClick(object sender, ItemClickEventArgs e) {
			isLoadingActivities = documentsSearchItem.Down;
			RefreshTaskTree(false);
			LoadActivityData(activeView);
			activityTree.OptionsBehavior.EnableFiltering = isLoadingActivities;
		}

		/// <summary>
		/// Generates documents for the selected documents folder inside a wait cursor. Here the
		/// fallback id is -1, so folder id 0 counts as a valid selection, unlike
		/// ApplyMenuSelection.
		/// </summary>
		private void OnGenerateClick(object sender, ItemClickEventArgs e) {
			try {
				try {
					// The short sleep runs before the wait cursor is shown.
					Thread.Sleep(10);
					FormSupport.SetWaitCursor(true, this);
					int id = documentsTree.GetSelectedFolderId(null, -1);
					if (id > -1) {
						BDocumentsUI.Support docSupport = new BDocumentsUI.Support(DatabaseContext.GetConnection(), Functions.GetUserName());
						docSupport.Generate(id);
						docSupport = null;
					}
				} catch (System.Exception exc) {
					Errors.Handle(exc, ErrorTypes.Error, "", false, false);
				}
			} finally {
				FormSupport.SetWaitCursor(false, this);
			}
		}

		private void OnTreeSelectionForced(object sender, ItemClickEventArgs e) {
			ApplyTreeSelection(true);
		}

		private void OnRowSelectionClick(object sender, ItemClickEventArgs e) {
			ApplyRowSelection();
		}

		private void OnNodeChanged(object sender, NodeEventArgs e) {
			ShowDocumentsPanel();
		}

		/// <summary>
		/// Handles a mouse-down on a grid cell. Only clicks inside a cell of one particular column
		/// do anything, and the row's type field decides the action. Type 1 opens the referenced
		/// document, type 2 shows the row's text in a message box, and any other type or an
		/// unparsable value does nothing.
		/// </summary>
		private void OnGridMouseDown(object sender, EventArgs e) {
			int iID = 0;
			int iType = 0;
			string strEID = null;
			GridView view = sender as GridView;

			// Only DevExpress mouse arguments carry the coordinates needed for hit testing; other
			// EventArgs are ignored.
			if (e is DXMouseEventArgs) {
				DXMouseEventArgs mouseargs = e as DXMouseEventArgs;
				GridHitInfo hi = view.CalcHitInfo(mouseargs.X, mouseargs.Y);

				// Validate HitInfo
				if (hi.InRowCell) {
					if (hi.Column.FieldName == EmbeddedResources.GetString(21060)) {
						if (Int32.TryParse(Convert.ToString(view.GetRowCellValue(hi.RowHandle, EmbeddedResources.GetString(21091))), out iType)) {
							switch (iType) {
								case 1:
									// Journal
									if (!Int32.TryParse(Convert.ToString(view.GetRowCellValue(hi.RowHandle, EmbeddedResources.GetString(20901))), out iID) || iID == 0 || !StorageLow.CreateEIDString(iID, out strEID)) {
										return;
									}
									Functions.DocumentView(strEID, "", this, Guid.Empty, true);
									return;
								case 2:
									// Form
									MessageBox.Show(Convert.ToString(view.GetRowCellValue(hi.RowHandle, EmbeddedResources.GetString(13285))));
									return;
								default:
									return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles a double-click on a viewer grid, choosing what to open from the grid's name. In
		/// the journal grid, entry type 1 starts the document's EID string through Process.Start
		/// and type 2 shows the row text. In the document grid, the focused document opens in the
		/// document viewer.
		/// </summary>
		private void OpenRowTarget(object sender, EventArgs e) {
			string strEID = null;
			string strDocEID = null;
			GridView view = sender as GridView;
			string grdName;

			if ((grdName = view.Name) != null) {
				if (grdName == EmbeddedResources.GetString(20449)) {
					dsJournalData.JournalDataRow journalRow = view.GetFocusedDataRow() as dsJournalData.JournalDataRow;
					if (journalRow == null) {
						return;
					}
					switch (journalRow.EntryType) {
						case 1:
							if (journalRow.IsDocumentIDNull() || !StorageLow.CreateEIDString(journalRow.DocumentID, out strEID)) {
								return;
							}
							Process.Start(strEID);
							return;
						case 2:
							MessageBox.Show(journalRow.Text);
							return;
						default:
							return;
					}
				}
				// The combined test returns for every grid name except the one the document branch
				// handles, including the second layout's grid.
				if (grdName == EmbeddedResources.GetString(20472) || grdName != EmbeddedResources.GetString(20499)) {
					return;
				}
				dsJournalData.DocumentDataRow documentRow = view.GetFocusedDataRow() as dsJournalData.DocumentDataRow;
				if (documentRow != null) {
					// When CreateEIDString returns false the row is skipped without any message.
					if (StorageLow.CreateEIDString(documentRow.DocumentID, out strDocEID)) {
						Functions.DocumentView(strDocEID, "", this, Guid.Empty, true);
					}
				}
			}
		}

		/// <summary>
		/// Setting Handled tells the TreeList to use the Visible value set here instead of its own
		/// filtering. A node is shown when its own text contains the filter. A node that fails the
		/// test is still shown if FindNodeRecursive finds a match among its children, so the path
		/// down to a match stays visible. A leaf that fails is hidden.
		/// </summary>
		private void FilterTreeNode(object sender, FilterNodeEventArgs e) {
			e.Handled = true;
			// The filter comes upper-cased (OnEditNodeEvent), so the trimmed text is compared
			// upper-cased too, as FindNodeRecursive does; a node with no value converts to an
			// empty string and matches only an empty filter.
			if (Convert.ToString(e.Node.GetValue(EmbeddedResources.GetString(19283))).Trim().ToUpper().Contains(currentFilter)) {
				e.Node.Visible = true;
				return;
			}
			if (e.Node.HasChildren) {
				e.Node.Visible = FindNodeRecursive(e.Node.Nodes, currentFilter);
				return;
			}
			e.Node.Visible = false;
		}

		/// <summary>
		/// Gives the column a display text only when the field name matches. For example, a stored
		/// "12" parses to 12 and is written into resource format string 21108. A value that doesn't
		/// parse, such as an empty cell, is shown as its plain string form.
		/// </summary>
		private void FormatColumnText(object sender, CustomColumnDisplayTextEventArgs e) {
			int value = 0;
			if (e.Column.FieldName == EmbeddedResources.GetString(13348)) {
				if (Int32.TryParse(Convert.ToString(e.Value), out value)) {
					e.DisplayText = String.Format(EmbeddedResources.GetString(21108), value);
					return;
				}
				e.DisplayText = Convert.ToString(e.Value);
			}
		}

		private void OnRefreshClick(object sender, ItemClickEventArgs e) {
			RunActivityAction();
		}

		private void OnRefreshAltClick(object sender, ItemClickEventArgs e) {
			RunActivityAction();
		}

		private void OnTreeActionStandard(object sender, ItemClickEventArgs e) {
			ApplyTreeSelection(false);
		}

		private void OnMenuActionStandard(object sender, ItemClickEventArgs e) {
			ApplyMenuSelection(false);
		}

		/// <summary>
		/// The flag has to be set before LoadActivityData, because the reload reads the new toggle
		/// state.
		/// </summary>
		private void OnPrimaryToggleClick(object sender, ItemClickEventArgs e) {
			isSaving = primaryToggle.Down;
			LoadActivityData(activeView);
		}

		/// <summary>
		/// As with the hide-empty toggle, the state is stored and the data reloaded before
		/// filtering on reportTree is switched to match.
		/// </summary>
		private void OnSecondaryToggleClick(object sender, ItemClickEventArgs e) {
			isFiltering = exportAllItem.Down;
			LoadActivityData(activeView);
			reportTree.OptionsBehavior.EnableFiltering = isFiltering;
		}

		private void OnTreeSelectionTrue(object sender, ItemClickEventArgs e) {
			ApplyTreeSelection(true);
		}

		private void OnMenuSelectionTrue(object sender, ItemClickEventArgs e) {
			ApplyMenuSelection(true);
		}

		private void OnRowSelectionAlt(object sender, ItemClickEventArgs e) {
			ApplyRowSelection();
		}

		private void OnMenuDefaultClick(object sender, ItemClickEventArgs e) {
			ApplyMenuDefault();
		}

		/// <summary>
		/// Reacts to a folder change in the documents tree. It applies the folder's read-only state
		/// to the tree, then enables folderButton only for non-virtual folders when the current
		/// user holds the ManageDocumentFolders permission. Virtual folders always disable the
		/// button.
		/// </summary>
		private void UpdateFolderButton(object sender, BDocumentsUI.DocumentFolderEventArgs e) {
			try {
				ApplyDataPermissions(documentsTree, e.ReadOnly);
				BarButtonItem button = folderButton;
				bool enabled;
				if (e.InstanceType != DocumentFolderInstanceTypes.Virtual) {
					enabled = PermissionSupport.HasPermission(Session.CurrentUser.Permissions, FixedPermissions.ManageDocumentFolders);
				} else {
					enabled = false;
				}
				button.Enabled = enabled;
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
		}

		private void OnFolderActivityClick(object sender, ItemClickEventArgs e) {
			SetActivity(activeView);
		}

		/// <summary>
		/// Unchecks the first BarCheckItem in toolsSubItem whose Tag, read as a string, equals al,
		/// then stops. Links that are not check items, and items with other tags, are left as they
		/// are.
		/// </summary>
		private void UncheckViewMenuItem(string al) {
			foreach (BarItemLink li in toolsSubItem.ItemLinks) {
				BarCheckItem bci = li.Item as BarCheckItem;
				if (bci != null) {
					if (Convert.ToString(bci.Tag) == al) {
						bci.Checked = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The panel's caption is normalized with TextHelper before it is compared with the menu
		/// tags. Any exception is swallowed, so a failed lookup leaves the menu unchanged.
		/// </summary>
		private void OnDockPanelActivated(object sender, DockPanelEventArgs e) {
			try {
				DockPanel p = sender as DockPanel;
				if (p != null) {
					UncheckViewMenuItem(TextHelper.Normalize(p.Text));
				}
			} catch (System.Exception) {
			}
		}

		private void OnLeftSplitterPositionChanged(object sender, EventArgs e) {
		}

		private void OnDetailSplitterPositionChanged(object sender, EventArgs e) {
		}

		private void ExportActivities(object sender, ItemClickEventArgs e) {
			try {
				// Exports activityTable through its DefaultView, so any RowFilter or Sort set on
				// that view is used in the export.
				ExportSupport.Export(activityTable.DefaultView);
			} catch (System.Exception) {
				throw;
			}
		}

		/// <summary>
		/// Errors from CacheManager.Clear are swallowed, so this handler never raises.
		/// </summary>
		private void ClearCachedState(object sender, EventArgs e) {
			try {
				CacheManager.Clear();
			} catch (System.Exception) {
			}
		}

		private void OnConfigureItemClick(object sender, ItemClickEventArgs e) {
			OpenSettings();
		}

		private void OnExecutionModeEditClick(object sender, ItemClickEventArgs e) {
		}

        /// <summary>
        /// Reselects a node in the report's filter tree. When the sender is a filter item, its Tag
        /// is read as a row key and converted to a grid row handle in currentReport.View. If the
        /// conversion throws, selectedRow stays 0. A negative handle, as when no row matches, is
        /// also replaced by 0, so the node for row 0 is selected. The formula fonts are set before
        /// that node is selected.
        /// </summary>
        private void RefreshReportView(object sender, EventArgs e) {
        try {
            int selectedRow = 0;

            if (sender is BFilter.Item) {
                
                BFilter.Item item = sender as BFilter.Item;
                try{
                    selectedRow = currentReport.View.GetRowHandle(currentReport.View.FindRow(Convert.ToInt32(item.Tag)));
                } 
                catch (Exception) {
                }
                if (selectedRow < 0){
                    selectedRow = 0;
                }
            }
            // Set Next Font
            FormSupport.SetFormulaFonts(currentReport, false, -1);
            // Set current item
            FilterTree.SetSelectedNode(currentReport, filterContainer, selectedRow);
            } catch (System.Exception exc){
            Errors.Handle(exc, ErrorTypes.Error, "", false, false);
            }
        }

		private void OnScheduleClick(object sender, ItemClickEventArgs e) {
			OpenScheduleForm();
		}

		/// <summary>
		/// Creates the schedule MDI child only once. It connects calendarNav to its scheduler
		/// control and stores jobState in its Tag before the form is shown. While scheduleForm is
		/// not null, the method does nothing and returns false; it returns true only when a new
		/// form is created.
		/// </summary>
		private bool OpenScheduleForm() {
			bool result = false;
			try {
				if (scheduleForm == null) {
					scheduleForm = new frmSchedule();
					scheduleForm.MdiParent = this;
					calendarNav.SchedulerControl = scheduleForm.schedulerControl;
					scheduleForm.Tag = jobState;
					scheduleForm.Show();
					result = true;
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
			return result;
		}

		private void OnVersionInfoClick(object sender, ItemClickEventArgs e) {
			try {
				MessageBox.Show(EmbeddedResources.GetString(21117), EmbeddedResources.GetString(5323));
			} catch (System.Exception) {
				throw;
			}
		}

		/// <summary>
		/// Default drag cursors are turned off so the form cursor set in UpdateDragCursor is shown
		/// during a drag.
		/// </summary>
		private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e) {
			e.UseDefaultCursors = false;
		}

		/// <summary>
		/// Only TreeListNode payloads are judged. The node under the pointer is found by converting
		/// screen coordinates to client coordinates. A property is read by reflection from that
		/// node's column 2 value, with -1 as the default. Only a value of 0 allows Copy; any other
		/// value, or no node under the pointer, gives None.
		/// </summary>
		private void OnTreeDragOver(object sender, DragEventArgs e) {
			TreeList tree = sender as TreeList;
			TreeListNode dragNode = GetDraggedTreeNode(e.Data);
			TreeListNode targetNode = null;
			if (dragNode != null) {
				TreeListHitInfo hi = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));
				targetNode = hi.Node;
				if (targetNode != null) {
					int value = (int)ReflectionSupport.GetPropertyValue(targetNode.GetValue(2), EmbeddedResources.GetString(21200), -1);
					if (value != 0) {
						e.Effect = DragDropEffects.None;
					} else {
						e.Effect = DragDropEffects.Copy;
					}
				} else {
					e.Effect = DragDropEffects.None;
				}
			}
			// The cursor is updated even when the payload is not a tree node, using whatever
			// Effect the event already holds.
			UpdateDragCursor(e.Effect);
		}

		private void OnCloseRefresh(object sender, EventArgs e) {
			ResetStatusBar();
		}

		private void UpdateDragCursor(DragDropEffects effect) {
			if (effect == DragDropEffects.None) {
				this.Cursor = Cursors.No;
				return;
			}
			this.Cursor = Cursors.Hand;
		}

		private void ResetStatusBar() {
			try {
				this.Cursor = Cursors.Default;
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// The as cast gives null when the data is not a DragPayload.
		/// </summary>
		private DragPayload GetDraggedItem(IDataObject data) {
			return data.GetData(typeof(DragPayload)) as DragPayload;
		}

		private TreeListNode GetDraggedTreeNode(IDataObject data) {
			return data.GetData(typeof(TreeListNode)) as TreeListNode;
		}

		/// <summary>
		/// An image index of -1 means no image is drawn beside a dragged node.
		/// </summary>
		private void OnCalcDragImage(object sender, CalcNodeDragImageIndexEventArgs e) {
			e.ImageIndex = -1;
		}

		/// <summary>
		/// Saves a node's new position after a drop by passing its id and its new parent's id, both
		/// read from the same column with -1 as default, to TreeSupport.MoveItem. The tree's name
		/// decides the final argument. A root node, which has no parent, is not saved. When
		/// MoveItem returns false, the exception thrown is reported by the catch below.
		/// </summary>
		private void ValidateNodeDrop(object sender, NodeEventArgs e) {
			try {
				TreeList tree = sender as TreeList;
				TreeListNode node = e.Node;
				if (node != null) {
					TreeListNode parent = node.ParentNode;
					if (parent != null) {
						int nodeId = TreeSupport.GetInt(tree, node, EmbeddedResources.GetString(21211), -1);
						int parentId = TreeSupport.GetInt(tree, parent, EmbeddedResources.GetString(21211), -1);
						bool isNamedTree = String.Compare(tree.Name, EmbeddedResources.GetString(21224)) == 0;
						if (!TreeSupport.MoveItem(nodeId, parentId, isNamedTree)) {
							throw new Exception(EmbeddedResources.GetString(21237));
						}
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
		}

		/// <summary>
		/// On a right-click over a row, that row is focused first so the context menu acts on it.
		/// The alert item is enabled only when the row is an activity row with a JournalID. Clicks
		/// outside rows are ignored, and exceptions are swallowed.
		/// </summary>
		private void ShowGridContextMenu(object sender, MouseEventArgs e) {
			try {
				if (e.Button == MouseButtons.Right) {
					GridHitInfo hi = activityGrid2.CalcHitInfo(e.Location);
					if (hi.InRow) {
						activityGrid2.FocusedRowHandle = hi.RowHandle;
						dsMiscData.ActivityDataRow row = activityGrid2.GetFocusedDataRow() as dsMiscData.ActivityDataRow;
						alertItem.Enabled = row != null && !row.IsJournalIDNull();
						contextMenu2.ShowPopup(leftDockPanel.PointToScreen(e.Location));
					}
				}
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Only the Journal view triggers an action; Jobs and every other view fall through without
		/// doing anything. OnSecondModeClick follows the same rule.
		/// </summary>
		private void OnFirstModeClick(object sender, ItemClickEventArgs e) {
			try {
				switch (activeView) {
					case Activities.Journal:
						TryLoadFromFile();
						break;
					case Activities.Jobs:
						break;
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
		}

		private void OnSecondModeClick(object sender, ItemClickEventArgs e) {
			try {
				switch (activeView) {
					case Activities.Journal:
						TryLoadFromTree();
						break;
					case Activities.Jobs:
						break;
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
		}

		/// <summary>
		/// Imports a chosen file into currentReport's selected item. The file dialog opens before
		/// the wait cursor is shown. An empty file name means the dialog was cancelled, and the
		/// method returns false. Otherwise it returns the result of ImportSupport.Import. The
		/// finally block restores the cursor on every path.
		/// </summary>
		private bool TryLoadFromFile() {
			bool result = false;
			try {
				try {
					Thread.Sleep(10);
					if (currentReport.SelectedID > -1) {
						string fileName = Functions.ChooseReportFile(currentReport);
						FormSupport.SetWaitCursor(true, this);
						if (!String.IsNullOrEmpty(fileName)) {
							result = ImportSupport.Import(currentReport.SelectedID, fileName);
						}
					}
				} catch (System.Exception exc) {
					Errors.Handle(exc, ErrorTypes.Error, "", false, false);
				}
			} finally {
				FormSupport.SetWaitCursor(false, this);
			}
			return result;
		}

		/// <summary>
		/// Reads a chosen file into content and passes it to EditReport together with the id
		/// selected in activityTree. An id of -1 or an empty file name skips both steps. The
		/// returned value is ReadFile's result.
		/// </summary>
		private bool TryLoadFromTree() {
			bool result = false;
			try {
				try {
					Thread.Sleep(10);
					int id = TreeSupport.GetSelectedID(activityTree);
					if (id > -1) {
						string fileName = Functions.ChooseImportFile();
						FormSupport.SetWaitCursor(true, this);
						if (!String.IsNullOrEmpty(fileName)) {
							string content = String.Empty;
							result = ImportSupport.ReadFile(fileName, ref content);
							EditReport(id, content);
						}
					}
				} catch (System.Exception exc) {
					Errors.Handle(exc, ErrorTypes.Error, "", false, false);
				}
			} finally {
				FormSupport.SetWaitCursor(false, this);
			}
			return result;
		}

		/// <summary>
		/// Brings forward the window of the activity row whose ID is stored in the alert's Tag.
		/// Tags that are not a Guid, and unknown IDs, are ignored. The window is found by handle,
		/// and the status text and row name are written into a caption format.
		/// </summary>
		private void OnAlertClicked(object sender, AlertClickEventArgs e) {
			try {
				if (e.Info.Tag is Guid) {
					Guid id = (Guid)e.Info.Tag;
					dsMiscData.ActivityDataRow row = activityTable.FindByID(id);
					if (row != null) {
						// Alerts for rows without a result window (handle 0) are ignored.
						if (row.WindowHandle != 0L) {
							string status = GetActivityStatusText(row, EmbeddedResources.GetString(21304)).Trim();
							FocusMatchingWindow(row.WindowHandle, "", String.Format(EmbeddedResources.GetString(21313), status, row.Name));
						}
					}
				}
			} catch (System.Exception exc) {
				Errors.Handle(exc, ErrorTypes.Error, "", false, false);
			}
		}

		/// <summary>
		/// Returns defaultText when the row's status is null. If reading the row throws, the
		/// exception is swallowed and the text set so far is returned.
		/// </summary>
		private string GetActivityStatusText(dsMiscData.ActivityDataRow row, string defaultText) {
			string text = defaultText;
			try {
				if (!row.IsStatusNull()) {
					// A finished run's success maps to one text and any other non-null value to the
					// other; a null status keeps the given default.
					if (row.Status == (int)JournalStatus.Success) {
						text = EmbeddedResources.GetString(9158);
					} else {
						text = EmbeddedResources.GetString(11539);
					}
				}
			} catch (System.Exception) {
			}
			return text;
		}
	}
}
