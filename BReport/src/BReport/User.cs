/*
 * Keeps the application's current user as a single static instance, filled from the database by
 * Init and read elsewhere through GetInstance. Init first clears the instance and looks the user
 * up by login name. Only when the user exists, and the password validates if that is requested,
 * does it build a new User with its permission list. A failed lookup or password therefore leaves
 * GetInstance returning null. The setters are internal, so only code in this assembly can change a
 * user's details.
 */
using System;
using RTShared.RTDataSets;
using ZalriLor;
using NLog;

namespace BReport
{
    public partial class User
    {
        private static NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        #region Private members
        /// <summary>
        /// Shared by the whole process and replaced on every Init call.
        /// </summary>
        private static User _user = null;

        #endregion

        #region Public members

        private int _id;
        private string _loginName;
        private string _firstName;
        private string _lastName;
        private string _password;
        private string _email;
        private PermissionValues _permissions;

        public int ID
        {
            get
            {
                return _id;
            }
            internal set
            {
                _id = value;
            }
        }

        public string LoginName
        {
            get
            {
                return _loginName;
            }
            internal set
            {
                _loginName = value;
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            internal set
            {
                _firstName = value;
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            internal set
            {
                _lastName = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            internal set
            {
                _password = value;
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            internal set
            {
                _email = value;
            }
        }

        public PermissionValues Permissions
        {
            get
            {
                return _permissions;
            }
            internal set
            {
                _permissions = value;
            }
        }

        public string FullName
        {
            get
            {
                // Null parts count as empty and the trim drops the spare space. A user with only a
                // last name gets just that name, and one with neither name gets an empty string.
                return string.Concat(FirstName, " ", LastName).Trim();
            }
        }

        #endregion

        /// <summary>
        /// Constructor has been made private. This class cannot be directly instantated.
        /// </summary>
        private User()
        {
        }

        /// <summary>
        /// Defines the application user, but doesn't log in. Password is not required.
        /// </summary>
        public static User Init(string name)
        {
            // Skips password validation, so an instance is created for any existing login name,
            // with an empty Password.
            Init(name, "", false);
            return _user;
        }

        /// <summary>
        /// Defines and logs in a user.
        /// </summary>
        public static User Init(string name, string password)
        {
            Init(name, password, true);
            return _user;
        }

        private static void Init(string name, string password, bool validatePassword)
        {
            try
            {
                // Cleared first, so a failed lookup or validation cannot leave the previous user
                // in place.
                _user = null;
                //check the name and password

                int userID = -1;
                string firstName = "";
                string lastName = "";
                string email = "";
                string dbPassword = "";

                _logger.Trace("Init user - name: {0}; validatePassword: {1}", name, validatePassword);
                // The ref arguments are overwritten with the stored values. userID starts at -1,
                // which is how a missing user is detected below.
                dsUser user = DBTraffic.UserGet(ref userID, ref firstName, ref lastName, ref name,
                    ref dbPassword, ref email, false, true);

                _logger.Trace("user name returned from DB: {0} {1}", firstName, lastName);

                //the user exists:
                if (userID > -1)
                {
                    //if validation needs to be carried out, first: validate:
                    if (!validatePassword ||
                        Functions.ValidatePassword(dbPassword, password, false) == 0)
                    {
                        // Reached when validation is off or when ValidatePassword returned 0, the
                        // value this code treats as a match.
                        _logger.Trace("Login successful; user id is {0}", userID);
                        _user = new User();
                        _user.ID = userID;
                        _user.FirstName = firstName;
                        _user.LastName = lastName;
                        _user.LoginName = name;
                        // Stores the password the caller supplied, not the stored dbPassword.
                        _user.Password = password;
                        _user.Email = email;

                        _user.Permissions = new PermissionValues();

                        foreach (dsUser.PermissionsRow row in user.Permissions)
                        {
                            PermissionValue permissionValue = new PermissionValue();
                            // The permission id and value are cast straight to the enums, so the
                            // database numbers must match their members.
                            permissionValue.Type = (FixedPermissions)row.PermissionId;
                            permissionValue.Value = (PermissionValueList)row.Value;
                            _user.Permissions.Add(permissionValue);
                        }
                    }
                }
                _logger.Trace("Exiting Init");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static User GetInstance()
        {
            return _user;
        }

        public static bool Login(string loginName, string password)
        {
            bool ret = true;
            try
            {
                // This method does not assign _user itself. Success only means
                // AssembleUserInfoByName returned a non-null object.
                ret = UserBuilder.AssembleUserInfoByName(loginName, password) != null;

            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }
    }
}
