namespace ZalriLor
{
    /// <summary>
    /// The library's strings. GetString takes the number of a hidden string; the strings are not
    /// in this program, so the number comes back as text.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Name under which an object's IMID is stored.
        /// </summary>
        public const string IMID = "IMID";

        /// <summary>
        /// Name under which a password is stored.
        /// </summary>
        public const string Password = "Password";

        public static string GetString(int id)
        {
            return id.ToString();
        }

        public static string GetString(int id, params object[] args)
        {
            return string.Format(GetString(id), args);
        }
    }
}
