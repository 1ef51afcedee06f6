using System;
using System.Data;
using System.Security.Principal;

namespace ZenveTro
{
    /// <summary>
    /// How users sign in: Normal asks for the program's own login (frmLogin); Windows takes the
    /// account the program runs under.
    /// </summary>
    public enum SecurityModelTypes
    {
        Normal = 0,
        Windows = 1
    }

    /// <summary>
    /// The account the program runs for, set by Program.Main and read by the start-up routine.
    /// </summary>
    internal sealed class CurrentUserContext
    {
        private static CurrentUserContext _current;
        private readonly WindowsIdentity _identity;

        public CurrentUserContext(WindowsIdentity identity)
        {
            _identity = identity;
        }

        public static CurrentUserContext GetCurrent()
        {
            return _current;
        }

        public static void SetCurrent(CurrentUserContext context)
        {
            _current = context;
        }

        public static CurrentUserContext User
        {
            get { return _current; }
        }

        public bool IsAuthenticated
        {
            get { return _identity != null && _identity.IsAuthenticated; }
        }

        public string Name
        {
            get { return _identity == null ? "" : _identity.Name; }
        }

        /// <summary>
        /// The program's user of that account: the id of its login in the store, 0 while it has none.
        /// </summary>
        public int UserId
        {
            get
            {
                foreach (DataRow row in GetUsers().Rows)
                    if (string.Equals(Convert.ToString(row["fldLoginName"]), Name, StringComparison.OrdinalIgnoreCase))
                        return Convert.ToInt32(row["fldUserID"]);
                return 0;
            }
        }

        public SecurityModelTypes SecurityModel { get; set; } = SecurityModelTypes.Normal;

        /// <summary>
        /// The users of the store.
        /// </summary>
        public static DataTable GetUsers()
        {
            return DatabaseContext.GetDatabase().UserListGet(0);
        }

        /// <summary>
        /// Adds the account as the store's first user, its SID kept with it.
        /// </summary>
        public static bool Register(string name, string sid)
        {
            return DatabaseContext.GetDatabase().UserSave(-1, name, "", name, "", "", sid);
        }
    }
}
