namespace ElleNex
{
    public partial class Functions
    {
        /// <summary>
        /// Takes the formula off the control (its value source is dropped and its button blanked)
        /// and, when a parameter is given, off the parameter too.
        /// </summary>
        public static void ClearFormula(FilterComponents.Parameter parameter, IFormulaControl control)
        {
            if (control != null)
                SetValueSource(control, null, FilterComponents.Parameter.ValueSourceTypes.NoValue);
            if (parameter != null)
                parameter.SetValueSource(null, FilterComponents.Parameter.ValueSourceTypes.NoValue);
        }
    }
}
