/*
 * Models a user's permission set: Roles holds Role objects keyed by their ID as text, and each
 * Role is itself a PermissionValues collection keyed by permission type, with one PermissionValue
 * per type. Role.Load fills a role from DBTraffic.RoleGet, and Role.Save writes it back through
 * DBTraffic.RoleSave. Roles.GetValue combines one permission across all roles, while the
 * PermissionValues helpers give a yes/no answer or a DevExpress bar visibility for a single role.
 * Most members catch exceptions, pass them to ZalriLor.Errors.Handle and return the negative
 * default, which is false, NotSet or Never.
 */
using System;
using System.Collections.ObjectModel;
using ZalriLor;
using BDataManager;

namespace BReport
{
    /// <summary>
    /// The collection of roles for a user.
    /// </summary>
    public class Roles : KeyedCollection<string, Role>
    {
        public Roles()
        {
        }

        /// <summary>
        /// Keys are the role ID as text, so adding two roles with the same ID makes KeyedCollection
        /// throw an ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(Role item)
        {
            return item.ID.ToString();
        }

        /// <summary>
        /// Gets a value indicating if this permission is allowed in the roles.
        /// </summary>
        public bool GetValue(FixedPermissions permission)
        {
            // Starts at false, so an empty collection, or one where no role holds the permission,
            // answers false.
            bool retValue = false;
            // value carries over from role to role, and retValue is recomputed from it after every
            // role, so the last role holding the permission with a handled value decides. Example:
            // role 1 Allowed then role 2 NotAllowed gives false, and the reverse order gives true.
            PermissionValueList value = PermissionValueList.NotSet;
            foreach (Role role in this)
            {
                if (role.Contains(permission))
                {
                    // Allowed, NotAllowed and NotSet are handled here. Any other value keeps what an
                    // earlier role set.
                    switch (role[permission].Value)
                    {
                        case PermissionValueList.Allowed:
							value = PermissionValueList.Allowed;
                            break;
                        case PermissionValueList.NotAllowed:
                            value = PermissionValueList.NotAllowed;
                            break;
                        // A role that holds the permission as NotSet counts as a denial, not as a
                        // neutral entry.
                        case PermissionValueList.NotSet:
                            value = PermissionValueList.NotAllowed;
                            break;
                    }

					// value can only still be NotSet here if no earlier role set it and this
					// role's value matched no case. The loop then stops, and retValue stays false.
					if (value == PermissionValueList.NotSet)
                        break;
                }

                retValue = value == PermissionValueList.Allowed;
            }
            
			return retValue ;
        }
    }

    /// <summary>
	/// Collection of the permissions for a single role.
    /// </summary>
    public class PermissionValues : KeyedCollection<FixedPermissions, PermissionValue>
    {
        public PermissionValues()
        {

        }

        /// <summary>
        /// Each permission type can appear once per collection, so a second PermissionValue with
        /// the same Type makes Add throw.
        /// </summary>
        protected override FixedPermissions GetKeyForItem(PermissionValue item)
        {
            return item.Type;
        }

        public PermissionValueList GetValue(FixedPermissions permission)
        {
			// An absent permission answers NotSet instead of throwing.
			PermissionValueList retValue = PermissionValueList.NotSet;

            try
            {
                if (this.Contains(permission))
                    retValue = this[permission].Value;
            }
            catch (Exception ex)
            {
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
            }
			return retValue;		
		}

		public DevExpress.XtraBars.BarItemVisibility IsVisible(FixedPermissions permission)
		{
            // Only an explicit Allowed shows the item. NotSet, NotAllowed and any error all give
            // Never.
            DevExpress.XtraBars.BarItemVisibility retValue = DevExpress.XtraBars.BarItemVisibility.Never;
			try
			{
				if (this.GetValue(permission) == PermissionValueList.Allowed)
					retValue = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return retValue;
		}

		public bool IsAllowed(FixedPermissions permission)
		{
			bool retValue = false;
			try
			{
				retValue = this.GetValue(permission) == PermissionValueList.Allowed;
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			
			return retValue;
		}

		/// <summary>
		/// Determines if any of the permissions supplied are allowed. 
		/// </summary>
		public bool IsOneAllowed(params FixedPermissions[] permissions)
		{
			// An empty array gives false. A null array makes the foreach throw, which the outer
			// catch reports, and the method still returns false.
			bool retValue = false;
			try
			{
				foreach (FixedPermissions permission in permissions)
				{
					try
					{
						// Stops at the first Allowed, so later permissions are not looked up. The
						// inner catch ignores an error for one permission and moves on to the
						// next.
						if (this.GetValue(permission) == PermissionValueList.Allowed)
						{
							retValue = true;
							break;
						}
					}
					//this permission wasn't specified
					catch (Exception)
					{
						;
					}
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return retValue;
		}

		/// <summary>
		/// Determines if any of the permissions should be visible. 
		/// </summary>
		public DevExpress.XtraBars.BarItemVisibility IsOneVisible(params FixedPermissions[] permissions)
		{
			DevExpress.XtraBars.BarItemVisibility retValue = DevExpress.XtraBars.BarItemVisibility.Never;
			try
			{
				// Visible when at least one permission is Allowed. For example, A NotSet and B
				// Allowed gives Always.
				if (this.IsOneAllowed(permissions))
					retValue = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return retValue;
		}
    }

	/// <summary>
	/// Role for a user.
	/// </summary>
	public partial class Role : PermissionValues
    {
		/// <summary>
		/// -1 is the ID until Load succeeds or ID is set.
		/// </summary>
		int roleID = -1;
		string name;

		public Role()
		{
		}

		public int ID
		{
			get{return roleID ;}
			set{roleID = value ;}
		}

		public string Name
		{
			get{return name ;}
			set{name = value ;}
		}

		/// <summary>
		/// Uses the same key rule as PermissionValues: one entry per permission type.
		/// </summary>
		protected override FixedPermissions GetKeyForItem(PermissionValue item)
		{
			return item.Type ;
		}

		/// <summary>
		/// Existing entries are not cleared first. Loading a type the role already holds, or a
		/// table with a repeated type, makes Add throw, and the catch then stops at that row while
		/// leaving earlier rows added. If RoleGet returns false, ID, Name and contents stay
		/// unchanged.
		/// </summary>
		public void Load(int roleID)
		{
			try
			{
				string roleName = "";
				RTShared.RTDataSets.dsMiscData.RolePermissionsDataTable tbl = new RTShared.RTDataSets.dsMiscData.RolePermissionsDataTable();
				if (DBTraffic.RoleGet(roleID, ref roleName, ref tbl))
				{
					this.ID = roleID;
					this.Name = roleName;
                    foreach (RTShared.RTDataSets.dsMiscData.RolePermissionsRow row in tbl)
					{
						PermissionValue permissionValue = new PermissionValue();
						permissionValue.Type = (FixedPermissions)row.Type;
						// The stored value goes through Convert.ToInt32 before the enum cast, so
						// the column does not have to be an int already.
						permissionValue.Value = (PermissionValueList)Convert.ToInt32(row.Value);
						this.Add(permissionValue);
					}
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}

		public bool Save()
		{
			bool retValue = false;
			try
			{
				// Returns whatever RoleSave reports. An exception yields false.
				retValue = DBTraffic.RoleSave(this.ID, this.Name, this.GetPermissionsTable());
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, true);
			}

			return retValue;
		}
    }


	/// <summary>
	/// Permission of a user.
	/// </summary>
	public class PermissionValue
    {
        private FixedPermissions _permission;
        private PermissionValueList _value;

        public PermissionValue()
        {
		}

        public FixedPermissions Type
        {
            get{return _permission;}
            set{_permission = value;}
        }

        public PermissionValueList Value
        {
            get{return _value;}
            set{_value = value;}
        }
    }
}
