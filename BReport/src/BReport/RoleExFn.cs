namespace BReport
{
    /// <summary>
    /// What the role dialog (frmRole) does with a role: its name and its permission values.
    /// </summary>
    public static class RoleExFn
    {
        public static string GetName(Role role)
        {
            return role.Name;
        }

        public static void SetName(Role role, string name)
        {
            role.Name = name;
        }

        public static bool ContainKey(Role role, FixedPermissions permission)
        {
            return role.Contains(permission);
        }

        public static PermissionValue GetItem(Role role, FixedPermissions permission)
        {
            return role[permission];
        }

        /// <summary>
        /// Removes all the role's permission values (the dialog adds back those it holds).
        /// </summary>
        public static void AddEmpty(Role role)
        {
            role.Clear();
        }

        public static void AddDetail(Role role, PermissionValue value)
        {
            role.Add(value);
        }
    }
}
