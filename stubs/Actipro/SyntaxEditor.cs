// Stand-in for the ActiproSoftware SyntaxEditor 4.x core library, written for this project from its
// callers (see stubs/Actipro/Actipro.csproj). Not the vendor's code.
// The editor control: a WinForms RichTextBox that shows and edits a Document, keeps the document's
// text in step with what is typed, colours tokens with the language's highlighting styles, and
// calls the language's hooks (key typed, mouse hover, IntelliPrompt).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(Position displayCaretDocumentPosition, int displayCaretCharacterColumn, int caretOffset)
        {
            DisplayCaretDocumentPosition = displayCaretDocumentPosition;
            DisplayCaretCharacterColumn = displayCaretCharacterColumn;
            CaretOffset = caretOffset;
        }

        /// <summary>Line and character of the caret, counted from 1.</summary>
        public Position DisplayCaretDocumentPosition { get; }
        /// <summary>Column of the caret (tabs count as one), counted from 1.</summary>
        public int DisplayCaretCharacterColumn { get; }
        public int CaretOffset { get; }
    }

    /// <summary>The caret of an editor, by document offset.</summary>
    public class Caret
    {
        private readonly SyntaxEditor editor;
        internal Caret(SyntaxEditor editor) { this.editor = editor; }

        public int Offset
        {
            get => editor.ControlToDocumentOffset(editor.SelectionStart);
            set
            {
                int o = editor.DocumentToControlOffset(Math.Max(0, Math.Min(value, editor.Document.Length)));
                editor.Select(o, 0);
                editor.ScrollToCaret();
            }
        }

        public Position DocumentPosition => editor.Document.OffsetToPosition(Offset);
    }

    /// <summary>The view of an editor (this stand-in has one).</summary>
    public class EditorView
    {
        private readonly SyntaxEditor editor;
        internal EditorView(SyntaxEditor editor) { this.editor = editor; }

        public SyntaxEditor SyntaxEditor => editor;

        /// <summary>The token just before the caret (the one at the caret at the document start).</summary>
        public IToken GetCurrentToken()
        {
            int offset = editor.Caret.Offset;
            TokenCollection tokens = editor.Document.Tokens;
            IToken t = tokens.GetTokenAtOffset(offset);
            if (t != null && offset > 0 && t.StartOffset == offset) t = tokens.GetTokenAtOffset(offset - 1);
            return t;
        }

        /// <summary>The language at the caret.</summary>
        public SyntaxLanguage GetCurrentLanguageForContext() => GetCurrentToken()?.Language ?? editor.Document.Language;

        public string SelectedText => editor.SelectedText;
        public TextRange Selection =>
            new TextRange(editor.ControlToDocumentOffset(editor.SelectionStart), editor.ControlToDocumentOffset(editor.SelectionStart + editor.SelectionLength));
    }

    [ToolboxItem(true)]
    public class SyntaxEditor : RichTextBox
    {
        private static ImageList reflectionImageList;
        private Document document;
        private int syncing;
        private bool uiUpdatePending;
        private bool controlDropsCR;
        private readonly ToolTip hoverTip = new ToolTip();

        public SyntaxEditor()
        {
            AcceptsTab = true;
            WordWrap = false;
            DetectUrls = false;
            HideSelection = false;
            ScrollBars = RichTextBoxScrollBars.Both;
            try { Font = new Font(FontFamily.GenericMonospace, 9.75f); } catch { }
            IntelliPrompt = new IntelliPrompt(this);
            Caret = new Caret(this);
            SelectedView = new EditorView(this);
            Document = new Document();
        }

        // Public surface -------------------------------------------------------------------------

        public event SyntaxLanguageEventHandler DocumentSyntaxLanguageLoaded;
        /// <summary>Raised when the caret or selection moves (hides RichTextBox.SelectionChanged).</summary>
        public new event SelectionEventHandler SelectionChanged;
        /// <summary>Raised on the UI thread after the document got new semantic parse data.</summary>
        public event EventHandler UserInterfaceUpdate;
        public event EventHandler DocumentTextChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntelliPrompt IntelliPrompt { get; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Caret Caret { get; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditorView SelectedView { get; }

        public bool BracketHighlightingVisible { get; set; }
        public bool LineNumberMarginVisible { get; set; }
        public bool HighlightingEnabled { get; set; } = true;

        /// <summary>Images for members, types and keywords (coloured squares in this stand-in).</summary>
        public static ImageList ReflectionImageList
        {
            get
            {
                if (reflectionImageList == null)
                {
                    var list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
                    try
                    {
                        Color[] colors = { Color.SteelBlue, Color.MediumPurple, Color.DarkOrange, Color.SeaGreen, Color.Goldenrod, Color.IndianRed };
                        for (int i = 0; i < 64; i++)
                        {
                            var bmp = new Bitmap(16, 16);
                            using (Graphics g = Graphics.FromImage(bmp))
                            using (var b = new SolidBrush(colors[(i / 6) % colors.Length]))
                            {
                                g.Clear(Color.Transparent);
                                g.FillRectangle(b, 3, 3, 10, 10);
                            }
                            list.Images.Add(bmp);
                        }
                    }
                    catch (Exception) { /* no GDI+: an empty list */ }
                    reflectionImageList = list;
                }
                return reflectionImageList;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document Document
        {
            get => document;
            set
            {
                if (value == null) value = new Document();
                if (document == value) return;
                if (document != null)
                {
                    document.TextChanged -= Document_TextChanged;
                    document.SyntaxLanguageLoaded -= Document_SyntaxLanguageLoaded;
                    document.SemanticParseDataChanged -= Document_SemanticParseDataChanged;
                }
                document = value;
                document.TextChanged += Document_TextChanged;
                document.SyntaxLanguageLoaded += Document_SyntaxLanguageLoaded;
                document.SemanticParseDataChanged += Document_SemanticParseDataChanged;
                PushTextToControl();
            }
        }

        // Text is not overridden: Mono's TextBoxBase reads Text while selecting, so the control's
        // own text is kept equal to the document's instead (typing goes to the document in
        // OnTextChanged; document changes are pushed to the control).

        // Offsets between the document and the control (the control may drop '\r' of "\r\n") ---

        internal int DocumentToControlOffset(int offset)
        {
            if (!controlDropsCR) return offset;
            string t = document.Text;
            int n = 0;
            for (int i = 0; i < offset && i < t.Length; i++)
                if (t[i] == '\r' && i + 1 < t.Length && t[i + 1] == '\n') n++;
            return offset - n;
        }

        internal int ControlToDocumentOffset(int offset)
        {
            if (!controlDropsCR) return offset;
            string t = document.Text;
            int doc = 0, ctl = 0;
            while (ctl < offset && doc < t.Length)
            {
                if (t[doc] == '\r' && doc + 1 < t.Length && t[doc + 1] == '\n') doc++;
                doc++;
                ctl++;
            }
            return doc;
        }

        internal Point GetPointAtOffset(int offset)
        {
            Point p = GetPositionFromCharIndex(DocumentToControlOffset(offset));
            return new Point(p.X, p.Y + Font.Height + 2);
        }

        // Document -> control -----------------------------------------------------------------------

        private void PushTextToControl()
        {
            syncing++;
            try
            {
                base.Text = document.Text;
                controlDropsCR = base.Text.Length != document.Text.Length;
                Highlight();
            }
            finally { syncing--; }
        }

        private void Document_TextChanged(object sender, EventArgs e)
        {
            if (syncing == 0)
            {
                if (InvokeRequired) BeginInvoke((MethodInvoker)PushTextToControl);
                else PushTextToControl();
            }
            DocumentTextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Document_SyntaxLanguageLoaded(object sender, SyntaxLanguageEventArgs e)
        {
            if (!InvokeRequired) { syncing++; try { Highlight(); } finally { syncing--; } }
            DocumentSyntaxLanguageLoaded?.Invoke(this, e);
        }

        private void Document_SemanticParseDataChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                try { BeginInvoke((MethodInvoker)RaiseUserInterfaceUpdate); } catch (InvalidOperationException) { uiUpdatePending = true; }
            }
            else uiUpdatePending = true;
        }

        private void RaiseUserInterfaceUpdate()
        {
            uiUpdatePending = false;
            OnUserInterfaceUpdate(EventArgs.Empty);
        }

        protected virtual void OnUserInterfaceUpdate(EventArgs e) => UserInterfaceUpdate?.Invoke(this, e);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (uiUpdatePending) BeginInvoke((MethodInvoker)RaiseUserInterfaceUpdate);
        }

        /// <summary>Colours the tokens that have a highlighting style of their own.</summary>
        private void Highlight()
        {
            if (!HighlightingEnabled || document == null || document.Length > 50000) return;
            try
            {
                int selStart = SelectionStart, selLength = SelectionLength;
                SelectAll();
                SelectionColor = ForeColor;
                SyntaxLanguage language = document.Language;
                HighlightingStyle defaultStyle = language.HighlightingStyles["DefaultStyle"];
                foreach (IToken token in document.Tokens)
                {
                    if (token.Length == 0) continue;
                    HighlightingStyle style = language.GetHighlightingStyle(token);
                    if (style == null || style == defaultStyle || style.ForeColor.IsEmpty) continue;
                    Select(DocumentToControlOffset(token.StartOffset), DocumentToControlOffset(token.EndOffset) - DocumentToControlOffset(token.StartOffset));
                    SelectionColor = style.ForeColor;
                }
                Select(selStart, selLength);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SyntaxEditor highlighting: " + ex.Message);
            }
        }

        // Control -> document -----------------------------------------------------------------------

        protected override void OnTextChanged(EventArgs e)
        {
            if (syncing == 0 && document != null)
            {
                syncing++;
                try
                {
                    controlDropsCR = false;
                    document.SetText(base.Text, false);
                }
                finally { syncing--; }
            }
            base.OnTextChanged(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing != 0 || document == null) return;
            int offset = Caret.Offset;
            Position p = document.OffsetToPosition(offset);
            SelectionChanged?.Invoke(this, new SelectionEventArgs(new Position(p.Line + 1, p.Character + 1), p.Character + 1, offset));

            IntelliPromptParameterInfo info = IntelliPrompt.ParameterInfo;
            if (info.Visible)
            {
                TextRange valid = info.ValidTextRange;
                if (!valid.IsDeleted && (offset < valid.FirstOffset || offset > valid.LastOffset)) info.Hide();
                else if (info.UpdateParameterIndex())
                    SafeHook(() => document.Language.OnSyntaxEditorIntelliPromptParameterInfoParameterIndexChanged(this, EventArgs.Empty));
            }
        }

        private bool IsInReadOnlySpan(int extraBack, int extraForward)
        {
            int start = Caret.Offset;
            int length = ControlToDocumentOffset(SelectionStart + SelectionLength) - start;
            if (length == 0 && (extraBack > 0 || extraForward > 0))
            {
                start -= extraBack;
                length = extraBack + extraForward;
            }
            return document.SpanIndicatorLayers.Count > 0 && document.SpanIndicatorLayers.IsReadOnly(start, length);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IntelliPrompt.MemberList.Visible && IntelliPrompt.MemberList.HandleKey(e.KeyCode))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                IntelliPrompt.ParameterInfo.Hide();
                IntelliPrompt.QuickInfo.Hide();
            }
            else if (e.Control && e.KeyCode == Keys.Space)
            {
                SyntaxLanguage language = SelectedView.GetCurrentLanguageForContext();
                if (e.Shift) SafeHook(() => language.ShowIntelliPromptParameterInfo(this));
                else SafeHook(() => { if (!language.IntelliPromptCompleteWord(this)) language.ShowIntelliPromptMemberList(this); });
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            else if ((e.KeyCode == Keys.Delete && IsInReadOnlySpan(0, 1)) || (e.KeyCode == Keys.Back && IsInReadOnlySpan(1, 0)))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && IsInReadOnlySpan(0, 0))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) && e.KeyChar != '\r' && e.KeyChar != '\t') return;
            char ch = e.KeyChar;
            if (IntelliPrompt.MemberList.Visible) IntelliPrompt.MemberList.OnCharTyped(ch);
            // The hook runs once the character is in the text and the caret is past it.
            MethodInvoker typed = () => SafeHook(() => document.Language.OnSyntaxEditorKeyTyped(this, new KeyTypedEventArgs(ch)));
            if (IsHandleCreated) BeginInvoke(typed);
            else typed();
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            try
            {
                Point p = PointToClient(Cursor.Position);
                int offset = ControlToDocumentOffset(GetCharIndexFromPosition(p));
                IToken token = document.Tokens.GetTokenAtOffset(offset);
                var args = new EditorViewMouseEventArgs(new HitTestResult(offset, token));
                document.Language.OnSyntaxEditorViewMouseHover(this, args);
                if (!string.IsNullOrEmpty(args.ToolTipText))
                    hoverTip.Show(IntelliPrompt.StripMarkup(args.ToolTipText), this, p.X, p.Y + Font.Height + 4, 5000);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("SyntaxEditor hover: " + ex.Message);
            }
        }

        /// <summary>Raises a trigger (the language's OnSyntaxEditorTriggerActivated) by key.</summary>
        public void ActivateTrigger(string key) =>
            SafeHook(() => document.Language.OnSyntaxEditorTriggerActivated(this, new TriggerEventArgs(new Trigger(key))));

        /// <summary>Replaces a document range with text, as if typed.</summary>
        public void ReplaceText(int offset, int length, string text)
        {
            int start = DocumentToControlOffset(offset);
            int end = DocumentToControlOffset(offset + length);
            Select(start, end - start);
            SelectedText = text ?? string.Empty;
        }

        internal static void SafeHook(Action action)
        {
            try { action(); }
            catch (Exception ex) { System.Diagnostics.Trace.WriteLine("SyntaxEditor language hook: " + ex); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hoverTip.Dispose();
                IntelliPrompt.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
