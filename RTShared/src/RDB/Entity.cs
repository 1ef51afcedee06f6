namespace RTShared.RDB
{
    /// <summary>
    /// The journal's entries as seen by one user: the user whose entries the journal view reads.
    /// </summary>
    public static class Entity
    {
        /// <summary>
        /// The id the journal keeps for the user's entries (the user's id in the store); 0, no user,
        /// when nobody is signed in.
        /// </summary>
        public static int EntryScheme(BReport.User user)
        {
            return user == null ? 0 : user.ID;
        }
    }
}
