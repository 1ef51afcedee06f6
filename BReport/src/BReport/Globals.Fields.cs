/// <summary>
/// Column names of the list tables shown in lookups: the key column and the shown text.
/// </summary>
public static partial class Globals
{
    public const string FieldId = "FieldId";
    public const string FieldCaption = "FieldCaption";
}
