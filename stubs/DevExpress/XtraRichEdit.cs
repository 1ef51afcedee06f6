// Stand-in for DevExpress WinForms (namespaces DevExpress.XtraRichEdit, .UI, .Design and the empty namespaces
// the project names in usings), written for this project from its callers; not the vendor's code.
// RichEditControl is a RichTextBox; the command bar items act on the controller's RichEditControl where a
// RichTextBox has the matching command (clipboard, undo, font style, alignment, bullets, indent, zoom), and do
// nothing otherwise.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public class RichEditControl : RichTextBox
    {
        public RichEditViewType ActiveViewType { get; set; }
        public object MenuManager { get; set; }
        public string RtfText { get => Rtf; set { if (string.IsNullOrEmpty(value)) Clear(); else if (value.TrimStart().StartsWith("{\\rtf")) Rtf = value; else Text = value; } }
        public string HtmlText { get => Text; set => Text = value; }
    }
}

namespace DevExpress.XtraRichEdit.Design
{
    public class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox
    {
        public RepositoryItemRichEditFontSizeEdit() { foreach (var s in new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }) Items.Add(s); }
        public RichEditControl Control { get; set; }
    }
    public class RepositoryItemRichEditStyleEdit : RepositoryItemComboBox
    {
        public RichEditControl Control { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>A bar item that runs a command on the RichEditControl of its controller.</summary>
    public class RichEditCommandBarItem : BarButtonItem
    {
        readonly Action<RichEditControl> command;
        protected RichEditCommandBarItem(Action<RichEditControl> command) { this.command = command; }
        internal RichEditBarController Controller;
        protected internal override void OnClick(BarItemLink link)
        {
            var r = Controller?.Control;
            if (r != null && command != null) { try { command(r); } catch (Exception) { } r.Focus(); }
            base.OnClick(link);
        }
        protected static void Toggle(RichEditControl r, FontStyle style)
        {
            var f = r.SelectionFont ?? r.Font;
            r.SelectionFont = new Font(f, f.Style ^ style);
        }
        protected static void Resize(RichEditControl r, int delta)
        {
            var f = r.SelectionFont ?? r.Font;
            r.SelectionFont = new Font(f.FontFamily, Math.Max(1f, f.Size + delta), f.Style);
        }
        protected static void PickColor(RichEditControl r, bool back)
        {
            using (var d = new ColorDialog()) if (d.ShowDialog(r) == DialogResult.OK) { if (back) r.SelectionBackColor = d.Color; else r.SelectionColor = d.Color; }
        }
        protected static void PickFont(RichEditControl r)
        {
            using (var d = new FontDialog { Font = r.SelectionFont ?? r.Font }) if (d.ShowDialog(r) == DialogResult.OK) r.SelectionFont = d.Font;
        }
    }

    /// <summary>Font name editor item; picking a name sets the selection's font.</summary>
    public class ChangeFontNameItem : BarEditItem
    {
        internal RichEditBarController Controller;
        public ChangeFontNameItem() { EditValueChanged += (s, e) => { var r = Controller?.Control; var f = r?.SelectionFont ?? r?.Font; if (f != null && EditValue is string n && n.Length > 0) try { r.SelectionFont = new Font(n, f.Size, f.Style); } catch (ArgumentException) { } }; }
    }
    /// <summary>Font size editor item; picking a size sets the selection's font size.</summary>
    public class ChangeFontSizeItem : BarEditItem
    {
        internal RichEditBarController Controller;
        public ChangeFontSizeItem() { EditValueChanged += (s, e) => { var r = Controller?.Control; var f = r?.SelectionFont ?? r?.Font; if (f != null && float.TryParse(Convert.ToString(EditValue), out float z) && z > 0) r.SelectionFont = new Font(f.FontFamily, z, f.Style); }; }
    }
    public class ChangeStyleItem : BarEditItem { }

    public class AddSpacingAfterParagraphItem : RichEditCommandBarItem { public AddSpacingAfterParagraphItem() : base(null) { } }
    public class AddSpacingBeforeParagraphItem : RichEditCommandBarItem { public AddSpacingBeforeParagraphItem() : base(null) { } }
    public class ChangeFontBackColorItem : RichEditCommandBarItem { public ChangeFontBackColorItem() : base(r => PickColor(r, true)) { } }
    public class ChangeFontColorItem : RichEditCommandBarItem { public ChangeFontColorItem() : base(r => PickColor(r, false)) { } }
    public class ChangeParagraphLineSpacingItem : BarSubItem { }
    public class ChangeSectionPageMarginsItem : BarSubItem { }
    public class ChangeSectionPageOrientationItem : BarSubItem { }
    public class ClearFormattingItem : RichEditCommandBarItem { public ClearFormattingItem() : base(r => { r.SelectionFont = r.Font; r.SelectionColor = r.ForeColor; }) { } }
    public class ClosePageHeaderFooterItem : RichEditCommandBarItem { public ClosePageHeaderFooterItem() : base(null) { } }
    public class CopyItem : RichEditCommandBarItem { public CopyItem() : base(r => r.Copy()) { } }
    public class CutItem : RichEditCommandBarItem { public CutItem() : base(r => r.Cut()) { } }
    public class DecreaseIndentItem : RichEditCommandBarItem { public DecreaseIndentItem() : base(r => r.SelectionIndent = Math.Max(0, r.SelectionIndent - 20)) { } }
    public class EditPageFooterItem : RichEditCommandBarItem { public EditPageFooterItem() : base(null) { } }
    public class EditPageHeaderItem : RichEditCommandBarItem { public EditPageHeaderItem() : base(null) { } }
    public class FileNewItem : RichEditCommandBarItem { public FileNewItem() : base(r => r.Clear()) { } }
    public class FileOpenItem : RichEditCommandBarItem { public FileOpenItem() : base(null) { } }
    public class FileSaveAsItem : RichEditCommandBarItem { public FileSaveAsItem() : base(null) { } }
    public class FileSaveItem : RichEditCommandBarItem { public FileSaveItem() : base(null) { } }
    public class FindItem : RichEditCommandBarItem { public FindItem() : base(null) { } }
    public class FontSizeDecreaseItem : RichEditCommandBarItem { public FontSizeDecreaseItem() : base(r => Resize(r, -1)) { } }
    public class FontSizeIncreaseItem : RichEditCommandBarItem { public FontSizeIncreaseItem() : base(r => Resize(r, 1)) { } }
    public class GoToNextHeaderFooterItem : RichEditCommandBarItem { public GoToNextHeaderFooterItem() : base(null) { } }
    public class GoToPageFooterItem : RichEditCommandBarItem { public GoToPageFooterItem() : base(null) { } }
    public class GoToPageHeaderItem : RichEditCommandBarItem { public GoToPageHeaderItem() : base(null) { } }
    public class GoToPreviousHeaderFooterItem : RichEditCommandBarItem { public GoToPreviousHeaderFooterItem() : base(null) { } }
    public class IncreaseIndentItem : RichEditCommandBarItem { public IncreaseIndentItem() : base(r => r.SelectionIndent += 20) { } }
    public class InsertBookmarkItem : RichEditCommandBarItem { public InsertBookmarkItem() : base(null) { } }
    public class InsertHyperlinkItem : RichEditCommandBarItem { public InsertHyperlinkItem() : base(null) { } }
    public class InsertMergeFieldItem : RichEditCommandBarItem { public InsertMergeFieldItem() : base(null) { } }
    public class InsertPageBreakItem : RichEditCommandBarItem { public InsertPageBreakItem() : base(null) { } }
    public class InsertPageCountItem : RichEditCommandBarItem { public InsertPageCountItem() : base(null) { } }
    public class InsertPageNumberItem : RichEditCommandBarItem { public InsertPageNumberItem() : base(null) { } }
    public class InsertPictureItem : RichEditCommandBarItem { public InsertPictureItem() : base(null) { } }
    public class InsertSymbolItem : RichEditCommandBarItem { public InsertSymbolItem() : base(null) { } }
    public class InsertTableItem : RichEditCommandBarItem { public InsertTableItem() : base(null) { } }
    public class InsertTableRowAboveItem : RichEditCommandBarItem { public InsertTableRowAboveItem() : base(null) { } }
    public class InsertTableRowBelowItem : RichEditCommandBarItem { public InsertTableRowBelowItem() : base(null) { } }
    public class PasteItem : RichEditCommandBarItem { public PasteItem() : base(r => r.Paste()) { } }
    public class PrintItem : RichEditCommandBarItem { public PrintItem() : base(null) { } }
    public class PrintPreviewItem : RichEditCommandBarItem { public PrintPreviewItem() : base(null) { } }
    public class QuickPrintItem : RichEditCommandBarItem { public QuickPrintItem() : base(null) { } }
    public class RedoItem : RichEditCommandBarItem { public RedoItem() : base(r => r.Redo()) { } }
    public class RemoveSpacingAfterParagraphItem : RichEditCommandBarItem { public RemoveSpacingAfterParagraphItem() : base(null) { } }
    public class RemoveSpacingBeforeParagraphItem : RichEditCommandBarItem { public RemoveSpacingBeforeParagraphItem() : base(null) { } }
    public class ReplaceItem : RichEditCommandBarItem { public ReplaceItem() : base(null) { } }
    public class SetDoubleParagraphSpacingItem : RichEditCommandBarItem { public SetDoubleParagraphSpacingItem() : base(null) { } }
    public class SetLandscapePageOrientationItem : RichEditCommandBarItem { public SetLandscapePageOrientationItem() : base(null) { } }
    public class SetModerateSectionPageMarginsItem : RichEditCommandBarItem { public SetModerateSectionPageMarginsItem() : base(null) { } }
    public class SetNarrowSectionPageMarginsItem : RichEditCommandBarItem { public SetNarrowSectionPageMarginsItem() : base(null) { } }
    public class SetNormalSectionPageMarginsItem : RichEditCommandBarItem { public SetNormalSectionPageMarginsItem() : base(null) { } }
    public class SetPortraitPageOrientationItem : RichEditCommandBarItem { public SetPortraitPageOrientationItem() : base(null) { } }
    public class SetSesquialteralParagraphSpacingItem : RichEditCommandBarItem { public SetSesquialteralParagraphSpacingItem() : base(null) { } }
    public class SetSingleParagraphSpacingItem : RichEditCommandBarItem { public SetSingleParagraphSpacingItem() : base(null) { } }
    public class SetWideSectionPageMarginsItem : RichEditCommandBarItem { public SetWideSectionPageMarginsItem() : base(null) { } }
    public class ShowAllFieldCodesItem : RichEditCommandBarItem { public ShowAllFieldCodesItem() : base(null) { } }
    public class ShowAllFieldResultsItem : RichEditCommandBarItem { public ShowAllFieldResultsItem() : base(null) { } }
    public class ShowFontFormItem : RichEditCommandBarItem { public ShowFontFormItem() : base(r => PickFont(r)) { } }
    public class ShowLineSpacingFormItem : RichEditCommandBarItem { public ShowLineSpacingFormItem() : base(null) { } }
    public class ShowParagraphFormItem : RichEditCommandBarItem { public ShowParagraphFormItem() : base(null) { } }
    public class SwitchToDraftViewItem : RichEditCommandBarItem { public SwitchToDraftViewItem() : base(null) { } }
    public class SwitchToPrintLayoutViewItem : RichEditCommandBarItem { public SwitchToPrintLayoutViewItem() : base(null) { } }
    public class SwitchToSimpleViewItem : RichEditCommandBarItem { public SwitchToSimpleViewItem() : base(null) { } }
    public class ToggleBulletedListItem : RichEditCommandBarItem { public ToggleBulletedListItem() : base(r => r.SelectionBullet = !r.SelectionBullet) { } }
    public class ToggleDifferentFirstPageItem : RichEditCommandBarItem { public ToggleDifferentFirstPageItem() : base(null) { } }
    public class ToggleDifferentOddAndEvenPagesItem : RichEditCommandBarItem { public ToggleDifferentOddAndEvenPagesItem() : base(null) { } }
    public class ToggleFontBoldItem : RichEditCommandBarItem { public ToggleFontBoldItem() : base(r => Toggle(r, FontStyle.Bold)) { } }
    public class ToggleFontDoubleStrikeoutItem : RichEditCommandBarItem { public ToggleFontDoubleStrikeoutItem() : base(r => Toggle(r, FontStyle.Strikeout)) { } }
    public class ToggleFontDoubleUnderlineItem : RichEditCommandBarItem { public ToggleFontDoubleUnderlineItem() : base(r => Toggle(r, FontStyle.Underline)) { } }
    public class ToggleFontItalicItem : RichEditCommandBarItem { public ToggleFontItalicItem() : base(r => Toggle(r, FontStyle.Italic)) { } }
    public class ToggleFontStrikeoutItem : RichEditCommandBarItem { public ToggleFontStrikeoutItem() : base(r => Toggle(r, FontStyle.Strikeout)) { } }
    public class ToggleFontSubscriptItem : RichEditCommandBarItem { public ToggleFontSubscriptItem() : base(r => r.SelectionCharOffset = r.SelectionCharOffset < 0 ? 0 : -4) { } }
    public class ToggleFontSuperscriptItem : RichEditCommandBarItem { public ToggleFontSuperscriptItem() : base(r => r.SelectionCharOffset = r.SelectionCharOffset > 0 ? 0 : 4) { } }
    public class ToggleFontUnderlineItem : RichEditCommandBarItem { public ToggleFontUnderlineItem() : base(r => Toggle(r, FontStyle.Underline)) { } }
    public class ToggleLinkToPreviousItem : RichEditCommandBarItem { public ToggleLinkToPreviousItem() : base(null) { } }
    public class ToggleMultiLevelListItem : RichEditCommandBarItem { public ToggleMultiLevelListItem() : base(null) { } }
    public class ToggleNumberingListItem : RichEditCommandBarItem { public ToggleNumberingListItem() : base(r => r.SelectionBullet = !r.SelectionBullet) { } }
    public class ToggleParagraphAlignmentCenterItem : RichEditCommandBarItem { public ToggleParagraphAlignmentCenterItem() : base(r => r.SelectionAlignment = HorizontalAlignment.Center) { } }
    public class ToggleParagraphAlignmentJustifyItem : RichEditCommandBarItem { public ToggleParagraphAlignmentJustifyItem() : base(r => r.SelectionAlignment = HorizontalAlignment.Left) { } }
    public class ToggleParagraphAlignmentLeftItem : RichEditCommandBarItem { public ToggleParagraphAlignmentLeftItem() : base(r => r.SelectionAlignment = HorizontalAlignment.Left) { } }
    public class ToggleParagraphAlignmentRightItem : RichEditCommandBarItem { public ToggleParagraphAlignmentRightItem() : base(r => r.SelectionAlignment = HorizontalAlignment.Right) { } }
    public class ToggleShowWhitespaceItem : RichEditCommandBarItem { public ToggleShowWhitespaceItem() : base(null) { } }
    public class ToggleViewMergedDataItem : RichEditCommandBarItem { public ToggleViewMergedDataItem() : base(null) { } }
    public class UndoItem : RichEditCommandBarItem { public UndoItem() : base(r => r.Undo()) { } }
    public class ZoomInItem : RichEditCommandBarItem { public ZoomInItem() : base(r => r.ZoomFactor = Math.Min(64f, r.ZoomFactor * 1.25f)) { } }
    public class ZoomOutItem : RichEditCommandBarItem { public ZoomOutItem() : base(r => r.ZoomFactor = Math.Max(0.1f, r.ZoomFactor / 1.25f)) { } }
    public class ClipboardBar : Bar { }
    public class CommonBar : Bar { }
    public class DocumentViewsBar : Bar { }
    public class EditingBar : Bar { }
    public class FontBar : Bar { }
    public class HeaderFooterBar : Bar { }
    public class IllustrationsBar : Bar { }
    public class MailMergeBar : Bar { }
    public class ParagraphBar : Bar { }

    public class RichEditBarItemCollection : Collection<BarItem>
    {
        readonly RichEditBarController owner;
        internal RichEditBarItemCollection(RichEditBarController owner) { this.owner = owner; }
        protected override void InsertItem(int index, BarItem item)
        {
            if (item is RichEditCommandBarItem c) c.Controller = owner;
            else if (item is ChangeFontNameItem n) n.Controller = owner;
            else if (item is ChangeFontSizeItem z) z.Controller = owner;
            base.InsertItem(index, item);
        }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>Connects command bar items with a RichEditControl.</summary>
    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditBarController() { BarItems = new RichEditBarItemCollection(this); }
        public RichEditBarItemCollection BarItems { get; }
        public RichEditControl Control { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

// Namespaces the project names in using directives but takes nothing from.
namespace DevExpress.Utils.Frames { internal static class NamespacePresent { } }
namespace DevExpress.Utils.Menu { internal static class NamespacePresent { } }
namespace DevExpress.XtraEditors.Registrator { internal static class NamespacePresent { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespacePresent { } }
namespace DevExpress.XtraGrid.Drawing { internal static class NamespacePresent { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespacePresent { } }
namespace DevExpress.XtraGrid.Views.Grid.Customization { internal static class NamespacePresent { } }
namespace DevExpress.XtraNavBar.ViewInfo { internal static class NamespacePresent { } }
namespace DevExpress.XtraRichEdit.API.Native { internal static class NamespacePresent { } }
namespace DevExpress.XtraRichEdit.Commands { internal static class NamespacePresent { } }
namespace DevExpress.XtraRichEdit.Export { internal static class NamespacePresent { } }
namespace DevExpress.XtraRichEdit.Export.Rtf { internal static class NamespacePresent { } }

