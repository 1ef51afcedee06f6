namespace ElleNex
{
    public class Constants
    {
        public const string AdditionalComboKey = "AdditionalValueSourceCombo";

        /// <summary>
        /// Values are set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        public enum enFilterValueSource
        {
            FilterValue = 0,
            Separator = 1
        }
    }
}
