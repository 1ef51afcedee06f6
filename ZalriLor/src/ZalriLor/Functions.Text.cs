using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZalriLor
{
	/// <summary>
	/// String, path, registry and conversion helpers of Functions
	/// </summary>
	public partial class Functions
	{
		private const string _keyDataPath = @"Software\ZenveTro";

		#region "Strings"
		/// <summary>
		/// Zero-based part of data; positions outside the text give the part that lies inside it.
		/// </summary>
		public static string Mid(string data, int start, int length)
		{
			if (string.IsNullOrEmpty(data) || start < 0 || start >= data.Length || length <= 0)
				return "";
			return data.Substring(start, Math.Min(length, data.Length - start));
		}

		public static string Left(string data, int length)
		{
			return Mid(data, 0, length);
		}

		public static string GetFrom(string data, int start)
		{
			if (string.IsNullOrEmpty(data) || start >= data.Length)
				return "";
			return data.Substring(Math.Max(start, 0));
		}

		public static string Quote(string data)
		{
			return "\"" + data + "\"";
		}

		public static bool StartsWith(string data, string start)
		{
			return data != null && start != null && data.StartsWith(start, StringComparison.Ordinal);
		}

		public static bool EndsWith(string data, string end)
		{
			return data != null && end != null && data.EndsWith(end, StringComparison.Ordinal);
		}

		public static int GetPosInString(string data, string find)
		{
			return data == null ? -1 : data.IndexOf(find, StringComparison.Ordinal);
		}

		public static int GetLastIndexOf(string data, string find)
		{
			return data == null ? -1 : data.LastIndexOf(find, StringComparison.Ordinal);
		}

		/// <summary>
		/// Upper-cases the first letter; with restLower the rest is lower-cased.
		/// </summary>
		public static string GetProperCase(string data, bool restLower)
		{
			if (string.IsNullOrEmpty(data))
				return "";
			string rest = data.Substring(1);
			return char.ToUpper(data[0]) + (restLower ? rest.ToLower() : rest);
		}

		/// <summary>
		/// Returns the part of data before the first separator (the last one with fromEnd) and
		/// leaves the rest in data. Without a separator nothing is taken and "" is returned.
		/// </summary>
		public static string GetPartOfString(ref string data, string separator, bool fromEnd)
		{
			int index = fromEnd ? GetLastIndexOf(data, separator) : GetPosInString(data, separator);
			if (index < 0)
				return "";
			string part = fromEnd ? data.Substring(index + separator.Length) : data.Substring(0, index);
			data = fromEnd ? data.Substring(0, index) : data.Substring(index + separator.Length);
			return part;
		}

		public static string GetExceptionInformation(Exception ex)
		{
			return ex == null ? "" : ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
		}

		/// <summary>
		/// Splits a setting name "path\value" into its registry path and value name.
		/// </summary>
		private static void SeparateEntryKey(string name, out string registryEntry, out string keyName)
		{
			int index = GetLastIndexOf(name, @"\");
			registryEntry = index < 0 ? "" : name.Substring(0, index);
			keyName = index < 0 ? name : name.Substring(index + 1);
		}
		#endregion

		#region "Paths"
		/// <summary>
		/// The folder of a file path; a path that is a folder is returned as it is.
		/// </summary>
		public static string GetPathFromFile(string path)
		{
			if (Directory.Exists(path))
				return path;
			return Path.GetDirectoryName(path);
		}

		public static string CombinePathFile(string path, string file)
		{
			return Path.Combine(path ?? "", file ?? "");
		}

		public static bool FolderExists(string path)
		{
			return Directory.Exists(path);
		}

		public static string GetFileNameWithoutExtension(string path)
		{
			return Path.GetFileNameWithoutExtension(path);
		}
		#endregion

		#region "Registry"
		private static RegistryKey GetRegistryKey(RegistryKey key, string subKey, bool writable)
		{
			return key.OpenSubKey(subKey, writable);
		}

		private static RegistryKey CreateRegistryKey(RegistryKey key, string subKey)
		{
			return key.CreateSubKey(subKey);
		}
		#endregion

		#region "Conversions"
		public static string ToString(object data)
		{
			return data == null || data is DBNull ? "" : data.ToString();
		}

		public static int ToInt(object data)
		{
			return data.ToInt();
		}

		public static bool ToBool()
		{
			return false;
		}

		/// <summary>
		/// Numbers are true when not 0; text is read as a boolean or a number.
		/// </summary>
		public static bool ToBool(object data)
		{
			if (data == null || data is DBNull)
				return false;
			bool result;
			if (bool.TryParse(data.ToString(), out result))
				return result;
			double number;
			return double.TryParse(data.ToString(), out number) && number != 0;
		}

		public static short ToInt16(object data) { return System.Convert.ToInt16(data); }
		public static int ToInt32(object data) { return System.Convert.ToInt32(data); }
		public static long ToInt64(object data) { return System.Convert.ToInt64(data); }
		public static ushort ToUInt16(object data) { return System.Convert.ToUInt16(data); }
		public static uint ToUInt32(object data) { return System.Convert.ToUInt32(data); }
		public static ulong ToUInt64(object data) { return System.Convert.ToUInt64(data); }
		public static double ToDouble(object data) { return System.Convert.ToDouble(data); }
		public static float ToSingle(object data) { return System.Convert.ToSingle(data); }
		public static decimal ToDecimal(object data) { return System.Convert.ToDecimal(data); }
		public static sbyte ToSByte(object data) { return System.Convert.ToSByte(data); }
		public static byte ToByte(object data) { return System.Convert.ToByte(data); }

		public static DateTime ToDate(object data)
		{
			DateTime result;
			ToDate(data, out result, DateTime.MinValue);
			return result;
		}

		/// <summary>
		/// Reads a date from a date or its text; false with defaultValue when it is none.
		/// </summary>
		public static bool ToDate(object data, out DateTime result, DateTime defaultValue)
		{
			result = defaultValue;
			if (data is DateTime)
			{
				result = (DateTime)data;
				return true;
			}
			if (data != null && !(data is DBNull) && DateTime.TryParse(data.ToString(), out result))
				return true;
			result = defaultValue;
			return false;
		}

		/// <summary>
		/// Converts value to the type named by simpleTypeCode; false when it can't be converted.
		/// </summary>
		private static bool IsTrue(object value, string simpleTypeCode, ref object result)
		{
			try
			{
				result = System.Convert.ChangeType(value, GetTypeFromString(simpleTypeCode));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Conversions that do not throw
		/// </summary>
		public static class Convert
		{
			public static bool IsDBNull(object value)
			{
				return System.Convert.IsDBNull(value);
			}

			public static int ToInt(object value)
			{
				return value.ToInt();
			}

			public static bool TryToDateTime(object value, out DateTime result, DateTime defaultValue)
			{
				return ToDate(value, out result, defaultValue);
			}
		}

		/// <summary>
		/// Text helpers
		/// </summary>
		public static class String
		{
			public static bool IsEmpty(string value)
			{
				return string.IsNullOrEmpty(value) || value.Trim().Length == 0;
			}

			/// <summary>
			/// Reads "number letter" pairs such as "2v1w" into a table keyed by the letter. The
			/// options name the separators a caller may put between pairs; pairs are read with or
			/// without them.
			/// </summary>
			public static Hashdata ToHashEx(string value, string options)
			{
				Hashdata result = new Hashdata();
				foreach (Match m in Regex.Matches(value ?? "", @"(-?\d+)\s*([A-Za-z])"))
					result[m.Groups[2].Value] = m.Groups[1].Value;
				return result;
			}
		}

		/// <summary>
		/// Comparison of values
		/// </summary>
		public static class Object
		{
			/// <summary>
			/// Equal values, or two values whose text is equal, compare true; null equals only null.
			/// </summary>
			public static bool Compare(object value1, object value2)
			{
				if (value1 == null || value2 == null)
					return value1 == value2;
				return value1.Equals(value2) || value1.ToString() == value2.ToString();
			}
		}

		/// <summary>
		/// Enumeration helpers
		/// </summary>
		public static class Enum
		{
			/// <summary>
			/// The description of an enumeration value, or its name when it has none.
			/// </summary>
			public static string GetText(System.Enum value)
			{
				return Enums.GetDescription(value, null) ?? value.ToString();
			}
		}

		/// <summary>
		/// Lists searched by the value of their items
		/// </summary>
		public static class Col
		{
			public static int IndexOf(IList list, object value)
			{
				for (int i = 0; i < list.Count; i++)
					if (Object.Compare(list[i] is global::Col.BListItem ? ((global::Col.BListItem)list[i]).Value : list[i], value))
						return i;
				return -1;
			}

			public static bool Remove(IList list, object value)
			{
				int index = IndexOf(list, value);
				if (index > -1)
					list.RemoveAt(index);
				return index > -1;
			}
		}
	}
}
