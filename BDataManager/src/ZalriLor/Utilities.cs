using Microsoft.Win32;

namespace ZalriLor
{
    /// <summary>
    /// Small helpers of BDataManager (used as `u`).
    /// </summary>
    public static partial class Utilities
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Reads name under subKey of root; defaultValue when the key or value is missing (or the
        /// registry can't be read). With throwOnError the error is passed on.
        /// </summary>
        public static object GetRegistryValue(RegistryKey root, string subKey, string name, string defaultValue, bool throwOnError)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey))
                {
                    return key == null ? defaultValue : key.GetValue(name, defaultValue);
                }
            }
            catch (System.Exception)
            {
                if (throwOnError)
                    throw;
                return defaultValue;
            }
        }
    }
}
