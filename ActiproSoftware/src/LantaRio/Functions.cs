/*
 * Static helpers link formula controls in the UI with user-written methods held in a
 * CodeNamespace. GetFormulaControl takes the IFormulaControl from the sending control's parent,
 * and ClearFunction resets the value source on that control and, when given, on the parameter.
 * EditFunction, EditMethod and EditModule share one sequence: clone the namespace and parse the
 * clone, add a stub method when the name is missing, pass the clone to the editor form, build or
 * reuse the resolver for the key and load the referenced assemblies, then show the dialog. The ref
 * namespace is replaced only when the dialog returns OK.
 */
using System;
using System.Windows;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using ElleNex;
using BSource;

namespace LantaRio
{
    public partial class Functions
    {
        public Functions()
        {
        }

        #region Function util for creating function from UI

        /// <summary>
        /// Returns null when sender is not a Control or its Parent does not implement
        /// IFormulaControl; the catch only rethrows.
        /// </summary>
        public static IFormulaControl GetFormulaControl(object sender)
        {
            IFormulaControl ctrl = null;
            try
            {
                Control control = sender as Control;
                if (control != null)
                    ctrl = control.Parent as IFormulaControl;

            }catch(Exception){
                throw;
            }
            return ctrl;
        }

        public static void ClearFunction(object sender, object parameters)
        {
            try{
                FilterComponents.Parameter parameter;
                IFormulaControl item;
                // The parameter and the control are resolved from sender and parameters through
                // out arguments, then cleared by the overload below.
                GetFunctionParamTUple(sender, parameters, out parameter, out item);
                ClearFunction(parameter, item);
            }catch(Exception){
                throw;
            }
        }

        public static void ClearFunction(FilterComponents.Parameter param, IFormulaControl item)
        {
            try{
                // item is dereferenced without a null check, while param is cleared only when it
                // is non-null.
                bool res = item.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.None);
                if (param != null)
                    res = param.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.None);
            }catch(Exception){
                throw;
            }
        }

        /// <summary>
        /// Edits the function.
        /// </summary>
        public static bool EditFunction(ref CodeNamespace sourceCode, string formulaName, Type type, IFormulaControl item, Guid key)
        {
            bool ret = false;

            try{
                frmFormulaEditor form = frmFormulaEditor.CreateOrGetInstance();

                // The stub and the parse are applied to the clone, so sourceCode itself is changed
                // only by the assignment in the OK branch.
                CodeNamespace sourceCodeForShow = (CodeNamespace)sourceCode.Clone();
                SemanticParser.Parse(ref sourceCodeForShow);
                // A stub is added only when no method named formulaName exists among all methods;
                // afterwards the clone is parsed again so its item areas are rebuilt with the new
                // text.
                if (sourceCodeForShow.ItemAreas.FindItem(formulaName, CodeAreaTypes.AllMethods) == null)
                {
                    // The return type is written with type.ToString(). For example, typeof(double)
                    // and the name "Total" give the header "public System.Double Total()", which
                    // returns FunctionDefaultValue(type). A commented-out variant with double,
                    // string and nullable DateTime parameters follows.
                    string AddFunctionString =
                        "public " + type.ToString() +" " + formulaName + "()" +
                        "\r\n{" +
                        "\r\n   return " + sourceCodeForShow.FunctionDefaultValue(type) + ";" +
                        "\r\n}" +
                        "\r\n\r\n" +
                        "// EXAMPLE USING TYPE PARAMETERS (the types of parameters have to be the same as Expression.BParameters)\r\n" +
                        "//------------------------------------------------------------------------\r\n" +
                        "/*\r\n" +
                        "public " + type.ToString() + " " + formulaName + "(double paranDouble, string paramString, System.Nullable<System.DateTime> paramDate)\r\n" +
                        "{\r\n" +
                        "	return " + sourceCodeForShow.FunctionDefaultValue(type) + ";" +
                        "\r\n" +
                        "}" +
                        "\r\n" +
                        "*/\r\n" +
                        "";
                    sourceCodeForShow.AddItem(AddFunctionString);
                    SemanticParser.Parse(ref sourceCodeForShow);
                }
                form.SetNewDataCodeToEdit(sourceCodeForShow);

                form.SetSelectedMethodName(formulaName);

                ProjectResolver resolver;
                // forceCreate is true, so the condition in CreateOrGetInstance always holds: a new
                // resolver is built and true is returned, and every assembly referenced by the
                // original sourceCode is added to it.
                if (ProjectResolver.CreateOrGetInstance(key, true, out resolver))
                    for (int i = 0; i<sourceCode.CompilerParameters.ReferencedAssemblies.Count; i++)
                        resolver.BAddExternalReference(sourceCode.CompilerParameters.ReferencedAssemblies[i]);

                form.SetProjectResolver(resolver);
                form.ActiveFunctionWhenEditor = true;

                // On any result other than OK, the method returns false and leaves both sourceCode
                // and item unchanged.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    sourceCode = form.GetCodeNamespace();
                    item.SetValueSource(form.GetSelectedMethodName(), FilterComponents.Parameter.ValueSourceTypes.UserFormula);
                    ret = true;
                }
            }catch(Exception){
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Returns the methods that match both the parameter text and the return type. Because
        /// sourceCode is passed by value here, a reassignment made by the ref Parse call affects
        /// only this local and not the caller's variable.
        /// </summary>
        public static CodeAreas GetMethods(CodeNamespace sourceCode, string parameters, string returnType, bool parse)
        {
            CodeAreas ret = null;

            try{
                if (parse)
                    SemanticParser.Parse(ref sourceCode);
                ret = sourceCode.ItemAreas.FindItems(CodeAreaTypes.AllMethods, parameters, returnType);

            }catch(Exception){
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Edits the function.
        /// </summary>
        public static bool EditMethod(ref CodeNamespace sourceCode, ref string formulaName, Type type, string parameters, string parametersMask, IFormulaControl item, Guid key)
        {
            bool ret = false;
            frmFormulaEditor form = null;
            try
            {
                form = frmFormulaEditor.CreateOrGetInstance();

                CodeNamespace sourceCodeForShow = (CodeNamespace)sourceCode.Clone();
                SemanticParser.Parse(ref sourceCodeForShow);
                if (sourceCodeForShow.ItemAreas.FindItem(formulaName, CodeAreaTypes.AllMethods) == null)
                {
                    // When type is null, typeString and both return strings stay empty. The stub
                    // header then has no return type, for example "public  Name(int a)", and its
                    // body is empty.
                    string typeString = "";
                    string returnString = "";
                    string returnComentedString = "";
                    if (type != null)
                    {
                        typeString = type.ToString();
                        returnString =
                            "\r\n   return " + sourceCodeForShow.FunctionDefaultValue(type) + ";";
                        returnComentedString =
                            "	return " + sourceCodeForShow.FunctionDefaultValue(type) + ";" +
                            "\r\n";
                    }
                    // parameters is inserted verbatim between the parentheses of the generated
                    // header.
                    string AddFunctionString =
                        "public " + typeString + " " + formulaName + "(" + parameters + ")" +
                        "\r\n{" +
                        returnString +
                        "\r\n}" +
                        "\r\n\r\n" +
                        "// EXAMPLE USING TYPE PARAMETERS (the types of parameters have to be the same as Expression.BParameters)\r\n" +
                        "//------------------------------------------------------------------------\r\n" +
                        "/*\r\n" +
                        "public " + typeString + " " + formulaName + "(double paranDouble, string paramString, System.Nullable<System.DateTime> paramDate)\r\n" +
                        "{\r\n" +
                        returnComentedString +
                        "}" +
                        "\r\n" +
                        "*/\r\n";

                    sourceCodeForShow.AddItem(AddFunctionString);
                    SemanticParser.Parse(ref sourceCodeForShow);
                }
                form.SetNewDataCodeToEdit(sourceCodeForShow);

                form.SetSelectedMethodName(formulaName);

                ProjectResolver resolver;
                // As in EditFunction, forceCreate true always builds a fresh resolver, so the
                // reference loop runs on every call.
                if (ProjectResolver.CreateOrGetInstance(key, true, out resolver))
                    for (int i = 0; i < sourceCode.CompilerParameters.ReferencedAssemblies.Count; i++)
                        resolver.BAddExternalReference(sourceCode.CompilerParameters.ReferencedAssemblies[i]);

                form.SetProjectResolver(resolver);
                form.ActiveFunctionWhenEditor = true;
                // parametersMask is passed to the editor as the text for the selected method's
                // type.
                form.SetTexttoSelectedMethodType(parametersMask);

                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    sourceCode = form.GetCodeNamespace();
                    // formulaName is overwritten with the method chosen in the editor, so the
                    // caller receives the new name. Here item is optional, and the control is
                    // bound only when item is non-null.
                    formulaName = form.GetSelectedMethodName();
                    if (item != null)
                    {
                        item.SetValueSource(formulaName, FilterComponents.Parameter.ValueSourceTypes.UserFormula);
                    }
                    ret = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on every exit, whether OK, cancel or an exception. It runs after
                // GetCodeNamespace and GetSelectedMethodName have already been read from the form.
                if (form != null)
                    form.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Edits the module.
        /// </summary>
        public static bool EditModule(ref CodeNamespace sourceCode, Guid key)
        {
            bool ret = false;
            try{
                frmFormulaEditor form = frmFormulaEditor.CreateOrGetInstance();

                CodeNamespace sourceCodeForShow = (CodeNamespace)sourceCode.Clone();
                // The whole namespace is edited: no stub is added and no method is preselected.
                SemanticParser.Parse(ref sourceCodeForShow);

                form.SetNewDataCodeToEdit(sourceCodeForShow);

                ProjectResolver resolver;
                // forceCreate is false, so a resolver that already exists for the same key is
                // reused. Referenced assemblies are added only when a new resolver was created and
                // CreateOrGetInstance returned true.
                if (ProjectResolver.CreateOrGetInstance(key, false, out resolver))
                    for (int i = 0; i < sourceCode.CompilerParameters.ReferencedAssemblies.Count; i++)
                        resolver.BAddExternalReference(sourceCode.CompilerParameters.ReferencedAssemblies[i]);

                form.SetProjectResolver(resolver);
                form.ActiveFunctionWhenEditor = true;

                if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    sourceCode = form.GetCodeNamespace();
                    ret = true;
                }
            }catch(Exception){
                throw;
            }
            return ret;
        }
        #endregion
    }
}
