namespace RTShared
{
    /// <summary>
    /// Messages of the shared part.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Message of an error that has no message of its own.
        /// </summary>
        public const string ERROR_GENERAL = "An error occurred.";
    }
}
