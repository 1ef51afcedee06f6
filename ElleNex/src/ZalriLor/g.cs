namespace ZalriLor
{
    /// <summary>
    /// Resource-string lookups of the SharePoint dialogs. The strings are hidden: like the other
    /// hiders, the number comes back as text (the default text given by a caller is not used).
    /// </summary>
    public static partial class g
    {
        public static string CResString(int id)
        {
            return id.ToString();
        }

        public static string CResString(int id, string defaultText)
        {
            return id.ToString();
        }

        public static string CResString2(int id, string defaultText)
        {
            return id.ToString();
        }
    }
}
