/*
 * Extension methods that move values between filter parameters and their editing controls, plus
 * small helpers for DevExpress editors and dock layouts. ShowParameters prepares each parameter's
 * connection, asks the container for an item through EnsureItem and loads the parameter's values
 * into that item. SetParameterValues goes the other way: it resets each parameter and refills it
 * from the item's value-source combo, its stored value source, or its input through
 * ApplyParameterValue. The container passed to both supplies the shared state: its Parameters
 * items, its edit mode and its relative mode. Where a helper catches exceptions, it either passes
 * them to Errors.Handle and returns its default, or rethrows them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
 
using BFilter;
using ZalriLor;
using FilterComponents;
using BDataManager;
using Parameter = FilterComponents.Parameter;
using Parameters = FilterComponents.Parameters;

namespace ElleNex
{
    public static partial class Extensions
    {
        /// <summary>
        /// Returns true once Value and Type are assigned; an exception goes to Errors.Handle as
        /// Critical and leaves false.
        /// </summary>
        public static bool SetValueSource(this ValueFromFunction data, string value, Parameter.ValueSourceTypes type)
        {
            bool ret = false;
            try
            {
                if (data == null)
                    data = new ValueFromFunction();
                data.Value = value;
                data.Type = type;
                ret = true;
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.Critical, "", false, true); }
            return ret;
        }
        /// <summary>
        /// With a Value source the text is read from the control itself, and is empty when the
        /// formula control is not a WinForms Control. Any other source type returns its Data
        /// through Convert.ToString, so null Data yields an empty string. Exceptions, including
        /// those from a null ValueSource, propagate to the caller.
        /// </summary>
        public static string RetrieveStringValue(this IFormulaControl formulaControl)
        {
            string ret = "";
            try
            {
                if (formulaControl.ValueSource.Type == Parameter.ValueSourceTypes.Value)
                {
                    Control c = formulaControl as Control;
                    if (c != null)
                        ret = c.Text;
                }
                else
                    ret = Convert.ToString(formulaControl.ValueSource.Data);
            }
            catch (Exception) { throw; }
            return ret;
        }
        /// <summary>
        /// Unlike RetrieveStringValue, this ignores the value source and always reads the control's
        /// Text, returning an empty string for a non-Control implementation.
        /// </summary>
        public static string GetText(this IFormulaControl formulaControl)
        {
            string ret = "";
            try
            {
                Control c = formulaControl as Control;
                if (c != null)
                    ret = c.Text;
            }
            catch (Exception) { throw; }
            return ret;
        }
        /// <summary>
        /// A parameter missing from the collection is first built by the item's CustomizeParameter
        /// and appended, and each matched parameter is then cleared and refilled. A
        /// limitToParameterIndex of -1 refreshes all of them. Any other value refreshes only the
        /// parameter at that index: with 2, parameters 0 and 1 keep their values, while missing
        /// ones are still appended. Returns false only for a null container; exceptions are
        /// rethrown.
        /// </summary>
        public static bool SetParameterValues(this Parameters parameters, BContainer container, bool updateDefaultValues, int limitToParameterIndex)
        {
            bool ret = false;
            try
            {
                if (container != null)
                {
                    foreach (Item item in container.Parameters)
                    {
                        if (!parameters.Contains(item.SearchItem))
                        {
                            Parameter parameter = item.CustomizeParameter();
                            if (parameter != null)
                                parameters.Add(parameter);
                        }
                        // This is checked again rather than using else, so a parameter appended
                        // just above is filled in the same pass; a null from CustomizeParameter
                        // skips the item.
                        if (parameters.Contains(item.SearchItem))
                        {
                            Parameter parameter = parameters[item.SearchItem];
                            // The index is taken after any appending, so a newly added parameter
                            // counts at the end of the collection.
                            if (limitToParameterIndex == -1 || parameters.IndexOf(parameter) == limitToParameterIndex)
                            {
                                parameter.DefaultValues.Clear();
                                if (parameter.LowerValue != null)
                                    parameter.LowerValue.Clear();
                                if (parameter.UpperValue != null)
                                    parameter.UpperValue = null;
                                bool ok = parameter.SetValueSource(null, Parameter.ValueSourceTypes.Value);
                                BValueSource vFEdit = null;
                                // The item's stored value source is used only while the container
                                // is in edit mode; outside edit mode the combo or the item input
                                // decides.
                                if (container.IsInEditMode)
                                    vFEdit = item.ValueSource;
                                parameter.UpperValue = item.UpperValue;
                                parameter.DataType = item.ValueType;
                                // A missing or Value-type stored source falls through to the
                                // item's controls; any other stored source is copied as is by the
                                // final else.
                                if (vFEdit == null || vFEdit.Type == Parameter.ValueSourceTypes.Value)
                                {
                                    DevExpress.XtraEditors.ComboBoxEdit cbo = null;
                                    // The value-source combo is either the ComboBoxEdit itself or
                                    // wrapped in an ItemControl, whose EditControl is cast
                                    // directly.
                                    Control c = item.GetControl("cboValueSource");
                                    if (c != null)
                                    {
                                        if (c is DevExpress.XtraEditors.ComboBoxEdit)
                                            cbo = (DevExpress.XtraEditors.ComboBoxEdit)c;
                                        else if (c is ItemControl)
                                            cbo = (DevExpress.XtraEditors.ComboBoxEdit)((ItemControl)c).EditControl;
                                    }
                                    // Without a combo, or without a selection in it, the item's
                                    // input is applied directly.
                                    if (cbo != null)
                                    {
                                        if (cbo.SelectedItem != null)
                                        {
                                            object val = cbo.EditValue;
                                            // An enum selection of FilterValue applies the item's
                                            // input, and any other enum member resets the
                                            // parameter to an empty Value source. A non-enum
                                            // selection is treated as a function, and its ToString
                                            // text becomes the Function source data.
                                            if (val is Constants.enFilterValueSource)
                                            {
                                                Constants.enFilterValueSource fType = (Constants.enFilterValueSource)val;
                                                if (fType == Constants.enFilterValueSource.FilterValue)
                                                    item.ApplyParameterValue(parameter, container.IsRelativeMode, updateDefaultValues);
                                                else
                                                    ok = parameter.SetValueSource(null, Parameter.ValueSourceTypes.Value);
                                            }
                                            else
                                                ok = parameter.SetValueSource(val.ToString(), Parameter.ValueSourceTypes.Function);
                                        }
                                        else
                                            item.ApplyParameterValue(parameter, container.IsRelativeMode, updateDefaultValues);
                                    }
                                    else
                                        item.ApplyParameterValue(parameter, container.IsRelativeMode, updateDefaultValues);
                                }
                                else
                                    ok = parameter.SetValueSource(vFEdit.Data, vFEdit.Type);
                            }
                        }
                    }
                    ret = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }
        /// <summary>
        /// Copies an item's current input into the parameter. DefaultValues receive the data when
        /// default values are being updated, or for a relative date; otherwise LowerValue
        /// receives the values converted to the parameter's datatype.
        /// </summary>
        public static void ApplyParameterValue(this Item item, Parameter param, bool relativeMode, bool updateDefaultValues)
        {
            object val = null;
            BFilterDate dtp = null;
            // isDate starts from the control type. Only the single-value branch narrows it to
            // relative dates, so in the range branch every date control sends its values to
            // DefaultValues.
            bool isDate = item.ControlType == ItemControlType.Date;
            if (!param.RangeOperator)
            {
                // Single-value parameters read one value with the EqualsTo scenario, whatever the
                // parameter's own MultivalueScenario is.
                object newValue = item.GetValue(MultivalueScenarios.EqualsTo);
                if (isDate)
                {
                    // For date items isDate is narrowed to relative dates, so only those store
                    // RelativeValue instead of a concrete value.
                    dtp = (BFilterDate)item.ValueControl;
                    isDate = dtp.UseRelativeDate;
                }
                // A null newValue is skipped for DefaultValues but not for LowerValue, where it
                // goes through the conversion below.
                if (updateDefaultValues || isDate)
                {
                    if (isDate)
                        param.DefaultValues.Add(dtp.RelativeValue);
                    else if (newValue != null)
                        param.DefaultValues.Add(newValue);
                }
                else
                {
                    // When the input cannot be converted to DataType, the type's default is stored
                    // instead, so LowerValue gains one entry per call.
                    val = ZalriLor.Functions.ConvertValueToType(newValue, param.DataType);
                    if (val == null)
                        val = ZalriLor.Functions.GetDefaultValue(param.DataType);
                    if (param.LowerValue == null)
                        param.LowerValue = new ArrayList();
                    param.LowerValue.Add(val);
                }
            }
            else
            {
                // Range parameters follow their MultivalueScenario; a scenario not listed here
                // leaves the parameter unchanged.
                switch (param.MultivalueScenario)
                {
                    case MultivalueScenarios.EqualsTo:
                        // EqualsTo replaces the whole list with every item value instead of
                        // appending.
                        if (updateDefaultValues || isDate)
                            param.DefaultValues = new System.Collections.Generic.List<object>(item.GetValues().ToArray());
                        else
                            param.LowerValue = new ArrayList(item.GetValues());
                        break;
                    // In and NotIn append only the first item value, as a string. DefaultValues is
                    // created when null, even when the value goes to LowerValue.
                    case MultivalueScenarios.In:
                        val = item.GetFirstValue().ToString();
                        if (val == null)
                            val = "";
                        if (param.DefaultValues == null)
                            param.DefaultValues = new System.Collections.Generic.List<object>();
                        if (updateDefaultValues || isDate)
                            param.DefaultValues.Add(val);
                        else
                            param.LowerValue.Add(val);
                        break;
                    case MultivalueScenarios.NotIn:
                        val = item.GetFirstValue().ToString();
                        if (val == null)
                            val = "";
                        if (param.DefaultValues == null)
                            param.DefaultValues = new System.Collections.Generic.List<object>();
                        if (updateDefaultValues || isDate)
                            param.DefaultValues.Add(val);
                        else
                            param.LowerValue.Add(val);
                        break;
                    // Between converts the first value to DataType with the same default fallback
                    // as the single-value path, then appends it.
                    case MultivalueScenarios.Between:
                        val = ZalriLor.Functions.ConvertValueToType(item.GetFirstValue(), param.DataType);
                        if (val == null)
                            val = ZalriLor.Functions.GetDefaultValue(param.DataType);
                        if (param.DefaultValues == null)
                            param.DefaultValues = new System.Collections.Generic.List<object>();
                        if (updateDefaultValues || isDate)
                            param.DefaultValues.Add(val);
                        else
                            param.LowerValue.Add(val);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// The container is hidden and reset, then each parameter gets its handler, its connection
        /// and its item values. The finally block refreshes and shows the container even when an
        /// exception is rethrown. Returns true when the loop completes, including when parameters
        /// is null.
        /// </summary>
        public static bool ShowParameters(this Parameters parameters, BContainer container, object command, string password, ConnectionData connection, ConnectionData programmConnection, Parameter.ParameterProcessingRequestEventHandler parameterProcessingRequest)
        {
            bool ret = false;
            try
            {
                container.Visible = false;
                container.Reset();
                bool wasInEditMode = container.IsInEditMode;
                container.Command = command;
                if (parameters != null)
                {
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        Parameter parameter = parameters[i];
                        // Parameters with a custom expression get no item, no connection and no
                        // handler.
                        if (!parameter.CustExpression)
                        {
                            if (parameter.DataSource != null && parameterProcessingRequest != null)
                                parameter.DataSource.ParameterProcessingRequest += parameterProcessingRequest;
                            // Runs before EnsureItem, so the command connection is prepared before
                            // the item is requested.
                            parameter.SetParameterConnection(password, connection, programmConnection);
                            Item item = container.EnsureItem(parameter, false, false, 0);
                            if (item != null)
                            {
                                item.Parameter = parameter;
                                item.Value = parameter.GetControlParamValues();
                            }
                        }
                    }
                }
                ret = true;
            }
            catch (Exception) { throw; }
            finally
            {
                container.Refresh();
                container.Visible = true;
            }
            return ret;
        }
        /// <summary>
        /// Acts only on Command-type parameters whose data source holds a Command. A command
        /// without its own connection receives the given one. Its Password is then set to the
        /// parameter's DefaultPassword before PrepareConnection is called with the caller's
        /// password and the program connection.
        /// </summary>
        public static void SetParameterConnection(this Parameter parameter, string password, ConnectionData connection, ConnectionData programmConnection)
        {
            bool ok;
            if (parameter.DataSourceType == Parameter.DataSourceTypes.Command)
            {
                if (parameter.DataSource.DataSource is Command)
                {
                    Command com = (Command)parameter.DataSource.DataSource;
                    if (com.Connection == null)
                    {
                        com.Connection = connection;
                    }
                    if (com.Connection != null)
                    {
                        com.Connection.Password = parameter.DefaultPassword;
                        ok = com.Connection.PrepareConnection(password, programmConnection, false);
                    }
                }
            }
        }
        /// <summary>
        /// Returns an empty string when fileData or its FileName is null.
        /// </summary>
        public static string GetFileNameValue(this LocalFileData fileData)
        {
            string ret = "";
            try
            {
                if (fileData != null)
                {
                    if (fileData.FileName != null)
                        ret = fileData.FileName;
                }
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
            return ret;
        }
        /// <summary>
        /// The active group's position is found by comparing names, so the first group sharing the
        /// active group's name is reported. Returns -1 when none matches. A null active group
        /// throws inside the try, which goes to Errors.Handle and leaves -1.
        /// </summary>
        public static int ActiveGroupIndex(this DevExpress.XtraNavBar.NavBarControl navBar)
        {
            int ret = -1;
            try
            {
                for (int i = 0; i < navBar.Groups.Count; i++)
                {
                    if (navBar.Groups[i].Name.Equals(navBar.ActiveGroup.Name))
                    {
                        ret = i;
                        break;
                    }
                }
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
            return ret;
        }
        /// <summary>
        /// Assigns the value and uses Equals to report whether the editor kept it. On a mismatch, a
        /// null or empty message returns false quietly, while a non-empty message throws an
        /// Exception carrying it.
        /// </summary>
        public static bool SelectValue(this DevExpress.XtraEditors.LookUpEdit cbo, object value, string message)
        {
            bool ret = false;
            cbo.EditValue = value;
            ret = cbo.EditValue.Equals(value);
            if (!ret)
            {
                if (!string.IsNullOrEmpty(message))
                    throw new Exception(message);
            }
            return ret;
        }
        /// <summary>
        /// The key whose display text matches is looked up, and emptyID is used when none matches.
        /// Success is judged by the editor's Text afterwards, so choosing emptyID returns true only
        /// if its display text equals the requested value. A mismatch is handled as in SelectValue.
        /// </summary>
        public static bool SelectText(this DevExpress.XtraEditors.LookUpEdit cbo, string value, object emptyID, string message)
        {
            bool ret = false;
            object val = cbo.Properties.GetKeyValueByDisplayText(value);
            if (val  == null)
                val = emptyID;
            cbo.EditValue = val;
            ret = cbo.Text.Equals(value);
            if (!ret)
            {
                if (!string.IsNullOrEmpty(message))
                    throw new Exception(message);
            }
            return ret;
        }
        /// <summary>
        /// Same as the LookUpEdit overload, for a ComboBoxEdit.
        /// </summary>
        public static bool SelectValue(this DevExpress.XtraEditors.ComboBoxEdit cbo, object value, string message)
        {
            bool ret = false;
            cbo.EditValue = value;
            ret = cbo.EditValue.Equals(value);
            if (!ret)
            {
                if (!string.IsNullOrEmpty(message))
                    throw new Exception(message);
            }
            return ret;
        }
        /// <summary>
        /// A missing file leaves the current layout unchanged; read errors go to Errors.Handle.
        /// </summary>
        public static void LoadDocLayout(this DevExpress.XtraBars.Docking.DockManager manager, string fileName)
        {
            try
            {
                if (System.IO.File.Exists(fileName))
                    manager.RestoreLayoutFromXml(fileName);
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
        }
        /// <summary>
        /// Write errors go to Errors.Handle.
        /// </summary>
        public static void SaveDocLayout(this DevExpress.XtraBars.Docking.DockManager manager, string fileName)
        {
            try
            {
                manager.SaveLayoutToXml(fileName);
            }
            catch (Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
        }
    }
}
