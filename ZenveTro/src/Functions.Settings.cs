namespace ZenveTro
{
    public sealed partial class Functions
    {
        /// <summary>
        /// The kind of the program's store (the local store or a server), the key the settings
        /// dialogs encrypt stored passwords with and prepare saved connections against
        /// (frmDatabase.cs:77, frmDomainUser.cs:86).
        /// </summary>
        public static string GetServerType()
        {
            return Properties.Settings.Default.LocalDatabase ? nameof(BDataManager.SQLConnectionTypes.SQLCompact) : nameof(BDataManager.SQLConnectionTypes.SQLClient);
        }
    }
}
