/*
 * Runs a dialog with a C# syntax editor in which a formula method is edited inside a generated
 * namespace, alongside an outline tree, an error grid and a status bar. Callers set the public
 * properties (namespace, resolver, parameter mask, panel flags) before showing the form, because
 * frmEditor_Load reads them to fill the editor and set up the panels. Each editor interface update
 * refills the outline tree, and on the first load the tree selects the method name stored in the
 * ini file. Saving runs UpdateContent, which finds the method at the caret and checks its
 * signature, compiles the namespace, requires a public action definition with the same name, and
 * records that name in the ini file. The form closes with OK only after that succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Ast;
using ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom;
using ActiproSoftware.SyntaxEditor.Addons.CSharp;
using DevExpress.XtraBars;
using System.Reflection;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using ZalriLor;
using BSource;
using ElleNex;

namespace LantaRio
{
    public partial class frmFormulaEditor : XtraForm
    {
        #region " Private "

        /// <summary>
        /// Set by editor_DocumentSyntaxLanguageLoaded; frmEditor_Load clears it before assigning
        /// the language and then waits until it turns true.
        /// </summary>
        private bool _blnSyntaxLanguageLoaded;
        /// <summary>
        /// True only when the ini file holds a name at load; editor_UserInterfaceUpdate clears it
        /// after it has selected that formula once.
        /// </summary>
        private bool _blnFirstLoad;
        private string _strFormulaName = "GetResult";
        /// <summary>
        /// Compared case-insensitively with the text between the parentheses of the chosen method
        /// node; left empty, only a parameterless method such as "GetResult()" is accepted.
        /// </summary>
        private string _strReturnMethodParametersMask = string.Empty;

        /// <summary>
        /// Read in frmEditor_Load: when true, the tab header of tcData is shown.
        /// </summary>
        private bool _blnExplorerPanelVisible;
        private bool _blnErrorsPanelVisible;
        private Type _formulaReturnType;
        /// <summary>
        /// Read in frmEditor_Load to show or hide the type/member drop-down above the editor.
        /// </summary>
        private bool _blnTypeMembersVisible;
        /// <summary>
        /// When not null or empty, frmEditor_Load loads the editor from this file instead of from
        /// Namespace.Text.
        /// </summary>
        private string _strDocumentFile;
        /// <summary>
        /// A caller can supply a language instance; frmEditor_Load creates a new one only when none
        /// was set.
        /// </summary>
        private CSharpSyntaxLanguage _lngCSharp;
        /// <summary>
        /// Given to the document as LanguageData, to the settings form, and to GetGlobalReferences
        /// each time the namespace is compiled.
        /// </summary>
        private ProjectResolver _projectResolver;
        /// <summary>
        /// Holds the source that is edited, compiled and checked for action definitions and
        /// read-only areas.
        /// </summary>
        private CodeNamespace _namespace;
        private object _objActiveObject;

        #endregion

        #region " Constructor "

        public frmFormulaEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region " Public Properties "

        public string ReturnMethodParametersMask
        {
            get { return _strReturnMethodParametersMask; }
            set { _strReturnMethodParametersMask = value; }
        }

        public Object ActiveObject
        {
            get { return _objActiveObject; }
            set { _objActiveObject = value; }
        }

        /// <summary>
        /// The getter creates an empty CodeNamespace on first read, so a read never returns null;
        /// the setter can still store null.
        /// </summary>
        public CodeNamespace Namespace
        {
            get
            {
                if (_namespace == null)
                    _namespace = new CodeNamespace();

                return _namespace;
            }
            set { _namespace = value; }
        }

        /// <summary>
        /// Write-only; it must be set before the form loads, since frmEditor_Load hands it to the
        /// document.
        /// </summary>
        public ProjectResolver ProjectResolver
        {
            set { _projectResolver = value; }
        }

        public CSharpSyntaxLanguage LanguageCSharp
        {
            get
            {
                return _lngCSharp;
            }
            set
            {
                _lngCSharp = value;
            }
        }

        public string FormulaName
        {
            get { return _strFormulaName; }
            set { _strFormulaName = value; }
        }

        /// <summary>
        /// Path read by frmEditor_Load; an empty value selects the namespace text instead.
        /// </summary>
        public string DocumentFile
        {
            get
            {
                return _strDocumentFile;
            }

            set
            {
                _strDocumentFile = value;
            }
        }

        public bool TypeMembersVisible
        {
            get
            {
                return _blnTypeMembersVisible;
            }

            set
            {
                _blnTypeMembersVisible = value;
            }
        }

        public bool ErrorsPanelVisible
        {
            get
            {
                return _blnErrorsPanelVisible;
            }

            set
            {
                _blnErrorsPanelVisible = value;
            }
        }

        public bool ExplorerPanelVisible
        {
            get
            {
                return _blnExplorerPanelVisible;
            }

            set
            {
                _blnExplorerPanelVisible = value;
            }
        }

        public Type FormulaReturnType
        {
            get
            {
                return _formulaReturnType;
            }

            set
            {
                _formulaReturnType = value;
            }
        }
        #endregion

        #region " Public Methods "

        /// <summary>
        /// Returns the editor text, or an empty string if reading it throws.
        /// </summary>
        public string GetFormulaContent()
        {
            string retVal = "";
            try
            {
                retVal = editor.Text;
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Creates the seven-column error table on the first call, with names matching the
        /// FieldName of each grid column, and binds it; later calls reuse the bound table and clear
        /// its rows. UpdateContent adds rows as positional arrays, so the column order here must
        /// match that array. Returns null if an exception is reported.
        /// </summary>
        public DataTable SetErrorsDataSource()
        {
            DataTable dtbRetVal = null;
            try
            {
                if (grdErrors.DataSource == null)
                {
                    dtbRetVal = new DataTable("Errors");
                    dtbRetVal.Columns.Add(FieldNames.ImageIndex, typeof(int));
                    dtbRetVal.Columns.Add("Row", typeof(int));
                    dtbRetVal.Columns.Add(FieldNames.Description, typeof(string));
                    dtbRetVal.Columns.Add("Line", typeof(int));
                    dtbRetVal.Columns.Add("Column", typeof(int));
                    dtbRetVal.Columns.Add("File", typeof(string));
                    dtbRetVal.Columns.Add("Project", typeof(string));
                    grdErrors.DataSource = dtbRetVal;
                }
                else
                {
                    dtbRetVal = (DataTable)grdErrors.DataSource;
                    dtbRetVal.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return dtbRetVal;
        }

        /// <summary>
        /// Validates and stores the edit; returns true only when a method node is found, its
        /// parameters match the mask, compilation has no errors and a public action definition with
        /// the method's name exists. Every thrown exception is reported as a warning and yields
        /// false.
        /// </summary>
        public bool UpdateContent()
        {
            bool blnRetVal = false;
            try
            {
                IToken currentToken;
                TreeNode tvwCurrentNode;
                DataTable dtbErrors;
                IAstNode node;
                bool blnMajorError;
                string strFormulaFilename;

                // The caret token's start offset is what locates the enclosing outline node when
                // the tree does not have focus.
                currentToken = editor.Document.Tokens.GetTokenAtOffset(editor.Caret.Offset);
                tvwCurrentNode = null;

                if (trvDocument.Focused)
                {
                    // In this branch the flag only records whether the selected tree node is a
                    // MethodDeclaration; any other node is discarded, so the null check below
                    // throws.
                    blnMajorError = false;
                    // If the document outline view has the focus, simply get the
                    // selected node and ensure it is a method node
                    tvwCurrentNode = trvDocument.SelectedNode;
                    if (tvwCurrentNode != null)
                    {
                        node = tvwCurrentNode.Tag as IAstNode;
                        if (node != null)
                        {
                            if (node is MethodDeclaration)
                            {
                                blnMajorError = true;
                            }
                        }
                    }
                    if (!blnMajorError) tvwCurrentNode = null;
                }
                else
                {
                    // Otherwise, we have to locate the node based on the current cursor
                    tvwCurrentNode = FindNodeByKey(trvDocument.Nodes, currentToken.StartOffset, true);
                }

                // The thrown message asks the user to define only the class; the catch below
                // reports it and the method returns false.
                if (tvwCurrentNode == null)
                {
                    throw (new Exception("No se puede obtener la definición del método que contiene la fórmula. Verifique su implementación. Es posible que se esté definiendo una clase o una jerarquía de clases. En este caso, por favor implemente sólo la clase."));
                }

                strFormulaFilename = "";
                // Worked example: node text "GetResult(int a)" gives lP = 9 and a parameter text
                // of length 16 - 9 - 2 = 5, "int a"; with a matching mask the name becomes
                // "GetResult".
                string strMethodName = tvwCurrentNode.Text;
                if (strMethodName.EndsWith(")"))
                {
                    string method_Params;
                    Int32 lP = strMethodName.IndexOf('(');
                    method_Params = strMethodName.Substring(lP + 1, strMethodName.Length - lP - 2);
                    if (string.Compare(method_Params, _strReturnMethodParametersMask, true) != 0)
                    {
                        throw (new Exception(string.Format("Signatura de método no soportada. Por favor emplea un método con la siguiente signatura \r\n\r\n{0}", _strReturnMethodParametersMask)));
                    }
                    strMethodName = strMethodName.Substring(0, lP);
                }
                // This name is both the action definition searched for below and the value written
                // to the ini file.
                strFormulaFilename = strMethodName;

                if (_namespace != null)
                {
                    // The current editor text is copied into the namespace first, so references,
                    // beautifying and compiling all work on what the user typed.
                    _namespace.Text = editor.Document.Text;
                    _namespace.SynchronizeReferences(frmProjectSettings.GetGlobalReferences(_projectResolver));
                    CodeNamespace.Beautify(ref _namespace);

                    System.Reflection.Assembly asmNew;
                    asmNew = _namespace.Compile("", "");
                    // Any compiler error fills the error grid (with the warnings), shows the errors
                    // panel and stops the save by returning false. Nothing is written to the ini
                    // file in that case; warnings alone do not stop it.
                    if (Namespace.CompilerErrors != null)
                    {
                        if (Namespace.CompilerErrors.HasErrors)
                        {
                            dtbErrors = SetErrorsDataSource();
                            for (int i = 0; i < Namespace.CompilerErrors.Count; i++)
                            {
                                // Row values in table order: no image, a 1-based row number, the
                                // error text, line, column, and empty file and project fields.
                                dtbErrors.Rows.Add(new object[] { 
                                null, 
                                i + 1,
                                Namespace.CompilerErrors[i].ErrorText,
                                Namespace.CompilerErrors[i].Line,
                                Namespace.CompilerErrors[i].Column,
                                "",
                                ""
                                }); ;
                            }
                            // The errors panel is shown so the list is visible even when the
                            // loaded layout had it hidden.
                            dpErrors.Show();

                            return false;
                        }
                    }
                }

                // Only the first area of type ActionDefinition with the method's name is looked
                // at; the loop stops there, and the name counts only if that area is public.
                bool actionDefFound = false;
                foreach (var item in _namespace.ItemAreas)
                {
                    if (item.Type == CodeAreaTypes.ActionDefinition)
                    {
                        if (item.Name == strFormulaFilename)
                        {
                            if (_namespace.IsItemAreaPublic(item))
                            {
                                actionDefFound = true;
                            }
                            break;
                        }
                    }
                }

                // Without a matching public action definition the user gets a warning and the save
                // stops with false.
                if (!actionDefFound)
                {
                    MessageBox.Show(string.Format("Para evitar conflictos, por favor utilice un nombre de acción diferente a: \r\n\r\n{0}", strFormulaFilename), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // When read-only areas exist, the first one is shifted by the index of the first
                // "{" in the text with CRLF turned into LF; e.g. "namespace X\r\n{" becomes
                // "namespace X\n{", giving 12.
                Int32 startOfSource;
                if (_namespace.ReadOnlyAreas.Count > 0)
                {
                    string strText = editor.Document.Text.Replace("\r\n", "\n");
                    startOfSource = strText.IndexOf("{");
                    if (startOfSource > -1)
                    {
                        _namespace.ReadOnlyAreas[0].ShiftStart(startOfSource);
                    }
                }

                // The stored name is what frmEditor_Load and editor_UserInterfaceUpdate read back
                // to select this method next time.
                Functions.WriteIni(this, strFormulaFilename);

                blnRetVal = true;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return blnRetVal;
        }

        /// <summary>
        /// Splits a formula into header, body and footer, so only the body is the document's
        /// editable text. Example: "A{    B    }" gives header "A{    ", body "B" and footer "
        /// }". Only runs of four spaces directly after the first "{" or directly before the last
        /// "}" move; a newline in between stops the move. A null formula throws, the exception is
        /// swallowed, and the editor stays unchanged.
        /// </summary>
        public void SetFormula(string formula)
        {
            try
            {
                Int32 indexOfIdentHeader = formula.IndexOf("{");
                string strHeaderText = "";
                string strFooterText = "";
                string strTextAfterHeader = formula;
                if (indexOfIdentHeader > -1)
                {
                    // has header
                    strHeaderText = strTextAfterHeader.Substring(0, indexOfIdentHeader + 1);
                    strTextAfterHeader = strTextAfterHeader.Substring(indexOfIdentHeader + 1, strTextAfterHeader.Length - indexOfIdentHeader - 1);
                    while (strTextAfterHeader.StartsWith("    "))
                    {
                        strHeaderText += "    ";
                        strTextAfterHeader = strTextAfterHeader.Substring(4, strTextAfterHeader.Length - 4);
                    }
                }

                Int32 indexOfLastLineFeedChar = strTextAfterHeader.LastIndexOf("}");
                if (indexOfLastLineFeedChar > -1)
                {
                    // has footer
                    strFooterText = strTextAfterHeader.Substring(indexOfLastLineFeedChar, strTextAfterHeader.Length - indexOfLastLineFeedChar);
                    strTextAfterHeader = strTextAfterHeader.Substring(0, indexOfLastLineFeedChar);
                    while (strTextAfterHeader.EndsWith("    "))
                    {
                        strFooterText = "    " + strFooterText;
                        strTextAfterHeader = strTextAfterHeader.Substring(0, strTextAfterHeader.Length - 4);
                    }
                }

                editor.Document.HeaderText = strHeaderText;
                editor.Document.FooterText = strFooterText;
                editor.Document.Text = strTextAfterHeader;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Set-up order matters: layout, parsing flags, language, document text, read-only spans,
        /// resolver, then a reparse, so the outline and IntelliPrompt work on the final text.
        /// </summary>
        private void frmEditor_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the dock layout from a file named after the form;
                // frmFormulaEditor_FormClosing writes the same file.
                docManager.LoadDocLayout(ZalriLor.Functions.GetFullLayOutFileName(this.Name));

                cboTypeMembers.SyntaxEditor = editor;
                cboTypeMembers.Visible = _blnTypeMembersVisible;
                // Shake down the layout

                this.Height++;
                // Growing and shrinking the height by one pixel forces a layout pass on the docked
                // controls.
                this.Height--;

                // Initialize the tree
                
                trvDocument.ImageList = (ImageList)SyntaxEditor.ReflectionImageList;

                // Enable parsing and outlining
                editor.Document.SemanticParsingEnabled = true;
                // Parsing is enabled before the language is assigned, so semantic parse data
                // exists for the outline tree and the member drop-down.
                editor.Document.LexicalParsingEnabled = true;
                editor.Document.Outlining.Mode = OutliningMode.Automatic;

                // Create a handler to load the C# language 
                if (_lngCSharp == null)
                    _lngCSharp = new CSharpSyntaxLanguage();

                // The flag is cleared before the assignment so the wait loop below ends only on
                // the loaded event for this language.
                this._blnSyntaxLanguageLoaded = false;
                editor.Document.Language = _lngCSharp;
                while (!this._blnSyntaxLanguageLoaded)
                {
                    ZalriLor.Functions.Yield(0);
                }

                // IfNull maps a null path to "", so a null and an empty path both take the
                // namespace branch.
                if (ZalriLor.Functions.IfNull(_strDocumentFile, "") != "")
                {
                    // Header and footer are cleared so text from an earlier SetFormula does not
                    // wrap the loaded file.
                    editor.Document.HeaderText = null;
                    editor.Document.FooterText = null;
                    editor.Document.Text = "";
                    editor.Document.LoadFile(_strDocumentFile);
                }
                else
                {
                    // Load the text from the namespace
                    editor.Document.HeaderText = null;
                    editor.Document.FooterText = null;

                    editor.Document.Text = Namespace.Text;

                    // Each read-only area's Start..End range gets a ReadOnlySpanIndicator on the
                    // "RangeCustom" layer, which is created only if the document does not have it
                    // yet.
                    if (Namespace.ReadOnlyAreas.Count > 0)
                    {
                        SpanIndicatorLayer readOnlyLayer = editor.Document.SpanIndicatorLayers["RangeCustom"];
                        if (readOnlyLayer == null)
                        {
                            readOnlyLayer = new SpanIndicatorLayer("RangeCustom", 0);
                            editor.Document.SpanIndicatorLayers.Add(readOnlyLayer);
                        }
                        foreach (CodeArea area in Namespace.ReadOnlyAreas)
                        {
                            readOnlyLayer.Add(new ReadOnlySpanIndicator(), new TextRange(area.Start, area.End));
                        }
                    }

                }

                // The resolver reaches the C# language through the document's LanguageData.
                editor.Document.LanguageData = _projectResolver;

                // Re-parse the document
                editor.Document.Reparse();

                // The outline tree is still empty at this point, so selecting the stored formula
                // is left to editor_UserInterfaceUpdate through this flag.
                if (!string.IsNullOrEmpty(Functions.ReadIni(this)))
                {
                    _blnFirstLoad = true;
                }

                if (_blnExplorerPanelVisible)
                {
                    tcData.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                }

                this.Refresh();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks up the tree node whose text is name + "()", so "GetResult" matches the node
        /// "GetResult()" only; a method with parameters is not found. The caret then moves to that
        /// node's navigation offset.
        /// </summary>
        public void SelectFormula(string name)
        {
            TreeNode savedNode = FindNode(trvDocument.Nodes, name + "()");
            if (savedNode != null)
            {
                IAstNode node = (IAstNode)savedNode.Tag;
                editor.Caret.Offset = node.NavigationOffset;
                editor.Focus();
            }
        }

        /// <summary>
        /// Depth-first search for the first node whose IAstNode Key equals key; a node without an
        /// IAstNode tag is skipped along with all its children. A match stops the loop at the next
        /// iteration, and any exception is reported and gives null.
        /// </summary>
        private TreeNode FindNodeByKey(TreeNodeCollection nodes, string key)
        {
            TreeNode foundNode = null;

            try
            {
                foreach (TreeNode node in nodes)
                {
                    if (foundNode != null) break;

                    if (node.Tag != null)
                    {
                        if (node.Tag is IAstNode)
                        {
                            if (((IAstNode)node.Tag).Key == key)
                            {
                                // Found it!
                                foundNode = node;
                            }
                            else
                            {
                                // This node is not it, so search its child nodes
                                if (foundNode == null)
                                {
                                    if (node.Nodes != null)
                                    {
                                        foundNode = FindNodeByKey(node.Nodes, key);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return foundNode;
        }

        /// <summary>
        /// Depth-first, in tree order, it returns the first node whose Text equals name exactly;
        /// unlike FindNodeByKey it descends into every node, whatever its tag.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, string name)
        {
            TreeNode foundNode = null;

            try
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Text == name)
                    {
                        // Found it!
                        foundNode = node;
                        break;
                    }
                    else
                    {
                        if (node.Nodes != null)
                        {
                            foundNode = FindNode(node.Nodes, name);
                            if (foundNode != null) break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }

            return foundNode;
        }

        /// <summary>
        /// The tree is refilled only when the semantic parse data is a compilation unit; otherwise,
        /// or on any exception, the tree keeps its previous nodes.
        /// </summary>
        public void UpdateDocumentOutline()
        {
            try
            {
                if (editor.Document.SemanticParseData is ICompilationUnit)
                {
                    ICompilationUnit compilationUnit = (ICompilationUnit)editor.Document.SemanticParseData;
                    ElleNex.Extensions.FillCompilationNodes(DocumentFileInformation.GetByGuid(editor.Document.Guid, trvDocument), compilationUnit);
                }
            }
            catch (Exception)
            {
            }
        }
        
        #endregion

        # region " Public Events "

        /// <summary>
        /// Expands the selected node and moves the caret to its declaration; a node whose tag is
        /// not an IAstNode ends in the empty catch and the caret stays put.
        /// </summary>
        private void trvDocument_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (trvDocument.SelectedNode != null)
                {
                    trvDocument.SelectedNode.Expand();

                    IAstNode node = (IAstNode)trvDocument.SelectedNode.Tag;
                    editor.Caret.Offset = node.NavigationOffset;
                    editor.Focus();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void editor_DocumentSyntaxLanguageLoaded(object sender, SyntaxLanguageEventArgs e)
        {
            // Ends the wait loop in frmEditor_Load.
            this._blnSyntaxLanguageLoaded = true;
        }

        /// <summary>
        /// The outline is refilled on every interface update; the stored formula is selected only
        /// once, the first time the tree has nodes and _blnFirstLoad is set.
        /// </summary>
        private void editor_UserInterfaceUpdate(object sender, System.EventArgs e)
        {
            UpdateDocumentOutline();
            if (trvDocument.Nodes != null)
            {
                if (trvDocument.Nodes.Count > 0 && _blnFirstLoad)
                {
                    _blnFirstLoad = false;
                    // Find the last selected node
                    string strName = Functions.ReadIni(this);
                    this.SelectFormula(strName);
                }
            }
        }

        /// <summary>
        /// Fills the status bar from the caret position and token, then keeps the member drop-down
        /// and the outline tree in step with the caret. Any exception leaves the later captions and
        /// the tree selection as they were.
        /// </summary>
        private void editor_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                // Update position information
                bsiPosition.Caption = "Línea " +
                    e.DisplayCaretDocumentPosition.Line +
                    ", Col " + e.DisplayCaretCharacterColumn +
                    " (Caracter " + e.DisplayCaretDocumentPosition.Character + ")";

                // Update the language and token information on the status bar
                IToken currentToken = editor.Document.Tokens.GetTokenAtOffset(editor.Caret.Offset);
                // Tokens without their own language fall back to the document's language key.
                bsiLanguage.Caption = currentToken.Language == null
                    ? editor.Document.Language.Key
                    : currentToken.Language.Key;

                // A token without a lexical state object shows its numeric state ID instead.
                bsiState.Caption = currentToken.LexicalState != null
                    ? currentToken.LexicalState.Key
                    : "State Id: " + currentToken.LexicalStateID;

                // " START" is appended only when the caret sits exactly at the token's first
                // character.
                bsiToken.Caption = currentToken.Key +
                    ((editor.Caret.Offset == currentToken.StartOffset)
                        ? " START"
                        : string.Empty);

                // The hierarchy caption marks the opening and closing tokens of a container, and
                // the document end, alongside the nesting depth.
                if (currentToken.HasFlag(LexicalParseFlags.OpenContainerBegin))
                {
                    bsiHierarchy.Caption = currentToken.NestingDepth + " (begin)";
                }
                else if (currentToken.HasFlag(LexicalParseFlags.CloseContainerBegin))
                {
                    bsiHierarchy.Caption = "(end) " + currentToken.NestingDepth;
                }
                else if (currentToken.IsDocumentEnd)
                {
                    bsiHierarchy.Caption = "(0) " + currentToken.NestingDepth;
                }
                else
                {
                    bsiHierarchy.Caption = currentToken.NestingDepth.ToString();
                }

                // If the parse data is some other type, this cast throws and the tree selection
                // below is skipped.
                CompilationUnit unit = (CompilationUnit)editor.Document.SemanticParseData;
                cboTypeMembers.UpdateSelection(unit, editor.Caret.Offset);

                TreeNode foundNode = FindNodeByKey(trvDocument.Nodes, currentToken.StartOffset, false);
                if (foundNode != null)
                    trvDocument.SelectedNode = foundNode;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The dialog closes with OK only when UpdateContent succeeds; otherwise it stays open, so
        /// the user can correct the errors.
        /// </summary>
        private void tcmdSave_Click(object sender, System.EventArgs e)
        {
            if (UpdateContent())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Cancel is set before Close, so the caller sees a cancelled dialog.
        /// </summary>
        private void tcmdClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Asks the language active at the caret for quick info; failures are swallowed without a
        /// report.
        /// </summary>
        private void tcmdQuickInfo_Click(object sender, System.EventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().ShowIntelliPromptQuickInfo(editor);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Word completion through the language at the caret; any exception is dropped silently.
        /// </summary>
        private void tcmdCompleteWord_Click(object sender, System.EventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().IntelliPromptCompleteWord(editor);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Member list through the language at the caret; any exception is dropped silently.
        /// </summary>
        private void tcmdListMembers_Click(object sender, System.EventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().ShowIntelliPromptMemberList(editor);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parameter info through the language at the caret; any exception is dropped silently.
        /// </summary>
        private void tcmdParameterInfo_Click(object sender, System.EventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().ShowIntelliPromptParameterInfo(editor);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same save path as tcmdSave_Click, except that exceptions are reported as errors.
        /// </summary>
        private void bbiSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (UpdateContent())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // Resetting to None keeps the modal dialog open after a failed save.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Closes with Cancel, leaving the namespace and ini file as they were.
        /// </summary>
        private void bbiClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Quick info at the caret; unlike the tcmd handlers, failures are reported through
        /// Errors.Handle.
        /// </summary>
        private void bbiQuickInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().ShowIntelliPromptQuickInfo(editor);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Member list at the caret; failures are reported.
        /// </summary>
        private void bbiListMembers_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().ShowIntelliPromptMemberList(editor);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Word completion at the caret; failures are reported.
        /// </summary>
        private void bbiCompleteWord_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                editor.SelectedView.GetCurrentLanguageForContext().IntelliPromptCompleteWord(editor);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        /// <summary>
        /// Opens the project settings with the same resolver; UpdateContent reads the global
        /// references again on every save.
        /// </summary>
        private void bbiSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                frmSettings frm = frmProjectSettings.GetSettingsForm();
                frmProjectSettings.SetProjectResolverToSettingsForm(frm, _projectResolver);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
        }

        #endregion

        /// <summary>
        /// Saves the dock layout to the file that frmEditor_Load reads on the next open.
        /// </summary>
        private void frmFormulaEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            docManager.SaveDocLayout(ZalriLor.Functions.GetFullLayOutFileName(this.Name));
        }
    }
}
