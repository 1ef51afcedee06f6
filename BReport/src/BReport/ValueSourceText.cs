namespace BReport
{
    /// <summary>
    /// Captions of the group nodes of the value source pick tree (GlobalFunctions.ProcessPropertyAction).
    /// </summary>
    public static class ValueSourceText
    {
        public const string Values = "Values";
        public const string Function = "Function";
        public const string Functions = "Functions";
        public const string Report = "Report";
        public const string Parameter = "Parameter";
    }
}
