namespace BSource
{
    using ZalriLor;

    /// <summary>
    /// Names of the XML elements and attributes of BSource.
    /// </summary>
    public static class XMLTokens
    {
        public const string CodeArea = "CodeArea";
        public const string End = "End";
        public const string FunctionType = "FunctionType";
        public const string Key = "Key";
        public const string Language = "Language";
        public const string MainClassName = "MainClassName";
        public const string Parameters = "Parameters";
        public const string ReturnType = "ReturnType";
        public const string Start = "Start";
        public const string Text = "Text";
        public const string Using = "Using";
        public const string Usings = "Usings";
        public const string Version = "Version";
    }

    /// <summary>
    /// Writes BSource errors to the program's error log without showing them.
    /// </summary>
    public static class ErrorLogHelpers
    {
        public static void Entry(System.Exception e, ErrorTypes type)
        {
            Errors.Handle(e, type, "", true, false);
        }

        public static void Entry(string message)
        {
            Entry(new System.Exception(message), ErrorTypes.Information);
        }
    }
}

/// <summary>
/// File extensions of source code.
/// </summary>
public static partial class BConstants
{
    public const string dotCS = ".cs";
    public const string dotVB = ".vb";
}
