namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// Gives the parameter a value and where it comes from: a constant is the value itself;
        /// for any other source the value is what names it (formula, parameter, tag …).
        /// </summary>
        public bool SetValue(object value, ValueSourceTypes type)
        {
            if (type == ValueSourceTypes.Constant)
                Value = value;
            return SetValueSource(value, type);
        }
    }
}
