/*
 * Static helpers for a WinForms program: OS version detection, byte-array comparison and counting,
 * stream and string conversion, reshaping of keys and bracketed text, per-user registry settings,
 * and folder paths built from special folders plus the product version. They also cover type-name
 * based value conversion, combo box selection and walks up the parent chains of controls and
 * IParent objects. Settings run through GetSetting/SetSetting into GetValue/SetValue, which open
 * or create the key. Conversion runs through ConvertValueToType, which turns a Type into a short
 * name with GetStringFromType and switches on the SType names. Many methods catch their own
 * exceptions and return "", null, false or a default, some rethrow and some report through
 * ErrH.Raise, so callers should check results rather than expect exceptions.
 */
using System;
using System.Data;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using ZalriLor.Interfaces;

namespace ZalriLor
{
	public partial class Functions
	{
		private const string _imid = "";
		private const string _rid = "R-Tag";

		public Functions()
		{
		}

		#region "WindowsVersion"
		/// <summary>
		/// Maps Environment.OSVersion to a WindowsVersion. For the 9x platform it uses the minor
		/// number (0, 10, 90) and the revision, and for NT it uses the major and minor numbers.
		/// Version 6 with a minor number other than 0 (6.1, 6.2, 6.3) all yield W7. NT major
		/// numbers outside 3 to 6 yield Unknown. Any other platform, or a 9x minor number not
		/// listed, keeps NA.
		/// </summary>
		public static WindowsVersion GetOSVersion()
		{

			WindowsVersion wv = WindowsVersion.NA;


			OperatingSystem os = System.Environment.OSVersion;
			Version vs = os.Version;

			if ((os.Platform == PlatformID.Win32Windows))
			{
				switch (vs.Minor)
				{
					case 0:
						wv = WindowsVersion.W95;
						break;

					case 10:
						// Within minor version 10, only revision 2222 is told apart as W98SE;
						// every other revision is W98.
						if (vs.Revision.ToString() == "2222")
						{
							wv = WindowsVersion.W98SE;

						}
						else
						{
							wv = WindowsVersion.W98;
						}
						break;

					case 90:

						wv = WindowsVersion.WMe;

						break;
				}

			}

			if ((os.Platform == PlatformID.Win32NT))
			{
				switch (vs.Major)
				{
					case 3:

						wv = WindowsVersion.WNT3;

						break;

					case 4:

						wv = WindowsVersion.WNT4;

						break;

					case 5:

						if ((vs.Minor == 0))
						{
							wv = WindowsVersion.W2000;
						}
						else
						{
							wv = WindowsVersion.WXP;
						}

						break;

					case 6:

						if ((vs.Minor == 0))
						{
							wv = WindowsVersion.WVista;
						}
						else
						{
							wv = WindowsVersion.W7;
						}

						break;


					default:

						wv = WindowsVersion.Unknown;

						break;
				}
			}


			return wv;

		}
		#endregion

		#region "ByteArray"
		/// <summary>
		/// Element-by-element comparison that returns false on the first length or byte difference.
		/// Neither array is null-checked, so a null argument throws to the caller.
		/// </summary>
		public static bool CompareByteArray(byte[] b1, byte[] b2)
		{

			if ((b1.Length != b2.Length))
			{
				return false;
			}

			for (int i = 0; i < b1.Length; i++)
			{

				if (b1[i] != b2[i])
				{
					return false;
				}
			}

			return true;

		}
		/// <summary>
		/// Treats the array as a big-endian counter and adds one, carrying into earlier bytes. For
		/// example {0x00, 0xFF} becomes {0x01, 0x00} and returns true. An array of all 255s wraps
		/// to all zeros and returns false, as do an empty array and a null array, whose exception
		/// is caught.
		/// </summary>
		public static bool IncrementByteArray(ref byte[] array)
		{

			bool result = false;

			try
			{
				//Index to the LAST array item
				int index = array.Length - 1;

				//Loop through from the last element to the first
				while (index >= 0)
				{
					//Check for the current index of bytes for the max value of 255
					if (array[index] < 255)
					{
						//Increment the current index of bytes by 1 and break out of the loop
						array[index]++;
						// True is set only when some byte could be incremented without wrapping; a
						// full carry past index 0 leaves result false.
						result = true;
						break;
					}
					else
					{
						//not handling an overflow, so just reset bytes to zero
						array[index--] = 0;
					}
				}
			}
			catch (Exception ex)
			{


			}

			return result;

		}
		#endregion

		#region "Stream"
		public static string StreamToString(Stream stream)
		{

			string result = "";
			try
			{
				// Rewinds to the start so the whole content is read regardless of the current
				// position, which requires a seekable stream or the exception is rethrown.
				stream.Seek(0, System.IO.SeekOrigin.Begin);

				// Disposing the StreamReader also closes the stream that was passed in, so callers
				// cannot reuse it afterwards.
				using (StreamReader s = new StreamReader(stream))
				{
					result = s.ReadToEnd();
				}
			}
			catch (System.Exception)
			{


				throw;
			}

			return result;

		}

		/// <summary>
		/// Encodes the text as UTF-8 and wraps the bytes in a MemoryStream positioned at 0 whose
		/// capacity is fixed to that buffer. A null string makes GetBytes throw.
		/// </summary>
		public static System.IO.MemoryStream StringToStream(string data)
		{

			System.IO.MemoryStream ms;
			byte[] buff = System.Text.Encoding.UTF8.GetBytes(data);

			ms = new System.IO.MemoryStream(buff);

			return ms;

		}
		#endregion

		#region "StringFunctions"
		/// <summary>
		/// Replaces length characters at index in data with replaceWith, and also swallows one
		/// matching bracket on each side. With data "a[bc]d", index 2, length 2, "[" and "]", the
		/// end check grows length to 3, the start check moves index to 1 and length to 4, and the
		/// result is "a" + "X" + "d" = "aXd".
		/// </summary>
		public static void ReplaceStringPart(ref string data, int index, int length, object replaceWith, string startBracketToRemove, string endBracketToRemove)
		{

			//Bracket recognition:
			//Separator and bracket recognition:
			//Remove separator and word withinm ONLY if separator is at the end of the found tag word that we do not need in our code. We move the string after the ending tag to the position of the start of the ending tag:
			if ((!string.IsNullOrEmpty(endBracketToRemove)))
			{
				//Check if the next item is a separator and remove it if OK:
				if ((index + length < data.Length))
				{
					// Only a bracket directly after the span counts, and only when the span does
					// not already reach the end of the string.
					if (Functions.Mid(data, index + length, 1) == endBracketToRemove)
					{
						length += 1;
					}
				}
			}

			//remove surrounding separators:

			//For the start

			if ((!string.IsNullOrEmpty(startBracketToRemove)))
			{
				if ((index > 0))
				{
					// The start bracket is absorbed by moving index back one and widening length,
					// so the later GetFrom still skips to just after the end of the original span.
					if (Functions.Mid(data, index - 1, 1) == startBracketToRemove)
					{
						index -= 1;
						length += 1;
					}
				}
			}




			// replaceWith is an object and is concatenated through its ToString; a null value
			// contributes nothing.
			data = Functions.Left(data, index) + replaceWith + Functions.GetFrom(data, index + length);

		}

		/// <summary>
		/// Starts the file or command at path through the shell defaults of Process and optionally
		/// blocks until it exits. Returns true once the start (and wait) succeeded.
		/// </summary>
		public static bool RunPath(string path, bool waitForEnd)
		{

			bool result = false;
			try
			{
				// Disposing the Process object only releases the handle; a started program keeps
				// running when waitForEnd is false.
				using (Process proc = new Process())
				{
					proc.StartInfo.FileName = path;
					proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					proc.Start();
					if (waitForEnd)
					{
						proc.WaitForExit();
					}
				}
				result = true;
			}
			catch (Win32Exception W32e)
			{
				// Only this one Win32 error code is turned into an information-level report
				// through ErrH; any other Win32Exception is swallowed silently. Either way the
				// method returns false.
				if ((W32e.ErrorCode == -2147467259))
				{
					try
					{
						throw new System.Exception("no change" + Functions.Quote(path));
					}
					catch (System.Exception ex)
					{
						ErrH.Raise(ex, ErrorTypes.Information, "", false, false);
					}
				}
			}
			catch (System.Exception)
			{

				// Exceptions other than Win32Exception reach the caller.
				throw;
			}

			return result;
		}

		#endregion

		#region "RegistryFunctions"
		/// <summary>
		/// Reads valueName from subKey under key, falling back to defaultValue when the value is
		/// absent. When createIfMissing is true, a missing key is created first. When the key is
		/// missing and not created, the call on the null reg throws, and the catch also returns
		/// defaultValue.
		/// </summary>
		public static object GetValue(RegistryKey key, string subKey, string valueName, object defaultValue, bool createIfMissing)
		{
			object result = null;



			try
			{

				RegistryKey reg = GetRegistryKey(key, subKey, false);


				if ((reg == null))
				{
					if ((createIfMissing))
					{
						reg = CreateRegistryKey(key, subKey);
					}
				}

				result = reg.GetValue(valueName);

				if ((result == null))
				{
					result = defaultValue;
				}

			}
			catch (System.Exception ex)
			{

				result = defaultValue;

			}


			return result;

		}

		/// <summary>
		/// Writes value under subKey, creating the key when it cannot be opened. Returns false when
		/// the write itself fails.
		/// </summary>
		public static bool SetValue(RegistryKey key, string subKey, string valueName, object value)
		{

			bool result = false;

			RegistryKey reg;
			try
			{
				reg = GetRegistryKey(key, subKey, true);
				if ((reg == null))
				{
					// A null key is turned into an exception so that the same catch path that
					// handles open failures also creates the key.
					throw new System.Exception();
				}
			}
			catch (System.Exception ex)
			{
				reg = CreateRegistryKey(key, subKey);
			}


			try
			{
				reg.SetValue(valueName, value);
				result = true;
			}
			catch (System.Exception ex)
			{

			}

			return result;
		}

		#endregion

		#region "StringFunctions"
		/// <summary>
		/// Assigns a new Guid only when the passed Guid is Guid.Empty; an existing id is left
		/// unchanged, so repeated calls are harmless.
		/// </summary>
		public static void InitIMID(ref Guid imid)
		{


			try
			{

				if (imid == Guid.Empty)
				{
					imid = System.Guid.NewGuid();
				}


			}
			catch (Exception ex)
			{

			}

		}

		public static string GetCurrentUser()
		{
			return System.Environment.UserName;
		}

		public static string GetComputerName()
		{
			return System.Environment.MachineName;
		}

		/// <summary>
		/// Appends prefix, dataToAdd and suffix only when dataToAdd has text. For example, "a" with
		/// ", ", "b" and "" becomes "a, b", while an empty dataToAdd leaves baseData unchanged.
		/// </summary>
		public static void AddStringIfNotEmpty(ref string baseData, string prefix, string dataToAdd, string suffix)
		{

			try
			{

				if (!string.IsNullOrEmpty(dataToAdd))
				{
					baseData += prefix + dataToAdd + suffix;
				}

			}
			catch (Exception)
			{

				throw;

			}

		}

		/// <summary>
		/// Joins with the concatenator only when both parts have text, otherwise returns whichever
		/// of them is non-empty. When data1 is empty, data2 is returned as given, so ("", "-",
		/// null) yields null.
		/// </summary>
		public static string CombineStrings(string data1, string concatenator, string data2)
		{

			string result = "";

			try
			{
				if (!string.IsNullOrEmpty(data1) && !string.IsNullOrEmpty(data2))
				{
					result += data1 + concatenator + data2;
				}
				else if (!string.IsNullOrEmpty(data1))
				{
					result = data1;
				}
				else
				{
					result = data2;
				}

			}
			catch (Exception)
			{

				throw;

			}

			return result;

		}

		#endregion

		#region "FunctionGetPath"
		/// <summary>
		/// function to retreive the current user's application data folder
		/// </summary>
		public static string GetAppDataFolder()
		{
			string strTmp;
			// The local application data path goes through GetPathFromFile before the product
			// version is appended as a subfolder, so each product version gets its own folder.
			strTmp = Functions.GetPathFromFile(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));

			return Functions.CombinePathFile(strTmp, Application.ProductVersion);
		}

		public static string GetProgramDataFolder()
		{
			string strTmp;
			strTmp = Functions.GetPathFromFile(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

			return Functions.CombinePathFile(strTmp, Application.ProductVersion);
		}

		public static string GetExeFolder()
		{
			return Functions.GetPathFromFile(System.Reflection.Assembly.GetExecutingAssembly().Location);
		}

		public static string GetExeFilePath()
		{
			return Application.ExecutablePath;
		}

		/// <summary>
		/// Temp path plus a folder named after Application.ProductVersion; the folder is not
		/// created here.
		/// </summary>
		public static string GetAppTempFolder()
		{

			string result = "";

			try
			{
				result = Application.ProductVersion;
				result = Functions.CombinePathFile(Path.GetTempPath(), result);

			}
			catch (Exception)
			{

				throw;

			}

			return result;

		}

		public static string GetAppStartupPath()
		{
			return Application.StartupPath;
		}

		/// <summary>
		/// Builds ProgramData-based folder\subfolder\file. If anything throws it is reported
		/// through ErrH, and whatever result had been built so far is returned, possibly "" or only
		/// the folder part.
		/// </summary>
		public static string GetProgramDataFolderFilePath(string subfolder, string file)
		{


			string result = "";

			try
			{
				result = Functions.CombinePathFile(Functions.GetProgramDataFolder(), subfolder);

				if (!Functions.FolderExists(result))
				{
					DirectoryInfo Di = new DirectoryInfo(result);
				}

				result = Functions.CombinePathFile(result, file);


			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;
		}

		/// <summary>
		/// Same construction as GetProgramDataFolderFilePath but rooted at GetAppDataFolder.
		/// </summary>
		public static string GetAppDataFolderFilePath(string subfolder, string file)
		{


			string result = "";

			try
			{
				result = Functions.CombinePathFile(Functions.GetAppDataFolder(), subfolder);

				if (!Functions.FolderExists(result))
				{
					DirectoryInfo Di = new DirectoryInfo(result);
				}

				result = Functions.CombinePathFile(result, file);


			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;
		}

		/// <summary>
		/// Same construction but rooted at the folder of the executing assembly.
		/// </summary>
		public static string GetAppFolderFilePath(string subfolder, string file)
		{


			string result = "";

			try
			{
				result = Functions.CombinePathFile(Functions.GetExeFolder(), subfolder);

				if (!Functions.FolderExists(result))
				{
					DirectoryInfo Di = new DirectoryInfo(result);
				}

				result = Functions.CombinePathFile(result, file);


			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;
		}

		public static string GetFullLayOutFileName(string file)
		{


			string result = "";

			try
			{
				// Path.Combine with a leading backslash roots a relative name at the current drive
				// root, so "a.xml" becomes "\a.xml", while an already rooted file is returned as
				// it is.
				result = Path.Combine(@"\", file);

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;
		}


		#endregion

		#region "FunctionCRC32"

		/// <summary>
		/// Creates a fresh CRC32 helper for each call. Returns 0 when computing the checksum
		/// throws, after reporting it, so 0 cannot be told apart from a failure.
		/// </summary>
		public static uint GetCRC32(string data)
		{

			uint result = 0;

			try
			{

				ZalriLor.Algorithms.CRC32 CRC32 = new ZalriLor.Algorithms.CRC32();
				result = CRC32.GetCrc32(data);
				CRC32 = null;

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;

		}
		#endregion

		#region "FunctionFormatDateTime"
		/// <summary>
		/// Chooses a day-first or year-first fixed pattern from the current culture: a
		/// LongDatePattern beginning with "d" or "D" gives "dd-MM-yyyy HH:mm:ss", anything else
		/// gives "yyyy-MM-dd HH:mm:ss". With autoHideSeconds, the trailing ":ss" is cut off, giving
		/// for example "dd-MM-yyyy HH:mm". Returns "" on error.
		/// </summary>
		public static string GetDateTimeFormat(bool autoHideSeconds)
		{
			string result = "";
			try
			{

				System.Globalization.DateTimeFormatInfo Info = System.Globalization.DateTimeFormatInfo.CurrentInfo;
				if (Info.LongDatePattern.ToLower().StartsWith("d"))
				{
					result = "dd-MM-yyyy HH:mm:ss";
				}
				else
				{
					result = "yyyy-MM-dd HH:mm:ss";
				}

				if (autoHideSeconds)
				{
					if (Functions.EndsWith(result, ":ss"))
					{
						result = Functions.Left(result, result.Length - 3);
					}

				}

			}
			catch (System.Exception ex)
			{
			}

			return result;
		}
		#endregion

		#region "CreateBackupFile"
		/// <summary>
		/// Replaces every single quote with the literal token "&lt;SingleQuote&gt;". A null input
		/// makes Replace throw, the catch swallows it, and null is returned.
		/// </summary>
		public static string CorrectString(string data)
		{

			//Correct string and replace ' (since this is a real stopper for the solution):
			string result = data;

			try
			{

				string correctedData = result.Replace("'", "<SingleQuote>");
				result = correctedData;
			}
			catch (Exception ex)
			{
			}

			return result;


		}
		#endregion

		#region "ComplexReplace"
		/// <summary>
		/// Replaces every character of dataToReplace with the first character of newData. For
		/// example ("a-b_c", "-_", " ") gives "a b c". An empty newData throws on [0], and the
		/// catch returns data with whatever replacements were already made.
		/// </summary>
		public static string ComplexReplace(string data, string dataToReplace, string newData)
		{

			try
			{

				char[] arr = dataToReplace.ToCharArray();
				for (int i = 0; i <= arr.Length - 1; i++)
				{

					data = data.Replace(arr[i], newData.ToCharArray()[0]);

				}


			}
			catch (System.Exception ex)
			{
			}

			return data;

		}

		/// <summary>
		/// Splits dataToReplace on any character of separator and replaces each token with newData.
		/// For example ("red green", "red|green", "x", "|") gives "x x". An empty token, such as
		/// from "a||b", makes Replace throw, and the catch returns the partly replaced data.
		/// </summary>
		public static string ComplexReplace(string data, string dataToReplace, string newData, string separator)
		{

			try
			{

				string[] arr = dataToReplace.Split(separator.ToCharArray());
				for (int i = 0; i <= arr.Length - 1; i++)
				{

					data = data.Replace(arr[i], newData);

				}


			}
			catch (System.Exception ex)
			{
			}

			return data;

		}
		#endregion

		#region "FunctionYield"
		/// <summary>
		/// Pumps pending window messages, and when milisec is positive also blocks the calling
		/// thread for that long and pumps again. Called on the UI thread, the form does not respond
		/// during the sleep.
		/// </summary>
		public static void Yield(int milisec)
		{
			Application.DoEvents();
			if (milisec > 0)
			{
				System.Threading.Thread.Sleep(milisec);
				Application.DoEvents();
			}
		}
		#endregion

		#region "NullFunction"
		/// <summary>
		/// Returns defaultValue for null, for an object whose ToString is empty and when ToString
		/// throws; otherwise returns its ToString.
		/// </summary>
		public static string IfNullString(object data, string defaultValue)
		{

			string result;

			try
			{

				if (data == null)
				{
					result = defaultValue;
				}
				else if (string.IsNullOrEmpty(data.ToString()))
				{
					result = defaultValue;
				}
				else
				{
					result = data.ToString();
				}


			}
			catch (Exception ex)
			{
				result = defaultValue;
			}

			return result;

		}

		public static string IfNull(string data, string defaultValue)
		{
			try
			{
				if (string.IsNullOrEmpty(data))
				{
					return defaultValue;
				}
				else
				{
					return data;
				}


			}
			catch (Exception ex)
			{
				return defaultValue;
			}

		}

		/// <summary>
		/// Besides a null reference, DBNull.Value also counts as null, so database fields can be
		/// passed straight in.
		/// </summary>
		public static object IfNull(object obj, object objDefault)
		{

			try
			{
				if (object.ReferenceEquals(obj, null))
				{
					return objDefault;
				}
				else if (Convert.IsDBNull(obj))
				{
					return objDefault;
				}
				else
				{
					return obj;
				}
			}
			catch (Exception ex)
			{
				return objDefault;
			}

		}
		#endregion

		#region "StringDataFunctions"
		/// <summary>
		/// Method to convert a key or field name to a normalized form
		/// </summary>
		public static string GetMethodNameFromKey(string key, string prefix)
		{
			string result = "";
			try
			{
				result = prefix + Functions.GetProperCase(key, true);

				result = result.Replace("_", "-");
			}
			catch (Exception ex)
			{
			}

			return result;
		}

		
		/// <summary>
		/// Method to convert a key or field name to a normalized form
		/// </summary>
		public static string GetNormalKey(string key)
		{
			string result = "";
			try
			{
				//remove if starts by "_"
				if (Functions.Mid(key, 0, 1) == "_")
				{
					key = Functions.GetFrom(key, 1);
				}
				key = key.Replace("-", "");
				result = key.Replace("_", "");
			}
			catch (Exception ex)
			{
			}

			return result;
		}

		/// <summary>
		/// Method to convert a key or field name to a title
		/// </summary>
		public static string GetTitleFromKey(string key, bool properCase)
		{
			string result = "";
			try
			{
				//remove if starts by "_"
				if (Functions.Mid(key, 0, 1) == "_")
				{
					key = Functions.GetFrom(key, 1);
				}
				// Hyphens are unified to underscores first, so both separators look alike to the
				// word-splitting loop below.
				key = key.Replace("-", "_");
				if (properCase)
				{
					string c;
					for (int i = 0; i <= key.Length - 1; i++)
					{
						c = Functions.Mid(key, i, 1);
						// An underscore is inserted before a character that ToUpper leaves
						// unchanged (a capital, digit or underscore) when the preceding character
						// is lowercase. For example "userID" becomes "user_ID": "I" follows the
						// lowercase "r", but "D" follows the capital "I".
						if (c.ToUpper() == c)
						{
							if (i > 0)
							{
								if (Functions.Mid(key, i - 1, 1).ToUpper() != Functions.Mid(key, i - 1, 1))
								{
									result += "_" + c;
								}
								else
								{
									result += c;
								}

							}
							else
							{
								result += c;
							}
						}
						else
						{
							result += c;
						}

					}
				}
				else
				{
					result = key;
				}


			}
			catch (Exception ex)
			{
			}

			return result;
		}

		/// <summary>
		/// Method to convert a key or field name to an ascii characters name
		/// </summary>
		public static string GetAscNameFromKey(string key, string prefix)
		{
			string result = "a";
			try
			{
				if (!string.IsNullOrEmpty(prefix))
				{
					result = prefix;
				}
				foreach (char ch in key.ToCharArray())
				{
					result += ((int)ch).ToString("");
				}
			}
			catch (Exception ex)
			{
			}

			return result;
		}

		/// <summary>
		/// Adds the delimiter at the end if it is not already there, and also at the start when
		/// bothSides is set. For example ("path", "\", true) gives "\path\". A null data throws in
		/// EndsWith and is returned unchanged.
		/// </summary>
		public static string AddDelimiter(string data, string delimiter, bool bothSides)
		{

			string result = data;

			try
			{

				if (!result.EndsWith(delimiter))
				{
					result += delimiter;
				}

				if (bothSides)
				{
					if (!result.StartsWith(delimiter))
					{
						result = delimiter + result;
					}
				}

			}
			catch (Exception ex)
			{

			}

			return result;

		}

		public static bool HasBrackets(object data)
		{
			return ZalriLor.Functions.HasBrackets(data, '«', '»');
		}

		/// <summary>
		/// True only when the text form of data both starts with start and ends with end. A thrown
		/// error counts as false.
		/// </summary>
		public static bool HasBrackets(object data, char start, char end)
		{

			bool result = false;

			try
			{

				if (Functions.StartsWith(Functions.ToString(data), start.ToString()))
				{
					if (Functions.EndsWith(Functions.ToString(data), end.ToString()))
					{
						result = true;
					}
				}

			}
			catch (Exception ex)
			{
			}

			return result;

		}

		public static string AddBrackets(object data)
		{
			return ZalriLor.Functions.AddBrackets(data, '«', '»', true);
		}

		public static string AddBrackets(object data, char start, char end, bool check)
		{

			string result = "";

			try
			{

				string temp = "";

				// Enum values are bracketed by their integer code rather than their name.
				if ((data is System.Enum))
				{
					int code = Functions.ToInt(data);
					temp = code.ToString();
				}
				else
				{
					temp = Functions.ToString(data);
				}

				// With check, each bracket is added only if it is missing, so text that is already
				// bracketed is not wrapped twice. Without check, both brackets are always added.
				if (check)
				{
					if (!temp.StartsWith(start.ToString()))
					{
						temp = start + temp;
					}
					if (!temp.EndsWith(end.ToString()))
					{
						temp = temp + end;
					}
					else
					{
						DialogResult dr = MessageBox.Show("The end of the string: " + end.ToString() + " is already in the: " + temp);
					}

					result = temp;


				}
				else
				{
					result = start + temp + end;
				}

			}
			catch (Exception ex)
			{
			}

			return result;

		}

		public static string RemoveBrackets(string data)
		{
			return Functions.RemoveBrackets(data, '«', '»');
		}

		/// <summary>
		/// Removes the first and last character when data starts with start and ends with end. For
		/// example "«x»" becomes "x", while "«x" is returned unchanged.
		/// </summary>
		public static string RemoveBrackets(string data, char start, char end)
		{

			string result = data;

			try
			{

				if (Functions.StartsWith(data, start.ToString()))
				{
					if (Functions.EndsWith(data, end.ToString()))
					{
						result = Functions.Mid(data, 1, data.Length - 2);
					}
				}

			}
			catch (Exception ex)
			{
			}

			return result;

		}

		/// <summary>
		/// Strips every repeated trailing delimiter, and leading ones too when bothSides is set.
		/// Both the ref data and the return value get the result. For example ("//a//", "/", true)
		/// gives "a". On error, data is restored to its original value.
		/// </summary>
		public static string RemoveDelimiters(ref string data, string delimiter, bool bothSides)
		{

			string result = data;

			try
			{

				while (Functions.EndsWith(data, delimiter))
				{
					// An empty delimiter would always match and never shorten the text, so the
					// loop breaks instead of spinning.
					if ((!(string.IsNullOrEmpty(delimiter))))
					{
						data = Functions.Left(data, data.Length - delimiter.Length);
					}
					else
					{
						break;
					}
				}

				if (bothSides)
				{
					while (Functions.StartsWith(data, delimiter))
					{
						if ((!(string.IsNullOrEmpty(delimiter))))
						{
							data = Functions.GetFrom(data, delimiter.Length);
						}
						else
						{
							break;
						}
					}
				}

				result = data;

			}
			catch (System.Exception err)
			{

				data = result;

			}

			return result;
		}
		#endregion

		#region "Load.Services"
		/// <summary>
		/// Loads the assembly file and creates className in it (matched ignoring case) with args
		/// passed to a matching constructor. Returns null when the file does not exist or the type
		/// is not found. Load and constructor errors reach the caller.
		/// </summary>
		public static object LoadMeByName(string assemblyName, string className, object[] args)
		{

			if (!File.Exists(assemblyName))
			{
				return null;
			}

			//Load the assembly
			Assembly asm = Assembly.LoadFrom(assemblyName);


			//has to create an instance of the class passing the arguments added
			object instance = asm.CreateInstance(className, true, BindingFlags.CreateInstance, null, args, null, null);

			if (instance == null)
			{
				return null;
			}
			return instance;
		}
		#endregion

		/// <summary>
		/// Returns args[value] for a zero-based index in range; any other index gives null. A null
		/// args array is reported through ErrH.
		/// </summary>
		public object Choose(int value, params object[] args)
		{

			object result = null;

			try
			{
				if (value < args.Length)
				{
					if (value > -1)
					{
						result = args[value];
					}
				}
			}
			catch (System.Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Information);
			}

			return result;

		}

		/// <summary>
		/// Compares with each candidate's own Equals, so boxed values of different types, such as
		/// int 1 and long 1, do not match. Null candidates throw inside the inner catch and are
		/// skipped, so a null value never matches.
		/// </summary>
		public static bool IsValueIN(object value, params object[] values)
		{

			bool result = false;


			try
			{

				foreach (object currentValue in values)
				{
					try
					{
						if (currentValue.Equals(value))
						{
							result = true;
							break;
						}
					}
					catch (Exception ex)
					{

					}
				}

			}
			catch (Exception ex)
			{
				result = false;
			}



			return result;

		}


		public static string Qts(string Data)
		{
			return '"' + Data + '"';
		}

		#region "FunctionFormBusy"
		/// <summary>
		/// Sets the wait cursor or the arrow cursor on the form that contains obj. Objects not
		/// inside a form are ignored.
		/// </summary>
		public static void Busy(bool busy, object obj)
		{

			try
			{
				System.Windows.Forms.Form parentForm = Functions.GetParentForm(obj);

				if (parentForm != null)
				{
					if (busy)
					{
						parentForm.Cursor = Cursors.WaitCursor;
					}
					else
					{
						parentForm.Cursor = Cursors.Arrow;
					}

				}

			}
			catch (Exception ex)
			{
			}

		}
		#endregion

		#region "FunctionLoHiWord"
		/// <summary>
		/// Returns bits 16 to 31. For a negative number, the arithmetic shift keeps the sign, so
		/// 0xFFFF0000 (-65536) gives -1. For a positive number, the result is masked to 16 bits, so
		/// 0x12345678 gives 0x1234 (4660).
		/// </summary>
		public static int HiWord(int number)
		{

			if ((number & 2147483648L) == 2147483648L)
				return number >> 16;
			else
				return (number >> 16) & 65535;
		}

		public static int LoWord(int number)
		{
			return number & 65535;
		}

		/// <summary>
		/// ToInt32 on an IntPtr throws OverflowException when a 64-bit process passes a value
		/// outside the int range.
		/// </summary>
		public int LOWORD(IntPtr valuePtr)
		{

			return LoWord(valuePtr.ToInt32());

		}

		#endregion

		#region "GetLastPathItem"
		/// <summary>
		/// Splits at the last backslash. "C:\a\b.txt" gives partPath "C:\a" and lastPart "b.txt".
		/// With no backslash, partPath is "" and lastPart is the whole path.
		/// </summary>
		public static void GetLastPathItem(string path, out string partPath, out string lastPart)
		{


			try
			{

				int index = Functions.GetLastIndexOf(path, "\\");
				if (index != -1)
				{
					lastPart = Functions.GetFrom(path, index + 1);
					partPath = Functions.Left(path, index);
				}
				else
				{
					lastPart = path;
					partPath = "";
				}

			}
			catch (Exception)
			{
				throw;
			}


		}
		#endregion

		#region "Split Multiple"

		/// <summary>
		/// Every character of separator ends a field: the text collected so far is added under the
		/// separator character as its key. For example ("a=1;b", "=;") adds "=" with "a" and ";"
		/// with "1". The trailing "b" is never added, because only a separator adds a field.
		/// </summary>
		public static Hashdata SplitMulti(string data, string separator)
		{

			Hashdata result = new Hashdata();

			string s = "";

			try
			{

				foreach (char ch in data)
				{
					if (separator.IndexOf(ch) > -1)
					{
						result.Add(ch.ToString(), s);
						s = "";
					}
					else
					{
						s += ch.ToString();
					}
				}

			}
			catch (System.Exception ex)
			{


			}

			return result;
		}
		#endregion

		#region "DateTimeFunctions"
		/// <summary>
		/// Goes back from today to this week's Sunday (DayOfWeek 0) and adds day - 1 days, so 1
		/// gives "Sunday" and 7 gives "Saturday". Values outside 1 to 7 wrap: 8 gives Sunday again
		/// and 0 gives Saturday. Names come from the DayOfWeek enum, so they are always English.
		/// </summary>
		public static string WeekDayName(int day)
		{

			string result = "";

			try
			{

				int dayOfWeek = (int)DateTime.Now.DayOfWeek;
				System.DateTime myDate = DateTime.Now.Subtract(TimeSpan.FromDays(dayOfWeek));

				DateTime dtForLoop = myDate.AddDays(day - 1);
				result = dtForLoop.DayOfWeek.ToString();



			}
			catch (System.Exception ex)
			{

				MessageBox.Show(ZalriLor.Functions.GetExceptionInformation(ex));

			}

			return result;

		}
		#endregion

		#region "MiscFunctions"
		/// <summary>
		/// Repeats data times times; zero or a negative count gives "".
		/// </summary>
		public static string Strings(string data, int times)
		{

			string result = "";

			try
			{

				for (int i = 0; i < times; i++)
				{
					result += data;
				}

			}
			catch (System.Exception)
			{
				throw;
			}

			return result;

		}

		/// <summary>
		/// Pads or cuts text to exactly length characters; null is treated as "". Right-aligned
		/// text keeps its last characters or is padded on the left, so ("abcdef", 3, true) gives
		/// "def". Left-aligned text keeps its first characters or is padded on the right, so ("ab",
		/// 4, false) gives "ab  ".
		/// </summary>
		public static string FixedLengthString(string data, int length, bool alignRight)
		{

			string result = data;

			if ((string.IsNullOrEmpty(result)))
			{
				result = "";
			}

			if ((alignRight))
			{
				if (result.Length > length)
				{
					result = Functions.GetFrom(result, result.Length - length);
				}
				else
				{
					result = ZalriLor.Functions.Strings(" ", length - result.Length) + result;
				}
			}
			else
			{
				if (result.Length > length)
				{
					result = Mid(result, 0, length);
				}
				else
				{
					result = result + ZalriLor.Functions.Strings(" ", length - result.Length);
				}
			}


			return result;
		}

		/// <summary>
		/// Looks up the short type name, such as "Int32" for System.Int32, and returns a zero or
		/// empty value of that kind. Types not listed, and errors, give null.
		/// </summary>
		public static object GetDefaultValue(System.Type type)
		{
			object result = null;

			try
			{
				string typeCode = ZalriLor.Functions.GetStringFromType(type);

				switch (typeCode)
				{
					case SType.Boolean:
						result = ToBool();
						break;
					case SType.String:
						result = "";
						break;
					case SType.Int16:
						result = ToInt16(0);
						break;
					case SType.Int32:
						result = ToInt32(0);
						break;
					case SType.Int64:
						result = ToInt64(0);
						break;
					case SType.UInt16:
						result = ToUInt16(0);
						break;
					case SType.UInt32:
						result = ToUInt32(0);
						break;
					case SType.UInt64:
						result = ToUInt64(0);
						break;
					case SType.Double:
						result = ToDouble(0);
						break;
					case SType.Single:
						result = ToSingle(0);
						break;
					case SType.Currency:
						result = ToDecimal(0);
						break;

					case SType.Decimal:
						result = ToDecimal(0);
						break;

					case SType.SByte:
						result = ToSByte(0);
						break;

					case SType.Byte:
						result = ToByte(0);
						break;

					case SType.Date:

						result = ToDate(DateTime.MinValue);
						break;

				}

			}
			catch (System.Exception err)
			{
			}

			return result;
		}

		/// <summary>
		/// A null value is returned as null without looking at the type; otherwise the conversion
		/// goes through the string-named overload.
		/// </summary>
		public static object ConvertValueToType(object value, System.Type type)
		{


			object result = null;

			if (value != null)
			{
				result = ConvertValueToType(value, ZalriLor.Functions.GetStringFromType(type));
			}

			return result;

		}

		/// <summary>
		/// Returns true when name differs, ignoring case, from this executable's name without
		/// extension. Otherwise returns true when more than one process has that name, which counts
		/// the current process too. Errors give false.
		/// </summary>
		public static bool IsApplicationAlreadyRunning(string name)
		{


			bool result = false;


			try
			{

				string processNameNoExt = ZalriLor.Functions.GetFileNameWithoutExtension(ZalriLor.Functions.GetExeFilePath());

				if (string.Compare(name, processNameNoExt, true) != 0)
				{

					result = true;

				}

				if (!result)
				{
					System.Diagnostics.Process[] procByName = System.Diagnostics.Process.GetProcessesByName(processNameNoExt);
					if (procByName.Length > 1)
					{
						result = true;
					}
				}


			}
			catch (System.Exception ex)
			{

			}

			return result;

		}

		public static string GetApplicationProcess()
		{



			return ZalriLor.Functions.GetFileNameWithoutExtension(ZalriLor.Functions.GetExeFilePath());
		}

		/// <summary>
		/// type.ToString() gives the full name, such as "System.Int32". When "System." occurs in
		/// it, the first seven characters, the length of "System.", are dropped, giving "Int32".
		/// Errors are rethrown.
		/// </summary>
		public static string GetStringFromType(System.Type type)
		{


			string result = "";


			try
			{

				result = type.ToString();
				if ((Functions.GetPosInString(result, "System.") > -1))
				{
					result = Functions.GetFrom(result, 7);
				}



			}
			catch (System.Exception)
			{
				throw;
			}

			return result;

		}

		/// <summary>
		/// A bare name such as "Int32" gets "System." in front before the lookup. Type.GetType
		/// returns null for a name it cannot resolve, which replaces the System.String default.
		/// </summary>
		public static System.Type GetTypeFromString(string type)
		{
			System.Type result = System.Type.GetType("System.String");

			try
			{

				if ((Functions.GetPosInString(type, "System.") == -1))
				{
					type = "System." + type;
				}

				result = System.Type.GetType(type);


			}
			catch (System.Exception)
			{

				throw;
			}


			return result;
		}

		/// <summary>
		/// When the named type cannot be resolved, the given text itself is used as the short code;
		/// otherwise the resolved type is turned back into its short name. A null or DBNull value
		/// gives "" for String and null for everything else. Unknown codes and conversion errors
		/// also give null.
		/// </summary>
		public static object ConvertValueToType(object value, string type)
		{

			object result = null;

			try
			{

				System.Type typeTemp = Functions.GetTypeFromString(type);
				string simpleTypeCode = "";

				if (typeTemp == null)
				{
					simpleTypeCode = type;
				}
				else
				{
					simpleTypeCode = ZalriLor.Functions.GetStringFromType(typeTemp);
				}

				object tempResult = null;
				if (value != null && !(value is System.DBNull))
				{
					switch (simpleTypeCode)
					{
						case SType.Boolean:
							result = ZalriLor.Functions.ToBool(value);
							break;
						case SType.String:
							if (value == null)
							{
								result = "";
							}
							else
							{
								result = value.ToString();
							}
							break;
						case SType.Int16:
							result = ZalriLor.Functions.ToInt16(value);
							break;
						case SType.Int32:
							// Int32 conversion goes through IsTrue, which fills tempResult by
							// reference.
							IsTrue(value, simpleTypeCode, ref tempResult);
							result = tempResult;
							break;
						case SType.Int64:
							result = ZalriLor.Functions.ToInt64(value);
							break;
						case SType.UInt16:
							result = ZalriLor.Functions.ToUInt16(value);
							break;
						case SType.UInt32:
							result = ZalriLor.Functions.ToUInt32(value);
							break;
						case SType.UInt64:
							result = ZalriLor.Functions.ToUInt64(value);
							break;
						case SType.Double:

							if (value is string)
							{
								if (string.IsNullOrEmpty(value.ToString()))
								{
									break;
								}
								result = ZalriLor.Functions.ToInt(value);
							}
							else
							{
								result = ZalriLor.Functions.ToInt(value);
							}

							break;
						case SType.Single:
							result = ZalriLor.Functions.ToSingle(value);
							break;
						case SType.Currency:
							result = ZalriLor.Functions.ToDecimal(value);
							break;
						case SType.Decimal:
							result = ZalriLor.Functions.ToDecimal(value);
							break;
						case SType.SByte:
							result = ZalriLor.Functions.ToSByte(value);
							break;
						case SType.Byte:
							result = ZalriLor.Functions.ToByte(value);
							break;
						case SType.Date:
							result = ZalriLor.Functions.ToDate(value);
							break;
					}

				}
				else if (simpleTypeCode == SType.String)
				{
					result = "";
				}

			}
			catch (System.Exception ex)
			{
			}



			return result;

		}


		/// <summary>
		/// Unrecognised type names, and errors, leave the String default. Guid maps to
		/// SimpleTypes.Guid.
		/// </summary>
		public static SimpleTypes TypeToSimpleType(System.Type type)
		{

			SimpleTypes result = SimpleTypes.String;


			try
			{

				string simpleTypeCode = ZalriLor.Functions.GetStringFromType(type);

				switch (simpleTypeCode)
				{
					case SType.Boolean:

						result = SimpleTypes.Date;
						break;
					case SType.String:

						result = SimpleTypes.String;
						break;
					case SType.Int16:

						result = SimpleTypes.Number;
						break;
					case SType.Int32:

						result = SimpleTypes.Boolean;
						break;
					case SType.Int64:

						result = SimpleTypes.Number;
						break;
					case SType.UInt16:

						result = SimpleTypes.String;
						break;
					case SType.UInt32:

						result = SimpleTypes.Number;
						break;
					case SType.UInt64:

						result = SimpleTypes.Number;
						break;
					case SType.Double:

						result = SimpleTypes.Number;
						break;
					case SType.Single:

						result = SimpleTypes.Number;
						break;
					case SType.Currency:

						result = SimpleTypes.Number;
						break;
					case SType.Decimal:

						result = SimpleTypes.Number;
						break;
					case SType.SByte:

						result = SimpleTypes.Number;
						break;
					case SType.Byte:

						result = SimpleTypes.Number;
						break;
					case SType.Date:

						result = SimpleTypes.Number;
						break;
					case SType.Guid:

						result = SimpleTypes.Guid;
						break;
				}

			}
			catch (System.Exception ex)
			{
			}

			return result;

		}


		/// <summary>
		/// Returns the converted date, or DateTime.MinValue when ToDate reports failure or throws.
		/// </summary>
		public static DateTime GetDateValue(object value)
		{

			DateTime dt = DateTime.MinValue;

			try
			{

				DateTime dtTemp;

				if (ZalriLor.Functions.ToDate(value, out dtTemp, DateTime.MinValue))
				{
					dt = dtTemp;
				}



			}
			catch (Exception ex)
			{
			}

			return dt;

		}

		public static string IntToString(object value, string defaultValue)
		{

			string result = defaultValue;

			try
			{

				int code = Functions.ToInt(value);
				result = code.ToString();



			}
			catch (Exception ex)
			{
				result = defaultValue;
			}

			return result;

		}

		/// <summary>
		/// Converts through ToInt and then applies the numeric format, so (5, "", "000") gives
		/// "005". A format string that int.ToString rejects returns defaultValue.
		/// </summary>
		public static string IntToString(object value, string defaultValue, string format)
		{

			string result = defaultValue;

			try
			{

				int code = Functions.ToInt(value);
				result = code.ToString(format);



			}
			catch (Exception ex)
			{
				result = defaultValue;
			}

			return result;

		}
		#endregion

		#region "Vista&Seven.Settings"
		/// <summary>
		/// Splits name into an entry path and a value name, puts the entry path under _keyDataPath,
		/// and reads the value from HKEY_CURRENT_USER, creating the key when it is missing. Any
		/// exception reaches the caller.
		/// </summary>
		public static object GetSetting(string name, object defaultValue)
		{



			object result = null;
			try
			{
				string registryEntry;
				string keyName;
				SeparateEntryKey(name, out registryEntry, out keyName);

				registryEntry = _keyDataPath + @"\" + registryEntry;

				// GetPartOfString receives registryEntry by reference, so the path handed to
				// GetValue is whatever this call leaves in it.
				string subKey = Functions.GetPartOfString(ref registryEntry, @"\", false);

				result = Functions.GetValue(Registry.CurrentUser, registryEntry, keyName, defaultValue, true);

			}
			catch (Exception)
			{
				result = defaultValue;
				throw;
			}

			return result;

		}

		/// <summary>
		/// Writes through the same name splitting and path building as GetSetting. Exceptions are
		/// rethrown.
		/// </summary>
		public static bool SetSetting(string name, object value)
		{

			bool result = false;

			try
			{

				string registryEntry;
				string keyName;

				SeparateEntryKey(name, out registryEntry, out keyName);

				registryEntry = _keyDataPath + @"\" + registryEntry;

				string subKey = Functions.GetPartOfString(ref registryEntry, @"\", false);

				Functions.SetValue(Registry.CurrentUser, registryEntry, keyName, value);

				result = true;
			}
			catch (Exception)
			{
				throw;
			}

			return result;

		}
		#endregion

		#region "ControlFunctions"
		/// <summary>
		/// Expects the items to be DataRowView rows, as with a combo bound to a DataTable or
		/// DataView, and reads the ValueMember column of the selected row. No selection, or items
		/// of another kind, give null.
		/// </summary>
		static public object ComboGetSelectedItemValue(System.Windows.Forms.ComboBox combo)
		{
			object result = null;

			try
			{

				result = ((DataRowView)(combo.SelectedItem))[combo.ValueMember];

			}
			catch (Exception ex)
			{

			}

			return result;
		}

		static public bool ComboSelectValue(System.Windows.Forms.ComboBox combo, object value)
		{
			bool result = false;

			try
			{

				combo.SelectedValue = value;

				// If the combo did not accept the value, for example because no item carries it,
				// the selection is cleared and false is returned.
				if (!object.Equals(combo.SelectedValue, value))
				{
					combo.SelectedIndex = -1;
				}
				else
				{
					result = true;
				}

			}
			catch (Exception ex)
			{
				result = false;
			}

			return result;
		}

		static public bool DropDownListSelectValue(System.Windows.Forms.ComboBox combo, string value)
		{

			bool result = false;

			try
			{

				// IndexOf gives -1 for a missing item, and setting -1 clears the selection, so
				// true is returned even when the value was not found.
				int Index = combo.Items.IndexOf(value);
				combo.SelectedIndex = Index;
				result = true;

			}
			catch (Exception ex)
			{
			}

			return result;
		}
		#endregion

		#region "CompositeParenting"
		/// <summary>
		/// A Form is returned as is. Otherwise the Parent chain is walked up to the first Form. A
		/// control with no form above it ends on a null parent and gives null, and a non-Control
		/// object fails the cast and gives null.
		/// </summary>
		public static System.Windows.Forms.Form GetParentForm(object obj)
		{


			if (obj is Form)
			{
				return (Form)obj;
			}

			Control parent;
			try
			{
				parent = (Control)obj;
				while (!(parent is Form))
				{
					if (parent is Control)
						parent = parent.Parent;
					else
						return null;
				}

				return (Form)parent;
			}
			catch
			{
				return null;
			}

		}

		/// <summary>
		/// Returns the highest parent that the direct parent reports through GetTopParent, and
		/// falls back to the direct parent when that is null. When the parent does not implement
		/// IParent, that parent itself is returned.
		/// </summary>
		public static object GetTopParentObject(IParent obj)
		{

			object result = obj;

			try
			{

				//Go to last parent in the hierarchy that is not the parent:
				if (obj.ParentObject is IParent)
				{
					IParent parent = (IParent)obj.ParentObject;
					result = parent.GetTopParent();
					if (result == null)
					{
						result = parent;
					}
				}
				else
				{
					result = obj.ParentObject;
				}

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex);
			}

			return result;

		}

		/// <summary>
		/// Walks the whole ParentObject chain, overwriting lastParent with each ancestor assignable
		/// to type, so lastParent ends as the topmost match. The walk stops at the first ancestor
		/// that is not an IParent. The match is delivered through lastParent.
		/// </summary>
		public static object GetLastTypeParentObject(IParent obj, System.Type type, ref object lastParent)
		{

			object result = null;

			try
			{
				if (obj.ParentObject != null)
				{
					if (type.IsAssignableFrom(obj.ParentObject.GetType()))
					{
						lastParent = obj.ParentObject;
					}
					if (obj.ParentObject is IParent)
					{
						result = ZalriLor.Functions.GetLastTypeParentObject(((IParent)(obj.ParentObject)), type, ref lastParent);
					}
				}

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex);
			}

			return result;

		}

		/// <summary>
		/// Returns the nearest ancestor assignable to type. The search stops with null at a null
		/// parent or at a parent that is neither a match nor an IParent.
		/// </summary>
		public static object GetFirstTypeParentObject(IParent obj, System.Type type)
		{

			object result = null;

			try
			{
				if (obj.ParentObject != null)
				{
					if (type.IsAssignableFrom(obj.ParentObject.GetType()))
					{
						result = obj.ParentObject;
					}
					else
					{
						if (obj.ParentObject is IParent)
						{
							result = ZalriLor.Functions.GetFirstTypeParentObject(((IParent)(obj.ParentObject)), type);
						}
					}

				}

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex);
			}

			return result;

		}

		public static object GetFirstTypeParentObject(IParent obj, string type)
		{

			object result = null;

			try
			{
				if (obj.ParentObject != null)
				{
					System.Type objType = obj.ParentObject.GetType();
					// Matches by name suffix on the full name or the assembly-qualified name, so
					// "Form" also matches a type named "MainForm".
					if (objType.ToString().EndsWith(type) || objType.AssemblyQualifiedName.EndsWith(type))
					{
						result = obj.ParentObject;
					}
					else
					{
						if (obj.ParentObject is IParent)
						{
							result = ZalriLor.Functions.GetFirstTypeParentObject(((IParent)(obj.ParentObject)), type);
						}
					}

				}

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Default);
			}

			return result;

		}

		/// <summary>
		/// Starts from what GetFirstTypeParentObject&lt;T&gt; returns and keeps climbing while each
		/// next parent is a T that can be followed. For a chain A to B to C to D, where C and D are
		/// T and IParent, it starts at B and ends at D, the top of the unbroken run of T ancestors.
		/// </summary>
		public static object GetLastTypeParentObject<T>(IParent obj)
		{

			object result = null;

			try
			{
				object parent = GetFirstTypeParentObject<T>(obj);
				bool continueLoop = true;

				while (continueLoop)
				{

					continueLoop = false;

					if (parent != null)
					{

						if (parent is IParent)
						{
							result = parent;
							parent = ((IParent)parent).ParentObject;
							continueLoop = parent is T;
						}
					}

				}

			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Default);
			}

			return result;

		}

		/// <summary>
		/// Climbs from obj and stops once the next parent is a T, returning the object just below
		/// it. For a chain A to B to C where C is T, it returns B. When no T appears, it returns
		/// the last IParent reached.
		/// </summary>
		public static object GetFirstTypeParentObject<T>(IParent obj)
		{

			object result = null;

			try
			{

				object parent = obj;
				bool continueLoop = true;

				while (continueLoop)
				{

					continueLoop = false;

					if (parent != null)
					{
						if (parent is IParent)
						{
							result = parent;
							parent = ((IParent)parent).ParentObject;
							continueLoop = !(parent is T);
						}
					}


				}


			}
			catch (Exception ex)
			{
				ErrH.Raise(ex, ErrorTypes.Default);
			}

			return result;

		}

		/// <summary>
		/// Kills every process with the fixed name shown that has no main window title. Errors are
		/// swallowed, and an error on one process also skips the rest, because the try encloses the
		/// whole loop.
		/// </summary>
		public static void KillUnusedExcelProcess()
		{
			try
			{
				Process[] processes = Process.GetProcessesByName("EXCEL");

				foreach (Process process in processes)
				{
					if (process.MainWindowTitle.Length == 0)
					{
						process.Kill();
					}
				}

			}
			catch (Exception ex)
			{

			}
		}
		#endregion

	}

}
