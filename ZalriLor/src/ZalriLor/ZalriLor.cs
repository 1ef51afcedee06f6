/*
 * Converts loosely typed values into specific .NET types, works with non-generic lists, builds
 * description and name lists from enums and object properties, and appends text to log files.
 * Nearly every conversion first turns the input into text with Convert.ToString and then runs the
 * TryParse of the target type, so numbers and dates are re-read from their string form under the
 * current culture. Many methods swallow exceptions and fall back to a default or a false flag.
 * ValueIndex and the Enums list builders rethrow, and GetValueFromDescription, Contains and the
 * log writer hand errors to Errors.Handle. A Log instance keeps one file path and passes it to the
 * static writer on every call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZalriLor
{
    public sealed partial class Types
    {
        #region Type Conversion Methods
        /// <summary>
        /// Returns value parsed into the type picked by GetFromCode(type), or defaultValue when the
        /// code is not handled, parsing fails or anything throws. Unlike IsFromType, it gives the
        /// caller no way to tell a failed parse from a parsed value that equals defaultValue.
        /// </summary>
        public static object GetFromType(object value, string type, object defaultValue)
        {
			// Starting from defaultValue means every case that does not parse simply leaves this
			// value to be returned.
			object output = defaultValue;
			try
            {
                // Only the part after the first dot is kept: "System.Int32" becomes "Int32" and
                // "A.B.C" becomes "B.C". A null type throws here, and the catch returns
                // defaultValue.
                int pos = type.IndexOf(".");
                if (pos > -1)
                {
                    type = type.Substring(pos + 1);
                }
                // Every case parses this string form. A null value becomes an empty string, which
                // fails every parse except the plain string case.
                string data = Convert.ToString(value);
                switch(GetFromCode(type))
                {
                    case 0:
					{
						DateTime date;
						if (DateTime.TryParse(data, out date))
                        {
                            output = date;
                        }
                        break;
					}
                    // The string case always succeeds and returns the text form unchanged, so a
                    // null value yields an empty string here rather than defaultValue.
                    case 1:
					{
						output = data;
						break;
					}
                    case 2:
					{
						decimal dc;
						if(decimal.TryParse(data, out dc))
                        {
                            output = dc;
                        }
                        break;
					}
                    // Numeric text is tried first, with the broad number styles of IsDouble, so
                    // "2" or "-0.5" give true and "0" gives false. Only non-numeric text falls
                    // through to bool.TryParse, which accepts "True" or "false" in any letter
                    // case.
                    case 3:
					{
						double sng1;
						bool boo;
						if(IsDouble(data, out sng1, 0d))
                        {
                            output = Convert.ToBoolean(sng1);
                        }
                        else if(bool.TryParse(data, out boo))
                        {
                            output = boo;
                        }
                        break;
					}
                    case 4:
					{
						byte bt;
						if (byte.TryParse(data, out bt))
                        {
                            output = bt;
                        }
                        break;
					}
                    case 5:
					{
						// char.TryParse succeeds only when the text is exactly one character, so
						// "ab" or "" leave defaultValue.
						char chr;
						if(char.TryParse(data, out chr))
                        {
                            output = chr;
                        }
                        break;
					}
                    case 6:
					{
						double dbl;
						if(double.TryParse(data, out dbl))
                        {
                            output = dbl;
                        }
                        break;
					}
                    case 7:
					{
						short shrt;
						if (short.TryParse(data, out shrt))
                        { 
                            output = shrt; 
                        }
                        break;    
					}
                    case 8:
					{
						int nteger;
						if (int.TryParse(data, out nteger))
                        { 
                            output = nteger; 
                        }
                        break;      
					}
                    // Codes 9 and 10 share this branch, so both produce a long.
                    case 9:
                    case 10:
                    {
						long lng;
						if(long.TryParse(data, out lng))
                        {
                            output = lng;
                        }
                        break;
                    }
                    case 11:
					{
						ushort usht;
						if (ushort.TryParse(data, out usht))
                        { 
                            output = usht; 
                        }
                        break;      
					}
                    case 12:
					{
						uint uint1;
						if (uint.TryParse(data, out uint1))
                        { 
                            output = uint1; 
                        }
                        break;      
					}
                    case 13:
					{
						ulong ulng;
						if(ulong.TryParse(data, out ulng))
                        {
                            output = ulng;
                        }
                        break;
					}
                    case 14:
					{
						sbyte sbt;
						if (sbyte.TryParse(data, out sbt))
                        { 
                            output = sbt; 
                        }
                        break;        
					}
                    case 15:
					{
						float sng;
						if(float.TryParse(data, out sng))
                        {
                            output = sng;
                        }
                        break;
					}
                    // An unrecognised code returns defaultValue untouched.
                    default:
                    {
                        break;
                    }
                }	
            }
            catch(Exception)
			{
			}	
			return output;
        }

        /// <summary>
        /// Works like GetFromType but returns whether the parse worked, and on every handled
        /// failure leaves output as null rather than a default. Because output is reset only after
        /// the dot is stripped, a null type throws before the reset, so output keeps the caller's
        /// value and the method returns false.
        /// </summary>
        public static bool IsFromType(object value, string type, ref object output)
        {
            bool success = false;
            try
            {
                int pos = type.IndexOf(".");
                if (pos > -1)
                {
                    type = type.Substring(pos + 1);
                }
                output = null;
                string data = Convert.ToString(value);
                switch (GetFromCode(type))
                {
                    case 0:
                        {
                            success = DateTime.TryParse(data, out DateTime date);
                            if (success)
                            {
                                output = date;
                            }
                            break;
                        }
                    case 1:
                        {
                            // The string case cannot fail, so it reports success even for a null
                            // value, which gives an empty string.
                            success = true;
                            if (success)
                            {
                                output = data;
                            }
                            break;
                        }
                    case 2:
                        {
                            success = decimal.TryParse(data, out decimal dc);
                            if (success)
                            {
                                output = dc;
                            }
                            break;
                        }
                    case 3:
                        {
                            bool boo;
                            // It uses the same numeric-first rule as GetFromType: "3" gives true,
                            // "0" gives false, and only non-numeric text is tried as "True" or
                            // "False".
                            if (IsDouble(data, out double sng1, 0d))
                            {
                                boo = Convert.ToBoolean(sng1);
                                success = true;
                            }
                            else
                            {
                                success = bool.TryParse(data, out boo);
                            }
                            if (success)
                            {
                                output = boo;
                            }
                            break;
                        }
                    case 4:
                        {
                            success = byte.TryParse(data, out byte bt);
                            if (success)
                            {
                                output = bt;
                            }
                            break;
                        }
                    case 5:
                        {
                            success = char.TryParse(data, out char chr);
                            if (success)
                            {
                                output = chr;
                            }
                            break;
                        }
                    case 6:
                        {
                            success = double.TryParse(data, out double dbl);
                            if (success)
                            {
                                output = dbl;
                            }
                            break;
                        }
                    case 7:
                        {
                            success = short.TryParse(data, out short shrt);
                            if (success)
                            {
                                output = shrt;
                            }
                            break;
                        }
                    case 8:
                        {
                            success = int.TryParse(data, out int nteger);
                            if (success)
                            {
                                output = nteger;
                            }
                            break;
                        }
                    case 9:
                    case 10:
                        {
                            success = long.TryParse(data, out long lng);
                            if (success)
                            {
                                output = lng;
                            }
                            break;
                        }
                    case 11:
                        {
                            success = ushort.TryParse(data, out ushort usht);
                            if (success)
                            {
                                output = usht;
                            }
                            break;
                        }
                    case 12:
                        {
                            success = uint.TryParse(data, out uint uint1);
                            if (success)
                            {
                                output = uint1;
                            }
                            break;
                        }
                    case 13:
                        {
                            success = ulong.TryParse(data, out ulong ulng);
                            if (success)
                            {
                                output = ulng;
                            }
                            break;
                        }
                    case 14:
                        {
                            success = sbyte.TryParse(data, out sbyte sbt);
                            if (success)
                            {
                                output = sbt;
                            }
                            break;
                        }
                    case 15:
                        {
                            success = float.TryParse(data, out float sng);
                            if (success)
                            {
                                output = sng;
                            }
                            break;
                        }
                    // An unhandled code returns false with output left null.
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
            return success;
        }

        /// <summary>
        /// data is preset to defaultValue, but byte.TryParse overwrites it with 0 when parsing
        /// fails. The default therefore survives only for a null value or a thrown exception. For
        /// example, IsByte("abc", out d, 5) returns false with d = 0, and "256" also fails because
        /// it is out of range.
        /// </summary>
        public static bool IsByte(object value, out byte data, byte defaultValue)
        {
			bool success = false;
            data = defaultValue;
            if (value != null)
            {
                try
                {
                    string strData = Convert.ToString(value);
                    success = byte.TryParse(strData, out data);
                }
			    catch(Exception)
                {
                }
            }
			return success;
        }

        /// <summary>
        /// bool.TryParse accepts only "True" or "False" in any case, with surrounding whitespace.
        /// "1" fails and sets data to false, not to defaultValue.
        /// </summary>
        public static bool IsBoolean(object value, out bool data, bool defaultValue)
        {
			bool success = false;
            data = defaultValue;
            if (value != null)
            {
                try
                {
                    string strData = Convert.ToString(value);
                    success = bool.TryParse(strData, out data);
                }
			    catch(Exception)
                {
                }
            }
			return success;
        }

        /// <summary>
        /// A failed parse sets data to 0 rather than defaultValue, and the default number style and
        /// current culture apply.
        /// </summary>
        public static bool IsSingle(object value, out float data, float defaultValue)
        {
			bool success = false;
            data = defaultValue;
            if (value != null)
            {
                try
                {
                    string bData = Convert.ToString(value);
                    success = float.TryParse(bData, out data);
                }
			    catch(Exception)
                {
                }
            }
			return success;
        }

        /// <summary>
        /// NumberStyles.Any lets thousands separators, currency symbols, parentheses and exponents
        /// through. Under an en-US culture "(1,234.5)" parses as -1234.5, while under de-DE "1,5"
        /// means 1.5. A failed parse sets data to 0, not defaultValue.
        /// </summary>
        public static bool IsDouble(object value, out double data, double defaultValue)
        {
			bool success = false;
            data = defaultValue;
            if (value != null)
            {
                try
                {
                    string strData = Convert.ToString(value);
                    // Because GetFromType and IsFromType call this for their boolean cases, any
                    // text accepted here becomes a boolean by comparison with zero.
                    success = double.TryParse(strData, NumberStyles.Any, CultureInfo.CurrentCulture, out data);
                }
			    catch(Exception)
                {
                }
            }
			return success;
        }

        /// <summary>
        /// With NumberStyles.Any a decimal point is allowed only if the fraction is zero, so
        /// "1,000" gives 1000 under en-US and "5.0" gives 5, but "5.5" fails. A failed parse leaves
        /// data at 0.
        /// </summary>
        public static bool IsInteger(object value, out int data, int defaultValue)
        {
			bool success = false;
            data = defaultValue;
            if (value != null)
            {
                try
                {
                    string strData = Convert.ToString(value);
                    success = int.TryParse(strData, NumberStyles.Any, CultureInfo.CurrentCulture, out data);
                }
			    catch(Exception)
                {
                }
            }
			return success;
        }

        /// <summary>
        /// Unlike the other Is helpers, this one restores defaultValue after a failed parse.
        /// </summary>
        public static bool IsDate(object value, out DateTime data, DateTime defaultValue)
        {
			bool success = false;
            data = defaultValue;

            try
            {
                if(value != null)
                {
                    // A boxed DateTime is taken directly, keeping its full precision and Kind
                    // instead of making a lossy round trip through text.
                    if(value is DateTime)
                    {
                        data = (DateTime)value;
                        success = true;
                    }
                    else
                    {
                        string strData = value.ToString();
                        success = DateTime.TryParse(strData, out data);
                        if(!success)
                        {
                            // DateTime.TryParse sets data to DateTime.MinValue on failure, so the
                            // default is put back here.
                            data = defaultValue;
                        }
                    }
                }
            }
			catch(Exception)
            {
            }
			return success;
        }

        /// <summary>
        /// This overload is stricter for text: a string that parses to DateTime.MinValue or
        /// DateTime.MaxValue counts as not a date. A boxed DateTime is accepted whatever its value,
        /// even MinValue.
        /// </summary>
        public static bool IsDate(object value)
        {
            bool success = false;
            DateTime data;

            if (value != null)
            {
                if (value is DateTime)
                {
                    success = true;
                }
                else
                {
                    try
                    {
                        string strData = value.ToString();
                        if (DateTime.TryParse(strData, out data))
                        {
                            if (data != DateTime.MinValue)
                            {
                                if (data != DateTime.MaxValue)
                                {
                                    success = true;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return success;
        }
        #endregion
    }

    public class Collections
    {
        #region Collection Methods
        /// <summary>
        /// Only IList instances are counted. Null and any other object, including collections that
        /// are not IList, give 0.
        /// </summary>
        public static int Count(object col)
        {
			int data = 0;
            try
			{
                if(col != null)
                {
                    if(col is IList)
                    {
                        data = ((IList)col).Count;
                    }
                }
            }
            catch(Exception)
			{
                data = 0;
			}
			return data;
        }

        /// <summary>
        /// Treats the list as owner of its items: every IDisposable element is disposed before the
        /// list is emptied, so callers must not go on using those items. Each Dispose has its own
        /// try, so one failing item does not stop the rest or the final Clear. A null or non-IList
        /// argument does nothing.
        /// </summary>
        public static void Clear(object col)
        {
            try
            {
                if (col is IList)
                {
                    IList list = (IList)col;
                    foreach (object item in list)
                    {
                        try
                        {
                            if (item is IDisposable)
                            {
                                ((IDisposable)item).Dispose();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Clear runs only after the disposal loop ends, because removing items first
                    // would lose the references the loop needs.
                    list.Clear();
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Removes only the first element that IList.IndexOf finds equal to value. It returns false
        /// when nothing matches, and also when the list is null, read-only or fixed-size, since the
        /// exception is swallowed.
        /// </summary>
        public static bool RemoveValue(IList list, object value)
        {
            bool removed = false;
            try
            {
                int index = list.IndexOf(value);
                if (index > -1)
                {
                    list.RemoveAt(index);
                    removed = true;
                }
            }
            catch(Exception)
            {
            }
            return removed;
        }

        /// <summary>
        /// Every element must be a Col.BListItem. The method compares each item's Value with value
        /// through Equals and returns the first matching index, or -1. A foreign element or a null
        /// Value throws, and the catch passes the exception to the caller.
        /// </summary>
        public static int ValueIndex(IList list, object value)
        {
            int index = -1;
            try
            {
                int i = 0;
                while (i < list.Count)
                {
                    if (((Col.BListItem)list[i]).Value.Equals(value))
                    {
                        index = i;
                        break;
                    }
                    i++;
                }
            }
            catch(Exception)
            {
                throw;
            }
            return index;
        }
        #endregion
    }

    public class Enums
    {
        public Enums()
        {
        }

        #region Enums
        /// <summary>
        /// Looks up the field named by value.ToString() and returns its DescriptionAttribute text.
        /// Without an attribute it returns defaultValue, or the member name when defaultValue is
        /// null. A combined flags value such as "A, B", or an undefined number such as 99, has no
        /// matching field, so GetField returns null. The call then throws and the method returns an
        /// empty string whatever defaultValue is.
        /// </summary>
        public static string GetDescription(Enum value, string defaultValue)
        {
			string data = "";
            try
			{
                Type enumType = value.GetType();
                FieldInfo fi = enumType.GetField(value.ToString());
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if(attributes.Length > 0)
                {
                    data = attributes[0].Description;
                }
                else
                {
                    if (defaultValue == null)
                    {
                        data = value.ToString();
                    }
                    else
                    {
                        data = defaultValue;
                    }
                }
            }
            catch(Exception)
			{
			}
			return data;
        }

        /// <summary>
        /// Returns the underlying number as text: a member with value 3 gives "3". Convert.ToInt32
        /// throws OverflowException for long or unsigned values beyond int range, and then
        /// defaultValue is returned.
        /// </summary>
        public static string ToString(Enum value, string defaultValue)
        {
			string data = defaultValue;
            try
			{
                int tmp = Convert.ToInt32(value);
                data = tmp.ToString();
            }
            catch(Exception)
			{
                data = defaultValue;
			}
			return data;
        }

        /// <summary>
        /// Lists the public properties from Type.GetProperties() of value's runtime type. Each item
        /// pairs the AddSpacesToSentence form of the property name with the raw name.
        /// propertyTypeName is matched against the short type name, such as "String" or "Int32",
        /// and "" disables the filter. A null filter matches no property, so the list comes back
        /// empty.
        /// </summary>
        public static Col.BListCollection GetObjectPropertiesAsBListCol(object value, string propertyTypeName)
        {
			Col.BListCollection list = new Col.BListCollection();
            try
			{
                Type objType = value.GetType();
                Col.BListItem item;
                foreach(PropertyInfo info1 in objType.GetProperties())
                {
                    if(propertyTypeName != "")
                    {
                        if(info1.PropertyType.Name != propertyTypeName)
                        {
                            continue;
                        }
                    }
                    item = list.Add(Strings.AddSpacesToSentence(info1.Name, true), info1.Name);
                }
			}
            catch(Exception)
			{
                throw;
			}
			return list;
        }

        /// <summary>
        /// Builds the same items as GetObjectPropertiesAsBListCol, but returns them as
        /// Col.BListItem objects inside an ArrayList.
        /// </summary>
        public static ArrayList GetObjectPropertiesAsCollection(object value, string propertyTypeName)
        {
			ArrayList list = new ArrayList();
            try
			{
                Type objType = value.GetType();
                PropertyInfo[] info;
                info = objType.GetProperties();
                foreach(PropertyInfo info1 in info)
                {
                    if (propertyTypeName != "")
                    {
                        if (info1.PropertyType.Name != propertyTypeName)
                        {
                            continue;
                        }
                    }
                    Col.BListItem item = new Col.BListItem(Strings.AddSpacesToSentence(info1.Name, true), info1.Name);
                    int index = list.Add(item);
                }
			}
            catch(Exception)
			{
                throw;
			}
			return list;
        }

        /// <summary>
        /// Only the type of value matters, because every member of that enum is listed. Each entry
        /// pairs a display text with the member name as a string, not its number.
        /// </summary>
        public static Col.BListCollection GetEnumAsBListColNoID(Enum value)
        {
			Col.BListCollection list = new Col.BListCollection();
            try
			{
                Type enumType = value.GetType();
                string name;
                string description;
                foreach(Enum info1 in Enum.GetValues(enumType))
                {
                    name = info1.ToString();
                    // Passing "" as the default means a member without a DescriptionAttribute
                    // comes back as "". The next step then replaces it with the
                    // AddSpacesToSentence form of the name.
                    description = Enums.GetDescription(info1, "");
                    if(description == "")
                    {
                        description = Strings.AddSpacesToSentence(name, true);
                    }
                    list.Add(description, name);
                }
			}
            catch(Exception)
			{
                throw;
			}
			return list;
        }

        /// <summary>
        /// Pairs each member's description with its numeric value. Because the default passed is
        /// null, members without an attribute show their plain name.
        /// </summary>
        public static Col.BListCollection GetBListCol(Enum value)
        {
			Col.BListCollection list = new Col.BListCollection();
            try
			{
                Type enumType = value.GetType();
                foreach(Enum info1 in Enum.GetValues(enumType))
                {
                    // Enum.Parse on the member's own name returns that same member, which is then
                    // converted to int. Enums whose values fall beyond int range throw
                    // OverflowException, and the catch passes it on.
                    list.Add(Enums.GetDescription(info1, null), Convert.ToInt32(Enum.Parse(enumType, info1.ToString())));
                }
			}
            catch(Exception)
			{
                throw;
			}
			return list;
        }

        /// <summary>
        /// Builds the same description and number pairs as GetBListCol, but as Col.BListItem
        /// objects inside an ArrayList.
        /// </summary>
        public static ArrayList GetCollection(Enum value)
        {
			ArrayList list = new ArrayList();
            try
			{
                Type enumType = value.GetType();
                foreach(Enum info1 in Enum.GetValues(enumType))
                {
                    Col.BListItem item = new Col.BListItem(Enums.GetDescription(info1, null), Convert.ToInt32(Enum.Parse(enumType, info1.ToString())));
                    int index = list.Add(item);
                }
			}
            catch(Exception)
			{
                throw;
			}
			return list;
        }

        /// <summary>
        /// Compares description with each member's description after lowercasing both under the
        /// current culture, so "Open File" matches "open file". Members without an attribute are
        /// matched by their name. The first match wins, and with no match defaultValue is returned.
        /// </summary>
        public static Enum GetValueFromDescription(string description, Enum defaultValue)
        {
			Enum value = defaultValue;
            try
			{
                // A null description throws here. Errors.Handle then receives the exception and
                // defaultValue is returned.
                description = description.ToLower();
                foreach(Enum info1 in Enum.GetValues(defaultValue.GetType()))
                {
                    if(GetDescription(info1, null).ToLower() == description)
                    {
                        value = info1;
                        break;
                    }
                }
			}
            catch(Exception ex)
			{
                Errors.Handle(ex, ErrorTypes.Information, "", false, false);
			}
			return value;
        }

        /// <summary>
        /// enumvalue supplies only the enum type. The result is the name of the member of that type
        /// whose value equals value; for example, 2 gives the name of the member defined as 2.
        /// </summary>
        public static string GetValueFromInteger(int value, Enum enumvalue)
        {
            return Enum.GetName(enumvalue.GetType(), value).ToString();
        }

        /// <summary>
        /// Performs a flag test: value counts as contained when every bit set in value is also set
        /// in data. For example, data 6 (0110) with value 4 (0100) gives 6 &amp; 4 = 4, which is
        /// true, while value 9 (1001) gives 6 &amp; 9 = 0, which is false. A value of 0 always
        /// counts as contained.
        /// </summary>
        public static bool Contains(Enum data, Enum value)
        {
			bool found = false;
            try
			{
                if((Convert.ToInt32(data) & Convert.ToInt32(value)) == Convert.ToInt32(value))
                {
                    found = true;
                }
			}
            catch(Exception ex)
			{
                Errors.Handle(ex, ErrorTypes.Default, "", false, false);
			}
            return found;
        }
        #endregion
    }

    public class Log
    {
        #region Log File
        /// <summary>
        /// The path is fixed at construction and used by every call of the instance WriteToLogFile.
        /// </summary>
        string logFile;
        object objLock;

        public Log(string file)
        {
            logFile = file;

            bool created = Files.NewFile(file);

            objLock = new object();
        }

        /// <summary>
        /// Writes to the path given to the constructor, with the same prefix, retry and error rules
        /// as the static overload.
        /// </summary>
        public bool WriteToLogFile(string text, bool silentMode)
        {
            return WriteToLogFile(logFile, text, silentMode);
        }

        /// <summary>
        /// Appends text to file and returns whether the write completed. Failures are passed to
        /// Errors.Handle unless silentMode is set, and false is returned either way.
        /// </summary>
        public static bool WriteToLogFile(string file, string text, bool silentMode)
        {
			bool success = false;
            try
			{
                int iDay = Times.ThisDay;
                // The text is prefixed with the Times.ThisDay value and a space, so 14 and
                // "Started" become "14 Started". No line break is added, so consecutive calls run
                // together unless the text ends with its own newline.
                text = $"{iDay} {text}";
                // An empty path is rejected with an ArgumentException, which the outer catch turns
                // into false. A null path passes this check, but the StreamWriter constructor then
                // throws an exception that is not an IOException, so it leaves the retry loop at
                // once.
                if(file == "")
                {
                    throw new ArgumentException("Logs.NewBlogs : No file name has been specified");
                }
                StreamWriter stwrSWrite = null;
                bool blnRetry = true;
                // The loop retries every 100 ms for as long as opening fails with an IOException
                // other than a missing folder or an over-long path, for example while another
                // process holds the file. It has no retry limit, so the
                // call blocks until the file opens. Other exceptions leave the loop at once and
                // are handled below.
                while (blnRetry)
                {
                    try
                    {
                        // The true argument opens the file in append mode and creates it if it
                        // does not exist. Encoding.Default is the platform's default encoding.
                        stwrSWrite = new StreamWriter(file, true, Encoding.Default);
                        blnRetry = false;
                    }
                    catch (IOException ex) when (!(ex is DirectoryNotFoundException) && !(ex is PathTooLongException))
                    {
                        Thread.Sleep(100);
                    }
                }
                // The write, flush and close happen in that order. success is set only after Close
                // returns, so any failure in these steps reports false.
                stwrSWrite.Write(text);
                stwrSWrite.Flush();
                stwrSWrite.Close();       
                success = true;
			}
            catch(Exception ex)
			{
                // silentMode only suppresses the error report; the method still returns false.
                if(!silentMode)
                {
                    Errors.Handle(ex, ErrorTypes.Information, "", false, false);
                }
			}
            return success;
        }
        #endregion
    }
}
