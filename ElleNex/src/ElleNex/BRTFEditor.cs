/*
 * Hosts a DevExpress RichEditControl under nine designer-built toolbars, and a
 * RichEditBarController binds every toolbar item to that editor. Both the Toolbars mask and
 * EditBoxMode go through SetToolbars, which sets each bar's visibility and resets its dock offset.
 * fToolbar is the shared state: EditBoxMode hides everything but leaves it alone, so it can be
 * reapplied when the mode ends. ToolbarButtonVisible hides single links by item name, and
 * AdjustableToolbar rewrites every bar's options. Warning 1591, the missing-XML-comment warning,
 * is turned off for the whole file.
 */
#pragma warning disable 1591

namespace ElleNex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit.Commands;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.XtraRichEdit.UI;
    using DevExpress.XtraBars;
    using static ZalriLor.Common;

    /// <summary>
    /// This is a rich-text editor with a set of DevExpress bars, shown per ToolbarTypes mask. It
    /// also has an edit-box mode that hides all bars and shows cmdEditBoxButton above the editor.
    /// </summary>
    public partial class BRTFEditor : XtraUserControl
    {
        #region Fields...

        /// <summary>
        /// Only the UseToolbar property reads or writes this flag; no layout code in this class
        /// consults it.
        /// </summary>
        private bool _useToolbar;
        /// <summary>
        /// Backing flag for EditBoxMode. It decides whether SetToolbars receives None or the stored
        /// fToolbar mask.
        /// </summary>
        private bool _EditBoxMode;
        /// <summary>
        /// Starts true, but bar options are rewritten only when AdjustableToolbar is assigned.
        /// Until then each bar keeps the designer's DrawDragBorder = false.
        /// </summary>
        private bool fAdjustableToolbar = true;
        /// <summary>
        /// Defaults to None (0), so the Toolbars getter reports None while every designer bar is
        /// still on screen. The two agree only after Toolbars or EditBoxMode has been set.
        /// </summary>
        private ToolbarTypes fToolbar;

        /// <summary>
        /// Container passed to the BarManager constructor. Dispose releases it, and with it the bar
        /// manager.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owns all nine bars, every bar item and the three repository editors.
        /// ToolbarButtonVisible and AdjustableToolbar both walk its Bars collection.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraRichEdit.UI.CommonBar commonBar;
        private DevExpress.XtraRichEdit.UI.FileNewItem newItem;
        private DevExpress.XtraRichEdit.UI.FileOpenItem openItem;
        private DevExpress.XtraRichEdit.UI.FileSaveItem saveItem;
        private DevExpress.XtraRichEdit.UI.FileSaveAsItem saveAsItem;
        private DevExpress.XtraRichEdit.UI.QuickPrintItem quickPrintItem;
        private DevExpress.XtraRichEdit.UI.PrintItem printItem;
        private DevExpress.XtraRichEdit.UI.PrintPreviewItem printPreviewItem;
        private DevExpress.XtraRichEdit.UI.UndoItem undoItem;
        private DevExpress.XtraRichEdit.UI.RedoItem redoItem;
        /// <summary>
        /// Top dock host for the bars. Its designer height of 80 pixels is why the editor's
        /// designer location starts at y = 80.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl BarDockControlTop;
        private DevExpress.XtraBars.BarDockControl BarDockControlDown;
        private DevExpress.XtraBars.BarDockControl BarDockControlLeft;
        private DevExpress.XtraBars.BarDockControl BarDockControlRight;
        private DevExpress.XtraRichEdit.UI.ClipboardBar clipboardBar;
        private DevExpress.XtraRichEdit.UI.CutItem cutItem;
        private DevExpress.XtraRichEdit.UI.CopyItem copyItem;
        private DevExpress.XtraRichEdit.UI.PasteItem pasteItem;
        private DevExpress.XtraRichEdit.UI.FontBar fontBar;
        private DevExpress.XtraRichEdit.UI.ChangeFontNameItem changeFontNameItem;
        /// <summary>
        /// Drop-down editor used by changeFontNameItem for choosing a font name.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit;
        private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem changeFontSizeItem;
        /// <summary>
        /// Font-size drop-down for changeFontSizeItem. Its Control property points at
        /// richEditControl, so it works on that editor's formatting.
        /// </summary>
        private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit;
        private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem;
        private DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem changeFontBackColorItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem toggleFontStrikeoutItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem toggleFontSuperscriptItem;
        private DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem toggleFontSubscriptItem;
        private DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem fontSizeIncreaseItem;
        private DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem fontSizeDecreaseItem;
        private DevExpress.XtraRichEdit.UI.ClearFormattingItem clearFormattingItem;
        private DevExpress.XtraRichEdit.UI.ShowFontFormItem showFontFormItem;
        private DevExpress.XtraRichEdit.UI.ParagraphBar paragraphBar;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem;
        private DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem;
        private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem setSingleParagraphSpacingItem;
        private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem;
        private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem;
        private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem showLineSpacingFormItem;
        private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem;
        private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem;
        private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem addSpacingAfterParagraphItem;
        private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem;
        private DevExpress.XtraRichEdit.UI.ToggleNumberingListItem toggleNumberingListItem;
        private DevExpress.XtraRichEdit.UI.ToggleBulletedListItem toggleBulletedListItem;
        private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem toggleMultiLevelListItem;
        private DevExpress.XtraRichEdit.UI.DecreaseIndentItem decreaseIndentItem;
        private DevExpress.XtraRichEdit.UI.IncreaseIndentItem increaseIndentItem;
        private DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem toggleShowWhitespaceItem;
        private DevExpress.XtraRichEdit.UI.ShowParagraphFormItem showParagraphFormItem;
        private DevExpress.XtraRichEdit.UI.ChangeStyleItem changeStyleItem;
        /// <summary>
        /// Style drop-down shown by changeStyleItem on the font bar, also tied to richEditControl
        /// through Control.
        /// </summary>
        private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit repositoryItemRichEditStyleEdit;
        private DevExpress.XtraRichEdit.UI.EditingBar editingBar;
        private DevExpress.XtraRichEdit.UI.FindItem findItem;
        private DevExpress.XtraRichEdit.UI.ReplaceItem replaceItem;
        private DevExpress.XtraRichEdit.UI.InsertPageBreakItem insertPageBreakItem;
        private DevExpress.XtraRichEdit.UI.InsertTableItem insertTableItem;
        private DevExpress.XtraRichEdit.UI.IllustrationsBar illustrationsBar;
        private DevExpress.XtraRichEdit.UI.InsertPictureItem insertPictureItem;
        private DevExpress.XtraRichEdit.UI.InsertBookmarkItem insertBookmarkItem;
        private DevExpress.XtraRichEdit.UI.InsertHyperlinkItem insertHyperlinkItem;
        private DevExpress.XtraRichEdit.UI.HeaderFooterBar headerFooterBar;
        private DevExpress.XtraRichEdit.UI.EditPageHeaderItem editPageHeaderItem;
        private DevExpress.XtraRichEdit.UI.EditPageFooterItem editPageFooterItem;
        private DevExpress.XtraRichEdit.UI.InsertPageNumberItem insertPageNumberItem;
        private DevExpress.XtraRichEdit.UI.InsertPageCountItem insertPageCountItem;
        private DevExpress.XtraRichEdit.UI.GoToPageHeaderItem goToPageHeaderItem;
        private DevExpress.XtraRichEdit.UI.GoToPageFooterItem goToPageFooterItem;
        private DevExpress.XtraRichEdit.UI.GoToPreviousHeaderFooterItem goToPreviousHeaderFooterItem;
        private DevExpress.XtraRichEdit.UI.GoToNextHeaderFooterItem goToNextHeaderFooterItem;
        private DevExpress.XtraRichEdit.UI.ToggleLinkToPreviousItem toggleLinkToPreviousItem;
        private DevExpress.XtraRichEdit.UI.ToggleDifferentFirstPageItem toggleDifferentFirstPageItem;
        private DevExpress.XtraRichEdit.UI.ToggleDifferentOddAndEvenPagesItem toggleDifferentOddAndEvenPagesItem;
        private DevExpress.XtraRichEdit.UI.ClosePageHeaderFooterItem closePageHeaderFooterItem;
        private DevExpress.XtraRichEdit.UI.InsertSymbolItem insertSymbolItem;
        private DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem insertTableRowAboveItem;
        private DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem insertTableRowBelowItem;
        private DevExpress.XtraRichEdit.UI.DocumentViewsBar documentViewsBar;
        private DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem switchToSimpleViewItem;
        private DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem switchToDraftViewItem;
        private DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem switchToPrintLayoutViewItem;
        private DevExpress.XtraRichEdit.UI.ZoomOutItem zoomOutItem;
        private DevExpress.XtraRichEdit.UI.ZoomInItem zoomInItem;
        private DevExpress.XtraRichEdit.UI.MailMergeBar mailMergeBar;
        private DevExpress.XtraRichEdit.UI.InsertMergeFieldItem insertMergeFieldItem;
        private DevExpress.XtraRichEdit.UI.ShowAllFieldCodesItem showAllFieldCodesItem;
        private DevExpress.XtraRichEdit.UI.ShowAllFieldResultsItem showAllFieldResultsItem;
        private DevExpress.XtraRichEdit.UI.ToggleViewMergedDataItem toggleViewMergedDataItem;
        private DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem changeSectionPageMarginsItem;
        private DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem setNormalSectionPageMarginsItem;
        private DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem setNarrowSectionPageMarginsItem;
        private DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem setModerateSectionPageMarginsItem;
        private DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem setWideSectionPageMarginsItem;
        private DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem changeSectionPageOrientationItem;
        private DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem setPortraitPageOrientationItem;
        private DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem setLandscapePageOrientationItem;
        /// <summary>
        /// Binds each listed bar item to richEditControl, so the item runs its command on that
        /// editor. A new item must be added to BarItems here as well as to barManager.Items and a
        /// bar.
        /// </summary>
        private DevExpress.XtraRichEdit.UI.RichEditBarController barControllerAction1;
        /// <summary>
        /// Anchored to the top-right corner and hidden at design time. This class only toggles its
        /// visibility in EditBoxMode and attaches no handler to it.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton cmdEditBoxButton;
        /// <summary>
        /// Docked to Fill and opened in Simple view. It is the target of the bar controller and of
        /// both repository editors that have a Control property.
        /// </summary>
        public DevExpress.XtraRichEdit.RichEditControl richEditControl;

        #endregion
        //_________________________________________________________
        #region Constructor...

        public BRTFEditor()
        {
            // The editor starts in Simple view with every designer bar visible, until Toolbars or
            // EditBoxMode is set.
            InitializeComponent();
        }

        #endregion
        //_________________________________________________________
        #region Properties...

        public ToolbarTypes Toolbars
        {
            // Returns the last mask assigned, not what is on screen; in edit-box mode every bar is
            // hidden whatever this returns.
            get { return fToolbar; }
            set
            {
                // The mask is stored even while edit-box mode is on, but SetToolbars applies it
                // immediately, which shows bars on top of an edit box.
                fToolbar = value;
                SetToolbars(fToolbar);
            }
        }
        //________________
        public bool ToolbarButtonVisible(string name, bool visible)
        {
            // Matching ignores case and surrounding spaces on both sides. For example, " CutItem "
            // hides the link of cutItem. A null name throws here, before the try block, so it is
            // not reported through the error dialog.
            name = name.ToLower().Trim();
            // Stays false when no bar holds a link with that item name, including when the name is
            // empty after trimming.
            var res = false;
            try
            {
                // Only the first matching link is changed, and the search stops there. This means
                // an item linked from two bars would keep its second link untouched. The result is
                // true when a link was found and false when none matched or an error was caught.
                foreach (Bar bar in barManager.Bars)
                {
                    // Bars are searched in barManager.Bars order (common, clipboard, font,
                    // paragraph, editing, illustrations, header/footer, document views, mail
                    // merge) and links in each bar's order. That order decides which link is
                    // "first".
                    foreach (BarItemLink brbutton in bar.ItemLinks)
                    {
                        // Item names are the field names set in InitializeComponent, such as
                        // "cutItem" or "insertPageBreakItem". Any exception thrown while
                        // comparing, such as from a null item name, is caught below and the method
                        // returns false.
                        if (brbutton.Item.Name.ToLower().Trim() == name)
                        {
                            // This hides the link on the toolbar, not the item itself, so the same
                            // command can stay reachable in other ways.
                            brbutton.Visible = visible;
                            res = true;
                            // This break only leaves the inner loop; the check on res below ends
                            // the outer one.
                            break;
                        }
                    }
                    // Without this check the search would go on through later bars after a match.
                    if (res) break;
                }
            }
            catch (Exception ex)
            {
                // After reporting, res is still false unless a match was made before the failure,
                // so the caller sees false.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
            return res;
        }
        //________________
        public bool EditBoxMode
        {
            get { return _EditBoxMode; }
            set
            {
                // Edit-box mode hides every bar but leaves fToolbar unchanged, so turning the mode
                // off restores the previously chosen set of toolbars.
                _EditBoxMode = value;
                // With None every bar mask test fails, so all nine bars are hidden and their
                // offsets reset.
                if (_EditBoxMode)
                    SetToolbars(ToolbarTypes.None);
                else
                    SetToolbars(fToolbar);
                // The button is visible exactly while the mode is on. The editor height then
                // leaves room for the button and a 3-pixel gap: with a client height of 672 and
                // the designer button height of 23, the editor gets 672 - 23 - 3 = 646.
                cmdEditBoxButton.Visible = value;
                // при обведении поля, перемещаем редактор вниз
                if (_EditBoxMode)
                    richEditControl.Height = ClientSize.Height - cmdEditBoxButton.Height - 3;
                else
                    richEditControl.Height = ClientSize.Height;
            }
        }
        //________________
        public bool UseToolbar
        {
            // The stored value is read back only through this getter; the setter changes nothing
            // on screen.
            get { return _useToolbar; }
            // Storing the value triggers no relayout and no SetToolbars call.
            set
            {
                _useToolbar = value;
            }
        }
        //________________
        public bool AdjustableToolbar
        {
            get { return fAdjustableToolbar; }
            set
            {
                fAdjustableToolbar = value;

                // Every bar in the manager is updated, hidden ones included, so the options still
                // apply after a later Toolbars change shows them.
                foreach (Bar bar in barManager.Bars)
                {
                    // Quick customization is enabled only when the toolbar is not adjustable.
                    // Rename, delete, drag border and collapse follow the flag directly. This loop
                    // also overrides the designer's DrawDragBorder = false on every bar.
                    bar.OptionsBar.AllowQuickCustomization = !fAdjustableToolbar;
                    bar.OptionsBar.AllowRename = fAdjustableToolbar;
                    bar.OptionsBar.AllowDelete = fAdjustableToolbar;
                    bar.OptionsBar.DrawDragBorder = fAdjustableToolbar;
                    bar.OptionsBar.AllowCollapse = fAdjustableToolbar;
                }
            }
        }

        #endregion
        //_________________________________________________________
        #region Methodes...

        private void SetToolbars(ToolbarTypes toolbars)
        {
            // One try covers both blocks. If a visibility change throws, the bars after it keep
            // their old visibility and no offsets are reset.
            try
            {
                // Each bar is shown exactly when its own bit is set in the mask. Bits are never
                // combined across bars, so extra or unknown bits in the value are ignored.
                commonBar.Visible = (toolbars & ToolbarTypes.Common) == ToolbarTypes.Common;
                // Example: a mask of Common | Clipboard = 3 passes these first two tests and fails
                // the other seven, so only the common and clipboard bars stay visible.
                clipboardBar.Visible = (toolbars & ToolbarTypes.Clipboard) == ToolbarTypes.Clipboard;
                // The EditZoom bit drives editingBar, which holds find, replace, zoom out and zoom
                // in.
                editingBar.Visible = (toolbars & ToolbarTypes.EditZoom) == ToolbarTypes.EditZoom;
                // The Additions bit drives illustrationsBar: picture, hyperlink, table and row
                // insertion, symbol and bookmark.
                illustrationsBar.Visible = (toolbars & ToolbarTypes.Additions) == ToolbarTypes.Additions;
                mailMergeBar.Visible = (toolbars & ToolbarTypes.MailMerge) == ToolbarTypes.MailMerge;
                fontBar.Visible = (toolbars & ToolbarTypes.Font) == ToolbarTypes.Font;
                // documentViewsBar also carries the page margin and orientation drop-downs, so
                // clearing DocumentViews removes those too.
                documentViewsBar.Visible = (toolbars & ToolbarTypes.DocumentViews) == ToolbarTypes.DocumentViews;
                paragraphBar.Visible = (toolbars & ToolbarTypes.Paragraph) == ToolbarTypes.Paragraph;
                // headerFooterBar is also the only bar linking insertPageBreakItem, so clearing
                // HeaderFooter removes the page-break button.
                headerFooterBar.Visible = (toolbars & ToolbarTypes.HeaderFooter) == ToolbarTypes.HeaderFooter;

                // Offsets are reset to 0 after the visibility change. The designer placed bars at
                // fixed offsets such as 186 or 563 pixels within a dock row, and those gaps would
                // stay once neighbouring bars are hidden.
                commonBar.Offset = 0;
                // Row 0 holds the common, clipboard, editing, mail merge and illustrations bars
                // (DockCol 0 to 4). Row 1 holds the font and document views bars, and row 2 the
                // paragraph and header/footer bars. The non-zero designer offsets (186, 320, 435,
                // 563, 684, 376) are all cleared here.
                clipboardBar.Offset = 0;
                editingBar.Offset = 0;
                illustrationsBar.Offset = 0;
                mailMergeBar.Offset = 0;
                fontBar.Offset = 0;
                documentViewsBar.Offset = 0;
                paragraphBar.Offset = 0;
                headerFooterBar.Offset = 0;
            }
            catch (Exception ex)
            {
                // Errors are reported through the global dialog when one exists, otherwise
                // swallowed; the setter never throws to the caller.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
        }

        #endregion
        //_________________________________________________________
        #region Overrides...

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        /// <summary>
        /// Like OnEnter above, this override only calls the base method and adds no focus handling.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the bar manager, so disposing it also releases the
            // bars and their items.
            if (disposing && components != null)
                components.Dispose();
            // Runs whether or not disposing is true, so the base control always gets its own
            // cleanup.
            base.Dispose(disposing);
        }

        #endregion
        //_________________________________________________________
        #region Initialiseoms...

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BRTFEditor));
            richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            barManager = new DevExpress.XtraBars.BarManager(components);
            commonBar = new DevExpress.XtraRichEdit.UI.CommonBar();
            newItem = new DevExpress.XtraRichEdit.UI.FileNewItem();
            openItem = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            saveItem = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            saveAsItem = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            quickPrintItem = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            printItem = new DevExpress.XtraRichEdit.UI.PrintItem();
            printPreviewItem = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            undoItem = new DevExpress.XtraRichEdit.UI.UndoItem();
            redoItem = new DevExpress.XtraRichEdit.UI.RedoItem();
            BarDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            BarDockControlRight = new DevExpress.XtraBars.BarDockControl();
            BarDockControlTop = new DevExpress.XtraBars.BarDockControl();
            BarDockControlDown = new DevExpress.XtraBars.BarDockControl();
            clipboardBar = new DevExpress.XtraRichEdit.UI.ClipboardBar();
            cutItem = new DevExpress.XtraRichEdit.UI.CutItem();
            copyItem = new DevExpress.XtraRichEdit.UI.CopyItem();
            pasteItem = new DevExpress.XtraRichEdit.UI.PasteItem();
            fontBar = new DevExpress.XtraRichEdit.UI.FontBar();
            changeFontNameItem = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            repositoryItemFontEdit = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            changeFontSizeItem = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            repositoryItemRichEditFontSizeEdit = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
            changeFontColorItem = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            changeFontBackColorItem = new DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem();
            toggleFontBoldItem = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            toggleFontItalicItem = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            toggleFontUnderlineItem = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            toggleFontDoubleUnderlineItem = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
            toggleFontStrikeoutItem = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            toggleFontDoubleStrikeoutItem = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
            toggleFontSuperscriptItem = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
            toggleFontSubscriptItem = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
            fontSizeIncreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            fontSizeDecreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            clearFormattingItem = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
            showFontFormItem = new DevExpress.XtraRichEdit.UI.ShowFontFormItem();
            paragraphBar = new DevExpress.XtraRichEdit.UI.ParagraphBar();
            toggleParagraphAlignmentLeftItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            toggleParagraphAlignmentCenterItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            toggleParagraphAlignmentRightItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            toggleParagraphAlignmentJustifyItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            changeParagraphLineSpacingItem = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            setSingleParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            setSesquialteralParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            setDoubleParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            showLineSpacingFormItem = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            addSpacingBeforeParagraphItem = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            removeSpacingBeforeParagraphItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            addSpacingAfterParagraphItem = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            removeSpacingAfterParagraphItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            toggleNumberingListItem = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            toggleBulletedListItem = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            toggleMultiLevelListItem = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            decreaseIndentItem = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            increaseIndentItem = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            toggleShowWhitespaceItem = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            showParagraphFormItem = new DevExpress.XtraRichEdit.UI.ShowParagraphFormItem();
            changeStyleItem = new DevExpress.XtraRichEdit.UI.ChangeStyleItem();
            repositoryItemRichEditStyleEdit = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
            editingBar = new DevExpress.XtraRichEdit.UI.EditingBar();
            findItem = new DevExpress.XtraRichEdit.UI.FindItem();
            replaceItem = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            insertPageBreakItem = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem();
            insertTableItem = new DevExpress.XtraRichEdit.UI.InsertTableItem();
            illustrationsBar = new DevExpress.XtraRichEdit.UI.IllustrationsBar();
            insertPictureItem = new DevExpress.XtraRichEdit.UI.InsertPictureItem();
            insertBookmarkItem = new DevExpress.XtraRichEdit.UI.InsertBookmarkItem();
            insertHyperlinkItem = new DevExpress.XtraRichEdit.UI.InsertHyperlinkItem();
            headerFooterBar = new DevExpress.XtraRichEdit.UI.HeaderFooterBar();
            editPageHeaderItem = new DevExpress.XtraRichEdit.UI.EditPageHeaderItem();
            editPageFooterItem = new DevExpress.XtraRichEdit.UI.EditPageFooterItem();
            insertPageNumberItem = new DevExpress.XtraRichEdit.UI.InsertPageNumberItem();
            insertPageCountItem = new DevExpress.XtraRichEdit.UI.InsertPageCountItem();
            goToPageHeaderItem = new DevExpress.XtraRichEdit.UI.GoToPageHeaderItem();
            goToPageFooterItem = new DevExpress.XtraRichEdit.UI.GoToPageFooterItem();
            goToPreviousHeaderFooterItem = new DevExpress.XtraRichEdit.UI.GoToPreviousHeaderFooterItem();
            goToNextHeaderFooterItem = new DevExpress.XtraRichEdit.UI.GoToNextHeaderFooterItem();
            toggleLinkToPreviousItem = new DevExpress.XtraRichEdit.UI.ToggleLinkToPreviousItem();
            toggleDifferentFirstPageItem = new DevExpress.XtraRichEdit.UI.ToggleDifferentFirstPageItem();
            toggleDifferentOddAndEvenPagesItem = new DevExpress.XtraRichEdit.UI.ToggleDifferentOddAndEvenPagesItem();
            closePageHeaderFooterItem = new DevExpress.XtraRichEdit.UI.ClosePageHeaderFooterItem();
            insertSymbolItem = new DevExpress.XtraRichEdit.UI.InsertSymbolItem();
            insertTableRowAboveItem = new DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem();
            insertTableRowBelowItem = new DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem();
            documentViewsBar = new DevExpress.XtraRichEdit.UI.DocumentViewsBar();
            switchToSimpleViewItem = new DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem();
            switchToDraftViewItem = new DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem();
            switchToPrintLayoutViewItem = new DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem();
            zoomOutItem = new DevExpress.XtraRichEdit.UI.ZoomOutItem();
            zoomInItem = new DevExpress.XtraRichEdit.UI.ZoomInItem();
            mailMergeBar = new DevExpress.XtraRichEdit.UI.MailMergeBar();
            insertMergeFieldItem = new DevExpress.XtraRichEdit.UI.InsertMergeFieldItem();
            showAllFieldCodesItem = new DevExpress.XtraRichEdit.UI.ShowAllFieldCodesItem();
            showAllFieldResultsItem = new DevExpress.XtraRichEdit.UI.ShowAllFieldResultsItem();
            toggleViewMergedDataItem = new DevExpress.XtraRichEdit.UI.ToggleViewMergedDataItem();
            changeSectionPageMarginsItem = new DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem();
            setNormalSectionPageMarginsItem = new DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem();
            setNarrowSectionPageMarginsItem = new DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem();
            setModerateSectionPageMarginsItem = new DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem();
            setWideSectionPageMarginsItem = new DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem();
            changeSectionPageOrientationItem = new DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem();
            setPortraitPageOrientationItem = new DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem();
            setLandscapePageOrientationItem = new DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem();
            barControllerAction1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            cmdEditBoxButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemRichEditFontSizeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemRichEditStyleEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barControllerAction1)).BeginInit();
            SuspendLayout();
            // 
            // richEditControl
            // 
            richEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            richEditControl.Location = new System.Drawing.Point(0, 80);
            richEditControl.MenuManager = barManager;
            richEditControl.Name = "richEditControl";
            richEditControl.Size = new System.Drawing.Size(1061, 592);
            richEditControl.TabIndex = 0;
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { commonBar, clipboardBar, fontBar, paragraphBar, editingBar, illustrationsBar, headerFooterBar, documentViewsBar, mailMergeBar });
            barManager.DockControls.Add(BarDockControlTop);
            barManager.DockControls.Add(BarDockControlDown);
            barManager.DockControls.Add(BarDockControlLeft);
            barManager.DockControls.Add(BarDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { newItem, openItem, saveItem, saveAsItem, quickPrintItem, printItem, printPreviewItem, undoItem, redoItem, cutItem, copyItem, pasteItem, changeFontNameItem, changeFontSizeItem, changeFontColorItem, changeFontBackColorItem, toggleFontBoldItem, toggleFontItalicItem, toggleFontUnderlineItem, toggleFontDoubleUnderlineItem, toggleFontStrikeoutItem, toggleFontDoubleStrikeoutItem, toggleFontSuperscriptItem, toggleFontSubscriptItem, fontSizeIncreaseItem, fontSizeDecreaseItem, clearFormattingItem, showFontFormItem, toggleParagraphAlignmentLeftItem, toggleParagraphAlignmentCenterItem, toggleParagraphAlignmentRightItem, toggleParagraphAlignmentJustifyItem, changeParagraphLineSpacingItem, setSingleParagraphSpacingItem, setSesquialteralParagraphSpacingItem, setDoubleParagraphSpacingItem, showLineSpacingFormItem, addSpacingBeforeParagraphItem, removeSpacingBeforeParagraphItem, addSpacingAfterParagraphItem, removeSpacingAfterParagraphItem, toggleNumberingListItem, toggleBulletedListItem, toggleMultiLevelListItem, decreaseIndentItem, increaseIndentItem, toggleShowWhitespaceItem, showParagraphFormItem, changeStyleItem, findItem, replaceItem, insertPageBreakItem, insertTableItem, insertPictureItem, insertBookmarkItem, insertHyperlinkItem, editPageHeaderItem, editPageFooterItem, insertPageNumberItem, insertPageCountItem, goToPageHeaderItem, goToPageFooterItem, goToPreviousHeaderFooterItem, goToNextHeaderFooterItem, toggleLinkToPreviousItem, toggleDifferentFirstPageItem, toggleDifferentOddAndEvenPagesItem, closePageHeaderFooterItem, insertSymbolItem, insertTableRowAboveItem, insertTableRowBelowItem, switchToSimpleViewItem, switchToDraftViewItem, switchToPrintLayoutViewItem, zoomOutItem, zoomInItem, insertMergeFieldItem, showAllFieldCodesItem, showAllFieldResultsItem, toggleViewMergedDataItem, changeSectionPageMarginsItem, setNormalSectionPageMarginsItem, setNarrowSectionPageMarginsItem, setModerateSectionPageMarginsItem, setWideSectionPageMarginsItem, changeSectionPageOrientationItem, setPortraitPageOrientationItem, setLandscapePageOrientationItem });
            barManager.MaxItemId = 88;
            barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemFontEdit, repositoryItemRichEditFontSizeEdit, repositoryItemRichEditStyleEdit });
            // 
            // commonBar
            // 
            commonBar.DockCol = 0;
            commonBar.DockRow = 0;
            commonBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            commonBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(newItem), new DevExpress.XtraBars.LinkPersistInfo(openItem), new DevExpress.XtraBars.LinkPersistInfo(saveItem), new DevExpress.XtraBars.LinkPersistInfo(saveAsItem), new DevExpress.XtraBars.LinkPersistInfo(quickPrintItem, true), new DevExpress.XtraBars.LinkPersistInfo(printItem), new DevExpress.XtraBars.LinkPersistInfo(printPreviewItem) });
            commonBar.OptionsBar.DrawDragBorder = false;
            // 
            // newItem
            // 
            newItem.Glyph = (System.Drawing.Image)resources.GetObject("newItem.Glyph");
            newItem.Id = 0;
            newItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("newItem.LargeGlyph");
            newItem.Name = "newItem";
            // 
            // openItem
            // 
            openItem.Glyph = (System.Drawing.Image)resources.GetObject("openItem.Glyph");
            openItem.Id = 1;
            openItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("openItem.LargeGlyph");
            openItem.Name = "openItem";
            // 
            // saveItem
            // 
            saveItem.Glyph = (System.Drawing.Image)resources.GetObject("saveItem.Glyph");
            saveItem.Id = 2;
            saveItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("saveItem.LargeGlyph");
            saveItem.Name = "saveItem";
            // 
            // saveAsItem
            // 
            saveAsItem.Glyph = (System.Drawing.Image)resources.GetObject("saveAsItem.Glyph");
            saveAsItem.Id = 3;
            saveAsItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("saveAsItem.LargeGlyph");
            saveAsItem.Name = "saveAsItem";
            // 
            // quickPrintItem
            // 
            quickPrintItem.Glyph = (System.Drawing.Image)resources.GetObject("quickPrintItem.Glyph");
            quickPrintItem.Id = 4;
            quickPrintItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("quickPrintItem.LargeGlyph");
            quickPrintItem.Name = "quickPrintItem";
            // 
            // printItem
            // 
            printItem.Glyph = (System.Drawing.Image)resources.GetObject("printItem.Glyph");
            printItem.Id = 5;
            printItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("printItem.LargeGlyph");
            printItem.Name = "printItem";
            // 
            // printPreviewItem
            // 
            printPreviewItem.Glyph = (System.Drawing.Image)resources.GetObject("printPreviewItem.Glyph");
            printPreviewItem.Id = 6;
            printPreviewItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("printPreviewItem.LargeGlyph");
            printPreviewItem.Name = "printPreviewItem";
            // 
            // clipboardBar
            // 
            clipboardBar.DockCol = 1;
            clipboardBar.DockRow = 0;
            clipboardBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            clipboardBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(cutItem), new DevExpress.XtraBars.LinkPersistInfo(copyItem), new DevExpress.XtraBars.LinkPersistInfo(pasteItem), new DevExpress.XtraBars.LinkPersistInfo(undoItem, true), new DevExpress.XtraBars.LinkPersistInfo(redoItem) });
            clipboardBar.Offset = 186;
            clipboardBar.OptionsBar.DrawDragBorder = false;
            // 
            // cutItem
            // 
            cutItem.Glyph = (System.Drawing.Image)resources.GetObject("cutItem.Glyph");
            cutItem.Id = 9;
            cutItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("cutItem.LargeGlyph");
            cutItem.Name = "cutItem";
            // 
            // copyItem
            // 
            copyItem.Glyph = (System.Drawing.Image)resources.GetObject("copyItem.Glyph");
            copyItem.Id = 10;
            copyItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("copyItem.LargeGlyph");
            copyItem.Name = "copyItem";
            // 
            // pasteItem
            // 
            pasteItem.Glyph = (System.Drawing.Image)resources.GetObject("pasteItem.Glyph");
            pasteItem.Id = 11;
            pasteItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("pasteItem.LargeGlyph");
            pasteItem.Name = "pasteItem";
            // 
            // undoItem
            // 
            undoItem.Glyph = (System.Drawing.Image)resources.GetObject("undoItem.Glyph");
            undoItem.Id = 7;
            undoItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("undoItem.LargeGlyph");
            undoItem.Name = "undoItem";
            // 
            // redoItem
            // 
            redoItem.Glyph = (System.Drawing.Image)resources.GetObject("redoItem.Glyph");
            redoItem.Id = 8;
            redoItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("redoItem.LargeGlyph");
            redoItem.Name = "redoItem";
            // 
            // fontBar
            // 
            fontBar.DockCol = 0;
            fontBar.DockRow = 1;
            fontBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            fontBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, changeFontNameItem, "", false, true, true, 131), new DevExpress.XtraBars.LinkPersistInfo(changeFontSizeItem), new DevExpress.XtraBars.LinkPersistInfo(changeFontColorItem), new DevExpress.XtraBars.LinkPersistInfo(changeFontBackColorItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontBoldItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontItalicItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontUnderlineItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontDoubleUnderlineItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontStrikeoutItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontDoubleStrikeoutItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontSuperscriptItem), new DevExpress.XtraBars.LinkPersistInfo(toggleFontSubscriptItem), new DevExpress.XtraBars.LinkPersistInfo(fontSizeIncreaseItem), new DevExpress.XtraBars.LinkPersistInfo(fontSizeDecreaseItem), new DevExpress.XtraBars.LinkPersistInfo(clearFormattingItem), new DevExpress.XtraBars.LinkPersistInfo(showFontFormItem, true), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, changeStyleItem, "", true, true, true, 88) });
            fontBar.OptionsBar.DrawDragBorder = false;
            // 
            // changeFontNameItem
            // 
            changeFontNameItem.Edit = repositoryItemFontEdit;
            changeFontNameItem.Id = 12;
            changeFontNameItem.Name = "changeFontNameItem";
            // 
            // repositoryItemFontEdit
            // 
            repositoryItemFontEdit.AutoHeight = false;
            repositoryItemFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemFontEdit.Name = "repositoryItemFontEdit";
            // 
            // changeFontSizeItem
            // 
            changeFontSizeItem.Edit = repositoryItemRichEditFontSizeEdit;
            changeFontSizeItem.Id = 13;
            changeFontSizeItem.Name = "changeFontSizeItem";
            // 
            // repositoryItemRichEditFontSizeEdit
            // 
            repositoryItemRichEditFontSizeEdit.AutoHeight = false;
            repositoryItemRichEditFontSizeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemRichEditFontSizeEdit.Control = richEditControl;
            repositoryItemRichEditFontSizeEdit.Name = "repositoryItemRichEditFontSizeEdit";
            // 
            // changeFontColorItem
            // 
            changeFontColorItem.Glyph = (System.Drawing.Image)resources.GetObject("changeFontColorItem.Glyph");
            changeFontColorItem.Id = 14;
            changeFontColorItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("changeFontColorItem.LargeGlyph");
            changeFontColorItem.Name = "changeFontColorItem";
            // 
            // changeFontBackColorItem
            // 
            changeFontBackColorItem.Glyph = (System.Drawing.Image)resources.GetObject("changeFontBackColorItem.Glyph");
            changeFontBackColorItem.Id = 15;
            changeFontBackColorItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("changeFontBackColorItem.LargeGlyph");
            changeFontBackColorItem.Name = "changeFontBackColorItem";
            // 
            // toggleFontBoldItem
            // 
            toggleFontBoldItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontBoldItem.Glyph");
            toggleFontBoldItem.Id = 16;
            toggleFontBoldItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontBoldItem.LargeGlyph");
            toggleFontBoldItem.Name = "toggleFontBoldItem";
            // 
            // toggleFontItalicItem
            // 
            toggleFontItalicItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontItalicItem.Glyph");
            toggleFontItalicItem.Id = 17;
            toggleFontItalicItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontItalicItem.LargeGlyph");
            toggleFontItalicItem.Name = "toggleFontItalicItem";
            // 
            // toggleFontUnderlineItem
            // 
            toggleFontUnderlineItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontUnderlineItem.Glyph");
            toggleFontUnderlineItem.Id = 18;
            toggleFontUnderlineItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontUnderlineItem.LargeGlyph");
            toggleFontUnderlineItem.Name = "toggleFontUnderlineItem";
            // 
            // toggleFontDoubleUnderlineItem
            // 
            toggleFontDoubleUnderlineItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontDoubleUnderlineItem.Glyph");
            toggleFontDoubleUnderlineItem.Id = 19;
            toggleFontDoubleUnderlineItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontDoubleUnderlineItem.LargeGlyph");
            toggleFontDoubleUnderlineItem.Name = "toggleFontDoubleUnderlineItem";
            // 
            // toggleFontStrikeoutItem
            // 
            toggleFontStrikeoutItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontStrikeoutItem.Glyph");
            toggleFontStrikeoutItem.Id = 20;
            toggleFontStrikeoutItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontStrikeoutItem.LargeGlyph");
            toggleFontStrikeoutItem.Name = "toggleFontStrikeoutItem";
            // 
            // toggleFontDoubleStrikeoutItem
            // 
            toggleFontDoubleStrikeoutItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontDoubleStrikeoutItem.Glyph");
            toggleFontDoubleStrikeoutItem.Id = 21;
            toggleFontDoubleStrikeoutItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontDoubleStrikeoutItem.LargeGlyph");
            toggleFontDoubleStrikeoutItem.Name = "toggleFontDoubleStrikeoutItem";
            // 
            // toggleFontSuperscriptItem
            // 
            toggleFontSuperscriptItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontSuperscriptItem.Glyph");
            toggleFontSuperscriptItem.Id = 22;
            toggleFontSuperscriptItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontSuperscriptItem.LargeGlyph");
            toggleFontSuperscriptItem.Name = "toggleFontSuperscriptItem";
            // 
            // toggleFontSubscriptItem
            // 
            toggleFontSubscriptItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleFontSubscriptItem.Glyph");
            toggleFontSubscriptItem.Id = 23;
            toggleFontSubscriptItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleFontSubscriptItem.LargeGlyph");
            toggleFontSubscriptItem.Name = "toggleFontSubscriptItem";
            // 
            // fontSizeIncreaseItem
            // 
            fontSizeIncreaseItem.Glyph = (System.Drawing.Image)resources.GetObject("fontSizeIncreaseItem.Glyph");
            fontSizeIncreaseItem.Id = 24;
            fontSizeIncreaseItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("fontSizeIncreaseItem.LargeGlyph");
            fontSizeIncreaseItem.Name = "fontSizeIncreaseItem";
            // 
            // fontSizeDecreaseItem
            // 
            fontSizeDecreaseItem.Glyph = (System.Drawing.Image)resources.GetObject("fontSizeDecreaseItem.Glyph");
            fontSizeDecreaseItem.Id = 25;
            fontSizeDecreaseItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("fontSizeDecreaseItem.LargeGlyph");
            fontSizeDecreaseItem.Name = "fontSizeDecreaseItem";
            // 
            // clearFormattingItem
            // 
            clearFormattingItem.Glyph = (System.Drawing.Image)resources.GetObject("clearFormattingItem.Glyph");
            clearFormattingItem.Id = 26;
            clearFormattingItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("clearFormattingItem.LargeGlyph");
            clearFormattingItem.Name = "clearFormattingItem";
            // 
            // showFontFormItem
            // 
            showFontFormItem.Glyph = (System.Drawing.Image)resources.GetObject("showFontFormItem.Glyph");
            showFontFormItem.Id = 27;
            showFontFormItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("showFontFormItem.LargeGlyph");
            showFontFormItem.Name = "showFontFormItem";
            // 
            // changeStyleItem
            // 
            changeStyleItem.Edit = repositoryItemRichEditStyleEdit;
            changeStyleItem.Id = 48;
            changeStyleItem.Name = "changeStyleItem";
            // 
            // repositoryItemRichEditStyleEdit
            // 
            repositoryItemRichEditStyleEdit.AutoHeight = false;
            repositoryItemRichEditStyleEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemRichEditStyleEdit.Control = richEditControl;
            repositoryItemRichEditStyleEdit.Name = "repositoryItemRichEditStyleEdit";
            // 
            // paragraphBar
            // 
            paragraphBar.DockCol = 0;
            paragraphBar.DockRow = 2;
            paragraphBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            paragraphBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(toggleParagraphAlignmentLeftItem), new DevExpress.XtraBars.LinkPersistInfo(toggleParagraphAlignmentCenterItem), new DevExpress.XtraBars.LinkPersistInfo(toggleParagraphAlignmentRightItem), new DevExpress.XtraBars.LinkPersistInfo(toggleParagraphAlignmentJustifyItem), new DevExpress.XtraBars.LinkPersistInfo(toggleNumberingListItem, true), new DevExpress.XtraBars.LinkPersistInfo(toggleBulletedListItem), new DevExpress.XtraBars.LinkPersistInfo(toggleMultiLevelListItem), new DevExpress.XtraBars.LinkPersistInfo(decreaseIndentItem), new DevExpress.XtraBars.LinkPersistInfo(increaseIndentItem), new DevExpress.XtraBars.LinkPersistInfo(toggleShowWhitespaceItem, true), new DevExpress.XtraBars.LinkPersistInfo(showParagraphFormItem), new DevExpress.XtraBars.LinkPersistInfo(changeParagraphLineSpacingItem, true) });
            paragraphBar.OptionsBar.DrawDragBorder = false;
            // 
            // toggleParagraphAlignmentLeftItem
            // 
            toggleParagraphAlignmentLeftItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentLeftItem.Glyph");
            toggleParagraphAlignmentLeftItem.Id = 28;
            toggleParagraphAlignmentLeftItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentLeftItem.LargeGlyph");
            toggleParagraphAlignmentLeftItem.Name = "toggleParagraphAlignmentLeftItem";
            // 
            // toggleParagraphAlignmentCenterItem
            // 
            toggleParagraphAlignmentCenterItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentCenterItem.Glyph");
            toggleParagraphAlignmentCenterItem.Id = 29;
            toggleParagraphAlignmentCenterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentCenterItem.LargeGlyph");
            toggleParagraphAlignmentCenterItem.Name = "toggleParagraphAlignmentCenterItem";
            // 
            // toggleParagraphAlignmentRightItem
            // 
            toggleParagraphAlignmentRightItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentRightItem.Glyph");
            toggleParagraphAlignmentRightItem.Id = 30;
            toggleParagraphAlignmentRightItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentRightItem.LargeGlyph");
            toggleParagraphAlignmentRightItem.Name = "toggleParagraphAlignmentRightItem";
            // 
            // toggleParagraphAlignmentJustifyItem
            // 
            toggleParagraphAlignmentJustifyItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentJustifyItem.Glyph");
            toggleParagraphAlignmentJustifyItem.Id = 31;
            toggleParagraphAlignmentJustifyItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleParagraphAlignmentJustifyItem.LargeGlyph");
            toggleParagraphAlignmentJustifyItem.Name = "toggleParagraphAlignmentJustifyItem";
            // 
            // changeParagraphLineSpacingItem
            // 
            changeParagraphLineSpacingItem.Id = 32;
            changeParagraphLineSpacingItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(setSingleParagraphSpacingItem), new DevExpress.XtraBars.LinkPersistInfo(setSesquialteralParagraphSpacingItem), new DevExpress.XtraBars.LinkPersistInfo(setDoubleParagraphSpacingItem), new DevExpress.XtraBars.LinkPersistInfo(showLineSpacingFormItem), new DevExpress.XtraBars.LinkPersistInfo(addSpacingBeforeParagraphItem), new DevExpress.XtraBars.LinkPersistInfo(removeSpacingBeforeParagraphItem), new DevExpress.XtraBars.LinkPersistInfo(addSpacingAfterParagraphItem), new DevExpress.XtraBars.LinkPersistInfo(removeSpacingAfterParagraphItem) });
            changeParagraphLineSpacingItem.Name = "changeParagraphLineSpacingItem";
            // 
            // setSingleParagraphSpacingItem
            // 
            setSingleParagraphSpacingItem.Id = 33;
            setSingleParagraphSpacingItem.Name = "setSingleParagraphSpacingItem";
            // 
            // setSesquialteralParagraphSpacingItem
            // 
            setSesquialteralParagraphSpacingItem.Id = 34;
            setSesquialteralParagraphSpacingItem.Name = "setSesquialteralParagraphSpacingItem";
            // 
            // setDoubleParagraphSpacingItem
            // 
            setDoubleParagraphSpacingItem.Id = 35;
            setDoubleParagraphSpacingItem.Name = "setDoubleParagraphSpacingItem";
            // 
            // showLineSpacingFormItem
            // 
            showLineSpacingFormItem.Id = 36;
            showLineSpacingFormItem.Name = "showLineSpacingFormItem";
            // 
            // addSpacingBeforeParagraphItem
            // 
            addSpacingBeforeParagraphItem.Id = 37;
            addSpacingBeforeParagraphItem.Name = "addSpacingBeforeParagraphItem";
            // 
            // removeSpacingBeforeParagraphItem
            // 
            removeSpacingBeforeParagraphItem.Id = 38;
            removeSpacingBeforeParagraphItem.Name = "removeSpacingBeforeParagraphItem";
            // 
            // addSpacingAfterParagraphItem
            // 
            addSpacingAfterParagraphItem.Id = 39;
            addSpacingAfterParagraphItem.Name = "addSpacingAfterParagraphItem";
            // 
            // removeSpacingAfterParagraphItem
            // 
            removeSpacingAfterParagraphItem.Id = 40;
            removeSpacingAfterParagraphItem.Name = "removeSpacingAfterParagraphItem";
            // 
            // toggleNumberingListItem
            // 
            toggleNumberingListItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleNumberingListItem.Glyph");
            toggleNumberingListItem.Id = 41;
            toggleNumberingListItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleNumberingListItem.LargeGlyph");
            toggleNumberingListItem.Name = "toggleNumberingListItem";
            // 
            // toggleBulletedListItem
            // 
            toggleBulletedListItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleBulletedListItem.Glyph");
            toggleBulletedListItem.Id = 42;
            toggleBulletedListItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleBulletedListItem.LargeGlyph");
            toggleBulletedListItem.Name = "toggleBulletedListItem";
            // 
            // toggleMultiLevelListItem
            // 
            toggleMultiLevelListItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleMultiLevelListItem.Glyph");
            toggleMultiLevelListItem.Id = 43;
            toggleMultiLevelListItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleMultiLevelListItem.LargeGlyph");
            toggleMultiLevelListItem.Name = "toggleMultiLevelListItem";
            // 
            // decreaseIndentItem
            // 
            decreaseIndentItem.Glyph = (System.Drawing.Image)resources.GetObject("decreaseIndentItem.Glyph");
            decreaseIndentItem.Id = 44;
            decreaseIndentItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("decreaseIndentItem.LargeGlyph");
            decreaseIndentItem.Name = "decreaseIndentItem";
            // 
            // increaseIndentItem
            // 
            increaseIndentItem.Glyph = (System.Drawing.Image)resources.GetObject("increaseIndentItem.Glyph");
            increaseIndentItem.Id = 45;
            increaseIndentItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("increaseIndentItem.LargeGlyph");
            increaseIndentItem.Name = "increaseIndentItem";
            // 
            // toggleShowWhitespaceItem
            // 
            toggleShowWhitespaceItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleShowWhitespaceItem.Glyph");
            toggleShowWhitespaceItem.Id = 46;
            toggleShowWhitespaceItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleShowWhitespaceItem.LargeGlyph");
            toggleShowWhitespaceItem.Name = "toggleShowWhitespaceItem";
            // 
            // showParagraphFormItem
            // 
            showParagraphFormItem.Glyph = (System.Drawing.Image)resources.GetObject("showParagraphFormItem.Glyph");
            showParagraphFormItem.Id = 47;
            showParagraphFormItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("showParagraphFormItem.LargeGlyph");
            showParagraphFormItem.Name = "showParagraphFormItem";
            // 
            // editingBar
            // 
            editingBar.DockCol = 2;
            editingBar.DockRow = 0;
            editingBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            editingBar.FloatLocation = new System.Drawing.Point(635, 123);
            editingBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(findItem), new DevExpress.XtraBars.LinkPersistInfo(replaceItem), new DevExpress.XtraBars.LinkPersistInfo(zoomOutItem, true), new DevExpress.XtraBars.LinkPersistInfo(zoomInItem) });
            editingBar.Offset = 320;
            editingBar.OptionsBar.DrawDragBorder = false;
            // 
            // findItem
            // 
            findItem.Glyph = (System.Drawing.Image)resources.GetObject("findItem.Glyph");
            findItem.Id = 49;
            findItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("findItem.LargeGlyph");
            findItem.Name = "findItem";
            // 
            // replaceItem
            // 
            replaceItem.Glyph = (System.Drawing.Image)resources.GetObject("replaceItem.Glyph");
            replaceItem.Id = 50;
            replaceItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("replaceItem.LargeGlyph");
            replaceItem.Name = "replaceItem";
            // 
            // zoomOutItem
            // 
            zoomOutItem.Glyph = (System.Drawing.Image)resources.GetObject("zoomOutItem.Glyph");
            zoomOutItem.Id = 74;
            zoomOutItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("zoomOutItem.LargeGlyph");
            zoomOutItem.Name = "zoomOutItem";
            // 
            // zoomInItem
            // 
            zoomInItem.Glyph = (System.Drawing.Image)resources.GetObject("zoomInItem.Glyph");
            zoomInItem.Id = 75;
            zoomInItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("zoomInItem.LargeGlyph");
            zoomInItem.Name = "zoomInItem";
            // 
            // insertPageBreakItem
            // 
            insertPageBreakItem.Glyph = (System.Drawing.Image)resources.GetObject("insertPageBreakItem.Glyph");
            insertPageBreakItem.Id = 51;
            insertPageBreakItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertPageBreakItem.LargeGlyph");
            insertPageBreakItem.Name = "insertPageBreakItem";
            // 
            // insertTableItem
            // 
            insertTableItem.Glyph = (System.Drawing.Image)resources.GetObject("insertTableItem.Glyph");
            insertTableItem.Id = 52;
            insertTableItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertTableItem.LargeGlyph");
            insertTableItem.Name = "insertTableItem";
            // 
            // illustrationsBar
            // 
            illustrationsBar.DockCol = 4;
            illustrationsBar.DockRow = 0;
            illustrationsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            illustrationsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(insertPictureItem), new DevExpress.XtraBars.LinkPersistInfo(insertHyperlinkItem), new DevExpress.XtraBars.LinkPersistInfo(insertTableItem, true), new DevExpress.XtraBars.LinkPersistInfo(insertTableRowAboveItem), new DevExpress.XtraBars.LinkPersistInfo(insertTableRowBelowItem), new DevExpress.XtraBars.LinkPersistInfo(insertSymbolItem, true), new DevExpress.XtraBars.LinkPersistInfo(insertBookmarkItem) });
            illustrationsBar.Offset = 563;
            illustrationsBar.OptionsBar.DrawDragBorder = false;
            // 
            // insertPictureItem
            // 
            insertPictureItem.Glyph = (System.Drawing.Image)resources.GetObject("insertPictureItem.Glyph");
            insertPictureItem.Id = 53;
            insertPictureItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertPictureItem.LargeGlyph");
            insertPictureItem.Name = "insertPictureItem";
            // 
            // insertBookmarkItem
            // 
            insertBookmarkItem.Glyph = (System.Drawing.Image)resources.GetObject("insertBookmarkItem.Glyph");
            insertBookmarkItem.Id = 54;
            insertBookmarkItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertBookmarkItem.LargeGlyph");
            insertBookmarkItem.Name = "insertBookmarkItem";
            // 
            // insertHyperlinkItem
            // 
            insertHyperlinkItem.Glyph = (System.Drawing.Image)resources.GetObject("insertHyperlinkItem.Glyph");
            insertHyperlinkItem.Id = 55;
            insertHyperlinkItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertHyperlinkItem.LargeGlyph");
            insertHyperlinkItem.Name = "insertHyperlinkItem";
            // 
            // headerFooterBar
            // 
            headerFooterBar.DockCol = 1;
            headerFooterBar.DockRow = 2;
            headerFooterBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            headerFooterBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(editPageHeaderItem), new DevExpress.XtraBars.LinkPersistInfo(editPageFooterItem), new DevExpress.XtraBars.LinkPersistInfo(closePageHeaderFooterItem, true), new DevExpress.XtraBars.LinkPersistInfo(goToPageHeaderItem), new DevExpress.XtraBars.LinkPersistInfo(goToPageFooterItem), new DevExpress.XtraBars.LinkPersistInfo(goToPreviousHeaderFooterItem), new DevExpress.XtraBars.LinkPersistInfo(goToNextHeaderFooterItem), new DevExpress.XtraBars.LinkPersistInfo(toggleLinkToPreviousItem), new DevExpress.XtraBars.LinkPersistInfo(toggleDifferentFirstPageItem, true), new DevExpress.XtraBars.LinkPersistInfo(toggleDifferentOddAndEvenPagesItem), new DevExpress.XtraBars.LinkPersistInfo(insertPageNumberItem), new DevExpress.XtraBars.LinkPersistInfo(insertPageCountItem), new DevExpress.XtraBars.LinkPersistInfo(insertPageBreakItem, true) });
            headerFooterBar.Offset = 376;
            headerFooterBar.OptionsBar.DrawDragBorder = false;
            // 
            // editPageHeaderItem
            // 
            editPageHeaderItem.Glyph = (System.Drawing.Image)resources.GetObject("editPageHeaderItem.Glyph");
            editPageHeaderItem.Id = 56;
            editPageHeaderItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("editPageHeaderItem.LargeGlyph");
            editPageHeaderItem.Name = "editPageHeaderItem";
            // 
            // editPageFooterItem
            // 
            editPageFooterItem.Glyph = (System.Drawing.Image)resources.GetObject("editPageFooterItem.Glyph");
            editPageFooterItem.Id = 57;
            editPageFooterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("editPageFooterItem.LargeGlyph");
            editPageFooterItem.Name = "editPageFooterItem";
            // 
            // insertPageNumberItem
            // 
            insertPageNumberItem.Glyph = (System.Drawing.Image)resources.GetObject("insertPageNumberItem.Glyph");
            insertPageNumberItem.Id = 58;
            insertPageNumberItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertPageNumberItem.LargeGlyph");
            insertPageNumberItem.Name = "insertPageNumberItem";
            // 
            // insertPageCountItem
            // 
            insertPageCountItem.Glyph = (System.Drawing.Image)resources.GetObject("insertPageCountItem.Glyph");
            insertPageCountItem.Id = 59;
            insertPageCountItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertPageCountItem.LargeGlyph");
            insertPageCountItem.Name = "insertPageCountItem";
            // 
            // goToPageHeaderItem
            // 
            goToPageHeaderItem.Glyph = (System.Drawing.Image)resources.GetObject("goToPageHeaderItem.Glyph");
            goToPageHeaderItem.Id = 60;
            goToPageHeaderItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("goToPageHeaderItem.LargeGlyph");
            goToPageHeaderItem.Name = "goToPageHeaderItem";
            // 
            // goToPageFooterItem
            // 
            goToPageFooterItem.Glyph = (System.Drawing.Image)resources.GetObject("goToPageFooterItem.Glyph");
            goToPageFooterItem.Id = 61;
            goToPageFooterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("goToPageFooterItem.LargeGlyph");
            goToPageFooterItem.Name = "goToPageFooterItem";
            // 
            // goToPreviousHeaderFooterItem
            // 
            goToPreviousHeaderFooterItem.Glyph = (System.Drawing.Image)resources.GetObject("goToPreviousHeaderFooterItem.Glyph");
            goToPreviousHeaderFooterItem.Id = 62;
            goToPreviousHeaderFooterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("goToPreviousHeaderFooterItem.LargeGlyph");
            goToPreviousHeaderFooterItem.Name = "goToPreviousHeaderFooterItem";
            // 
            // goToNextHeaderFooterItem
            // 
            goToNextHeaderFooterItem.Glyph = (System.Drawing.Image)resources.GetObject("goToNextHeaderFooterItem.Glyph");
            goToNextHeaderFooterItem.Id = 63;
            goToNextHeaderFooterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("goToNextHeaderFooterItem.LargeGlyph");
            goToNextHeaderFooterItem.Name = "goToNextHeaderFooterItem";
            // 
            // toggleLinkToPreviousItem
            // 
            toggleLinkToPreviousItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleLinkToPreviousItem.Glyph");
            toggleLinkToPreviousItem.Id = 64;
            toggleLinkToPreviousItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleLinkToPreviousItem.LargeGlyph");
            toggleLinkToPreviousItem.Name = "toggleLinkToPreviousItem";
            // 
            // toggleDifferentFirstPageItem
            // 
            toggleDifferentFirstPageItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleDifferentFirstPageItem.Glyph");
            toggleDifferentFirstPageItem.Id = 65;
            toggleDifferentFirstPageItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleDifferentFirstPageItem.LargeGlyph");
            toggleDifferentFirstPageItem.Name = "toggleDifferentFirstPageItem";
            // 
            // toggleDifferentOddAndEvenPagesItem
            // 
            toggleDifferentOddAndEvenPagesItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleDifferentOddAndEvenPagesItem.Glyph");
            toggleDifferentOddAndEvenPagesItem.Id = 66;
            toggleDifferentOddAndEvenPagesItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleDifferentOddAndEvenPagesItem.LargeGlyph");
            toggleDifferentOddAndEvenPagesItem.Name = "toggleDifferentOddAndEvenPagesItem";
            // 
            // closePageHeaderFooterItem
            // 
            closePageHeaderFooterItem.Glyph = (System.Drawing.Image)resources.GetObject("closePageHeaderFooterItem.Glyph");
            closePageHeaderFooterItem.Id = 67;
            closePageHeaderFooterItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("closePageHeaderFooterItem.LargeGlyph");
            closePageHeaderFooterItem.Name = "closePageHeaderFooterItem";
            // 
            // insertSymbolItem
            // 
            insertSymbolItem.Glyph = (System.Drawing.Image)resources.GetObject("insertSymbolItem.Glyph");
            insertSymbolItem.Id = 68;
            insertSymbolItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertSymbolItem.LargeGlyph");
            insertSymbolItem.Name = "insertSymbolItem";
            // 
            // insertTableRowAboveItem
            // 
            insertTableRowAboveItem.Glyph = (System.Drawing.Image)resources.GetObject("insertTableRowAboveItem.Glyph");
            insertTableRowAboveItem.Id = 69;
            insertTableRowAboveItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertTableRowAboveItem.LargeGlyph");
            insertTableRowAboveItem.Name = "insertTableRowAboveItem";
            // 
            // insertTableRowBelowItem
            // 
            insertTableRowBelowItem.Glyph = (System.Drawing.Image)resources.GetObject("insertTableRowBelowItem.Glyph");
            insertTableRowBelowItem.Id = 70;
            insertTableRowBelowItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertTableRowBelowItem.LargeGlyph");
            insertTableRowBelowItem.Name = "insertTableRowBelowItem";
            // 
            // documentViewsBar
            // 
            documentViewsBar.DockCol = 1;
            documentViewsBar.DockRow = 1;
            documentViewsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            documentViewsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(switchToSimpleViewItem), new DevExpress.XtraBars.LinkPersistInfo(switchToDraftViewItem), new DevExpress.XtraBars.LinkPersistInfo(switchToPrintLayoutViewItem), new DevExpress.XtraBars.LinkPersistInfo(changeSectionPageMarginsItem), new DevExpress.XtraBars.LinkPersistInfo(changeSectionPageOrientationItem) });
            documentViewsBar.Offset = 684;
            documentViewsBar.OptionsBar.DrawDragBorder = false;
            // 
            // switchToSimpleViewItem
            // 
            switchToSimpleViewItem.Glyph = (System.Drawing.Image)resources.GetObject("switchToSimpleViewItem.Glyph");
            switchToSimpleViewItem.Id = 71;
            switchToSimpleViewItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("switchToSimpleViewItem.LargeGlyph");
            switchToSimpleViewItem.Name = "switchToSimpleViewItem";
            // 
            // switchToDraftViewItem
            // 
            switchToDraftViewItem.Glyph = (System.Drawing.Image)resources.GetObject("switchToDraftViewItem.Glyph");
            switchToDraftViewItem.Id = 72;
            switchToDraftViewItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("switchToDraftViewItem.LargeGlyph");
            switchToDraftViewItem.Name = "switchToDraftViewItem";
            // 
            // switchToPrintLayoutViewItem
            // 
            switchToPrintLayoutViewItem.Glyph = (System.Drawing.Image)resources.GetObject("switchToPrintLayoutViewItem.Glyph");
            switchToPrintLayoutViewItem.Id = 73;
            switchToPrintLayoutViewItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("switchToPrintLayoutViewItem.LargeGlyph");
            switchToPrintLayoutViewItem.Name = "switchToPrintLayoutViewItem";
            // 
            // changeSectionPageMarginsItem
            // 
            changeSectionPageMarginsItem.Glyph = (System.Drawing.Image)resources.GetObject("changeSectionPageMarginsItem.Glyph");
            changeSectionPageMarginsItem.Id = 80;
            changeSectionPageMarginsItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("changeSectionPageMarginsItem.LargeGlyph");
            changeSectionPageMarginsItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(setNormalSectionPageMarginsItem), new DevExpress.XtraBars.LinkPersistInfo(setNarrowSectionPageMarginsItem), new DevExpress.XtraBars.LinkPersistInfo(setModerateSectionPageMarginsItem), new DevExpress.XtraBars.LinkPersistInfo(setWideSectionPageMarginsItem) });
            changeSectionPageMarginsItem.Name = "changeSectionPageMarginsItem";
            // 
            // setNormalSectionPageMarginsItem
            // 
            setNormalSectionPageMarginsItem.Id = 81;
            setNormalSectionPageMarginsItem.Name = "setNormalSectionPageMarginsItem";
            // 
            // setNarrowSectionPageMarginsItem
            // 
            setNarrowSectionPageMarginsItem.Id = 82;
            setNarrowSectionPageMarginsItem.Name = "setNarrowSectionPageMarginsItem";
            // 
            // setModerateSectionPageMarginsItem
            // 
            setModerateSectionPageMarginsItem.Id = 83;
            setModerateSectionPageMarginsItem.Name = "setModerateSectionPageMarginsItem";
            // 
            // setWideSectionPageMarginsItem
            // 
            setWideSectionPageMarginsItem.Id = 84;
            setWideSectionPageMarginsItem.Name = "setWideSectionPageMarginsItem";
            // 
            // changeSectionPageOrientationItem
            // 
            changeSectionPageOrientationItem.Glyph = (System.Drawing.Image)resources.GetObject("changeSectionPageOrientationItem.Glyph");
            changeSectionPageOrientationItem.Id = 85;
            changeSectionPageOrientationItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("changeSectionPageOrientationItem.LargeGlyph");
            changeSectionPageOrientationItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(setPortraitPageOrientationItem), new DevExpress.XtraBars.LinkPersistInfo(setLandscapePageOrientationItem) });
            changeSectionPageOrientationItem.Name = "changeSectionPageOrientationItem";
            // 
            // setPortraitPageOrientationItem
            // 
            setPortraitPageOrientationItem.Id = 86;
            setPortraitPageOrientationItem.Name = "setPortraitPageOrientationItem";
            // 
            // setLandscapePageOrientationItem
            // 
            setLandscapePageOrientationItem.Id = 87;
            setLandscapePageOrientationItem.Name = "setLandscapePageOrientationItem";
            // 
            // mailMergeBar
            // 
            mailMergeBar.DockCol = 3;
            mailMergeBar.DockRow = 0;
            mailMergeBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            mailMergeBar.FloatLocation = new System.Drawing.Point(438, 117);
            mailMergeBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(insertMergeFieldItem), new DevExpress.XtraBars.LinkPersistInfo(showAllFieldCodesItem), new DevExpress.XtraBars.LinkPersistInfo(showAllFieldResultsItem), new DevExpress.XtraBars.LinkPersistInfo(toggleViewMergedDataItem) });
            mailMergeBar.Offset = 435;
            mailMergeBar.OptionsBar.DrawDragBorder = false;
            // 
            // insertMergeFieldItem
            // 
            insertMergeFieldItem.Glyph = (System.Drawing.Image)resources.GetObject("insertMergeFieldItem.Glyph");
            insertMergeFieldItem.Id = 76;
            insertMergeFieldItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("insertMergeFieldItem.LargeGlyph");
            insertMergeFieldItem.Name = "insertMergeFieldItem";
            // 
            // showAllFieldCodesItem
            // 
            showAllFieldCodesItem.Glyph = (System.Drawing.Image)resources.GetObject("showAllFieldCodesItem.Glyph");
            showAllFieldCodesItem.Id = 77;
            showAllFieldCodesItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("showAllFieldCodesItem.LargeGlyph");
            showAllFieldCodesItem.Name = "showAllFieldCodesItem";
            // 
            // showAllFieldResultsItem
            // 
            showAllFieldResultsItem.Glyph = (System.Drawing.Image)resources.GetObject("showAllFieldResultsItem.Glyph");
            showAllFieldResultsItem.Id = 78;
            showAllFieldResultsItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("showAllFieldResultsItem.LargeGlyph");
            showAllFieldResultsItem.Name = "showAllFieldResultsItem";
            // 
            // toggleViewMergedDataItem
            // 
            toggleViewMergedDataItem.Glyph = (System.Drawing.Image)resources.GetObject("toggleViewMergedDataItem.Glyph");
            toggleViewMergedDataItem.Id = 79;
            toggleViewMergedDataItem.LargeGlyph = (System.Drawing.Image)resources.GetObject("toggleViewMergedDataItem.LargeGlyph");
            toggleViewMergedDataItem.Name = "toggleViewMergedDataItem";
            // 
            // BarDockControlTop
            // 
            BarDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            BarDockControlTop.Location = new System.Drawing.Point(0, 0);
            BarDockControlTop.Size = new System.Drawing.Size(1061, 80);
            // 
            // BarDockControlDown
            // 
            BarDockControlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            BarDockControlDown.Location = new System.Drawing.Point(0, 672);
            BarDockControlDown.Size = new System.Drawing.Size(1061, 0);
            // 
            // BarDockControlLeft
            // 
            BarDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            BarDockControlLeft.Location = new System.Drawing.Point(0, 80);
            BarDockControlLeft.Size = new System.Drawing.Size(0, 592);
            // 
            // BarDockControlRight
            // 
            BarDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            BarDockControlRight.Location = new System.Drawing.Point(1061, 80);
            BarDockControlRight.Size = new System.Drawing.Size(0, 592);
            // 
            // barControllerAction1
            // 
            barControllerAction1.BarItems.Add(newItem);
            barControllerAction1.BarItems.Add(openItem);
            barControllerAction1.BarItems.Add(saveItem);
            barControllerAction1.BarItems.Add(saveAsItem);
            barControllerAction1.BarItems.Add(quickPrintItem);
            barControllerAction1.BarItems.Add(printItem);
            barControllerAction1.BarItems.Add(printPreviewItem);
            barControllerAction1.BarItems.Add(undoItem);
            barControllerAction1.BarItems.Add(redoItem);
            barControllerAction1.BarItems.Add(cutItem);
            barControllerAction1.BarItems.Add(copyItem);
            barControllerAction1.BarItems.Add(pasteItem);
            barControllerAction1.BarItems.Add(changeFontNameItem);
            barControllerAction1.BarItems.Add(changeFontSizeItem);
            barControllerAction1.BarItems.Add(changeFontColorItem);
            barControllerAction1.BarItems.Add(changeFontBackColorItem);
            barControllerAction1.BarItems.Add(toggleFontBoldItem);
            barControllerAction1.BarItems.Add(toggleFontItalicItem);
            barControllerAction1.BarItems.Add(toggleFontUnderlineItem);
            barControllerAction1.BarItems.Add(toggleFontDoubleUnderlineItem);
            barControllerAction1.BarItems.Add(toggleFontStrikeoutItem);
            barControllerAction1.BarItems.Add(toggleFontDoubleStrikeoutItem);
            barControllerAction1.BarItems.Add(toggleFontSuperscriptItem);
            barControllerAction1.BarItems.Add(toggleFontSubscriptItem);
            barControllerAction1.BarItems.Add(fontSizeIncreaseItem);
            barControllerAction1.BarItems.Add(fontSizeDecreaseItem);
            barControllerAction1.BarItems.Add(clearFormattingItem);
            barControllerAction1.BarItems.Add(showFontFormItem);
            barControllerAction1.BarItems.Add(toggleParagraphAlignmentLeftItem);
            barControllerAction1.BarItems.Add(toggleParagraphAlignmentCenterItem);
            barControllerAction1.BarItems.Add(toggleParagraphAlignmentRightItem);
            barControllerAction1.BarItems.Add(toggleParagraphAlignmentJustifyItem);
            barControllerAction1.BarItems.Add(changeParagraphLineSpacingItem);
            barControllerAction1.BarItems.Add(setSingleParagraphSpacingItem);
            barControllerAction1.BarItems.Add(setSesquialteralParagraphSpacingItem);
            barControllerAction1.BarItems.Add(setDoubleParagraphSpacingItem);
            barControllerAction1.BarItems.Add(showLineSpacingFormItem);
            barControllerAction1.BarItems.Add(addSpacingBeforeParagraphItem);
            barControllerAction1.BarItems.Add(removeSpacingBeforeParagraphItem);
            barControllerAction1.BarItems.Add(addSpacingAfterParagraphItem);
            barControllerAction1.BarItems.Add(removeSpacingAfterParagraphItem);
            barControllerAction1.BarItems.Add(toggleNumberingListItem);
            barControllerAction1.BarItems.Add(toggleBulletedListItem);
            barControllerAction1.BarItems.Add(toggleMultiLevelListItem);
            barControllerAction1.BarItems.Add(decreaseIndentItem);
            barControllerAction1.BarItems.Add(increaseIndentItem);
            barControllerAction1.BarItems.Add(toggleShowWhitespaceItem);
            barControllerAction1.BarItems.Add(showParagraphFormItem);
            barControllerAction1.BarItems.Add(changeStyleItem);
            barControllerAction1.BarItems.Add(findItem);
            barControllerAction1.BarItems.Add(replaceItem);
            barControllerAction1.BarItems.Add(insertPageBreakItem);
            barControllerAction1.BarItems.Add(insertTableItem);
            barControllerAction1.BarItems.Add(insertPictureItem);
            barControllerAction1.BarItems.Add(insertBookmarkItem);
            barControllerAction1.BarItems.Add(insertHyperlinkItem);
            barControllerAction1.BarItems.Add(editPageHeaderItem);
            barControllerAction1.BarItems.Add(editPageFooterItem);
            barControllerAction1.BarItems.Add(insertPageNumberItem);
            barControllerAction1.BarItems.Add(insertPageCountItem);
            barControllerAction1.BarItems.Add(goToPageHeaderItem);
            barControllerAction1.BarItems.Add(goToPageFooterItem);
            barControllerAction1.BarItems.Add(goToPreviousHeaderFooterItem);
            barControllerAction1.BarItems.Add(goToNextHeaderFooterItem);
            barControllerAction1.BarItems.Add(toggleLinkToPreviousItem);
            barControllerAction1.BarItems.Add(toggleDifferentFirstPageItem);
            barControllerAction1.BarItems.Add(toggleDifferentOddAndEvenPagesItem);
            barControllerAction1.BarItems.Add(closePageHeaderFooterItem);
            barControllerAction1.BarItems.Add(insertSymbolItem);
            barControllerAction1.BarItems.Add(insertTableRowAboveItem);
            barControllerAction1.BarItems.Add(insertTableRowBelowItem);
            barControllerAction1.BarItems.Add(switchToSimpleViewItem);
            barControllerAction1.BarItems.Add(switchToDraftViewItem);
            barControllerAction1.BarItems.Add(switchToPrintLayoutViewItem);
            barControllerAction1.BarItems.Add(zoomOutItem);
            barControllerAction1.BarItems.Add(zoomInItem);
            barControllerAction1.BarItems.Add(insertMergeFieldItem);
            barControllerAction1.BarItems.Add(showAllFieldCodesItem);
            barControllerAction1.BarItems.Add(showAllFieldResultsItem);
            barControllerAction1.BarItems.Add(toggleViewMergedDataItem);
            barControllerAction1.BarItems.Add(changeSectionPageMarginsItem);
            barControllerAction1.BarItems.Add(setNormalSectionPageMarginsItem);
            barControllerAction1.BarItems.Add(setNarrowSectionPageMarginsItem);
            barControllerAction1.BarItems.Add(setModerateSectionPageMarginsItem);
            barControllerAction1.BarItems.Add(setWideSectionPageMarginsItem);
            barControllerAction1.BarItems.Add(changeSectionPageOrientationItem);
            barControllerAction1.BarItems.Add(setPortraitPageOrientationItem);
            barControllerAction1.BarItems.Add(setLandscapePageOrientationItem);
            barControllerAction1.Control = richEditControl;
            // 
            // cmdEditBoxButton
            // 
            cmdEditBoxButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cmdEditBoxButton.Location = new System.Drawing.Point(1030, 81);
            cmdEditBoxButton.Name = "cmdEditBoxButton";
            cmdEditBoxButton.Size = new System.Drawing.Size(31, 23);
            cmdEditBoxButton.TabIndex = 7;
            cmdEditBoxButton.ToolTip = "Закрыть";
            cmdEditBoxButton.Visible = false;
            // 
            // BRTFEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cmdEditBoxButton);
            Controls.Add(richEditControl);
            Controls.Add(BarDockControlLeft);
            Controls.Add(BarDockControlRight);
            Controls.Add(BarDockControlDown);
            Controls.Add(BarDockControlTop);
            Name = "BRTFEditor";
            Size = new System.Drawing.Size(1061, 672);
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemRichEditFontSizeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemRichEditStyleEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barControllerAction1)).EndInit();
            ResumeLayout(false);

        }

        #endregion
        //_________________________________________________________

        public enum ToolbarTypes
        {
            /// <summary>
            /// Bit flags: SetToolbars tests each bar with a mask, so values combine with |.
            /// Example: Font | Paragraph = 32 + 128 = 160 shows only the font and paragraph bars,
            /// and None (0) hides every bar. A new bar needs the next power of two, 512, and its
            /// own line in SetToolbars.
            /// </summary>
            None            = 0,
            /// <summary>
            /// Drives commonBar: new, open, save, save as, quick print, print and print preview.
            /// </summary>
            Common          = 1,
            /// <summary>
            /// Drives clipboardBar, which also holds undo and redo after cut, copy and paste.
            /// </summary>
            Clipboard       = 2,
            EditZoom        = 4,
            /// <summary>
            /// Drives mailMergeBar: insert merge field, show field codes or results, and view
            /// merged data.
            /// </summary>
            MailMerge       = 8,
            Additions       = 16,
            /// <summary>
            /// Drives fontBar, which also carries the paragraph style drop-down at its end.
            /// </summary>
            Font            = 32,
            DocumentViews   = 64,
            /// <summary>
            /// Drives paragraphBar: alignment, numbered, bulleted and multilevel lists, indent,
            /// whitespace, paragraph form and the line spacing drop-down.
            /// </summary>
            Paragraph       = 128,
            /// <summary>
            /// Combining all nine bits gives 511, which shows every bar, as the designer layout
            /// does before any mask is set.
            /// </summary>
            HeaderFooter    = 256
        }
    }
}
#pragma warning restore 1591
