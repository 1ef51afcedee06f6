namespace ZalriLor
{
    /// <summary>
    /// File extensions the program writes: C# source of user code and zip archives of delivered
    /// files.
    /// </summary>
    public static class FileExtValues
    {
        public static string GetCSharp()
        {
            return ".cs";
        }

        public static string ZIP
        {
            get { return ".zip"; }
        }
    }
}
