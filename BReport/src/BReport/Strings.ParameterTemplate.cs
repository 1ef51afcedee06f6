/// <summary>
/// Names of the formula toolbar buttons of a parameter and the texts of the parameter
/// properties dialog.
/// </summary>
public static partial class Strings
{
    public const string Filter = "Filter";
    public const string CustomCode = "CustomCode";
    public const string EnumCustomCode = "EnumCustomCode";
    public const string ParameterFilter = "Parameter filter";
    public const string NameofParameterFilterPorpertes = "Parameter filter properties";
    public const string JobWorkSources = "Job work sources";
}
