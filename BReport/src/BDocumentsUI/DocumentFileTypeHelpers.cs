namespace BDocumentsUI
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// The icon the system shows for files of an extension.
    /// </summary>
    internal static class IconHelper
    {
        /// <summary>
        /// The icon associated with the extension (taken from an empty file of that type), or null.
        /// </summary>
        public static Icon GetFileIcon(string extension)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (extension.StartsWith(".") ? extension : "." + extension));
            try
            {
                File.WriteAllText(file, "");
                return Icon.ExtractAssociatedIcon(file);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Values the document forms remember for the user between runs (under the program's key of
    /// the user's registry).
    /// </summary>
    internal static class SResourcesUtils
    {
        private static string SubKey
        {
            get { return @"Software\" + Application.ProductName; }
        }

        public static string ReadStringValue(string name, string defaultValue)
        {
            return Convert.ToString(ZalriLor.Functions.GetValue(Registry.CurrentUser, SubKey, name, defaultValue, false));
        }

        public static bool WriteStringValue(string name, string value)
        {
            return ZalriLor.Functions.SetValue(Registry.CurrentUser, SubKey, name, value);
        }
    }

    internal static class SHelpers
    {
        /// <summary>
        /// The value as text; empty for null.
        /// </summary>
        public static string GetStringOrEmpty(object value)
        {
            return Convert.ToString(value) ?? "";
        }
    }
}
