/*
 * Gives typed, read-only access to message strings stored in the assembly's resources. Each
 * message property gets its resource name from ResourceBytes.GetString with a fixed index. It then
 * looks that name up through one shared ResourceManager, created on first use, in the culture held
 * by Culture. Setting Culture before reading a message changes the language of every later lookup.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace App.Singletons
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResourceMessages
    {
        /// <summary>
        /// Built lazily by the ResourceManager getter and reused for every lookup after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// While this stays null, ResourceManager.GetString uses the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceMessages()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // On first access the manager is built from the base name that
                // ResourceBytes.GetString returns and from this class's assembly; later calls
                // return the stored instance.
                if (global::System.Object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceBytes.GetString(20188), typeof(ResourceMessages).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static string msgConnectionIsNotValid
        {
            get
            {
                // Each message getter resolves its key on every read, so nothing is cached here;
                // ResourceManager.GetString returns null when no resource of that name exists.
                return ResourceManager.GetString(ResourceBytes.GetString(20195), resourceCulture);
            }
        }

        internal static string msgConnectionNameCannotBeEmpty
        {
            get
            {
                return ResourceManager.GetString(ResourceBytes.GetString(20242), resourceCulture);
            }
        }

        internal static string msgDaaSourceNotSupported
        {
            get
            {
                return ResourceManager.GetString(ResourceBytes.GetString(20303), resourceCulture);
            }
        }

        internal static string msgDatabaseNotset
        {
            get
            {
                return ResourceManager.GetString(ResourceBytes.GetString(20352), resourceCulture);
            }
        }

        internal static string msgServerNameNotSet
        {
            get
            {
                return ResourceManager.GetString(ResourceBytes.GetString(20387), resourceCulture);
            }
        }

        internal static string msgUserNameNotSet
        {
            get
            {
                return ResourceManager.GetString(ResourceBytes.GetString(20426), resourceCulture);
            }
        }
    }
}
