/*
 * Runs code under another Windows account. ImpersonateUser logs the account on through the Win32
 * API, duplicates the token and switches the calling thread to it, then returns the context that
 * undoes the switch. Start does this for the stored DomainUser, keeps the context in User and sets
 * IsImpersonated. Stop calls Undo on that context. Calling Stop with no active impersonation does
 * nothing, and calling Start again first undoes the previous impersonation.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace Security
{
    public class Impersonator
    {
        //this class is useful to execute any action under different user account 

        //NEWS:
        //[28.09.2009] Duplicate token function is added because of a problem with Windows 7
        //[20.09.2009] CloseHandle function is added to fix memory leak

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string pszUserName, string pszDomain, string pszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private extern static bool DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken);

        /// <summary>
        /// Holds the context returned by ImpersonateUser; Stop calls Undo on it to return to the
        /// previous identity.
        /// </summary>
        private WindowsImpersonationContext user;
        private DomainUser domainUser;

        /// <summary>
        /// Set only by the three-argument constructor, from the account that is running before
        /// impersonation.
        /// </summary>
        private string originalUserName, originalDomain;

        /// <summary>
        /// Start sets this from its user-name check and Stop clears it; both read it to decide
        /// whether an Undo is needed.
        /// </summary>
        private bool isImpersonated;

        public Impersonator(string user, string password, string domain)
        {
            this.DomainUser = new DomainUser(user, password, domain);
            this.OriginalUserName = Environment.UserName;
            this.OriginalDomain = Environment.UserDomainName;
        }

        public Impersonator(DomainUser domainUser)
        {
            this.DomainUser = domainUser;
        }

        #region Properties
        public WindowsImpersonationContext User
        {
            get { return user; }
            set { user = value; }
        }

        public DomainUser DomainUser
        {
            get { return domainUser; }
            set { domainUser = value; }
        }

        public string OriginalUserName
        {
            get { return originalUserName; }
            private set { originalUserName = value; }
        }

        public string OriginalDomain
        {
            get { return originalDomain; }
            private set { originalDomain = value; }
        }

        public bool IsImpersonated
        {
            get { return isImpersonated; }
            private set { isImpersonated = value; }
        }

        #endregion


        public static WindowsImpersonationContext ImpersonateUser(DomainUser domainUser)
        {
            WindowsImpersonationContext wic = null;

            IntPtr tokenHandle = new IntPtr(0);
            IntPtr dupeTokenHandle = new IntPtr(0);

            string userName = domainUser.UserName;
            string domain = domainUser.Domain;
            string password = domainUser.Password;

            // An empty password is replaced by one decrypted from the application settings, so a
            // DomainUser can be built without a password.
            if(string.Equals(password, ""))
                password = Security.Encryption.AESStringCryption.Decrypt(Properties.Settings.Default.EPassword);


            try
            {
                // The numeric arguments select the logon type and provider. On failure, the Win32
                // error code goes into the exception message.
                if (LogonUser(userName, domain, password, 2, 0, ref tokenHandle) == false)
                {
                    int ret = Marshal.GetLastWin32Error();
                    throw new Exception(String.Format("Error in LogonUser({0})", ret));
                }

                // The logon token is duplicated, and the duplicate backs the WindowsIdentity that
                // impersonates.
                if (DuplicateToken(tokenHandle, 3, ref dupeTokenHandle) == false)
                {
                    int ret = Marshal.GetLastWin32Error();
                    CloseHandle(tokenHandle);
                    throw new Exception(String.Format("Error in DuplicateToken({0})", ret));
                }

                WindowsIdentity windowsIdentity = new WindowsIdentity(dupeTokenHandle);
                wic = windowsIdentity.Impersonate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both handles are closed on every path, including success, once the impersonation
                // context exists. A handle still at zero was never filled and is skipped.
                if (tokenHandle != IntPtr.Zero)
                    CloseHandle(tokenHandle);

                if (dupeTokenHandle != IntPtr.Zero)
                    CloseHandle(dupeTokenHandle);

            }

            return wic;
        }
        
        /// <summary>
        /// Returns true only when Environment.UserName matches the stored user name after the
        /// switch. Exceptions from the logon pass to the caller.
        /// </summary>
        public bool Start()
        {
            bool isStarted = false;
            try
            {

                // An active impersonation is undone first so that contexts are not stacked.
                if (IsImpersonated)
                    Stop();

                this.User = Impersonator.ImpersonateUser(this.DomainUser);

                // Success is judged only by the user name, without the domain, compared without
                // regard to case, as Windows compares account names.
                IsImpersonated = (String.Compare(Environment.UserName, this.DomainUser.UserName, true) == 0);
                isStarted = IsImpersonated;
            }
            catch (Exception)
            {
                throw;
            }

            return isStarted;
        }

        /// <summary>
        /// Returns true only when an impersonation was active and has now been undone; otherwise it
        /// makes no call and returns false.
        /// </summary>
        public bool Stop()
        {
            bool isStoped = false;
            try
            {
                if (IsImpersonated)
                {
                    this.User.Undo();
                    IsImpersonated = false;

                    isStoped = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isStoped;
        }
    }

}
