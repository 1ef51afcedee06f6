namespace ZenveTro.Properties
{
    /// <summary>
    /// The program's resources (Resources.resx, embedded as ZenveTro.Properties.Resources.resources).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenveTro.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap AppIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AppIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Database
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Database", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap InactiveJournalEntry
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InactiveJournalEntry", resourceCulture))); }
        }

        internal static string ActivityProcessing
        {
            get { return ResourceManager.GetString("ActivityProcessing", resourceCulture); }
        }

        internal static string ClientInvoiceAndStatement
        {
            get { return ResourceManager.GetString("ClientInvoiceAndStatement", resourceCulture); }
        }

        internal static string ConditionElse
        {
            get { return ResourceManager.GetString("ConditionElse", resourceCulture); }
        }

        internal static string ConditionThen
        {
            get { return ResourceManager.GetString("ConditionThen", resourceCulture); }
        }

        internal static string Invoicing
        {
            get { return ResourceManager.GetString("Invoicing", resourceCulture); }
        }

        internal static string JobConnectionMissing
        {
            get { return ResourceManager.GetString("JobConnectionMissing", resourceCulture); }
        }

        internal static string JobNameMissing
        {
            get { return ResourceManager.GetString("JobNameMissing", resourceCulture); }
        }

        internal static string LastPeriodStatement
        {
            get { return ResourceManager.GetString("LastPeriodStatement", resourceCulture); }
        }

        internal static string LicenseJobLimit
        {
            get { return ResourceManager.GetString("LicenseJobLimit", resourceCulture); }
        }

        internal static string LicenseNotRegistered
        {
            get { return ResourceManager.GetString("LicenseNotRegistered", resourceCulture); }
        }

        internal static string PasswordMismatch
        {
            get { return ResourceManager.GetString("PasswordMismatch", resourceCulture); }
        }

        internal static string PasswordsDoNotMatch
        {
            get { return ResourceManager.GetString("PasswordsDoNotMatch", resourceCulture); }
        }

        internal static string PreviousLeaseInactivity
        {
            get { return ResourceManager.GetString("PreviousLeaseInactivity", resourceCulture); }
        }

        internal static string TemplateEmail
        {
            get { return ResourceManager.GetString("TemplateEmail", resourceCulture); }
        }

        internal static string ThisLease
        {
            get { return ResourceManager.GetString("ThisLease", resourceCulture); }
        }

        internal static string UsernameRequired
        {
            get { return ResourceManager.GetString("UsernameRequired", resourceCulture); }
        }
    }
}
