/// <summary>
/// Texts of the filter items: the default of a master/detail value and the error messages.
/// </summary>
public static partial class Strings
{
    public const string Master = "0";
    public const string SetComboSource = "The list of values could not be read.";
    public const string GetValueErrorMessage = "The value of the filter item could not be read.";
    public const string UndefinedMultivalueScenario = "A multivalued parameter cannot be compared with a single value.";
}
