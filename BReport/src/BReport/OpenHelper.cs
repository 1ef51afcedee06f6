namespace BReport
{
    /// <summary>
    /// Settings the code editors of the open program read: the prefix of the namespaces of the
    /// global variables a new script uses (GlobalFunctions.PrepareSourceCode).
    /// </summary>
    public class OpenHelper
    {
        private static readonly OpenHelper _current = new OpenHelper();

        public static OpenHelper Current
        {
            get { return _current; }
        }

        public string FormulaGloablVariablePrefix { get; set; } = "";
    }
}
