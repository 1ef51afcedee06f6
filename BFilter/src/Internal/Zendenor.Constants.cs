namespace Zendenor
{
    /// <summary>
    /// Names of the XML attributes the filter conditions are saved under.
    /// </summary>
    public static class Constants
    {
        public static class XML
        {
            public static class Attributes
            {
                public static class AttributeName
                {
                    public const string Enabled = "Enabled";
                    public const string LogicalOperator = "LogicalOperator";
                }
            }
        }
    }
}
