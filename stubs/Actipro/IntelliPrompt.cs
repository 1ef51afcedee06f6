// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// IntelliPrompt: member list (a ListBox shown at the caret), parameter info (a label), quick info
// (a tooltip) and smart tag settings. Markup text is shown with its tags removed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class IntelliPrompt : IDisposable
    {
        private readonly SyntaxEditor editor;

        internal IntelliPrompt(SyntaxEditor editor)
        {
            this.editor = editor;
            MemberList = new IntelliPromptMemberList(editor);
            ParameterInfo = new IntelliPromptParameterInfo(editor);
            QuickInfo = new IntelliPromptQuickInfo(editor);
            SmartTag = new IntelliPromptSmartTag();
        }

        public IntelliPromptMemberList MemberList { get; }
        public IntelliPromptParameterInfo ParameterInfo { get; }
        public IntelliPromptQuickInfo QuickInfo { get; }
        public IntelliPromptSmartTag SmartTag { get; }
        public bool DropShadowEnabled { get; set; }

        /// <summary>Escapes text so it can go into IntelliPrompt markup.</summary>
        public static string EscapeMarkupText(string text)
        {
            if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>Plain text of IntelliPrompt markup (line breaks kept, tags dropped, entities decoded).</summary>
        public static string StripMarkup(string markup)
        {
            if (string.IsNullOrEmpty(markup)) return markup ?? string.Empty;
            string s = Regex.Replace(markup, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", string.Empty);
            return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
        }

        public void Dispose()
        {
            MemberList.Dispose();
            ParameterInfo.Dispose();
            QuickInfo.Dispose();
        }
    }

    public class IntelliPromptSmartTag
    {
        public bool ClearOnDocumentModification { get; set; }
        public bool MultipleSmartTagsEnabled { get; set; }
    }

    public class IntelliPromptMemberListItem
    {
        public IntelliPromptMemberListItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public IntelliPromptMemberListItem(string text, int imageIndex, string description) : this(text, imageIndex)
        {
            Description = description;
        }

        public IntelliPromptMemberListItem(string text, int imageIndex, object tag) : this(text, imageIndex)
        {
            Tag = tag;
        }

        /// <summary>An item with a heading and a description (shown one under the other) and extra text.</summary>
        public IntelliPromptMemberListItem(string text, int imageIndex, string description, string detail, string extra) : this(text, imageIndex)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(description)) parts.Add(description);
            if (!string.IsNullOrEmpty(detail)) parts.Add(detail);
            Description = string.Join("<br/>", parts.ToArray());
            Extra = extra;
        }

        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public string Extra { get; set; }
        public override string ToString() => Text;
    }

    /// <summary>The completion list shown at the caret.</summary>
    public class IntelliPromptMemberList : IEnumerable<IntelliPromptMemberListItem>, IDisposable
    {
        private readonly SyntaxEditor editor;
        private readonly List<IntelliPromptMemberListItem> items = new List<IntelliPromptMemberListItem>();
        private ListBox listBox;
        private readonly ToolTip descriptionTip = new ToolTip();
        private int replaceStart;

        internal IntelliPromptMemberList(SyntaxEditor editor) { this.editor = editor; }

        public ImageList ImageList { get; set; }
        public string AllowedCharacters { get; set; }
        public int Count => items.Count;
        public IntelliPromptMemberListItem this[int index] => items[index];
        public bool Visible => listBox != null && listBox.Visible;

        public IntelliPromptMemberListItem SelectedItem =>
            Visible && listBox.SelectedIndex >= 0 ? (IntelliPromptMemberListItem)listBox.SelectedItem : null;

        public void Add(IntelliPromptMemberListItem item) => items.Add(item);
        public void AddRange(IntelliPromptMemberListItem[] range) { if (range != null) items.AddRange(range); }
        public void Clear() => items.Clear();
        public void ResetAllowedCharacters() => AllowedCharacters = null;
        public IEnumerator<IntelliPromptMemberListItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        /// <summary>Shows the list at the caret; a chosen item is inserted there.</summary>
        public void Show()
        {
            int caret = editor.Caret.Offset;
            // Include a word already begun before the caret.
            string text = editor.Document.Text;
            int start = caret;
            while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_')) start--;
            Show(start, caret - start);
        }

        /// <summary>Shows the list; a chosen item replaces the range.</summary>
        public void Show(int offset, int length)
        {
            if (items.Count == 0) return;
            replaceStart = offset;
            EnsureListBox();
            listBox.BeginUpdate();
            listBox.Items.Clear();
            var sorted = new List<IntelliPromptMemberListItem>(items);
            sorted.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase));
            foreach (IntelliPromptMemberListItem i in sorted) listBox.Items.Add(i);
            listBox.EndUpdate();
            Point p = editor.GetPointAtOffset(offset);
            listBox.Location = new Point(Math.Max(0, Math.Min(p.X, editor.ClientSize.Width - listBox.Width)), p.Y);
            listBox.Visible = true;
            listBox.BringToFront();
            SelectPrefix(editor.Document.GetSubstring(offset, length));
        }

        /// <summary>Completes the word in the range at once when one item fits; otherwise shows the list.</summary>
        public void CompleteWord(int offset, int length)
        {
            string prefix = editor.Document.GetSubstring(offset, length);
            IntelliPromptMemberListItem only = null;
            int matches = 0;
            foreach (IntelliPromptMemberListItem i in items)
            {
                if (i.Text != null && i.Text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    matches++;
                    only = i;
                }
            }
            if (matches == 1)
                editor.ReplaceText(offset, length, only.Text);
            else
                Show(offset, length);
        }

        public void Hide()
        {
            if (listBox != null) listBox.Visible = false;
            descriptionTip.Hide(editor);
        }

        private void EnsureListBox()
        {
            if (listBox != null) return;
            listBox = new ListBox { Visible = false, Width = 260, Height = 160, IntegralHeight = false, TabStop = false };
            listBox.SelectedIndexChanged += (s, e) => ShowDescription();
            listBox.DoubleClick += (s, e) => Commit();
            editor.Controls.Add(listBox);
        }

        private void SelectPrefix(string prefix)
        {
            if (listBox.Items.Count == 0) return;
            int index = 0;
            if (!string.IsNullOrEmpty(prefix))
                for (int i = 0; i < listBox.Items.Count; i++)
                    if (((IntelliPromptMemberListItem)listBox.Items[i]).Text?.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        index = i;
                        break;
                    }
            listBox.SelectedIndex = index;
        }

        private void ShowDescription()
        {
            IntelliPromptMemberListItem item = SelectedItem;
            if (item == null) return;
            SyntaxEditor.SafeHook(() => editor.Document.Language.OnSyntaxEditorIntelliPromptMemberListItemDescriptionRequested(editor, EventArgs.Empty));
            if (!string.IsNullOrEmpty(item.Description))
                descriptionTip.Show(IntelliPrompt.StripMarkup(item.Description), editor, listBox.Right + 4, listBox.Top, 8000);
            else
                descriptionTip.Hide(editor);
        }

        /// <summary>Puts the selected item's text in place of the word typed so far.</summary>
        public void Commit()
        {
            IntelliPromptMemberListItem item = SelectedItem;
            Hide();
            if (item == null) return;
            int caret = editor.Caret.Offset;
            editor.ReplaceText(replaceStart, Math.Max(0, caret - replaceStart), item.Text);
            editor.Focus();
        }

        internal bool HandleKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up:
                    if (listBox.SelectedIndex > 0) listBox.SelectedIndex--;
                    return true;
                case Keys.Down:
                    if (listBox.SelectedIndex < listBox.Items.Count - 1) listBox.SelectedIndex++;
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    Commit();
                    return true;
                case Keys.Escape:
                    Hide();
                    return true;
            }
            return false;
        }

        internal void OnCharTyped(char ch)
        {
            if (char.IsLetterOrDigit(ch) || ch == '_' || (AllowedCharacters != null && AllowedCharacters.IndexOf(ch) >= 0))
            {
                int caret = editor.Caret.Offset + 1;
                SelectPrefix(editor.Document.GetSubstring(replaceStart, caret - replaceStart) + ch);
            }
            else Hide();
        }

        public void Dispose()
        {
            descriptionTip.Dispose();
            listBox?.Dispose();
        }
    }

    /// <summary>The call hint shown under a call's parameter list.</summary>
    public class IntelliPromptParameterInfo : IDisposable
    {
        private readonly SyntaxEditor editor;
        private Label label;
        private int selectedIndex;

        internal IntelliPromptParameterInfo(SyntaxEditor editor) { this.editor = editor; }

        public StringCollection Info { get; } = new StringCollection();
        public object Context { get; set; }
        public char CloseDelimiterCharacter { get; set; } = ')';
        public TextRange ValidTextRange { get; set; } = TextRange.Deleted;
        public int ParameterIndex { get; private set; }
        public int Offset { get; private set; }
        public bool Visible => label != null && label.Visible;
        public Rectangle Bounds => label != null ? label.Bounds : Rectangle.Empty;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                selectedIndex = value;
                if (Visible) Refresh();
            }
        }

        /// <summary>Works out which parameter the caret is in (top-level commas since the range start).</summary>
        public bool UpdateParameterIndex()
        {
            int index = 0;
            if (!ValidTextRange.IsDeleted)
            {
                string text = editor.Document.Text;
                int caret = Math.Min(editor.Caret.Offset, text.Length);
                int depth = 0;
                for (int i = Math.Max(0, ValidTextRange.FirstOffset); i < caret; i++)
                {
                    char c = text[i];
                    if (c == '(' || c == '[' || c == '{') depth++;
                    else if ((c == ')' || c == ']' || c == '}') && depth > 0) depth--;
                    else if (c == ',' && depth == 0) index++;
                }
            }
            bool changed = index != ParameterIndex;
            ParameterIndex = index;
            return changed;
        }

        public void Show(int offset)
        {
            Offset = offset;
            if (label == null)
            {
                label = new Label
                {
                    AutoSize = true, BorderStyle = BorderStyle.FixedSingle, BackColor = SystemColors.Info,
                    ForeColor = SystemColors.InfoText, Visible = false, Padding = new Padding(2),
                };
                editor.Controls.Add(label);
            }
            Refresh();
            label.Location = editor.GetPointAtOffset(offset);
            label.Visible = true;
            label.BringToFront();
        }

        private void Refresh()
        {
            if (label == null) return;
            string text = selectedIndex >= 0 && selectedIndex < Info.Count ? Info[selectedIndex] : string.Empty;
            label.Text = IntelliPrompt.StripMarkup(text);
        }

        public void Hide()
        {
            if (label != null) label.Visible = false;
        }

        /// <summary>Shows the current text at the location; true when the size changed.</summary>
        public bool MeasureAndResize(Point location)
        {
            if (label == null) return false;
            Size before = label.Size;
            Refresh();
            label.Location = location;
            return label.Size != before;
        }

        public void Dispose() => label?.Dispose();
    }

    /// <summary>A tip with information about the text at an offset.</summary>
    public class IntelliPromptQuickInfo : IDisposable
    {
        private readonly SyntaxEditor editor;
        private readonly ToolTip tip = new ToolTip();

        internal IntelliPromptQuickInfo(SyntaxEditor editor) { this.editor = editor; }

        public bool Visible { get; private set; }
        public string Text { get; private set; }

        public void Show(int offset, string markup)
        {
            Text = markup;
            Point p = editor.GetPointAtOffset(offset);
            tip.Show(IntelliPrompt.StripMarkup(markup), editor, p.X, p.Y, 8000);
            Visible = true;
        }

        public void Hide()
        {
            tip.Hide(editor);
            Visible = false;
        }

        public void Dispose() => tip.Dispose();
    }
}
