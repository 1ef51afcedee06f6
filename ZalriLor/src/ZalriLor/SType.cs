namespace ZalriLor
{
    /// <summary>
    /// Type names as Functions.GetStringFromType gives them (the name without "System.")
    /// </summary>
    public static class SType
    {
        public const string Boolean = "Boolean";
        public const string String = "String";
        public const string Int16 = "Int16";
        public const string Int32 = "Int32";
        public const string Int64 = "Int64";
        public const string UInt16 = "UInt16";
        public const string UInt32 = "UInt32";
        public const string UInt64 = "UInt64";
        public const string Double = "Double";
        public const string Single = "Single";
        public const string Currency = "Currency";
        public const string Decimal = "Decimal";
        public const string SByte = "SByte";
        public const string Byte = "Byte";
        public const string Date = "DateTime";
        public const string Guid = "Guid";
    }

    /// <summary>
    /// Raises errors to the program's error handler
    /// </summary>
    public static class ErrH
    {
        public static void Raise(System.Exception ex)
        {
            Raise(ex, ErrorTypes.Default);
        }

        /// <summary>
        /// Logs the error without a message
        /// </summary>
        public static void Raise(System.Exception ex, ErrorTypes type)
        {
            Errors.Handle(ex, type, "", true, false);
        }

        public static void Raise(System.Exception ex, ErrorTypes type, string title, bool silentMode, bool bubble)
        {
            Errors.Handle(ex, type, title, silentMode, bubble);
        }
    }

    /// <summary>
    /// The lock shared by the file helpers
    /// </summary>
    public static class Statics
    {
        public static readonly SharedLock Lock = new SharedLock();

        public class SharedLock
        {
            public void Enter()
            {
                System.Threading.Monitor.Enter(this);
            }

            public void Exit()
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Shared helpers for errors and text encoding
    /// </summary>
    public static class Util
    {
        public static class Errors
        {
            public static class Err
            {
                public static void ShowMessage(System.Exception ex, ErrorTypes type)
                {
                    ZalriLor.Errors.Handle(ex, type, "", false, false);
                }
            }
        }

        public static class Strings
        {
            public static readonly System.Text.Encoding Str = System.Text.Encoding.UTF8;
        }
    }

    /// <summary>
    /// Name of a day of the week by its number (1 = Sunday)
    /// </summary>
    public static class StringEx
    {
        public static string Substring(int day)
        {
            return Functions.WeekDayName(day);
        }
    }

    public static class Times
    {
        public static int ThisDay
        {
            get { return System.DateTime.Now.Day; }
        }
    }

    public static class Files
    {
        /// <summary>
        /// Creates the file and its folder when they are missing; true when the file exists.
        /// </summary>
        public static bool NewFile(string file)
        {
            try
            {
                string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
                System.IO.Directory.CreateDirectory(folder);
                if (!System.IO.File.Exists(file))
                    System.IO.File.WriteAllText(file, "");
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Converts text to a type
    /// </summary>
    public static class DataConvert
    {
        public static object ToType(string value, System.Type type)
        {
            if (type == typeof(System.Guid))
                return new System.Guid(value);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Reading of XML attributes
    /// </summary>
    public static partial class Common
    {
        public static string GetXmlAttribute(System.Xml.XmlNode node, string name, string defaultValue)
        {
            return XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        public static int GetXmlAttribute(System.Xml.XmlNode node, string name, int defaultValue)
        {
            return XMLHelper.GetAttributeValue(node, name, defaultValue);
        }

        public static bool GetXmlAttribute(System.Xml.XmlNode node, string name, bool defaultValue)
        {
            string value = GetXmlAttribute(node, name, null);
            return value == null ? defaultValue : ToBool(value);
        }

        public static bool ToBool(object value)
        {
            return Functions.ToBool(value);
        }
    }

    public sealed partial class Types
    {
        private static readonly string[] _typeCodes =
        {
            "DateTime", "String", "Decimal", "Boolean", "Byte", "Char", "Double", "Int16", "Int32", "Int64",
            "Long", "UInt16", "UInt32", "UInt64", "SByte", "Single"
        };

        /// <summary>
        /// The number of a type name used by GetFromType and IsFromType; -1 when unknown.
        /// </summary>
        private static int GetFromCode(string type)
        {
            return System.Array.IndexOf(_typeCodes, type);
        }
    }
}
