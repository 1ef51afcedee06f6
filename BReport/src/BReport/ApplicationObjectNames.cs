namespace BReport
{
    /// <summary>
    /// Texts of the top nodes under which the program's objects are listed in a tree.
    /// </summary>
    public static class ApplicationObjectNames
    {
        public const string JobsFilter = "Job filter";
    }
}
