using System;
using DevExpress.XtraEditors.Repository;
using FilterComponents;

/// <summary>
/// Helpers of the filter editor (ElleNex.BFilterControl) and the formula toolbar: the visual type
/// of a column type, the value editor of a visual type and the toolbar texts.
/// </summary>
public static partial class Globals
{
    /// <summary>
    /// The smallest date the databases keep (SQL Server's datetime starts in 1753).
    /// </summary>
    public static readonly DateTime DateTimeCorrectMin = new DateTime(1753, 1, 1);

    /// <summary>
    /// The visual type of a column's data type: whole numbers Integer, other numbers Double, text
    /// Char, dates DateTime; Unknown for any other type.
    /// </summary>
    public static ParameterTypes AdoToVisual(Type type)
    {
        if (type == null)
            return ParameterTypes.Unknown;
        if (type == typeof(string) || type == typeof(char))
            return ParameterTypes.Char;
        if (type == typeof(DateTime))
            return ParameterTypes.DateTime;
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Byte:
            case TypeCode.SByte:
            case TypeCode.Int16:
            case TypeCode.UInt16:
            case TypeCode.Int32:
            case TypeCode.UInt32:
            case TypeCode.Int64:
            case TypeCode.UInt64:
                return ParameterTypes.Integer;
            case TypeCode.Single:
            case TypeCode.Double:
            case TypeCode.Decimal:
                return ParameterTypes.Double;
        }
        return ParameterTypes.Unknown;
    }

    /// <summary>
    /// The editor for values of the visual type: a spin editor for numbers, a date editor for
    /// dates, a text editor otherwise.
    /// </summary>
    public static RepositoryItem CreateRepositoryItem(ParameterTypes type)
    {
        switch (type)
        {
            case ParameterTypes.Integer:
            case ParameterTypes.Double:
                return new RepositoryItemSpinEdit();
            case ParameterTypes.Date:
            case ParameterTypes.DateTime:
                return new RepositoryItemDateEdit();
        }
        return new RepositoryItemTextEdit();
    }

    /// <summary>
    /// A combo box editor offering the items of the list.
    /// </summary>
    public static RepositoryItem CreateRepositoryItem(Col.BListCollection items)
    {
        RepositoryItemComboBox combo = new RepositoryItemComboBox();
        if (items != null)
            foreach (Col.BListItem item in items)
                combo.Items.Add(item);
        return combo;
    }

    /// <summary>
    /// The toolbar texts. They are hidden: the number comes back as text.
    /// </summary>
    public static class ConvertString
    {
        public static string GetStr(int id)
        {
            return id.ToString();
        }
    }
}

namespace ElleNex
{
    /// <summary>
    /// Button images of the formula toolbar (blank placeholders).
    /// </summary>
    public static class ToolStripIcons
    {
        public static System.Drawing.Image Expression16x16
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }

        public static System.Drawing.Image Function16x16
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }

    public static class ToolStripExtraIcons
    {
        public static System.Drawing.Image Alias
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }

    /// <summary>
    /// Colours of the controls' skin.
    /// </summary>
    public static class ColorSkinDefaults
    {
        public static readonly System.Drawing.Color cllSkinHeaderBackground = System.Drawing.SystemColors.ActiveCaption;
    }
}
