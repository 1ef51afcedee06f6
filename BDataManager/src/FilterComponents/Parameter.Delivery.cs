using System.Collections;

namespace FilterComponents
{
    public partial class Parameter
    {
        /// <summary>
        /// Whether the parameter takes part (e.g. a column given a value when a delivery uploads a file).
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Puts the parameter's value (Value) in the value list: added when the list is empty, else put in
        /// the first slot when replace is set.
        /// </summary>
        public void SetValueInValues(bool replace)
        {
            if (Values.Count == 0)
                Values.Add(Value);
            else if (replace)
                Values[0] = Value;
        }

        /// <summary>
        /// Takes the values the parameter's owner associated with it as the parameter's values.
        /// </summary>
        public void SetAssociatedValues(ArrayList values)
        {
            Values.Clear();
            if (values != null)
                foreach (object value in values)
                    Values.Add(value);
        }
    }
}
