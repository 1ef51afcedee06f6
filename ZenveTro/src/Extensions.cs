/*
 * Extension methods for the job step condition editor: one opens the condition dialog, two pull
 * typed variable collections out of a condition owner, and FillTree uses those two to fill a tree
 * and a matching list of filter columns. FillTree always adds a group for the static condition
 * variable list, then groups for command-result columns and parameters when present. Each item
 * gets a key made of its origin-type prefix plus its name, and that same key goes into its filter
 * column, so tree nodes and filter definitions line up one to one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Filtering;

using BSource;
using ElleNex;
using BDataManager;
using BFilter;
using BFilter.Interfaces;
using BFilter.Conditions;
using BReport;
using BReport.Jobs;
using ZalriLor;

using NLog;

namespace ZenveTro
{
    public static class Extensions
    {
        #region JSC
        /// <summary>
        /// Shows frmJobStepConditions modally for this condition and returns the dialog's result;
        /// if building or showing the form throws, the exception is dropped and None is returned.
        /// </summary>
        public static DialogResult ShowForm(this JobStepCondition condition)
        {
            DialogResult result = DialogResult.None;
            try
            {
                #region Show form
                frmJobStepConditions conditionForm = new frmJobStepConditions(condition);
                conditionForm.ShowDialog();
                result = conditionForm.DialogResult;
                #endregion
            }
            catch(Exception ex)
            {}

            return result;
        }
        
        /// <summary>
        /// Asks the owner's collections for command-result variables; the 'as' cast yields null
        /// when the returned collection is not a ColumnsCollection, and FillTree treats that null
        /// as no group. Exceptions are rethrown unchanged.
        /// </summary>
        public static ColumnsCollection CommandResultColumns(this IVariableCollectionsOwner conditions)
        {
            ColumnsCollection columns = null;
            try
            {
                columns = conditions.VariableCollections.Variables(VariableOriginTypes.CommandResult, false) as ColumnsCollection;
            }
            catch(Exception ex)
            {throw;}

            return columns;
        }

        /// <summary>
        /// Same lookup for the Parameter origin; a collection of another type comes back as null.
        /// </summary>
        public static FilterComponents.Parameters Parameters(this IVariableCollectionsOwner conditions)
        {
            FilterComponents.Parameters parameters = null;
            try
            {
                parameters = conditions.VariableCollections.Variables(VariableOriginTypes.Parameter, false) as FilterComponents.Parameters;
            }
            catch(Exception ex)
            {throw;}

            return parameters;
        }

        /// <summary>
        /// filterColumns is passed by ref so that a null argument is replaced with a new collection
        /// the caller receives back; tree is passed by ref but never reassigned.
        /// </summary>
        public static void FillTree(this JobStepConditions conditions, ref BDBTree tree, ref FilterColumnCollection filterColumns)
        {
            // Any exception ends the filling silently, leaving the tree and columns partly built
            // and skipping Optimize.
            try
            {
                #region Create filter columns
                // The caller's collection is reused but emptied, so repeated calls rebuild the
                // list instead of appending duplicates.
                if(filterColumns == null)
                {
                    // create file filter columns
                    //.
                    filterColumns = new FilterColumnCollection();
                }
                else
                    filterColumns.Clear();
                #endregion
                
                #region Fill tree variables : VariableOriginTypes.Variable
                // Keys are the prefix char concatenated with the name, e.g. prefix 'p' and SubName
                // "X" give "pX".
                char prefix = ConditionVariable.Prefix(VariableOriginTypes.Variable);
                // The origin enum value serves as the image index, and its string form is used
                // both for the group root node and as an argument when adding each child node.
                int image = (int)VariableOriginTypes.Variable;
                string key = "";
                // root node
                //.
                bool added = tree.AddNode("G_AST_LST", image.ToString(), (int)VariableOriginTypes.Task, "", "");
                // Passed only for Boolean variables, selecting the overload with an actions
                // argument; it stays None throughout.
                JobStepConditions.JobStepConditionsActions actions = JobStepConditions.JobStepConditionsActions.None;
                foreach(ConditionVariable v in JobStepConditions.ListVariables())
                {
                    // build key
                    //.
                    key = prefix + v.SubName;
                    // add node
                    //.
                    added = tree.AddNode(v.Name, key, image, image.ToString(), "");
                    // add filter definition
                    //.
                    if(v.Type == SimpleTypes.Boolean)
                        filterColumns.Add(FilterColumns.Commons.Variable(v.Name, key, v.Description, actions));
                    else
                        filterColumns.Add(FilterColumns.Commons.Variable(v.Name, key, v.Description));
                }
                #endregion

                #region Fill tree command results : VariableOriginTypes.CommandResult
                prefix = ConditionVariable.Prefix(VariableOriginTypes.CommandResult);
                ColumnsCollection columns = conditions.CommandResultColumns();
                // The group is added only when the collection exists and has items, so a null from
                // a failed cast or an empty set adds nothing.
                if(columns != null)
                    if(columns.Count > 0)
                    {
                        // root node
                        //.
                        image = (int)VariableOriginTypes.CommandResult;
                        added = tree.AddNode("G_RES_LST", image.ToString(), (int)VariableOriginTypes.Task, "", "");
                        foreach(ColumnData cd in columns)
                        {
                            // build key
                            //.
                            key = prefix + cd.Name;
                            // add node
                            //.
                            added = tree.AddNode(cd.Name, key, image, image.ToString(), "");
                            // add filter definition
                            //.
                            filterColumns.Add(FilterColumns.Commons.Variable(cd.Name, key, cd.Title, cd.Type));
                        }
                    }
                #endregion

                #region Fill tree parameter : VariableOriginTypes.Parameter
                prefix = ConditionVariable.Prefix(VariableOriginTypes.Parameter);
                FilterComponents.Parameters parameters = conditions.Parameters();
                if(parameters != null)
                    if(parameters.Count > 0)
                    {
                        // root node
                        //.
                        image = (int)VariableOriginTypes.Parameter;
                        added = tree.AddNode("G_PAR_LST", image.ToString(), (int)VariableOriginTypes.Task, "", "");
                        // The node uses the parameter's Name, while the filter column takes its
                        // caption from ParameterName and its type from DataType.
                        foreach(FilterComponents.Parameter parameter in parameters)
                        {
                            // build key
                            //.
                            key = prefix + parameter.Name;
                            // add node
                            //.
                            added = tree.AddNode(parameter.Name, key, image, image.ToString(), "");
                            // add filter definition
                            //.
                            filterColumns.Add(FilterColumns.Commons.Variable(parameter.Name, key, parameter.ParameterName, parameter.DataType));
                        }
                    }
                #endregion

                // optimize tree
                //.
                tree.Optimize();
            }
            catch(Exception ex)
            {}
        }
        #endregion
    }
}
