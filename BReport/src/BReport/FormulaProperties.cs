using System.Windows.Forms;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// The property buttons of a formula panel: the parameters of the report (or job) the formula
    /// belongs to, as nodes of the panel's tree, and the text a chosen property puts in a formula.
    /// </summary>
    public static class FormulaProperties
    {
        /// <summary>
        /// Fills the tree (buttonGroup) with a node per parameter of the owner, except the current
        /// one; ignoreList Parameters leaves them all out.
        /// </summary>
        public static void PopulatePropertyButtons(IParametersOwner owner, FilterComponents.Parameter currentParameter, object sender,
            ElleNex.BFormulaProperties.PropertyActions action, object buttonGroup, string filter, string caption,
            PredefinedValues.PredefinedValuesList predefinedValues, object userArgument, string prefix,
            bool showParameters, bool showProperties, bool showFunctions, IgnorePropertyList ignoreList)
        {
            TreeView tree = buttonGroup as TreeView;
            if (tree == null)
                return;
            tree.Nodes.Clear();
            if (owner == null || owner.Parameters == null || !showParameters || ignoreList == IgnorePropertyList.Parameters)
                return;
            foreach (FilterComponents.Parameter parameter in owner.Parameters)
                if (parameter != currentParameter)
                    tree.Nodes.Add(new TreeNode(parameter.Name) { Tag = parameter.Name });
        }

        /// <summary>The text a property (a node's tag) puts in a formula: the property itself, or the default for none.</summary>
        public static string GetStringProperty(string property, object owner, string defaultValue)
        {
            return string.IsNullOrEmpty(property) ? defaultValue : property;
        }
    }
}
