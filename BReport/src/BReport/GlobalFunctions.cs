/*
 * Fills runtime parameter values from each parameter's configured value source, opens the
 * function, module and expression editors on a source-code namespace, and builds tree views of
 * value sources a user can pick: preset values, user functions, job-step functions, report
 * parameters and result columns. Each tree node's Tag holds an encoded value source, built from
 * the source type's integer value and a name. ProcessPropertyAction later extracts that source
 * when a node is chosen and writes it into the formula control. The editing methods run
 * PrepareSourceCode first, so an empty namespace gets a generated template before it reaches the
 * editor. They write back through their ref argument only when the editor reports success. Many
 * methods catch exceptions, pass them to ZalriLor.Errors.Handle, and return false or an empty
 * result instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BFilter;
using BSource;
using BDataManager;

namespace BReport
{
    /// <summary>
    /// Holds only static methods, an enum and a constant, so callers never create an instance and
    /// no field keeps state between calls.
    /// </summary>
    public class GlobalFunctions
    {
        /// <summary>
        /// Reperesents the source code types
        /// </summary>
        public enum SourceCodeTypes
        {
            /// <summary>
            /// GetSourceCodeType returns Report by default; PrepareSourceCode adds extra template
            /// sections for Report and Job and a separate set for DocumentFolder.
            /// </summary>
            Report = 0,
            Job = 1,
            DocumentFolder = 2
        }
        /// <summary>
        /// Value that RemoveBrackets must return for an Expression source to count as a reference to
        /// a parent parameter. It is matched against the stripped source text in CalculateValues.
        /// </summary>
        public const string ParentPrefix = "prnt";

        /// <summary>
        /// Adds the default values.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="emulateIfNoDefaultValue">if set to <c>true</c> [emulate if no default value].</param>
        public static void AddDefaultValues(FilterComponents.Parameter param, bool emulateIfNoDefaultValue)
        {
            //Add the default value
            if (param.DefaultValues != null)
            {
                // A non-null but empty DefaultValues list is handled like a missing one, so control falls
                // through to the not-nullable fallback below.
                if (param.DefaultValues.Count > 0)
                {
                    // Existing values are discarded only when there are defaults to replace them;
                    // in every other case the values already present are kept.
                    param.Values.Clear();

                    // The simple type is worked out once before the loop, so each default value is
                    // converted the same way.
                    ZalriLor.SimpleTypes type = ZalriLor.Functions.TypeToSimpleType(FilterComponents.Extension.GetSystemType(param.ParameterType));

                    foreach (object value in param.DefaultValues)
                    {
                        // Date defaults go through Convert.ToString and then
                        // ZalriLor.Extensions.ToDateTime with a null second argument; values of
                        // every other type are added unchanged.
                        if (type == ZalriLor.SimpleTypes.Date)
                        {
                            param.Values.Add(ZalriLor.Extensions.ToDateTime(Convert.ToString(value), null));
                        }
                        else
                        {
                            param.Values.Add(value);
                        }
                    }
                    // Returning here skips the not-nullable fallback, so a parameter that has
                    // defaults never also gets the type's default value appended.
                    return;
                }
            }

            // Without usable defaults, only a parameter that may not be null and has no values at
            // all gets one entry, the default for its ParameterType. For example, an empty
            // non-nullable parameter ends with Values.Count == 1, while one that already holds a
            // value is left alone.
            if (!param.AllowNull)
            {
                if (param.Values.Count == 0)
                {
                    param.Values.Add(FilterComponents.Extension.GetDefaultValue(param.ParameterType));
                }
            }
        }

        /// <summary>
        /// Retrieves the report from a local varible
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="_intParentID"></param>
        /// <returns></returns>
        public static BReport.Interfaces.IRtReport GetReport(int reportID, ref int _intParentID)
        {
            // Starts as null so the caller gets null whenever the lookup does not fill it.
            BReport.Interfaces.IRtReport report = null;
            try
            {
                // The lookup fills report by reference and may also update the caller's parent id
                // through the ref argument; it runs in Modes.Edit with false and null as the last
                // two arguments.
                RepozenveTro.GetReport(reportID, ref _intParentID, ref report, Modes.Edit, false, null);
            }
            catch (Exception ex)
            {
                // Any exception resets report to null after the error is handled, so callers must
                // test the result for null rather than catch.
                report = null;
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return report;
        }

        /// <summary>
        /// Calculates the values for the passed parameter
        /// </summary>
        /// <param name="command"></param>
        /// <param name="app"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool CalculateValues(BDataManager.Command command, FilterComponents.Parameters parameters, BSource.Domain app, System.Data.DataRow values)
        {
            // Stays false unless every parameter of the command is processed without an exception.
            bool executed = false;
            try
            {
                // Parameters are handled one by one in collection order. parameters is the
                // report-level set used by ReportParameter sources, and values is the data row
                // read by DynamicValue sources.
                foreach (FilterComponents.Parameter currentParameter in command.Parameters)
                {
                    switch (currentParameter.ValueSource)
                    {
                        case FilterComponents.Parameter.ValueSourceTypes.Constant:

                            // Constant sources reuse AddDefaultValues, so values are replaced only
                            // when defaults exist; otherwise an empty non-nullable parameter
                            // receives its type default.
                            AddDefaultValues(currentParameter, true);
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.SourceCode:

                            // Values are cleared before the check, so an empty ValueSourceData
                            // leaves the parameter with no values instead of a stale one.
                            currentParameter.Values.Clear();

                            if (!string.IsNullOrEmpty(Convert.ToString(currentParameter.ValueSourceData)))
                            {
                                object value = null;

                                // The value returned by BE.ExecuteFunction for the named function
                                // in app becomes the single value, and it is added even when it is
                                // null.
                                value = BE.ExecuteFunction(app, Convert.ToString(currentParameter.ValueSourceData));

                                currentParameter.Values.Add(value);
                            }

                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.Query:

                            currentParameter.Values.Clear();

                            // Query takes its value from another parameter of the same command,
                            // looked up by the name held in ValueSourceData.
                            currentParameter.Values.Add(command.Parameters.GetParameterValue(Convert.ToString(currentParameter.ValueSourceData)));

                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.DynamicValue:

                            currentParameter.Values.Clear();

                            // DynamicValue reads the column of the passed DataRow named by
                            // ValueSourceData. A column missing from the row makes the DataRow
                            // indexer throw, which ends the loop and makes the method return
                            // false.
                            currentParameter.Values.Add(values[Convert.ToString(currentParameter.ValueSourceData)]);

                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.ReportParameter:

                            currentParameter.Values.Clear();

                            // With no report parameters passed, the parameter is left empty.
                            // Otherwise a missing name throws with a formatted message, and only
                            // the first value of the named parameter is copied.
                            if (parameters != null)
                            {
                                string paraName = Convert.ToString(currentParameter.ValueSourceData);

                                if (!parameters.Contains(paraName))
                                {
                                    throw new Exception(string.Format(R.M2, paraName));
                                }

                                currentParameter.Values.Add(parameters[paraName].Values[0]);
                            }
                            break;

                        case FilterComponents.Parameter.ValueSourceTypes.Expression:

                            currentParameter.Values.Clear();

                            // Brackets are stripped from the expression text first. Only an empty
                            // result or one equal to ParentPrefix is handled; any other expression
                            // leaves Values empty after the Clear above.
                            switch (ZalriLor.Functions.RemoveBrackets(Convert.ToString(currentParameter.ValueSourceData)))
                            {
                                case "":
                                    // An empty expression gives exactly one null value.
                                    currentParameter.Values.Add(null);
                                    break;

                                case ParentPrefix:
                                    // When no report parameters were passed, the parameter's own
                                    // ParentObject is tried as the collection, so the parent
                                    // lookup still works for callers that pass null.
                                    if (parameters == null)
                                    {
                                        parameters = (currentParameter.ParentObject as FilterComponents.Parameters);
                                    }

                                    bool isParent = false;

                                    if (parameters != null)
                                    {
                                        if (parameters.ParentObject != null)
                                        {
                                            if (parameters.ParentObject != null)
                                            {
                                                // Only an owner implementing IParametersOwner counts
                                                // as a parent. Its last value for this parameter's
                                                // IMID, when one is found, replaces the values
                                                // through SetAssociatedValues.
                                                if (parameters.ParentObject is BReport.Interfaces.IParametersOwner)
                                                {
                                                    BReport.Interfaces.IParametersOwner parametersOwner = (parameters.ParentObject as BReport.Interfaces.IParametersOwner);

                                                    ArrayList paras = null;

                                                    if (parametersOwner.GetParameterLastValue(currentParameter.IMID.ToString(), ref paras))
                                                    {
                                                        currentParameter.SetAssociatedValues(paras);
                                                    }
                                                    // isParent is set even when no last value is found,
                                                    // so such a parameter keeps the empty Values left by
                                                    // the Clear instead of getting a null entry.
                                                    isParent = true;
                                                }
                                            }
                                        }
                                    }

                                    // Without an IParametersOwner parent, the parameter falls back
                                    // to a single null value, like an empty expression.
                                    if (!isParent)
                                    {
                                        currentParameter.Values.Add(null);
                                    }
                                    break;
                            }
                            break;
                    }

                    // After the source is applied, an entry is passed to BE.ShowNewValue only when
                    // the parameter is a BDataManager.Parameter with a non-null Value and exactly
                    // one entry; multi-valued parameters are skipped.
                    if (currentParameter.Value != null)
                    {
                        if ((currentParameter.Values.Count == 1) && (currentParameter is BDataManager.Parameter))
                        {
                            BE.ShowNewValue((BDataManager.Parameter)currentParameter, currentParameter.Values[0]);
                        }
                    }
                }

                executed = true;
            }
            catch (Exception ex)
            {
                // Errors are handled as messages, not data errors, and parameters after the
                // failing one are not processed.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Message, "", false, false);
            }
            return (executed);
        }

        //logic for showing command parameters
        public static bool ShowCommandParameters(BFilter.BContainer container, BDataManager.Command command)
        {
            bool executed = false;
            try
            {
                if (container != null)
                {
                    // Layout is suspended while items are added and resumed in the finally block,
                    // so an exception in the loop still restores layout.
                    container.SuspendLayout();
                }
                container.Reset();

                if (command.Parameters != null)
                {
                    foreach (BDataManager.Parameter para in command.Parameters)
                    {
                        // Return-value parameters get no filter item; every other parameter is
                        // shown captioned with its Name and visible only when Adjustable.
                        if (para.Direction != ParameterDirection.ReturnValue)
                        {
                            BFilter.Item item = container.AddItem(para, false, false, 0);
                            // AddItem can return null, in which case the parameter gets no caption
                            // or binding and the loop moves on.
                            if (item != null)
                            {
                                item.Caption = para.Name;
                                item.Parameter = para;
                                item.Visible = para.Adjustable;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (container != null)
                {
                    container.ResumeLayout();
                }
            }
            return (executed);
        }

        //just a wrapper method for opening the source code editor
        public static bool EditFunction(FilterComponents.Parameter parameter, ElleNex.IFormulaControl item, ref BSource.CodeNamespace sourceCode, string methodPrefix, string formulaName, Guid key, SourceCodeTypes sourceCodType)
        {
            bool isOK = false;
            try
            {
                // Both a parameter and a formula control are required; a missing one raises an
                // exception that is handled below, so the method returns false.
                if (parameter == null)
                {
                    throw new Exception(R.Selectparameter);
                }
                if (item == null)
                {
                    throw new Exception(R.Selectitem);
                }

                // PrepareSourceCode returns the passed namespace unchanged when it has text, and a
                // fresh template otherwise.
                BSource.CodeNamespace ns = PrepareSourceCode(sourceCode, sourceCodType);

                // With no formula name given, a parameter already bound to source code reuses its
                // function name, so the existing function is opened. Any other parameter gets a
                // name built from its Name and methodPrefix.
                if (string.IsNullOrEmpty(formulaName))
                {
                    if (parameter.ValueSource == FilterComponents.Parameter.ValueSourceTypes.SourceCode)
                    {
                        formulaName = Convert.ToString(parameter.ValueSourceData);
                    }
                    else
                    {
                        formulaName = ZalriLor.Functions.GetMethodNameFromKey(parameter.Name, methodPrefix);
                    }
                }

                // The function's return type is the system type of the parameter's ParameterType.
                // sourceCode is replaced only when the editor returns true, so a cancelled edit
                // leaves the caller's namespace as it was, even null.
                if (LantaRio.Functions.EditFunction(ref ns, formulaName, FilterComponents.Extension.GetSystemType(parameter.ParameterType), item, key))
                {
                    sourceCode = ns;
                    isOK = true;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return (isOK);
        }

        //just a wrapper method for opening the expression editor
        public static bool EditExpression(object item, Type type, System.Data.DataTable table, ref string expression, Guid key)
        {
            bool isOk = false;

            try
            {
                if (item == null)
                {
                    throw new Exception(R.Selectitem);
                }

                // Editing works on a copy, so the caller's expression changes only when the editor
                // succeeds.
                string formula = expression;

                // A stored expression enclosed in « and » is unwrapped before it goes to the
                // editor; for example «A+B» is edited as A+B.
                if (ZalriLor.Functions.StartsWith(formula, "«") && ZalriLor.Functions.EndsWith(formula, "»"))
                {
                    formula = formula.Substring(1, formula.Length - 2);
                }

                ElleNex.BExpressionEditor editor = new ElleNex.BExpressionEditor();

                editor.Init(item, table, type, formula);

                if (editor.EditSourceCode(ref formula))
                {
                    // On success the edited text is wrapped again and
                    // ValueFromFunctionHelper.FormulaPrefix is put in front, so A+B is stored as
                    // FormulaPrefix followed by «A+B».
                    expression = string.Concat(BDataManager.ValueFromFunctionHelper.FormulaPrefix, '«', formula, '»');
                    isOk = true;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return (isOk);
        }

        //just a wrapper method for opening the formula properties editor
        public static bool EditFunction(ElleNex.IFormulaControl item, Type type, ref BSource.CodeNamespace sourceCode, string methodPrefix, string formulaName, Guid key, SourceCodeTypes sourceCodType)
        {
            bool isOK = false;

            try
            {
                // Unlike the parameter-based overload, the template is prepared before item is
                // checked for null.
                BSource.CodeNamespace ns = PrepareSourceCode(sourceCode, sourceCodType);

                if (item == null)
                {
                    throw new Exception(R.Selectitem);
                }

                if (string.IsNullOrEmpty(formulaName))
                {
                    // The name is first sought in the control's Tag. Tags not starting with WS.
                    // have their square brackets removed, and the text is then parsed as a value
                    // source; only a SourceCode source supplies the function name.
                    if ((item as System.Windows.Forms.Control).Tag != null)
                    {
                        string tag = Convert.ToString((item as System.Windows.Forms.Control).Tag);

                        if (!string.IsNullOrEmpty(tag))
                        {
                            if (!tag.StartsWith("WS."))
                            {
                                tag = ZalriLor.Functions.RemoveBrackets(tag, '[', ']');
                            }
                        }

                        BDataManager.BValueSource vs = BDataManager.BValueSource.GetValueSource(tag);

                        if (vs.ValueSourceType == FilterComponents.Parameter.ValueSourceTypes.SourceCode)
                        {
                            formulaName = Convert.ToString(vs.Data);
                        }
                    }
                }

                // If the Tag gave no name, one is built from the control's Name and methodPrefix,
                // as the other overload does with the parameter's name.
                if (string.IsNullOrEmpty(formulaName))
                {
                    formulaName = ZalriLor.Functions.GetMethodNameFromKey((item as System.Windows.Forms.Control).Name, methodPrefix);
                }

                // Here the function's return type comes from the type argument, not from a
                // parameter.
                if (LantaRio.Functions.EditFunction(ref ns, formulaName, type, item, key))
                {
                    sourceCode = ns;
                    isOK = true;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return (isOK);
        }

        /// <summary>
        /// Maps the job flag to Job and everything else to Report; DocumentFolder is never returned
        /// here.
        /// </summary>
        public static SourceCodeTypes GetSourceCodeType(bool jobVersion)
        {
            SourceCodeTypes retValue = SourceCodeTypes.Report;

            if (jobVersion)
            {
                retValue = SourceCodeTypes.Job;
            }

            return (retValue);
        }

        //just a wrapper method for opening the source code editor
        public static bool EditFunction(ref BSource.CodeNamespace sourceCode, Guid key, SourceCodeTypes sourceCodeType)
        {
            bool isOK = false;

            try
            {
                // The whole namespace is opened as a module rather than a single function, and
                // sourceCode changes only when EditModule returns true.
                BSource.CodeNamespace ns = PrepareSourceCode(sourceCode, sourceCodeType);

                if (LantaRio.Functions.EditModule(ref ns, key))
                {
                    sourceCode = ns;
                    isOK = true;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return (isOK);
        }

        /// <summary>
        /// Returns nm unchanged when it already has text. Only a null namespace or one with empty
        /// Text is replaced by a generated template, so an existing module is never regenerated.
        /// </summary>
        public static BSource.CodeNamespace PrepareSourceCode(BSource.CodeNamespace nm, SourceCodeTypes sourceCodeType)
        {
            try
            {
                if ((nm == null) ||
                    string.IsNullOrEmpty(nm.Text))
                {
                    nm = new BSource.CodeNamespace();

                    // The base assembly references are added first. The reference after them joins
                    // the current OpenHelper's FormulaGloablVariablePrefix with R.PVAL, so its
                    // name depends on that prefix.
                    nm.CompilerParameters.ReferencedAssemblies.Add(R.SDtNameSpace);
                    nm.CompilerParameters.ReferencedAssemblies.Add(R.System);
                    nm.CompilerParameters.ReferencedAssemblies.Add(R.BnsNameSpace);
                    nm.CompilerParameters.ReferencedAssemblies.Add(R.SystemDotData);

                    string prefix = OpenHelper.Current.FormulaGloablVariablePrefix;

                    nm.CompilerParameters.ReferencedAssemblies.Add(prefix + R.PVAL);

                    nm.Name = R.ID;
                    nm.Text = R.IM;

                    // Report and Job get an extra section inserted right after the first piece;
                    // DocumentFolder skips it.
                    if (sourceCodeType != SourceCodeTypes.DocumentFolder)
                    {
                        nm.Text += R.LI;
                    }

                    nm.Text += R.RT;
                    nm.Text += R.RP;
                    nm.Text += R.DQ;
                    nm.Text += R.IR;
                    nm.Text += R.CN;
                    nm.Text += R.DS;

                    // Report and Job get two more references built on the same prefix and a shared
                    // block, and Job then appends its own block after it. DocumentFolder instead
                    // gets one other prefixed reference and its own block.
                    if (sourceCodeType != SourceCodeTypes.DocumentFolder)
                    {
                        nm.CompilerParameters.ReferencedAssemblies.Add(prefix + R.PVAL + "Filter");
                        nm.CompilerParameters.ReferencedAssemblies.Add(prefix + R.PVAL + "and");
                        nm.Text += R.SL;
                        nm.Text += R.CR;
                        nm.Text += R.RW;
                        nm.Text += R.RR;
                        nm.Text += R.RA;
                        nm.Text += R.RQ;
                        nm.Text += R.SR;

                        if (sourceCodeType == SourceCodeTypes.Job)
                        {
                            nm.Text += R.JT;
                            nm.Text += R.JB;
                            nm.Text += R.JS;
                            nm.Text += R.RR;
                            nm.Text += R.PF;
                            nm.Text += R.CI;
                            nm.Text += R.SR;
                            nm.Text += R.CE;
                            nm.Text += R.CS;
                            nm.Text += R.RL;
                            nm.Text += R.RR;
                            nm.Text += R.JE;
                            nm.Text += R.JP;
                            nm.Text += R.SR;
                        }
                    }
                    else
                    {
                        nm.CompilerParameters.ReferencedAssemblies.Add(prefix + R.DR);
                        nm.Text += R.FD;
                        nm.Text += R.PC;
                        nm.Text += R.CT;
                        nm.Text += R.RR;
                        nm.Text += R.FT;
                        nm.Text += R.FS;
                        nm.Text += R.SR;
                    }

                    // The read-only area is measured on a copy of the text with R.ER replaced by
                    // R.E118, before the last three pieces are appended. It starts at the first
                    // occurrence of R.TO in that copy (IndexOf gives -1 when absent) and takes the
                    // copy's full length as its length.
                    nm.Text += R.FU;
                    string text = nm.Text.Replace(R.ER, R.E118);
                    int start = text.IndexOf(R.TO);
                    int length = text.Length;
                    nm.ReadOnlyAreas.AddItem(R.RS, R.RE, start, length);
                    // These closing pieces are appended only after the read-only range has been
                    // recorded.
                    nm.Text += R.ER;
                    nm.Text += R.VF;
                    nm.Text += R.LV;
                }
            }
            catch (Exception ex)
            {
                // After an exception, whatever nm holds at that point is still returned, whether
                // the original argument or the partly built template.
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
            return (nm);
        }

        /// <summary>
        /// Shows the command-text dialog for the connection and returns its CommandText only when
        /// the user confirms with OK; a cancelled dialog or any exception gives an empty string.
        /// </summary>
        public static string GetSPName(BDataManager.ConnectionData conn)
        {
            string cmdText = "";
            try
            {
                frmCommandText tmpDlg = new frmCommandText();

                tmpDlg.SetConnectionData(conn);

                if (tmpDlg.ShowDialog() == DialogResult.OK)
                {
                    cmdText = Convert.ToString(tmpDlg.CommandText);
                }
            }
            catch (Exception)
            {
                cmdText = "";
            }
            return (cmdText);
        }

        /// <summary>
        /// Walks up the Parent chain recursively and returns the nearest ancestor that is a
        /// BFilter.Item, never the control itself. A non-control argument, or reaching a control
        /// with no parent, gives null; exceptions reach the caller unchanged.
        /// </summary>
        public static BFilter.Item GetParentFilterItem(object control)
        {
            BFilter.Item item = null;
            try
            {
                if (control is System.Windows.Forms.Control)
                {
                    System.Windows.Forms.Control ctrl = (control as System.Windows.Forms.Control).Parent;

                    if (ctrl != null)
                    {
                        if (ctrl is BFilter.Item)
                        {
                            item = (ctrl as BFilter.Item);
                        }
                        else
                        {
                            item = GetParentFilterItem(ctrl);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return (item);
        }

        public static void ProcessPropertyAction(object owner, FilterComponents.Parameter parameter, object sender, ElleNex.BFormulaProperties.PropertyActions action, object e, string returnType, string childName, PredefinedValues.PredefinedValuesList values, BDocumentsUI.ProcessPropertyEventHandler processing, string types, bool ignoreParameterType, bool isTypeSensitive, bool isCascading, IgnorePropertyList ignorePropertyFlag)
        {
            try
            {
                // The source-code owner is the owner itself when it implements ISourceCodeOwner.
                // For a parameter owner, the parameter's ParentObject is used, but only when it is
                // an IParametersOwner that also implements ISourceCodeOwner.
                BSource.ISourceCodeOwner iOwner = owner as BSource.ISourceCodeOwner;

                if (iOwner == null)
                {
                    if (owner is FilterComponents.Parameter)
                    {
                        FilterComponents.Parameter parameterObj = (FilterComponents.Parameter)owner;
                        object param_owner = parameterObj.ParentObject;

                        if ((param_owner != null) && (param_owner is BReport.Interfaces.IParametersOwner))
                        {
                            iOwner = param_owner as BSource.ISourceCodeOwner;
                        }
                    }
                }

                // Without a source-code owner, neither action does anything.
                if (iOwner == null)
                {
                    return;
                }

                // When no parameter is passed, it is taken from the sender's direct parent filter
                // item, looking only one level up, unlike GetParentFilterItem.
                if ((parameter == null) &&
                    (sender is System.Windows.Forms.Control))
                {
                    System.Windows.Forms.Control control = (System.Windows.Forms.Control)sender;

                    if (control.Parent is BFilter.Item)
                    {
                        parameter = ((control.Parent) as BFilter.Item).Parameter;
                    }
                }

                // fControl is null when the sender is not a formula control; FunctionList checks
                // for that before reading the current source.
                ElleNex.IFormulaControl fControl = (sender as ElleNex.IFormulaControl);
                System.Windows.Forms.TreeView tree;
                System.Windows.Forms.TreeNode parentNode;

                switch (action)
                {
                    case ElleNex.BFormulaProperties.PropertyActions.FunctionChosen:
                        // FunctionChosen: the clicked node's Tag holds an encoded value source. That
                        // source is written into the formula control. Every kind except Expression
                        // can be rewritten first through the processing callback.
                        if (e is System.Windows.Forms.TreeNode)
                        {
                            System.Windows.Forms.TreeNode node = (e as System.Windows.Forms.TreeNode);
                            if (node != null)
                            {
                                // vsType starts as Constant and the switch has no Constant case,
                                // so a node whose Tag yields Constant leaves the control
                                // unchanged.
                                FilterComponents.Parameter.ValueSourceTypes vsType = FilterComponents.Parameter.ValueSourceTypes.Constant;
                                string extraField = "";
                                BDataManager.BValueSource.Extract(Convert.ToString(node.Tag), ref extraField, ref vsType);
                                switch (vsType)
                                {
                                    case FilterComponents.Parameter.ValueSourceTypes.SourceCode:
                                        if (processing != null)
                                        {
                                            processing(ref extraField);
                                        }
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.SourceCode);
                                        break;

                                    case FilterComponents.Parameter.ValueSourceTypes.Query:
                                        if (processing != null)
                                        {
                                            processing(ref extraField);
                                        }
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.Query);
                                        break;

                                    case FilterComponents.Parameter.ValueSourceTypes.DynamicValue:
                                        if (processing != null)
                                        {
                                            processing(ref extraField);
                                        }
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.DynamicValue);
                                        break;

                                    case FilterComponents.Parameter.ValueSourceTypes.NextSequence:
                                        if (processing != null)
                                        {
                                            processing(ref extraField);
                                        }
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.NextSequence);
                                        break;

                                    // Expression sources, such as preset values, are written
                                    // exactly as extracted, without going through the processing
                                    // callback.
                                    case FilterComponents.Parameter.ValueSourceTypes.Expression:
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.Expression);
                                        break;

                                    case FilterComponents.Parameter.ValueSourceTypes.ReportParameter:
                                        if (processing != null)
                                        {
                                            processing(ref extraField);
                                        }
                                        fControl.SetValueSource(extraField, FilterComponents.Parameter.ValueSourceTypes.ReportParameter);
                                        break;
                                }
                            }
                            else
                            {
                                fControl.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.Constant);
                            }
                        }
                        break;

                    // FunctionList: rebuilds the pick tree from scratch. Preset values come first,
                    // then functions, then job-step functions or report parameters. Any node
                    // matching the control's current source is selected.
                    case ElleNex.BFormulaProperties.PropertyActions.FunctionList:
                        {
                            // e must be the tree to fill; any other argument leaves this action
                            // without effect.
                            tree = e as System.Windows.Forms.TreeView;

                            parentNode = null;

                            string filterName = "";

                            if (tree != null)
                            {
                                tree.Nodes.Clear();

                                if (fControl != null)
                                {
                                    // The current source's Data becomes the name matched below to
                                    // preselect a node; for a Constant source it stays empty.
                                    if (fControl.ValueSource.ValueSourceType != FilterComponents.Parameter.ValueSourceTypes.Constant)
                                    {
                                        filterName = Convert.ToString(fControl.ValueSource.Data);
                                    }
                                }

                                // Preset values go under their own category node. Each node's Tag
                                // is the Expression type number between » marks followed by the
                                // value, so with Expression numbered N a value 5 gets the tag
                                // »N»5.
                                PredefinedValues currentValues = BDataSource.GetPredefinedValues(values);

                                if (currentValues.Count > 0)
                                {
                                    parentNode = AddNode("", ValueSourceText.Values, null, tree.Nodes);

                                    string secondary = string.Concat('»', Convert.ToInt32(FilterComponents.Parameter.ValueSourceTypes.Expression).ToString(), '»');

                                    foreach (Col.BListItem current in currentValues)
                                    {
                                        System.Windows.Forms.TreeNode node1 = AddNode(Convert.ToString(current.Value), current.Text, (secondary + Convert.ToString(current.Value)), parentNode.Nodes);

                                        if (Convert.ToString(current.Value) == filterName)
                                        {
                                            tree.SelectedNode = (node1);
                                        }
                                    }
                                }

                                // The owner's own user functions are listed under a category node,
                                // which is removed again if no function matched.
                                if (iOwner.SourceCode != null)
                                {
                                    parentNode = AddNode("", ValueSourceText.Function, null, tree.Nodes);

                                    GetFunctions(iOwner, parameter, parentNode, tree, "", FilterComponents.Parameter.ValueSourceTypes.SourceCode, filterName, ignoreParameterType);

                                    if (parentNode.Nodes.Count == 0)
                                    {
                                        tree.Nodes.Remove(parentNode);
                                    }

                                    // parentNode is reset so the job-step branch below creates its
                                    // own category instead of adding to this one.
                                    parentNode = null;
                                }

                                // For a job, only report steps whose SecondaryText equals
                                // childName contribute functions, with the report label and " / "
                                // put before the encoded name in each node's Name and Tag. Several
                                // matching steps share one category node.
                                if ((owner is BReport.Jobs.Job) && (!string.IsNullOrEmpty(childName)))
                                {
                                    BReport.Jobs.Job job = owner as BReport.Jobs.Job;

                                    foreach (BReport.Jobs.JobStep step in job)
                                    {
                                        if (step.SecondaryText == childName)
                                        {
                                            if (step.Type == BReport.Jobs.StepTypes.Report)
                                            {
                                                if (step.GetSourceCode().SourceCode != null)
                                                {
                                                    if (parentNode == null)
                                                    {
                                                        parentNode = AddNode("", ValueSourceText.Functions, null, tree.Nodes);
                                                    }

                                                    GetFunctions(step.GetSourceCode(), parameter, parentNode, tree, ValueSourceText.Report + " / ", FilterComponents.Parameter.ValueSourceTypes.SourceCode, filterName, ignoreParameterType);
                                                }
                                            }
                                        }
                                    }

                                    if (parentNode != null)
                                    {
                                        if (parentNode.Nodes.Count == 0)
                                        {
                                            tree.Nodes.Remove(parentNode);
                                        }
                                    }
                                }
                                else if (owner is ReportBase)
                                {
                                    // For a report, its parameters are listed as Query sources
                                    // unless the caller asked to ignore them. The current
                                    // parameter's IMID is passed as the key to skip, so a
                                    // parameter cannot pick itself, and with isCascading the list
                                    // stops at it.
                                    if (!ignorePropertyFlag.HasFlag(IgnorePropertyList.Parameters))
                                    {
                                        ReportBase reportModule = owner as ReportBase;

                                        string filter = "";

                                        if (parameter != null)
                                        {
                                            filter = parameter.IMID.ToString();
                                        }

                                        LoadParameters(ValueSourceText.Parameter, parameter, reportModule.Parameters, tree, types, "", false, filter, isTypeSensitive, isCascading);
                                    }
                                }

                                // All category nodes are shown expanded.
                                tree.ExpandAll();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Data, "", false, false);
            }
        }

        //this function loads command columns into tree view items
        public static void LoadCommandResultColumns(string parentNodeName, BDataManager.ColumnsCollection columns, System.Windows.Forms.TreeView tree, string types, string selectedItem)
        {
            System.Windows.Forms.TreeNode parentNode = null;

            if (columns != null)
            {
                if (columns.Count > 0)
                {
                    // source is built by ZalriLor.Extensions.Borders from the DynamicValue type
                    // number and » marks. Each tag is source followed by the column name, the same
                    // name CalculateValues uses to read a DataRow column.
                    string source = ZalriLor.Extensions.Borders(Convert.ToInt32(FilterComponents.Parameter.ValueSourceTypes.DynamicValue).ToString(), '»', '»', true);

                    parentNode = AddNode("", parentNodeName, null, tree.Nodes);

                    // types lists accepted type names, each enclosed in · marks, and an empty list
                    // accepts every column. For example, a column whose type name is A is kept
                    // only when types contains ·A·.
                    types = ZalriLor.Functions.RemoveBrackets(types);

                    for (int i = 0; i <= (columns.Count - 1); i++)
                    {
                        BDataManager.ColumnData column = columns[i];

                        if (string.IsNullOrEmpty(types) || (types.IndexOf(string.Concat("·", ZalriLor.Functions.RemoveBrackets(ZalriLor.Functions.GetStringFromType(column.Type)), "·")) != -1))
                        {
                            string secondary = string.Concat(source, column.Name);

                            System.Windows.Forms.TreeNode node = AddNode(column.Name, column.Title, secondary, parentNode.Nodes);

                            // selectedItem is compared with the full tag, not with the bare column
                            // name.
                            if (secondary == selectedItem)
                            {
                                tree.SelectedNode = (node);
                            }
                        }
                    }

                    // The category node is dropped again when the type filter rejected every
                    // column.
                    if (parentNode != null)
                    {
                        if ((parentNode.Nodes.Count) == 0)
                        {
                            tree.Nodes.Remove(parentNode);
                        }
                    }

                    parentNode = null;
                }
            }
        }

        //this function displays all the parameters into tree view item
        public static void LoadParameters(string parentNodeName, FilterComponents.Parameter parameter, FilterComponents.Parameters parameters, System.Windows.Forms.TreeView tree, string types, string selectedItem, bool parentParameter, string ignoreKey, bool isTypeSensitive, bool isCascading)
        {
            System.Windows.Forms.TreeNode rootNode = null;
            if (parameters != null)
            {
                if (parameters.Count > 0)
                {
                    string source = "";

                    // parentParameter selects the ReportParameter type for the tags, otherwise
                    // Query; either number is placed between « and ».
                    if (parentParameter)
                    {
                        source = string.Concat('«', Convert.ToInt32(FilterComponents.Parameter.ValueSourceTypes.ReportParameter).ToString(), '»');
                    }
                    else
                    {
                        source = string.Concat('«', Convert.ToInt32(FilterComponents.Parameter.ValueSourceTypes.Query).ToString(), '»');
                    }

                    rootNode = AddNode("", parentNodeName, null, tree.Nodes);

                    types = ZalriLor.Functions.RemoveBrackets(types);

                    // ignoreKey is wrapped in · marks so the search below matches whole IMIDs
                    // only. For example, key 12 becomes ·12·, which does not match parameters with
                    // IMID 1 or 2.
                    ignoreKey = string.Concat("·", ignoreKey, "·");

                    for (int i = 0; i < parameters.Count; i++)
                    {
                        FilterComponents.Parameter param = parameters[i];

                        if (ignoreKey.IndexOf(string.Concat("·", param.IMID.ToString(), "·")) == -1)
                        {
                            // With type checks off, every parameter qualifies. Otherwise, with no
                            // type list, the candidate must pass BData.IsParent against the edited
                            // parameter's type, or qualifies when there is no edited parameter.
                            // With a type list, its system type name must appear between · marks.
                            bool isType = !isTypeSensitive;

                            if (!isType)
                            {
                                if (string.IsNullOrEmpty(types))
                                {
                                    if (parameter != null)
                                    {
                                        if (BData.IsParent(parameter.ParameterType, param.ParameterType))
                                        {
                                            isType = true;
                                        }
                                    }
                                    else
                                    {
                                        isType = true;
                                    }
                                }
                                else
                                {
                                    if (types.IndexOf(string.Format("·{0}·", ZalriLor.Functions.RemoveBrackets(ZalriLor.Functions.GetStringFromType(FilterComponents.Extension.GetSystemType(param.ParameterType))))) != -1)
                                    {
                                        isType = true;
                                    }
                                }
                            }

                            if (isType)
                            {
                                System.Windows.Forms.TreeNode node = AddNode(param.Name, param.Name, string.Concat(source, param.Name), rootNode.Nodes);

                                // Preselection compares the parameter name, unlike
                                // LoadCommandResultColumns, which compares the full tag.
                                if (param.Name == selectedItem)
                                {
                                    tree.SelectedNode = (node);
                                }
                            }
                        }
                        else
                        {
                            // With isCascading, reaching the ignored parameter ends the loop, so
                            // only parameters before it in the collection are offered.
                            if (isCascading)
                            {
                                break;
                            }
                        }
                    }

                    // The root node is removed when the filters left it without children.
                    if (rootNode != null)
                    {
                        if ((rootNode.Nodes.Count) == 0)
                        {
                            tree.Nodes.Remove(rootNode);
                        }
                    }

                    rootNode = null;
                }
            }
        }

        /// <summary>
        /// Creates a node with the given Name, Text and Tag and appends it to nodes, returning it
        /// so callers can add children under it or select it.
        /// </summary>
        public static System.Windows.Forms.TreeNode AddNode(string name, string text, object tag, System.Windows.Forms.TreeNodeCollection nodes)
        {
            System.Windows.Forms.TreeNode node = null;
            try
            {
                node = new System.Windows.Forms.TreeNode();

                node.Name = name;

                node.Text = text;

                node.Tag = tag;

                nodes.Add(node);
            }
            catch (Exception)
            {
            }
            return (node);
        }

        /// <summary>
        /// Lists the owner's public user functions under node. Each added node's Name and Tag are
        /// prefix, then the source type number between « and », then the function name.
        /// </summary>
        private static void GetFunctions(BSource.ISourceCodeOwner e, FilterComponents.Parameter para, System.Windows.Forms.TreeNode node, System.Windows.Forms.TreeView tree, string prefix, FilterComponents.Parameter.ValueSourceTypes sourceType, string selectedItem, bool ignoreParameterType)
        {
            // Parsing runs only when the source has no item areas yet, so areas found earlier are
            // reused instead of being parsed again.
            if (e.SourceCode.ItemAreas.Count == 0)
            {
                BSource.CodeNamespace ns = e.SourceCode;
                LantaRio.SemanticParser.Parse(ref ns);
            }

            // For example, with prefix P and SourceCode numbered N, formula is P«N», and a
            // function F gets the Name and Tag P«N»F.
            string formula = string.Concat(new object[] { prefix, '«', Convert.ToInt32(sourceType).ToString(), '»' });

            foreach (BSource.CodeArea area in e.SourceCode.ItemAreas)
            {
                if (area.Type == BSource.CodeAreaTypes.UserFunctions)
                {
                    bool b = false;

                    // Every function qualifies when parameter types are ignored, when no parameter
                    // is given, or when BData.IsParent(para.ParameterType, null) holds. Otherwise
                    // the result of ZalriLor.g.AreEqual on the bind type of the function's return
                    // type and the parameter type decides.
                    if ((ignoreParameterType) || (para == null) || (BData.IsParent(para.ParameterType, null)))
                    {
                        b = true;
                    }
                    else
                    {
                        b = ZalriLor.g.AreEqual(BData.GetBindType(area.ReturnType), para.ParameterType);
                    }

                    if (b)
                    {
                        // Only public areas are added as nodes.
                        if (e.SourceCode.IsItemAreaPublic(area))
                        {
                            System.Windows.Forms.TreeNode node1 = AddNode(string.Concat(formula, area.Name), area.Name, string.Concat(formula, area.Name), node.Nodes);

                            // selectedItem is compared with the bare function name, without the
                            // prefix or type marks.
                            if (area.Name == selectedItem)
                            {
                                tree.SelectedNode = (node1);
                            }
                        }
                    }
                }
            }
        }
    }
}
