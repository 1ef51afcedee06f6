namespace BFilter
{
    /// <summary>
    /// The editor a filter item shows for its value.
    /// </summary>
    public enum ItemControlType
    {
        Unknown,
        Text,
        ComboBox,
        IDComboBox,
        ListBox,
        CheckBox,
        Spin,
        Date
    }

    /// <summary>
    /// The part of a filter item a control belongs to: its title, its value editor, an additional
    /// control (such as the formula button) or anything else.
    /// </summary>
    public enum ControlInternalType
    {
        Other,
        Title,
        Value,
        Additional
    }
}
