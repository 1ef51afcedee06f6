using System.Xml;
using BReport;

/// <summary>
/// The program's helpers of the parameter-template control (BParameterTemplate).
/// </summary>
public static partial class Globals
{
    public static readonly ParameterFormFunctions gfrmFormFunctions = new ParameterFormFunctions();

    public static readonly SystemFormFunctions gfrmSystemFormFunctions = new SystemFormFunctions();
}

/// <summary>
/// The parameters of a report or job as the template control shows and fills them.
/// </summary>
public class ParameterFormFunctions
{
    /// <summary>
    /// The parameters the template edits: the owner's own.
    /// </summary>
    public FilterComponents.Parameters GetParameters(FilterComponents.Parameters parameters)
    {
        return parameters;
    }

    /// <summary>
    /// Gives the parameters the values saved in a template's variables (a P element, Name and
    /// Value, for each); false when the text is no such XML.
    /// </summary>
    public bool LoadParameterVariables(FilterComponents.Parameters parameters, string variables, bool setValues, bool clearOthers)
    {
        if (parameters == null || string.IsNullOrEmpty(variables))
            return false;
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(variables);
        foreach (XmlElement variable in xml.DocumentElement.SelectNodes("P"))
        {
            string name = variable.GetAttribute("Name");
            if (parameters.Contains(name))
                parameters[name].Value = variable.GetAttribute("Value");
        }
        return true;
    }

    /// <summary>
    /// Shows the parameters in the filter panel, one item each with its current value (the
    /// return value of a command is not shown). The scopes the caller names are not used.
    /// </summary>
    public bool RefreshTabFilter(FilterComponents.Parameters parameters, BFilter.BContainer container, object owner, string currentScope, string predecessorScope, string parentScope, object values)
    {
        container.Reset();
        if (parameters == null)
            return false;
        foreach (FilterComponents.Parameter parameter in parameters)
        {
            BDataManager.Parameter commandParameter = parameter as BDataManager.Parameter;
            if (commandParameter != null && commandParameter.Direction == System.Data.ParameterDirection.ReturnValue)
                continue;
            BFilter.Item item = container.AddItem(parameter, false, false, 0);
            item.Value = parameter.Value;
        }
        container.CompleteFilter();
        return true;
    }

    /// <summary>
    /// Adds a node (name) with the job's sources of work (its steps) to the formula dialog's tree.
    /// </summary>
    public void LoadTreeViewJobsOwnWorkSources(string name, System.Collections.Generic.IList<BReport.Jobs.JobStep> workSources, System.Windows.Forms.TreeView tree, string controlName, string ownerText)
    {
        System.Windows.Forms.TreeNode node = tree.Nodes.Add(name, name);
        foreach (BReport.Jobs.JobStep step in workSources)
            node.Nodes.Add(step.Key, step.Name).Tag = step;
    }
}

/// <summary>
/// State of the program's records as the template control asks it.
/// </summary>
public class SystemFormFunctions
{
    /// <summary>
    /// Whether the template is in the store (it has an ID).
    /// </summary>
    public bool IsDataSaved(ParameterTemplate template)
    {
        return template != null && template.Id > 0;
    }
}
