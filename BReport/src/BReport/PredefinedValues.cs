using System.Collections.ObjectModel;

namespace BReport
{
    /// <summary>
    /// The predefined values a parameter can take from its data source.
    /// </summary>
    public class PredefinedValues : Collection<object>
    {
        public enum PredefinedValuesList
        {
            Undefined = -1,
            None = 0,
            All = 1,
            // Only the values of variables (a control outside a parameter item).
            FromVariable = 2
        }
    }
}
