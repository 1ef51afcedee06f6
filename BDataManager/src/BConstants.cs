/// <summary>
/// XML attribute names of BDataManager's columns and parameters.
/// </summary>
public static partial class BConstants
{
    public const string Node_Attributes = "Attributes";
    public const string Attribute_Id = "Id";
    public const string Attribute_Name = "Name";
    public const string Attribute_Type = "Type";
    public const string Attribute_Parent = "Parent";
    public const string Attribute_Format = "Format";
    public const string Attribute_Subtotal = "Subtotal";
    public const string Attribute_Title = "Title";
    public const string Attribute_Visible = "Visible";
    public const string Attribute_OrderIndex = "OrderIndex";
    public const string Attribute_ColumnType = "ColumnType";
    public const string Attribute_Unique = "Unique";
    public const string Attribute_Width = "Width";
    public const string Attribute_Groups = "Groups";
    public const string Attribute_Value = "Value";
    public const string Attribute_ParameterType = "ParameterType";
    public const string Attribute_ParameterDirection = "ParameterDirection";
    public const string Attribute_ParameterPrecision = "ParameterPrecision";
    public const string Attribute_ParameterScale = "ParameterScale";
    public const string Attribute_ParameterSize = "ParameterSize";
    public const string TypeName_String = "System.String";
}
