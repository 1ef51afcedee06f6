namespace ElleNex
{
    /// <summary>
    /// Which delivery methods a user can be offered.
    /// </summary>
    public static class ReportMethodHelper
    {
        /// <summary>
        /// Whether the user has an e-mail address registered (then e-mail delivery is offered).
        /// </summary>
        public static bool IsRegistered(BReport.User user)
        {
            return user != null && !string.IsNullOrEmpty(user.Email);
        }
    }
}
