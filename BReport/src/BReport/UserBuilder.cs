using RTShared.RTDataSets;
using ZalriLor;

namespace BReport
{
    /// <summary>
    /// Reads users from the store.
    /// </summary>
    public static class UserBuilder
    {
        /// <summary>
        /// The user with this login name and password, or null when there is none or the
        /// password does not match.
        /// </summary>
        public static dsUser AssembleUserInfoByName(string loginName, string password)
        {
            int userID = -1;
            string firstName = "";
            string lastName = "";
            string dbPassword = "";
            string email = "";
            dsUser user = DBTraffic.UserGet(ref userID, ref firstName, ref lastName, ref loginName, ref dbPassword, ref email, false, false);
            if (userID < 0 || Functions.ValidatePassword(dbPassword, password, false) != 0)
                return null;
            return user;
        }
    }
}
