namespace ElleNex
{
    /// <summary>
    /// Settings the forms' designers give a check box: the alias it is known under and the
    /// formula value it starts with.
    /// </summary>
    public partial class BCheckBox
    {
        public string Alias { get; set; }

        public object FormulaValue { get; set; }
    }
}
