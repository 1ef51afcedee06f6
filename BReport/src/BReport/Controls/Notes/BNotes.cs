/*
 * A panel lists the notes of one document version in a grid and lets the user add, edit, delete
 * and save them from a toolbar. The host supplies a notes DataTable through DataSource, the
 * DocumentVersionID that saves are keyed to, the DocumentID that enables Insert, and the Settings
 * that limit editing. The grid is bound only after the control's Load has filled the subject
 * lookups. Every focus change runs through SetCursorDataRow, which copies the focused row into the
 * editors, records its ID in ActualNoteID and enables Edit and Delete for the note's author.
 * Insert and Edit call StartEdit, which switches the layout to edit mode through OriginalLoad.
 * Save and Cancel call SaveNote, which writes through DB.DocumentTransactions, updates the local
 * table and switches back to list mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RTShared;
using RTShared.RTDataSets;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using ZalriLor;
using static BReport.DocumentListSettings;
using App.Holders;

namespace BReport.Controls.Notes
{
    /// <summary>
    /// BNotes
    /// </summary>
    public class BNotes : DevExpress.XtraEditors.XtraUserControl
    {
        public event EventHandler NotesChanged;

        /// <summary>
        /// Set once in BNotes_Load and never cleared; it gates grid binding in SetOriginalValues,
        /// so a DataSource assigned earlier is only stored.
        /// </summary>
        bool LoadGrid;

        /// <summary>
        /// ID of the note the editors show: the focused row's ID, or 0 when no row is focused or a
        /// new note is being typed. SaveNote uses 0 to choose insert over update, and Delete acts
        /// only on a positive value.
        /// </summary>
        int ActualNoteID;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem insertItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem saveItem;
        private DevExpress.XtraBars.BarButtonItem deleteItem;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        /// <summary>
        /// Subject picker. It is visible only in edit mode, and its second button opens the
        /// new-subject dialog.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lueSubject;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.DateEdit createdDateEdit;
        private DevExpress.XtraEditors.LookUpEdit employeeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.BarButtonItem editItem;
        private DevExpress.XtraBars.BarButtonItem cancelItem;
        /// <summary>
        /// Protected, unlike the other controls, so a derived panel can reach the grid.
        /// </summary>
        protected DevExpress.XtraGrid.GridControl grdNotes;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem3;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Rich-text editor for the note body. It is read-only outside edit mode and is emptied
        /// through ClearControl.
        /// </summary>
        private ElleNex.Controls.BText noteTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem4;
        /// <summary>
        /// Its selected index picks the text editor type, and its layout item starts hidden.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbHeight;
        private DevExpress.XtraLayout.LayoutControlItem layoutItem6;

        /// <summary>
        /// DocumentID
        /// </summary>
        int pomDocumentID;
        /// <summary>
        /// Setting a document always returns the panel to list mode. A new note can be inserted
        /// only for a positive ID.
        /// </summary>
        public int DocumentID
        {
            get
            {
                return pomDocumentID;
            }
            set
            {
                pomDocumentID = value;
                // OriginalLoad(false) only switches the layout to list mode and does not reload
                // rows, so the table still has to be set through DataSource.
                OriginalLoad(false);
                // This runs after the list-mode switch has made Insert visible. For example, an ID
                // of 0 leaves Insert shown but disabled.
                insertItem.Enabled = pomDocumentID > 0;
            }
        }

        /// <summary>
        /// DocumentVersionID
        /// </summary>
        int pomDocumentVersionID;
        /// <summary>
        /// The version key passed to NoteSave. Setting it neither reloads the notes nor changes the
        /// mode.
        /// </summary>
        public int DocumentVersionID
        {
            get
            {
                return pomDocumentVersionID;
            }
            set
            {
                pomDocumentVersionID = value;
            }
        }

        /// <summary>
        /// Notes DataSource
        /// </summary>
        dsDocumentAdditionalData.NotesDataTable pomNotesTable;
        /// <summary>
        /// Setting the table clears the editors and rebinds the grid, but only once the control has
        /// loaded.
        /// </summary>
        public dsDocumentAdditionalData.NotesDataTable DataSource
        {
            get
            {
                return pomNotesTable;
            }
            set
            {
                pomNotesTable = value;
                SetOriginalValues();
            }
        }

        /// <summary>
        /// Settings 
        /// </summary>
        NotesSettings pomSettings;
        /// <summary>
        /// Read by DeleteAccess each time a row is focused, and a null value disables Edit for
        /// every note. Setting it does not refresh the buttons until the focus or the data source
        /// changes.
        /// </summary>
        public NotesSettings Settings
        {
            get
            {
                return pomSettings;
            }
            set
            {
                pomSettings = value;
            }
        }

        /// <summary>
        /// Changing 
        /// </summary>
        bool pomChanging;
        /// <summary>
        /// True while a note is being edited. It is set when editing starts and cleared when
        /// SaveNote ends, unless the save was refused and the panel stays in edit mode.
        /// </summary>
        public bool Changing
        {
            get
            {
                return pomChanging;
            }
            set
            {
                pomChanging = value;
            }
        }

        /// <summary>
        /// Only builds the controls. Subject loading and grid binding wait for the Load event.
        /// </summary>
        public BNotes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nastavi orientaciu panela a jeho vnutra podla toho ci je zlava alebo zhora.
        /// Sluzi sprave popup menu
        /// </summary>
        /// <param name="horizontal"></param>
        /// <returns></returns>
        public bool SetOrientation(
            bool horizontal)
        {
            bool Result = false;
            try
            {
                Result = true;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return Result;
        }

        /// <summary>
        /// Tlacidlo pre novu poznamku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void insertItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing true clears the editors and sets ActualNoteID to 0, so the later save
            // inserts a new row rather than updating one.
            StartEdit(true);
        }

        /// <summary>
        /// Prepnutie rozhrania medzi editaciou poznamky a zoznamom
        /// </summary>
        /// <param name="editing"></param>
        void OriginalLoad(bool editing)
        {
            // Layout updates are suspended while many items change visibility and resumed at the
            // end, so the panel redraws once.
            layoutControl.BeginUpdate();

            // In edit mode the list, splitter and list buttons are hidden, and the subject field,
            // Save and Cancel are shown; list mode reverses this.
            if (editing)
            {
                insertItem.Visibility = BarItemVisibility.Never;
                deleteItem.Visibility = BarItemVisibility.Never;
                editItem.Visibility = BarItemVisibility.Never;
                // layoutItem1 holds the notes grid, so while a note is edited the user cannot move
                // focus to another note.
                layoutItem1.Visibility = LayoutVisibility.Never;
                splitterItem1.Visibility = LayoutVisibility.Never;

                saveItem.Visibility = BarItemVisibility.Always;
                cancelItem.Visibility = BarItemVisibility.Always;
                layoutItem5.Visibility = LayoutVisibility.Always;
            }
            else
            {
                saveItem.Visibility = BarItemVisibility.Never;
                cancelItem.Visibility = BarItemVisibility.Never;
                layoutItem5.Visibility = LayoutVisibility.Never;

                insertItem.Visibility = BarItemVisibility.Always;
                deleteItem.Visibility = BarItemVisibility.Always;
                editItem.Visibility = BarItemVisibility.Always;
                layoutItem1.Visibility = LayoutVisibility.Always;
                splitterItem1.Visibility = LayoutVisibility.Always;
            }

            // The text can only be changed while editing.
            noteTextEdit.ReadOnly = !editing;
            // All visibility changes made since BeginUpdate are applied here together.
            layoutControl.EndUpdate();
        }

        /// <summary>
        /// Zrusenie editacie a navrat do zoznamu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cancelItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // false discards the edit: nothing is written, and the editors are refilled from the
            // focused row.
            SaveNote(false);
        }

        /// <summary>
        /// Ulozenie poznamky a navrat do zoznamu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void saveItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // true writes the note. If the write is refused, the panel stays in edit mode with the
            // typed text.
            SaveNote(true);
        }

        /// <summary>
        /// Ulozenie noznamky
        /// </summary>
        public bool Save()
        {
            // Changing is not checked here. In list mode this saves the editors' current contents
            // for ActualNoteID, which is the focused note or, with none focused, 0 and therefore
            // an insert.
            bool Result = false;

            try
            {
                // Unlike the Save button, this public entry point returns false if SaveNote
                // throws.
                Result = SaveNote(true);
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return Result;
        }

        /// <summary>
        /// Ulozenie noznamky
        /// </summary>
        /// <param name="inList"></param>
        bool SaveNote(bool inList)
        {
            bool Result = false;
            // Set only when NoteSave returns false. It keeps the finally block from clearing
            // Changing and makes the result false.
            bool stillEditing = false;
            try
            {
                if (inList == true)
                {
                    //Save
                    int pomSubjectID = ZalriLor.Functions.ToInt32(lueSubject.EditValue);
                    // The text comes from the editor's Text, the property SetCursorDataRow fills.
                    // The subject above is the lookup's value, which is 0 for a new note with no
                    // subject chosen.
                    string pomNote = noteTextEdit.Text;
                    // MinValue is only a starting value, because NoteSave hands the creation time
                    // back through its ref argument.
                    DateTime pomCreated = DateTime.MinValue;

                    // Passed by ref so NoteSave can return the stored ID: 0 goes in for a new note
                    // and the edited note's ID otherwise. ActualNoteID itself is not changed by
                    // the save.
                    int pomNoteID = this.ActualNoteID;
                    // Only a true result from GetNext changes the table or leaves edit mode. On
                    // false, the panel stays in edit mode, Changing stays set and this method
                    // returns false.
                    if (DB.DocumentTransactions.NoteSave(this.DocumentVersionID, pomSubjectID, pomNote, 1, ref pomCreated, ref pomNoteID))
                    {                        
                        // An ActualNoteID of 0 marks a new note; StartEdit(true) sets it. Any
                        // other value is the ID of the row being edited.
                        if (this.ActualNoteID == 0)
                        {                            
                            // Order 1 is the newest note, so every existing row moves down one
                            // place before the new row takes 1. DeleteAccess relies on this for
                            // its LastNote rules. AcceptChanges keeps the shifted rows from
                            // showing as modified.
                            foreach (dsDocumentAdditionalData.NotesRow rows in this.DataSource.Rows)
                            {
                                // Reading or writing fields of a row marked Deleted throws, so
                                // rows removed by Delete are skipped.
                                if (rows.RowState == DataRowState.Deleted)
                                    continue;
                                // Example: orders 1, 2 and 3 become 2, 3 and 4, and the new note
                                // then takes 1.
                                rows.Order = rows.Order + 1;
                                rows.AcceptChanges();
                            }

                            //Insert
                            dsDocumentAdditionalData.NotesRow newRow = this.DataSource.NewNotesRow();

                            // The ID and Created values come back from GetNext through its ref
                            // arguments. The author is the current user.
                            newRow.ID = pomNoteID;
                            newRow.Note = pomNote;
                            newRow.SubjectID = pomSubjectID;
                            newRow.Created = pomCreated;
                            // The author fields come from the current user, so SetCursorDataRow's
                            // name match enables Edit and Delete on the new row.
                            newRow.EmployeeID = User.GetInstance().ID;
                            newRow.Employee = User.GetInstance().FullName;
                            newRow.Order = 1;

                            // Unlike the shifted rows, the new row is not accepted and stays in
                            // the Added state, so a later Delete drops it from the table outright.
                            this.DataSource.Rows.Add(newRow);
                        }
                        else
                        {
                            //Update
                            DataRow[] foundRows;
                            // ActualNoteID is an int, so concatenating it into the filter gives a
                            // plain numeric expression, e.g. "ID = 42".
                            foundRows = this.DataSource.Select("ID = " + this.ActualNoteID);

                            // When no row matches, the table is left as it is, but the panel still
                            // returns to list mode below.
                            if (foundRows != null && foundRows.Length > 0)
                            {
                                // The filter matches on ID, and the first match is used.
                                dsDocumentAdditionalData.NotesRow pomRow = foundRows[0] as dsDocumentAdditionalData.NotesRow;

                                // Only Note and SubjectID change. Created, Employee, EmployeeID
                                // and Order keep their stored values.
                                pomRow.Note = pomNote;
                                pomRow.SubjectID = pomSubjectID;
                                // Accepting here leaves the edited row unchanged in state, the
                                // same as the rows shifted on insert.
                                pomRow.AcceptChanges();
                            }
                        }
                        // Reloads the editors and buttons from the focused row, so the view
                        // matches what the table now holds.
                        SetCursorDataRow();

                        // List mode is restored only on this successful path.
                        OriginalLoad(false);
                    }
                    else
                    {
                        // The editors keep the typed text so the user can save again or cancel.
                        stillEditing = true;
                    }
                }
                else
                {
                    // Cancel discards the typed text. SetCursorDataRow refills the editors from
                    // the focused row after the panel is back in list mode.
                    OriginalLoad(false);
                    SetCursorDataRow();
                }
                // Cancel and a successful save return true, and a refused save returns false.
                Result = !stillEditing;
            }
            catch (Exception ex)
            {
                // An exception counts as failure even when NoteSave had already returned true.
                Result = false;
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            finally
            {
                // Changing is cleared on every path except a refused save, including errors, so
                // the host never sees a stuck edit state.
                if (!stillEditing)
                    this.Changing = false;
            }
            return Result;
        }

        /// <summary>
        /// Zaciatok editacie novej alebo oznacenej poznamky
        /// </summary>
        /// <param name="newNote"></param>
        void StartEdit(bool newNote)
        {
            try
            {
                if (newNote)
                {
                    // A new note starts from empty editors, and subject 0 means none is chosen.
                    ClearControl(noteTextEdit);
                    lueSubject.EditValue = 0;
                    ActualNoteID = 0;
                }
                else if (ActualNoteID == 0)
                {
                    // Reached only while ActualNoteID is still 0. SetCursorDataRow normally sets
                    // it already, so this reads the focused row once more before giving up.
                    dsDocumentAdditionalData.NotesRow tmpRow = GetCurrentRow();
                    if (tmpRow != null)
                    {
                        ActualNoteID = tmpRow.ID;
                    }

                    if (ActualNoteID == 0)
                    {
                        // Edit mode is entered only for an existing note. This throw skips
                        // OriginalLoad(true) and is only logged by the catch below.
                        throw new Exception(StringLookup.Get(44649));
                    }
                }

                // Changing is set only after the checks pass, so the missing-note throw above
                // leaves it false and the panel in list mode.
                this.Changing = true;
                OriginalLoad(true);
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Vymazanie oznacenej poznamky
        /// </summary>
        private void Delete()
        {
            // Only the bound table changes here, since this method makes no
            // DB.DocumentTransactions call.
            try
            {
                // Deletion runs only when IntID accepts ActualNoteID. The row is then located in
                // the table by that ID.
                if (IntID(this.ActualNoteID) == true)
                {
                    DataRow[] foundRows;
                    foundRows = this.DataSource.Select("ID = " + this.ActualNoteID);
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        // The editors are cleared before the row goes, so they never show a
                        // deleted note.
                        lueSubject.EditValue = 0;
                        ClearControl(noteTextEdit);
                        // DataRow.Delete removes a row that was only added. Any other row is
                        // marked Deleted and stays in the table until its changes are accepted.
                        foundRows[0].Delete();
                    }

                    // Focus moves to another row (or none), so ActualNoteID and the buttons are
                    // recomputed.
                    SetCursorDataRow();
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// GetCurrentRow
        /// </summary>
        /// <returns></returns>
        private dsDocumentAdditionalData.NotesRow GetCurrentRow()
        {
            dsDocumentAdditionalData.NotesRow Result = null;

            // Returns null when no row is focused, e.g. on an empty table.
            dsDocumentAdditionalData.NotesRow tmpRow = gridView1.GetFocusedDataRow() as dsDocumentAdditionalData.NotesRow;
            // The cast also gives null when the focused row is not a NotesRow, so callers see the
            // same null as when nothing is focused.
            if (tmpRow != null)
            {
                Result = tmpRow;
            }

            return Result;
        }

        /// <summary>
        /// SetCursorDataRow
        /// </summary>
        private void SetCursorDataRow()
        {
            try
            {

                dsDocumentAdditionalData.NotesRow tmpRow = GetCurrentRow();
                if (tmpRow != null)
                {
                    // Refreshed on every focus change, including those caused by SaveNote and
                    // Delete, so later Edit, Delete and save calls act on the focused note.
                    ActualNoteID = tmpRow.ID;
                    noteTextEdit.Text = tmpRow.Note;
                    lueSubject.EditValue = tmpRow.SubjectID;
                    // Only the author of a note may change it; authors are matched by the Employee
                    // value against the current user's. Delete is always allowed to the author,
                    // while edit also depends on DeleteAccess and the settings.
                    if (tmpRow.Employee == User.GetInstance().FullName)
                    {
                        // Example: under LastNote, the author's own note at Order 2 gets Delete
                        // but not Edit, while the same author's note at Order 1 gets both.
                        editItem.Enabled = DeleteAccess(tmpRow);
                        deleteItem.Enabled = true;
                    }
                    else
                    {
                        editItem.Enabled = false;
                        deleteItem.Enabled = false;
                    }
                }
                else
                {
                    // With no focused row, ActualNoteID drops to 0, so a later StartEdit(false)
                    // finds nothing and throws.
                    ActualNoteID = 0;
                    editItem.Enabled = false;
                    deleteItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// DeleteAccess
        /// </summary>
        /// <param name="tmpRow"></param>
        /// <returns></returns>
        private bool DeleteAccess(dsDocumentAdditionalData.NotesRow tmpRow)
        {
            // Without Settings, or for NoChanges or an unknown value, the result stays false.
            bool Result = false;

            // SetCursorDataRow uses this result only for the Edit button. Delete does not consult
            // it.
            try
            {
                if (this.Settings != null)
                {
                    switch (this.Settings.AllowedChanges)
                    {
                        // NoChanges leaves Result false, so Edit stays disabled even for the
                        // author.
                        case DocumentListSettings.NotesSettings.AllowedChangesTypes.NoChanges:
                            break;
                        case DocumentListSettings.NotesSettings.AllowedChangesTypes.LastNote:
                            // Only the newest note (Order 1) may be edited.
                            Result = tmpRow.Order == 1;
                            break;
                        case DocumentListSettings.NotesSettings.AllowedChangesTypes.LastNoteNotOlderThan:
                            // NotOlderThanPeriod is read as a number of days. With 7, the cutoff is
                            // now minus 7 days and CompareDates weighs it against the note's
                            // Created. Rows other than Order 1 are always refused.
                            Result = tmpRow.Order == 1 ? BLib.XTGlobalFunctions.CompareDates(DateTime.Now.AddDays(-this.Settings.NotOlderThanPeriod), tmpRow.Created) : false;
                            break;
                        case DocumentListSettings.NotesSettings.AllowedChangesTypes.NoteNotOlderThan:
                            // Same date test as above, but for any note regardless of its Order.
                            Result = BLib.XTGlobalFunctions.CompareDates(DateTime.Now.AddDays(-this.Settings.NotOlderThanPeriod), tmpRow.Created);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error leaves Result false, which keeps Edit disabled.
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return Result;
        }

        /// <summary>
        /// gridView1_DataSourceChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                // Both buttons go off first so they stay off if SetCursorDataRow fails partway.
                editItem.Enabled = false;
                deleteItem.Enabled = false;
                // On an empty table no row is focused, so this leaves ActualNoteID at 0 and both
                // buttons off.
                SetCursorDataRow();
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// gridView1_FocusedRowChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Keeps the editors, ActualNoteID and buttons in step with the focused note.
            SetCursorDataRow();
        }

        /// <summary>
        /// gccSubject_EmbeddedNavigator_ButtonClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gccSubject_EmbeddedNavigator_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // The subject lookup has a Combo button and a default EditorButton, whose kind is
                // Ellipsis, so that second button is the one that opens the dialog.
                ButtonPredefines buttonType = e.Button.Kind;


                switch (buttonType)
                {
                    // Only the ellipsis button opens the new-subject dialog; the combo button
                    // keeps its normal drop-down.
                    case ButtonPredefines.Ellipsis:

                        InsertSubject();

                        break;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// LoadSubjectList
        /// </summary>
        public void LoadSubjectList()
        {
            try
            {
                // The current subject is captured before the data source is replaced, so it can be
                // reselected afterwards.
                int subjectID = GetSubjectID();
                // The display text is kept as a fallback: when GetSubjectID yields 0,
                // SelectSubject matches this text instead.
                string subjectText = lueSubject.Text;

                // Columns are added only when none exist, so repeated calls, e.g. after
                // InsertSubject, do not duplicate them.
                if (lueSubject.Properties.Columns == null || lueSubject.Properties.Columns.Count == 0)
                {
                    // The column uses the same StringLookup key as DisplayMember below, so the
                    // shown column and the display text agree.
                    lueSubject.Properties.Columns.Add(new LookUpColumnInfo(StringLookup.Get(1412)));
                }

                if (repositoryItemLookUpEdit1.Columns == null || repositoryItemLookUpEdit1.Columns.Count == 0)
                {
                    repositoryItemLookUpEdit1.Columns.Add(new LookUpColumnInfo(StringLookup.Get(1412)));
                }
                // Subjects are queried again on every call, and the editor and the grid column
                // each get the result of a separate GetSubjects call.
                lueSubject.Properties.DataSource = DB.DocumentTransactions.GetSubjects(1);
                lueSubject.Properties.DisplayMember = StringLookup.Get(1412);
                // DisplayMember and ValueMember are set before SelectSubject because restoring by
                // ID or by text resolves against them.
                lueSubject.Properties.ValueMember = StringLookup.Get(103);

                // The choice is restored against the new list before the grid's lookup is
                // refreshed.
                SelectSubject(subjectID, subjectText);

                // The grid column's lookup gets its own subject list so subject names show in the
                // grid as well as in the editor.
                repositoryItemLookUpEdit1.DataSource = DB.DocumentTransactions.GetSubjects(1);
                repositoryItemLookUpEdit1.DisplayMember = StringLookup.Get(1412);
                repositoryItemLookUpEdit1.ValueMember = StringLookup.Get(103);
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// GetSubject
        /// </summary>
        /// <returns></returns>
        public int GetSubjectID()
        {
            // Returns 0 when nothing is selected, when the value cannot be read, or on any error.
            int Result = 0;
            try
            {
                object tmpSubjectID = null;

                // A null EditValue, as before any choice, skips the lookup and returns 0.
                if (lueSubject.EditValue != null)
                {
                    if (GetCurrentColumnValue(lueSubject.EditValue, "SubjectID", ref tmpSubjectID) == true)
                        Result = ZalriLor.Functions.ToInt32(tmpSubjectID);
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged as warnings, while the other handlers in this class log
                // them as errors.
                Result = 0;
                ZalriLor.Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return Result;
        }

        /// <summary>
        /// SelectSubject
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        public void SelectSubject(int id, string value)
        {
            // A 0 ID means no known subject, so the selection falls back to matching the displayed
            // text.
            if (id != 0)
            {
                // The ID is applied without checking it against the loaded subject list.
                lueSubject.EditValue = id;
            }
            else
            {
                // Text that matches no subject leaves the editor at 0, the same value used for "no
                // subject".
                SelectedText(lueSubject, value, 0, "");
            }
        }

        /// <summary>
        /// InsertSubject
        /// </summary>
        private bool InsertSubject()
        {
            bool Result = false;

            try
            {
                frmItem insertForm = new frmItem();
                try
                {
                    insertForm.ItemType = frmItem.ItemTypes.Simple;

                    insertForm.Text = StringLookup.Get(44708);

                    if (insertForm.ShowDialog() == DialogResult.OK)
                    {
                        // SubjectAdd returns the new subject's ID through this ref argument, but
                        // the ID is not used to select that subject.
                        int newID = 0;

                        // The subject list reloads only when the insert succeeded, so a cancelled
                        // or failed insert leaves the current choice alone.
                        Result = DB.DocumentTransactions.SubjectAdd(insertForm.ItemName, 1, ref newID);

                        if (Result)
                        {
                            // LoadSubjectList restores the subject chosen before the dialog, not
                            // the newly added one.
                            LoadSubjectList();
                        }
                    }
                }
                finally
                {
                    // The dialog is disposed even when showing it or the insert throws.
                    if (insertForm != null)
                    {
                        insertForm.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            // True only when the dialog was confirmed and SubjectAdd succeeded. The button handler
            // ignores the value.
            return Result;
        }

        /// <summary>
        /// BNotes_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BNotes_Load(object sender, EventArgs e)
        {
            try
            {
                // Subjects load before the grid is bound, so the grid's lookup column can resolve
                // subject IDs on first display.
                LoadSubjectList();
                // The flag is set before SetOriginalValues, which binds the grid only when it is
                // true. A DataSource assigned before Load is bound here.
                LoadGrid = true;
                SetOriginalValues();

                // Limits the editor to the Common and Font toolbar sets and passes false to
                // BarManagerIsEnable.
                noteTextEdit.brtfEditor1.Toolbars = (ElleNex.BRTFEditor.ToolbarTypes.Common | ElleNex.BRTFEditor.ToolbarTypes.Font);
                noteTextEdit.brtfEditor1.BarManagerIsEnable(false);
                // RTF replaces the None set in InitializeComponent. Changing cmbHeight can switch
                // the editor type later.
                noteTextEdit.ActiveEditor = ElleNex.Controls.BText.EditorTypes.RTF;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// SetOriginalValues
        /// </summary>
        private void SetOriginalValues()
        {
            try
            {
                // Before Load, a DataSource assignment only stores the table. Binding waits until
                // the control and its lookups are set up.
                if (LoadGrid == true)
                {
                    // The subject goes to 0 and the text is emptied before binding, so a table
                    // with no rows leaves the editors blank.
                    lueSubject.EditValue = 0;
                    ClearControl(noteTextEdit);
                    // Binding raises DataSourceChanged, which refreshes the buttons and editors
                    // for the new focused row.
                    grdNotes.DataSource = DataSource;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// deleteItem_ItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void deleteItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any answer other than Yes leaves the note in place.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Chcete vymazat Poznamku", StringLookup.Get(5287), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Delete();
            }
        }

        /// <summary>
        /// editItem_ItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void editItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // false keeps ActualNoteID from the focused row, so the later save updates that row
            // rather than inserting one.
            StartEdit(false);
        }

        /// <summary>
        /// cmbHeight_EditValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cmbHeight_EditValueChanged(object sender, System.EventArgs e)
        {
            // The combo's item order must match the EditorTypes values, since the selected index
            // is cast straight to that enum.
            noteTextEdit.ActiveEditor = (ElleNex.Controls.BText.EditorTypes)cmbHeight.SelectedIndex;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base call disposes the child controls added in InitializeComponent, such as the
            // layout control and the bar docks.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, toolbar and layout so the control opens in list mode. The subject,
        /// date, author and editor-type items start hidden, as do Save and Cancel, and Edit and
        /// Delete start disabled until SetCursorDataRow enables them. The grid is not editable, so
        /// every change goes through the editors below it. Names and captions come from
        /// StringLookup keys.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BNotes));
            this.grdNotes = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cmbHeight = new DevExpress.XtraEditors.ComboBoxEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.insertItem = new DevExpress.XtraBars.BarButtonItem();
            this.editItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
            this.noteTextEdit = new ElleNex.Controls.BText();
            this.createdDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.employeeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.lueSubject = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // grdNotes
            // 
            gridLevelNode1.RelationName = StringLookup.Get(2700);
            this.grdNotes.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdNotes.Location = new System.Drawing.Point(2, 2);
            this.grdNotes.MainView = this.gridView1;
            this.grdNotes.Name = StringLookup.Get(44842);
            this.grdNotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.grdNotes.Size = new System.Drawing.Size(540, 130);
            this.grdNotes.TabIndex = 5;
            this.grdNotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.grdNotes;
            this.gridView1.Name = StringLookup.Get(44859);
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVertLines = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DataSourceChanged += new System.EventHandler(this.gridView1_DataSourceChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = StringLookup.Get(103);
            this.gridColumn1.Name = StringLookup.Get(3677);
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.Width = 29;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = StringLookup.Get(8170);
            this.gridColumn2.DisplayFormat.FormatString = StringLookup.Get(4246);
            this.gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn2.FieldName = StringLookup.Get(8195);
            this.gridColumn2.MinWidth = 130;
            this.gridColumn2.Name = StringLookup.Get(9940);
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 130;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = StringLookup.Get(8249);
            this.gridColumn3.FieldName = StringLookup.Get(8270);
            this.gridColumn3.MinWidth = 70;
            this.gridColumn3.Name = StringLookup.Get(39349);
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 115;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = StringLookup.Get(44874);
            this.gridColumn4.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gridColumn4.FieldName = StringLookup.Get(44889);
            this.gridColumn4.Name = StringLookup.Get(44908);
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 175;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = StringLookup.Get(44929);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = StringLookup.Get(44950);
            this.gridColumn5.FieldName = StringLookup.Get(44959);
            this.gridColumn5.Name = StringLookup.Get(44976);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.cmbHeight);
            this.layoutControl.Controls.Add(this.noteTextEdit);
            this.layoutControl.Controls.Add(this.createdDateEdit);
            this.layoutControl.Controls.Add(this.employeeLookUpEdit);
            this.layoutControl.Controls.Add(this.lueSubject);
            this.layoutControl.Controls.Add(this.grdNotes);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 26);
            this.layoutControl.Name = StringLookup.Get(36864);
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(544, 691);
            this.layoutControl.TabIndex = 3;
            this.layoutControl.Text = StringLookup.Get(36864);
            // 
            // cmbHeight
            // 
            this.cmbHeight.EditValue = StringLookup.Get(7046);
            this.cmbHeight.Location = new System.Drawing.Point(458, 214);
            this.cmbHeight.MenuManager = this.barManager1;
            this.cmbHeight.Name = StringLookup.Get(41397);
            this.cmbHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbHeight.Properties.Items.AddRange(new object[] {
            StringLookup.Get(7276),
            StringLookup.Get(7046)});
            this.cmbHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbHeight.Size = new System.Drawing.Size(84, 20);
            this.cmbHeight.StyleController = this.layoutControl;
            this.cmbHeight.TabIndex = 8;
            this.cmbHeight.EditValueChanged += new System.EventHandler(this.cmbHeight_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.insertItem,
            this.saveItem,
            this.deleteItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.cancelItem,
            this.editItem});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = StringLookup.Get(6963);
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.insertItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = StringLookup.Get(6963);
            // 
            // insertItem
            // 
            this.insertItem.Caption = StringLookup.Get(2262);
            this.insertItem.Id = 0;
            this.insertItem.ImageIndex = 0;
            this.insertItem.Name = StringLookup.Get(2269);
            this.insertItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.insertItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.insertItem_ItemClick);
            // 
            // editItem
            // 
            this.editItem.Caption = StringLookup.Get(2284);
            this.editItem.Enabled = false;
            this.editItem.Id = 6;
            this.editItem.ImageIndex = 2;
            this.editItem.Name = StringLookup.Get(2293);
            this.editItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.editItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = StringLookup.Get(44999);
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.ImageIndex = 5;
            this.barButtonItem1.Name = StringLookup.Get(2325);
            this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = StringLookup.Get(45012);
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.ImageIndex = 4;
            this.barButtonItem2.Name = StringLookup.Get(2365);
            this.barButtonItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // deleteItem
            // 
            this.deleteItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.deleteItem.Caption = StringLookup.Get(2430);
            this.deleteItem.Enabled = false;
            this.deleteItem.Id = 2;
            this.deleteItem.ImageIndex = 3;
            this.deleteItem.Name = StringLookup.Get(2443);
            this.deleteItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteItem_ItemClick);
            // 
            // saveItem
            // 
            this.saveItem.Caption = StringLookup.Get(4487);
            this.saveItem.Id = 1;
            this.saveItem.ImageIndex = 1;
            this.saveItem.Name = StringLookup.Get(36497);
            this.saveItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.saveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveItem_ItemClick);
            // 
            // cancelItem
            // 
            this.cancelItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.cancelItem.Caption = StringLookup.Get(34212);
            this.cancelItem.Id = 5;
            this.cancelItem.ImageIndex = 3;
            this.cancelItem.Name = StringLookup.Get(45029);
            this.cancelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cancelItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.cancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cancelItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(544, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 717);
            this.barDockControlBottom.Size = new System.Drawing.Size(544, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 691);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(544, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 691);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringLookup.Get(2100))));
            this.imageCollection1.Images.SetKeyName(0, StringLookup.Get(2133));
            this.imageCollection1.Images.SetKeyName(1, StringLookup.Get(36335));
            this.imageCollection1.Images.SetKeyName(2, StringLookup.Get(2169));
            this.imageCollection1.Images.SetKeyName(3, StringLookup.Get(2148));
            this.imageCollection1.Images.SetKeyName(4, StringLookup.Get(2186));
            this.imageCollection1.Images.SetKeyName(5, StringLookup.Get(2211));
            // 
            // noteTextEdit
            // 
            this.noteTextEdit.ActiveEditor = ElleNex.Controls.BText.EditorTypes.None;
            this.noteTextEdit.Text = "";
            this.noteTextEdit.Location = new System.Drawing.Point(2, 238);
            this.noteTextEdit.Name = StringLookup.Get(45050);
            this.noteTextEdit.ReadOnly = true;
            this.noteTextEdit.Size = new System.Drawing.Size(540, 451);
            this.noteTextEdit.TabIndex = 7;
            // 
            // createdDateEdit
            // 
            this.createdDateEdit.EditValue = null;
            this.createdDateEdit.Enabled = false;
            this.createdDateEdit.Location = new System.Drawing.Point(71, 166);
            this.createdDateEdit.MenuManager = this.barManager1;
            this.createdDateEdit.Name = StringLookup.Get(45063);
            this.createdDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.createdDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.createdDateEdit.Size = new System.Drawing.Size(471, 20);
            this.createdDateEdit.StyleController = this.layoutControl;
            this.createdDateEdit.TabIndex = 5;
            // 
            // employeeLookUpEdit
            // 
            this.employeeLookUpEdit.Enabled = false;
            this.employeeLookUpEdit.Location = new System.Drawing.Point(71, 190);
            this.employeeLookUpEdit.MenuManager = this.barManager1;
            this.employeeLookUpEdit.Name = StringLookup.Get(45090);
            this.employeeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.employeeLookUpEdit.Properties.NullText = "";
            this.employeeLookUpEdit.Size = new System.Drawing.Size(471, 20);
            this.employeeLookUpEdit.StyleController = this.layoutControl;
            this.employeeLookUpEdit.TabIndex = 4;
            // 
            // lueSubject
            // 
            this.lueSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lueSubject.Location = new System.Drawing.Point(71, 142);
            this.lueSubject.MenuManager = this.barManager1;
            this.lueSubject.Name = StringLookup.Get(45113);
            this.lueSubject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lueSubject.Properties.NullText = "";
            this.lueSubject.Size = new System.Drawing.Size(471, 20);
            this.lueSubject.StyleController = this.layoutControl;
            this.lueSubject.TabIndex = 2;
            this.lueSubject.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gccSubject_EmbeddedNavigator_ButtonClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = StringLookup.Get(37383);
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItem5,
            this.layoutItem2,
            this.layoutItem3,
            this.layoutItem1,
            this.splitterItem1,
            this.emptySpaceItem1,
            this.layoutItem4,
            this.layoutItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = StringLookup.Get(45132);
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(544, 691);
            this.layoutControlGroup1.Text = StringLookup.Get(45132);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutItem5
            // 
            this.layoutItem5.Control = this.lueSubject;
            this.layoutItem5.CustomizationFormText = StringLookup.Get(44874);
            this.layoutItem5.Location = new System.Drawing.Point(0, 140);
            this.layoutItem5.Name = StringLookup.Get(45141);
            this.layoutItem5.Size = new System.Drawing.Size(544, 24);
            this.layoutItem5.Text = StringLookup.Get(44874);
            this.layoutItem5.TextSize = new System.Drawing.Size(65, 13);
            this.layoutItem5.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutItem2
            // 
            this.layoutItem2.Control = this.createdDateEdit;
            this.layoutItem2.CustomizationFormText = StringLookup.Get(8170);
            this.layoutItem2.Location = new System.Drawing.Point(0, 164);
            this.layoutItem2.Name = StringLookup.Get(45162);
            this.layoutItem2.Size = new System.Drawing.Size(544, 24);
            this.layoutItem2.Text = StringLookup.Get(8170);
            this.layoutItem2.TextSize = new System.Drawing.Size(65, 13);
            this.layoutItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutItem3
            // 
            this.layoutItem3.Control = this.employeeLookUpEdit;
            this.layoutItem3.CustomizationFormText = StringLookup.Get(8249);
            this.layoutItem3.Location = new System.Drawing.Point(0, 188);
            this.layoutItem3.Name = StringLookup.Get(45191);
            this.layoutItem3.Size = new System.Drawing.Size(544, 24);
            this.layoutItem3.Text = StringLookup.Get(8249);
            this.layoutItem3.TextSize = new System.Drawing.Size(65, 13);
            this.layoutItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutItem1
            // 
            this.layoutItem1.Control = this.grdNotes;
            this.layoutItem1.CustomizationFormText = StringLookup.Get(45216);
            this.layoutItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutItem1.Name = StringLookup.Get(45237);
            this.layoutItem1.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.Disable;
            this.layoutItem1.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.Disable;
            this.layoutItem1.Size = new System.Drawing.Size(544, 134);
            this.layoutItem1.Text = StringLookup.Get(45216);
            this.layoutItem1.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItem1.TextToControlDistance = 0;
            this.layoutItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = StringLookup.Get(45262);
            this.splitterItem1.Location = new System.Drawing.Point(0, 134);
            this.splitterItem1.Name = StringLookup.Get(45289);
            this.splitterItem1.Size = new System.Drawing.Size(544, 6);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = StringLookup.Get(45310);
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 212);
            this.emptySpaceItem1.Name = StringLookup.Get(45329);
            this.emptySpaceItem1.Size = new System.Drawing.Size(387, 24);
            this.emptySpaceItem1.Text = StringLookup.Get(45310);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(65, 0);
            this.emptySpaceItem1.TextVisible = true;
            // 
            // layoutItem4
            // 
            this.layoutItem4.Control = this.noteTextEdit;
            this.layoutItem4.CustomizationFormText = StringLookup.Get(45360);
            this.layoutItem4.Location = new System.Drawing.Point(0, 236);
            this.layoutItem4.Name = StringLookup.Get(45360);
            this.layoutItem4.Size = new System.Drawing.Size(544, 455);
            this.layoutItem4.Text = StringLookup.Get(45360);
            this.layoutItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItem4.TextToControlDistance = 0;
            this.layoutItem4.TextVisible = false;
            // 
            // layoutItem6
            // 
            this.layoutItem6.Control = this.cmbHeight;
            this.layoutItem6.CustomizationFormText = StringLookup.Get(45383);
            this.layoutItem6.Location = new System.Drawing.Point(387, 212);
            this.layoutItem6.Name = StringLookup.Get(45402);
            this.layoutItem6.Size = new System.Drawing.Size(157, 24);
            this.layoutItem6.Text = StringLookup.Get(45383);
            this.layoutItem6.TextSize = new System.Drawing.Size(65, 13);
            this.layoutItem6.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // BNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringLookup.Get(45425);
            this.Size = new System.Drawing.Size(544, 717);
            this.Load += new System.EventHandler(this.BNotes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem6)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Empties the note editor.
        /// </summary>
        private static void ClearControl(ElleNex.Controls.BText editor)
        {
            // Used when a new note starts, before the grid is bound and before a row is deleted.
            // It clears through HTMLText, while SetCursorDataRow fills the editor through Text.
            editor.HTMLText = "";
        }

        /// <summary>
        /// True for the ID of a stored note (above 0).
        /// </summary>
        private static bool IntID(int id)
        {
            // Example: 0, whether from no focused row or from a new note, and negative values
            // return false, so Delete does nothing for them.
            return id > 0;
        }

        /// <summary>
        /// The column value of the subject list row whose key is editValue; false when no row has
        /// that key.
        /// </summary>
        private bool GetCurrentColumnValue(object editValue, string column, ref object value)
        {
            // The key is resolved against the lookup's current data source. If its rows are not
            // DataRowView, the cast gives null and the method returns false.
            DataRowView row = lueSubject.Properties.GetDataSourceRowByKeyValue(editValue) as DataRowView;
            // A missing column is treated like a missing row, so GetSubjectID returns 0 in both
            // cases, and value is left as passed in.
            if (row == null || !row.Row.Table.Columns.Contains(column))
                return false;
            value = row[column];
            return true;
        }

        /// <summary>
        /// Selects the row whose display text is text; with no such row the editor gets
        /// emptyValue.
        /// </summary>
        private static void SelectedText(DevExpress.XtraEditors.LookUpEdit edit, string text, object emptyValue, string emptyText)
        {
            // The key is found by the lookup's display text. Text that matches no row gives a null
            // key, and EditValue becomes emptyValue, which is 0 when called from SelectSubject.
            object key = edit.Properties.GetKeyValueByDisplayText(text);
            edit.EditValue = key ?? emptyValue;
        }
    }
}
