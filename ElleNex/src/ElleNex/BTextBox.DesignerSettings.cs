namespace ElleNex
{
    /// <summary>
    /// Settings the forms' designers give a text box: the alias it is known under and the
    /// formula value it starts with.
    /// </summary>
    public partial class BTextBox
    {
        public string Alias { get; set; }

        public object FormulaValue { get; set; }
    }
}
