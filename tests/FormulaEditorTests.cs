using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Simple;
using ActiproSoftware.SyntaxEditor.Addons.Simple.Ast;
using ActiproSoftware.SyntaxEditor.ParserGenerator;
using TestApplication;
using Xunit;
using BSource;
using LantaRio;

namespace Tests
{
    public class FormulaEditorTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static void Call(object owner, string name) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });

        [Fact]
        public void SimpleLanguageParsesATypedFormulaAndReportsWhereItsSyntaxErrorIs()
        {
            // A project resolver left by an earlier test stops the parser service when it is
            // finalized, dropping waiting requests: let that happen before this parse is queued.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            using (SyntaxEditor editor = new SyntaxEditor())
            {
                editor.Document.Language = new SimpleSyntaxLanguage();
                editor.Text = "function add(x, y) {\n  z = x + y * 2;\n  return z;\n}\n7";
                SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(editor.Document, editor.Document));

                Assert.Equal(SimpleTokenID.Function, editor.Document.Tokens[0].ID);
                CompilationUnit unit = Assert.IsType<CompilationUnit>(editor.Document.SemanticParseData);
                FunctionDeclaration function = Assert.IsType<FunctionDeclaration>(Assert.Single(unit.Functions.ToArray()));
                Assert.Equal("Function: add(x, y)", function.DisplayText);
                IAstNode[] statements = function.BlockStatement.Statements.ToArray();
                AssignmentStatement assignment = Assert.IsType<AssignmentStatement>(statements[0]);
                BinaryExpression sum = Assert.IsType<BinaryExpression>(assignment.Expression);
                Assert.Equal(OperatorType.Addition, sum.OperatorType);
                Assert.Equal(OperatorType.Multiplication, ((BinaryExpression)sum.RightExpression).OperatorType);
                Assert.Equal("z", ((SimpleName)Assert.IsType<ReturnStatement>(statements[1]).Expression).Name);

                SyntaxError error = Assert.IsType<SyntaxError>(Assert.Single(unit.SyntaxErrors.Cast<object>()));
                Assert.Equal(new TextRange(52, 53), error.TextRange);
                Assert.Equal("Function declaration expected.", error.Message);

                // A number too large for an int is a syntax error at the number, not an end of the parse.
                editor.Text = "function f(x) {\n  x = 3000000000;\n}";
                SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(editor.Document, editor.Document));
                unit = Assert.IsType<CompilationUnit>(editor.Document.SemanticParseData);
                Assert.Single(unit.Functions.ToArray());
                error = Assert.IsType<SyntaxError>(Assert.Single(unit.SyntaxErrors.Cast<object>()));
                Assert.Equal(new TextRange(22, 32), error.TextRange);
                Assert.Equal("Integer literal is out of range.", error.Message);
            }
        }

        [Fact]
        public void AWordPickedFromTheMemberListInsideACommentGoesInAtTheCaretAndKeepsTheComment()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            using (Form form = new Form())
            {
                SyntaxEditor editor = new SyntaxEditor { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                SimpleSyntaxLanguage language = new SimpleSyntaxLanguage();
                editor.Document.Language = language;
                editor.Text = "function f() {\n  /* see  */\n}";
                SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(editor.Document, editor.Document));

                editor.Caret.Offset = editor.Document.Text.IndexOf("see ") + 4;
                Assert.True(language.ShowIntelliPromptMemberList(editor));
                editor.IntelliPrompt.MemberList.Commit();
                Assert.Equal("function f() {\n  /* see f */\n}", editor.Document.Text);
            }
        }

        [Fact]
        public void TheOutlineOfAFormulaParsedAgainKeepsItsNodes()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            using (SyntaxEditor editor = new SyntaxEditor())
            using (TreeView tree = new TreeView())
            {
                editor.Document.Language = new SimpleSyntaxLanguage();
                TreeNode first = null;
                foreach (string text in new[] { "function add(x, y) {\n  return x;\n}", "function add(x, y) {\n  return y;\n}" })
                {
                    editor.Text = text;
                    SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(editor.Document, editor.Document));
                    ElleNex.Extensions.FillCompilationNodes(DocumentFileInformation.GetByGuid(editor.Document.Guid, tree), (ICompilationUnit)editor.Document.SemanticParseData);
                    first = first ?? tree.Nodes[0];
                }
                // The outline is updated in place: the user's place in it is not lost on each parse.
                Assert.Same(first, tree.Nodes[0]);
                Assert.Equal("Function: add(x, y)", first.Text);
            }
        }

        [Fact]
        public void CSharpDynamicLanguageColoursCommentsAndCollapsesThem()
        {
            using (SyntaxEditor editor = new SyntaxEditor())
            {
                CSharpDynamicSyntaxLanguage language = new CSharpDynamicSyntaxLanguage("C#", false);
                editor.Document.Outlining.Mode = OutliningMode.Automatic;
                editor.Document.Language = language;
                editor.Document.Text = "class A {\n/* note */\nint b;\n}";

                editor.Select(12, 6);
                Assert.Equal(Color.Green.ToArgb(), editor.SelectionColor.ToArgb());
                editor.Select(21, 3);
                Assert.NotEqual(Color.Green.ToArgb(), editor.SelectionColor.ToArgb());

                OutliningNode block = editor.Document.Outlining.RootNode[0];
                OutliningNode comment = block[0];
                Assert.Equal("curlystart", block.ParseData.Key);
                Assert.True(block.Expanded);
                Assert.Equal("commentstart", comment.ParseData.Key);
                Assert.True(comment.Collapsed);
                Assert.Equal("note", comment.CollapsedText);
            }
        }

        [Fact]
        public void SettingsFormListsTheResolverReferencesAndRemovesOne()
        {
            ProjectResolver resolver;
            Assert.True(ProjectResolver.CreateOrGetInstance(Guid.NewGuid(), true, out resolver));
            string xml = typeof(System.Xml.XmlDocument).Assembly.Location;
            Assert.True(resolver.BAddExternalReference(xml));

            using (frmSettings form = frmProjectSettings.GetSettingsForm())
            {
                frmProjectSettings.SetProjectResolverToSettingsForm(form, resolver);
                form.Show();
                Application.DoEvents();
                ListBox list = Field<DevExpress.XtraEditors.ListBoxControl>(form, "lstReferences");
                Assert.Contains(xml, list.Items.Cast<object>().Select(o => o.ToString()));

                list.SelectedItem = xml;
                // The designer keeps the remove button hidden: its handler is called directly.
                Call(form, "cmdReferenceRemove_Click");
                Assert.DoesNotContain(xml, resolver.ExternalReferences);
                Assert.False(resolver.ReferencedAssembliesData.Contains(xml));
                Assert.DoesNotContain(xml, list.Items.Cast<object>().Select(o => o.ToString()));
            }
        }

        [Fact]
        public void TheCodeAreasOfAParseKeepTheMethodsOfEveryClass()
        {
            CodeNamespace code = new CodeNamespace();
            code.Text = "namespace N\r\n{\r\n    public class A\r\n    {\r\n        public int First()\r\n        {\r\n            return 1;\r\n        }\r\n    }\r\n" +
                "    public class B\r\n    {\r\n        public int Second()\r\n        {\r\n            return 2;\r\n        }\r\n    }\r\n}";
            SemanticParser.Parse(ref code);
            Assert.NotNull(code.ItemAreas.FindItem("First", CodeAreaTypes.AllMethods));
            Assert.NotNull(code.ItemAreas.FindItem("Second", CodeAreaTypes.AllMethods));
        }

        [Fact]
        public void FormulaEditorOpenedThroughFunctionsGivesBackTheEditedText()
        {
            CodeNamespace code = new CodeNamespace();
            code.Text = "namespace N\r\n{\r\n    public class C\r\n    {\r\n        public int GetResult()\r\n        {\r\n            return 1;\r\n        }\r\n    }\r\n}";
            frmFormulaEditor form = frmFormulaEditor.CreateOrGetInstance();
            string shown = null;
            form.Shown += (s, e) =>
            {
                SyntaxEditor editor = form.editor;
                shown = editor.Document.Text;
                // A variable left unused is only a warning, which does not stop the save.
                editor.Document.Text = editor.Document.Text.Replace("return 1;", "int unused; return 2;");
                SemanticParserService.WaitForParse(SemanticParserServiceRequest.GetParseHashKey(editor.Document, editor.Document));
                Application.DoEvents();
                editor.Caret.Offset = editor.Document.Text.IndexOf("return 2;");
                // A failed save shows a message box; closing it lets the test fail instead of wait.
                Timer guard = new Timer { Interval = 5000 };
                guard.Tick += (s2, e2) => { guard.Stop(); foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray()) box.Close(); };
                guard.Start();
                Field<DevExpress.XtraBars.BarButtonItem>(form, "bbiSave").PerformClick();
                guard.Stop();
                if (form.Visible)
                    form.DialogResult = DialogResult.Cancel;
            };

            Assert.True(Functions.EditModule(ref code, Guid.NewGuid()));
            Assert.Equal("namespace N\r\n{\r\n    public class C\r\n    {\r\n        public int GetResult()\r\n        {\r\n            return 1;\r\n        }\r\n    }\r\n}", shown);
            Assert.Contains("return 2;", code.Text);
        }

        [Fact]
        public void ANewFormulaAskedForIsAddedToTheCodeAndTheEditorOpensOnIt()
        {
            CodeNamespace code = new CodeNamespace();
            code.Text = "namespace N\r\n{\r\n    public class C\r\n    {\r\n        public int GetResult()\r\n        {\r\n            return 1;\r\n        }\r\n    }\r\n}";
            // The editor is one form the program reuses: a new one, with none of another test's handlers.
            frmFormulaEditor.CreateOrGetInstance().Dispose();
            frmFormulaEditor form = frmFormulaEditor.CreateOrGetInstance();
            string shown = null;
            form.Shown += (s, e) => { shown = form.editor.Document.Text; form.DialogResult = DialogResult.Cancel; };
            // A failure shows a message box; closing it lets the test fail instead of wait.
            using (Timer guard = new Timer { Interval = 5000 })
            {
                guard.Tick += (s, e) => { guard.Stop(); foreach (Form box in Application.OpenForms.Cast<Form>().ToArray()) box.Close(); };
                guard.Start();
                try
                {
                    Assert.False(BReport.GlobalFunctions.EditFunction(new ElleNex.BSpinEdit(), typeof(int), ref code, "", "Total", Guid.NewGuid(), BReport.GlobalFunctions.SourceCodeTypes.Report));
                }
                finally
                {
                    form.Dispose();
                }
            }
            // The editor opened, the new method in the class after the one the code had.
            Assert.NotNull(shown);
            int method = shown.IndexOf("public System.Int32 Total()");
            Assert.True(method > shown.IndexOf("return 1;") && method < shown.LastIndexOf("    }\r\n}"));
            // It starts by returning the type's default value.
            Assert.Contains("return 0;", shown.Substring(method));
        }
    }
}
