/*
 * Hosts three stacked editors (a plain memo, an HTML editor and a rich-text editor) and shows only
 * the one chosen by ActiveEditor. _HTMLText carries content between switches. Leaving an editor
 * saves its current content there, and SetActiveControl loads that content and the stored
 * read-only state into the editor being shown. HTMLText, ReadOnly and ResetText act on the active
 * editor; when none is active they only change stored values. In text mode, content passes through
 * the HTML editor, and the plain text it yields is what the memo shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ElleNex.Controls;
namespace ElleNex.Controls
{
    public class BText : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds the last content given to the setter or saved on leaving an editor, and a newly
        /// shown editor is loaded from it. Typing in the active editor does not update it.
        /// </summary>
        string _HTMLText = "";

        /// <summary>
        /// None (-1) is the starting state, in which no editor is shown and content is only stored.
        /// </summary>
        public enum EditorTypes
        {
            None = -1,
            Text = 0,
            HTML = 1,
            RTF = 2
        }

        /// <summary>
        /// Assigning this public field directly skips the save, hide and show steps that
        /// ActiveEditor performs, so visibility and content stay as they were.
        /// </summary>
        public EditorTypes _activeEditor = EditorTypes.None;

        private System.ComponentModel.IContainer components = null;
        public BHtml.BHtmlEditor bHtmlEditor1;
        public BRTFEditor brtfEditor1;
        public DevExpress.XtraEditors.MemoEdit txtEditor;

        public BText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads from the active editor rather than from _HTMLText, so it reflects edits. It
        /// returns memo text in Text mode, HTML markup in HTML mode and RTF markup in RTF mode, and
        /// "" when no editor is active.
        /// </summary>
        public string HTMLText
        {
            get
            {
                string t = "";
                switch (_activeEditor)
                {
                    case EditorTypes.Text:
                        t = txtEditor.Text;
                        break;
                    case EditorTypes.HTML:
                        t = bHtmlEditor1.Html;
                        break;
                    case EditorTypes.RTF:
                        t = brtfEditor1.richEditControl.RtfText;
                        break;
                    default:
                        break;

                }
                return t;
            }
            set
            {
                _HTMLText = value;
                // Example: with ActiveEditor at None, setting "<p>x</p>" only stores the string;
                // it reaches an editor once ActiveEditor is set.
                SetHTML(_HTMLText);
            }
        }


        bool _fReadOnly;

        /// <summary>
        /// Stored so it survives editor switches; SetActiveControl reapplies it to each editor it
        /// shows.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _fReadOnly;
            }
            set
            {
                _fReadOnly = value;

                SetReadOnly(_fReadOnly);
            }
        }

        /// <summary>
        /// Clearing the stored content stops a later switch from bringing old text back. Only the
        /// active editor is emptied; hidden editors keep whatever they last held.
        /// </summary>
        public void ResetText()
        {
            _HTMLText = "";

            switch (_activeEditor)
            {
                case EditorTypes.Text:
                    txtEditor.Text = "";
                    break;
                case EditorTypes.HTML:
                    this.bHtmlEditor1.Html = "";
                    break;
                case EditorTypes.RTF:
                    this.brtfEditor1.richEditControl.ResetText();
                    break;
                default:
                    break;

            }

        }

        public EditorTypes ActiveEditor
        {
            get
            {
                return _activeEditor;
            }
            set
            {
                // Keeps the text of the editor being left, hides it, then shows the new one,
                // which gets the stored read-only state and text applied; setting the same value
                // again does nothing.
                if (_activeEditor != value)
                {
                    // Saving through HTMLText captures edits made in the editor being left.
                    // Example: after typing in the memo and switching to HTML, the memo text is
                    // loaded as the HTML editor's Html.
                    if (_activeEditor != EditorTypes.None)
                        _HTMLText = HTMLText;
                    SetActiveControl(_activeEditor, false);

                    _activeEditor = value;

                    SetActiveControl(_activeEditor, true);
                }
            }
        }

        /// <summary>
        /// Looks for an opening html tag in upper or lower case. A string longer than 1000
        /// characters is checked only in its first 1000 characters, lowercased. Example: a
        /// 5000-character string whose "&lt;html" starts at index 2000 gives false. A null argument
        /// throws NullReferenceException, which is rethrown.
        /// </summary>
        bool IsHTML(string htmlText)
        {
            bool bIsOfType = false;

            try
            {
                if (htmlText.Length > 1000)
                {
                    string shortRText = htmlText.Substring(0, 1000).ToLower();

                    bIsOfType = shortRText.Contains(@"<HTML") || shortRText.Contains("<html");

                }
                else
                {
                    bIsOfType = htmlText.Contains("<HTML") || htmlText.Contains("<html");
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return bIsOfType;

        }

        /// <summary>
        /// Shows or hides the editor for eType, and pushes the stored read-only state and text only
        /// when showing. Both of those act on _activeEditor, so the caller must set _activeEditor
        /// to eType first, as ActiveEditor does.
        /// </summary>
        void SetActiveControl(EditorTypes eType, bool bShow)
        {
            EditorTypes eT = eType;

            switch (eT)
            {
                case EditorTypes.Text:

                    txtEditor.Visible = bShow;
                    break;

                case EditorTypes.HTML:
                    bHtmlEditor1.Visible = bShow;

                    break;

                case EditorTypes.RTF:
                    brtfEditor1.Visible = bShow;

                    break;

                default:
                    break;
            }

            if (bShow)
            {
                SetReadOnly(_fReadOnly);
                SetHTML(_HTMLText);
            }
        }

        /// <summary>
        /// Text mode loads the string into the HTML editor and copies that editor's Text into the
        /// memo, so markup becomes its text content and the HTML editor keeps the string. RTF mode
        /// passes the string on as RTF.
        /// </summary>
        private void SetHTML(string HTMLText)
        {
            switch (_activeEditor)
            {
                case EditorTypes.Text:
                    this.bHtmlEditor1.Html = HTMLText;
                    txtEditor.Text = this.bHtmlEditor1.Text;
                    break;

                case EditorTypes.HTML:

                    this.bHtmlEditor1.Html = HTMLText;
                    break;

                case EditorTypes.RTF:

                    this.brtfEditor1.richEditControl.RtfText = HTMLText;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// In HTML mode the toolbar is hidden whenever the editor is read-only. In RTF mode the
        /// "ToolbarItem" button is shown exactly when the editor is editable. There is no case for
        /// None, so the value is only stored.
        /// </summary>
        private void SetReadOnly(bool RO)
        {
            switch (_activeEditor)
            {
                case EditorTypes.Text:

                    this.txtEditor.Properties.ReadOnly = RO;
                    break;

                case EditorTypes.HTML:
                    this.bHtmlEditor1.EnableReadOnly = RO;
                    this.bHtmlEditor1.EnableToolbar = !RO;
                    break;

                case EditorTypes.RTF:
                    this.brtfEditor1.richEditControl.ReadOnly = RO;
                    if (RO)
                        this.brtfEditor1.ToolbarButtonVisible("ToolbarItem", false);
                    else
                        this.brtfEditor1.ToolbarButtonVisible("ToolbarItem", true);
                    break;
            }

        }

        /// <summary>
        /// Docks all three editors to fill the control and hides all but the one ActiveEditor has
        /// already chosen, if any.
        /// </summary>
        private void svp_Load(object sender, EventArgs e)
        {
            txtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            bHtmlEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            brtfEditor1.Dock = System.Windows.Forms.DockStyle.Fill;

            bHtmlEditor1.Visible = _activeEditor == EditorTypes.HTML;
            brtfEditor1.Visible = _activeEditor == EditorTypes.RTF;
            txtEditor.Visible = _activeEditor == EditorTypes.Text;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates all three editors hidden at design-time positions; svp_Load later docks them to
        /// fill the control and sets visibility from ActiveEditor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEditor = new DevExpress.XtraEditors.MemoEdit();
            this.bHtmlEditor1 = new BHtml.BHtmlEditor();
            this.brtfEditor1 = new BRTFEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEditor
            // 
            this.txtEditor.Location = new System.Drawing.Point(346, 34);
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.Size = new System.Drawing.Size(270, 161);
            this.txtEditor.TabIndex = 2;
            this.txtEditor.Visible = false;
            // 
            // bHtmlEditor1
            // 
            this.bHtmlEditor1.ValueSource = new BDataManager.BValueSource();
            this.bHtmlEditor1.Html = null;
            this.bHtmlEditor1.Location = new System.Drawing.Point(18, 34);
            this.bHtmlEditor1.Name = "bHtmlEditor1";
            this.bHtmlEditor1.Size = new System.Drawing.Size(322, 353);
            this.bHtmlEditor1.TabIndex = 0;
            this.bHtmlEditor1.Visible = false;
            // 
            // brtfEditor1
            // 
            this.brtfEditor1.UseToolbar = true;
            this.brtfEditor1.richEditControl.ReadOnly = false;
            this.brtfEditor1.Location = new System.Drawing.Point(346, 201);
            this.brtfEditor1.Name = "brtfEditor1";
            this.brtfEditor1.Size = new System.Drawing.Size(270, 186);
            this.brtfEditor1.TabIndex = 1;
            this.brtfEditor1.Toolbars = BRTFEditor.ToolbarTypes.None;
            this.brtfEditor1.UseToolbar = false;
            this.brtfEditor1.Visible = false;
            // 
            // BText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtEditor);
            this.Controls.Add(this.brtfEditor1);
            this.Controls.Add(this.bHtmlEditor1);
            this.Name = "BText";
            this.Size = new System.Drawing.Size(628, 520);
            this.Load += new System.EventHandler(this.svp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
