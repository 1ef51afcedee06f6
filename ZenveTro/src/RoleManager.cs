using BReport;

namespace ZenveTro
{
    /// <summary>
    /// Reads and writes roles with their permissions (frmRole.cs).
    /// </summary>
    internal static class RoleManager
    {
        /// <summary>
        /// Fills the role with the stored role of that id.
        /// </summary>
        public static void GetObject(Role role, int roleId)
        {
            role.Load(roleId);
        }

        public static bool Save(Role role)
        {
            return role.Save();
        }
    }
}
