/*
 * Extension helpers and small types used across the library: a sortable record of regex match
 * positions, tolerant readers that pull typed values out of an ArrayList with a fallback, number
 * formatting with K and M suffixes, three-valued boolean logic, and a mapping between CLR types
 * and a coarse MajorTypes category. Most helpers wrap their work in try/catch and return the value
 * built so far or a default on failure; Join and GetMajorType rethrow instead. StringPositions is
 * filled from Match objects and sorted through StringPosition's IComparable. OR and AND both go
 * through GetNonBool, which decides the result whenever either side is Unknown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using ZalriLor.Interfaces;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace ZalriLor
{
    /// <summary>
    /// Records where a match sits in a string; instances compare by Index alone, so a collection of
    /// them sorts left to right.
    /// </summary>
    public class StringPosition : IComparable
    {
        public StringPosition()
        {
        }
        private int _Index;
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        /// <summary>
        /// Orders by Index only, so two positions with the same Index compare equal whatever their
        /// Length. A null or non-StringPosition argument makes the cast or member access throw,
        /// which is caught and reported as 0, meaning equal.
        /// </summary>
        int IComparable.CompareTo(object sp)
        {
            int returnValue = 0;
            try
            {
                StringPosition spo = (StringPosition)sp;

                if (this.Index > spo.Index)
                    returnValue = 1;
                else if (this.Index < spo.Index)
                    returnValue = -1;
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Ordered list of match positions; AddItem copies Index and Length out of each Match, so the
    /// Match objects themselves are not kept.
    /// </summary>
    public class StringPositions : Collection<StringPosition>
    {
        public StringPositions()
        {
        }

        public void AddItem(Match match)
        {
            StringPosition sp = new StringPosition();

            sp.Index = match.Index;
            sp.Length = match.Length;

            this.Add(sp);
        }

        /// <summary>
        /// A Collection&lt;T&gt; built with its parameterless constructor wraps a List&lt;T&gt;, so
        /// Items can be cast and sorted in place through StringPosition.CompareTo. List.Sort is not
        /// stable, so entries with equal Index may swap places. If the cast yields null, the
        /// exception is caught and the order stays as it was.
        /// </summary>
        public void Sort()
        {
            try
            {
                List<StringPosition> list = this.Items as List<StringPosition>;

                list.Sort();
            }
            catch (Exception ex)
            {
            }
        }
    }

    public static partial class Extensions
    {
        /// <summary>
        /// Returns the element's text when index is below Count, and valueIfNull when data is null
        /// or index is past the end. A negative index or a null element throws inside the try, so
        /// the result is then the empty string rather than valueIfNull.
        /// </summary>
        public static string GetString(this ArrayList data, int index, string valueIfNull)
        {
            string returnValue = "";

            try
            {
                if (data != null && data.Count > index)
                    returnValue = data[index].ToString();
                else
                    returnValue = valueIfNull;
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Same bounds rule as GetString; the conversion is done by the ToDateTime extension, and
        /// any failure yields DateTime.MinValue instead of valueIfNull.
        /// </summary>
        public static DateTime GetDateTime(this ArrayList data, int index, DateTime valueIfNull)
        {
            DateTime returnValue = DateTime.MinValue;

            try
            {
                if (data != null && data.Count > index)
                    returnValue = data[index].ToDateTime();
                else
                    returnValue = valueIfNull;
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }

        public static int GetInt32(this ArrayList data, int index, int valueIfNull)
        {
            int returnValue = 0;

            try
            {
                // Count - 1 >= index is the same test as Count > index in the other getters; a
                // failed Convert.ToInt32, such as on non-numeric text, yields 0 rather than
                // valueIfNull.
                if (data != null && data.Count - 1 >= index)
                    returnValue = Convert.ToInt32(data[index]);
                else
                    returnValue = valueIfNull;
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Convert.ToInt32 turns null into 0 and rounds doubles to the nearest even integer at .5
        /// (2.5 gives 2, 3.5 gives 4); text that is not a number, or a value outside Int32 range,
        /// throws and is reported as 0.
        /// </summary>
        public static int ToInt(this object data)
        {
            int returnValue = 0;

            try
            {
                returnValue = Convert.ToInt32(data);
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps every element in prefix and suffix with no separator between them: {"a","b"} with
        /// "[" and "]" gives "[a][b]". A null array gives the empty string, and a null element adds
        /// only the prefix and suffix.
        /// </summary>
        public static string Join(this string[] data, string prefix, string suffix)
        {
            string returnValue = "";

            try
            {
                if (data != null)
                {
                    foreach (string ss in data)
                    {
                        returnValue = returnValue + prefix + ss + suffix;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns a shallow copy, so the new list can be changed without touching the original but
        /// shares its element objects; anything that is not an ArrayList, including null, gives
        /// null.
        /// </summary>
        public static ArrayList GetSafeArrayList(this object data)
        {
            ArrayList arraylist = null;

            try
            {
                if (data is ArrayList)
                {
                    ArrayList original = data as ArrayList;
                    arraylist = original.Clone() as ArrayList;
                }
            }
            catch (Exception ex)
            { 
            }

            return arraylist;
        }

        /// <summary>
        /// Formats a number to a string with K or M at the end
        /// </summary>
        public static string FormatK(this int number)
        {
            string returnValue = "";

            try
            {
                double returnValDbl = Convert.ToDouble(number);

                // Bands are checked from the largest down. 123,456,789 becomes 123.456789, rounds
                // to 123 and prints "123M"; 12,345,678 prints "12.3M"; 123,456 prints "123K";
                // 12,340 prints "12.3K"; anything below 10,000, including every negative number,
                // is printed whole. Rounding can carry into the next unit, e.g. 999,999 gives
                // "1000K".
                if (number >= 100000000)
                {
                    double dbl = Math.Round(returnValDbl / 1000000);
                    returnValue = dbl.ToString("0M");
                }
                else if (number >= 10000000)
                {
                    double dbl = Math.Round(returnValDbl / 1000000, 1);
                    // The one-decimal bands use InvariantCulture, so the decimal separator is a
                    // dot on any machine; the whole-number bands carry the letter as a literal
                    // inside the format pattern.
                    returnValue = dbl.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "M";
                }
                else if (number >= 100000)
                {
                    double dbl = Math.Round(returnValDbl / 1000);
                    returnValue = dbl.ToString("0K");
                }
                else if (number >= 10000)
                {
                    double dbl = Math.Round(returnValDbl / 1000, 1);
                    returnValue = dbl.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "K";
                }
                else
                {
                    returnValue = returnValDbl.ToString("0");
                }
            }
            catch (Exception ex)
            {
                ex.Process();
            }

            return returnValue;
        }

        /// <summary>
        /// Maps True and False directly and Unknown to the caller's choice; a value outside those
        /// three leaves false.
        /// </summary>
        public static bool GetBoolean(this TriStateBoolean current, bool valueIfUnknown)
        {
            bool returnValue = false;

            try
            {
                switch (current)
                {
                    case TriStateBoolean.Unknown:
                        returnValue = valueIfUnknown;
                        break;
                    case TriStateBoolean.False:
                        returnValue = false;
                        break;
                    case TriStateBoolean.True:
                        returnValue = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Decides the result whenever at least one side is Unknown: it returns true and sets
        /// result to the other operand, so Unknown acts as "no value" and the known side wins
        /// (Unknown with False gives False; Unknown with Unknown gives Unknown). When both sides
        /// are known it returns false, sets result to Unknown and leaves the real combination to
        /// the caller.
        /// </summary>
        public static bool GetNonBool(this TriStateBoolean current, TriStateBoolean value, ref TriStateBoolean result)
        {
            bool returnValue = false;

            try
            {
                if (current == value)
                {
                    if (value == TriStateBoolean.Unknown)
                    {
                        returnValue = true;
                        result = TriStateBoolean.Unknown;
                        return returnValue;
                    }
                }

                if (value == TriStateBoolean.Unknown)
                {
                    returnValue = true;
                    result = current;
                }
                else if (current == TriStateBoolean.Unknown)
                {
                    returnValue = true;
                    result = value;
                }
                else
                {
                    returnValue = false;
                    result = TriStateBoolean.Unknown;
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        public static TriStateBoolean GetTreeStateFromBool(this bool value)
        {
            TriStateBoolean returnValue = TriStateBoolean.Unknown;

            try
            {
                if (value)
                {
                    returnValue = TriStateBoolean.True;
                }
                else
                {
                    returnValue = TriStateBoolean.False;
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Unknown is skipped rather than spread: Unknown.OR(False) is False, not Unknown. With
        /// both sides known, the result is False only when both are False.
        /// </summary>
        public static TriStateBoolean OR(this TriStateBoolean current, TriStateBoolean value)
        {
            TriStateBoolean returnValue = TriStateBoolean.Unknown;

            try
            {
                if (!current.GetNonBool(value, ref returnValue))
                {
                    if (value == TriStateBoolean.False && current == TriStateBoolean.False)
                        returnValue = TriStateBoolean.False;
                    else
                        returnValue = TriStateBoolean.True;
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// With both sides known, any False gives False; with one side Unknown, GetNonBool hands
        /// back the other side, so True.AND(Unknown) is True.
        /// </summary>
        public static TriStateBoolean AND(this TriStateBoolean current, TriStateBoolean value)
        {
            TriStateBoolean returnValue = TriStateBoolean.Unknown;

            try
            {
                if (!current.GetNonBool(value, ref returnValue))
                {
                    if (value == TriStateBoolean.False || current == TriStateBoolean.False)
                        returnValue = TriStateBoolean.False;
                    else
                        returnValue = TriStateBoolean.True;
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Gives the same result as AND with the bool converted first; when current is Unknown the
        /// converted bool is returned as is, which is also what GetNonBool would produce.
        /// </summary>
        public static TriStateBoolean AND(this TriStateBoolean current, bool value)
        {
            TriStateBoolean returnValue = TriStateBoolean.Unknown;

            try
            {
                returnValue = value.GetTreeStateFromBool();

                if (current != TriStateBoolean.Unknown)
                {
                    returnValue = current.AND(returnValue);
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Counterpart of the bool overload of AND: Unknown.OR(false) is False and True.OR(false)
        /// is True.
        /// </summary>
        public static TriStateBoolean OR(this TriStateBoolean current, bool value)
        {
            TriStateBoolean returnValue = TriStateBoolean.Unknown;

            try
            {
                returnValue = value.GetTreeStateFromBool();

                if (current != TriStateBoolean.Unknown)
                {
                    returnValue = current.OR(returnValue);
                }
            }
            catch (Exception ex)
            {
                ex.Process(ErrorTypes.Default);
            }

            return returnValue;
        }

        /// <summary>
        /// Coarse value categories. Integer, Numeric and Decimal share the numbers of NumberInt and
        /// NumberDbl, so a switch or comparison on an alias matches the primary member, and
        /// Enum.ToString on such a value may print either name.
        /// </summary>
        public enum MajorTypes
        {
            /// <summary>
            /// Unknown (no cols)
            /// </summary>
            [Description("Unknown")]
            Unknown = 0,
            /// <summary>
            /// 16, 32, 64 (no single)
            /// </summary>
            [Description("Integer")]
            NumberInt = 1,
            /// <summary>
            /// 16, 32, 64, singel, double, currency, decimal
            /// </summary>
            [Description("Double")]
            NumberDbl = 2,
            /// <summary>
            /// AnsiString, String, TextForLanguage, TextForViews, Guid
            /// </summary>
            [Description("Text")]
            Text = 3,
            /// <summary>
            /// Boolean = true/false, 
            /// </summary>
            [Description("Boolean")]
            Boolean = 4,
            /// <summary>
            /// Date and Time
            /// </summary>
            [Description("Date and Time")]
            DateTime = 6,
            /// <summary>
            /// Integer and Numeric are the names the filter items and the check-list editor use for
            /// whole numbers (NumberInt).
            /// </summary>
            Integer = NumberInt,
            Numeric = NumberInt,
            // The name the SQL query report type's viewer (RTMSSQLServer) gives the numbers with decimals.
            Decimal = NumberDbl
        }

        /// <summary>
        /// True for both the whole and the fractional category; an exception rethrown by
        /// GetMajorType is caught here and reported as false.
        /// </summary>
        public static bool IsNumeric(this Type type)
        {
            bool returnValue = false;

            try
            {
                MajorTypes type2 = type.GetMajorType();

                returnValue = type2 == MajorTypes.NumberDbl || type2 == MajorTypes.NumberInt;
            }
            catch (Exception ex)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Matches on the unqualified type name, so namespaces are ignored and only the listed
        /// primitive names map directly; TimeSpan or Nullable&lt;int&gt; (named Nullable`1) fall to
        /// the default branch and end up Unknown.
        /// </summary>
        public static MajorTypes GetMajorType(this Type type)
        {
            MajorTypes returnValue = MajorTypes.Unknown;
            // A null type returns Unknown before any member is read.
            if (type == null)
            {
                return returnValue;
            }

            try
            {
                switch (type.Name.ToUpper())
                {
                    case "DATETIME":
                        returnValue = MajorTypes.DateTime;
                        break;
                    case "STRING":
                        returnValue = MajorTypes.Text;
                        break;
                    case "DOUBLE":
                        returnValue = MajorTypes.NumberDbl;
                        break;
                    case "BOOLEAN":
                        returnValue = MajorTypes.Boolean;
                        break;
                    case "INT32":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "CHAR":
                        returnValue = MajorTypes.Text;
                        break;
                    case "DECIMAL":
                        returnValue = MajorTypes.NumberDbl;
                        break;
                    case "INT16":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "INT64":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "BYTE":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "SBYTE":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "UINT16":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "UINT32":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "UINT64":
                        returnValue = MajorTypes.NumberInt;
                        break;
                    case "SINGLE":
                        returnValue = MajorTypes.NumberDbl;
                        break;
                    default:
                        // Enum types have System.Enum as base type and are treated as whole
                        // numbers. Types with no base type, such as interfaces and object, leave
                        // BaseType null here, and the resulting exception is rethrown to the
                        // caller.
                        if ("ENUM".Equals(type.BaseType.Name.ToUpper()))
                        {
                            returnValue = MajorTypes.NumberInt;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Gives the usual CLR type for a category; Unknown, and any value not listed, falls back
        /// to string.
        /// </summary>
        public static Type GetSystemType(this MajorTypes type)
        {
            Type returnValue = typeof(string);

            try
            {
                switch (type)
                {
                    case MajorTypes.Boolean:
                        returnValue = typeof(bool);
                        break;
                    case MajorTypes.DateTime:
                        returnValue = typeof(DateTime);
                        break;
                    case MajorTypes.NumberDbl:
                        returnValue = typeof(double);
                        break;
                    case MajorTypes.NumberInt:
                        returnValue = typeof(int);
                        break;
                    case MajorTypes.Text:
                        returnValue = typeof(string);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Like GetSystemType but picks the widest type for whole numbers, Int64 instead of Int32.
        /// E.g. typeof(long) maps to NumberInt, which GetSystemType turns into int and this method
        /// into long.
        /// </summary>
        public static Type GetMaxSystemType(this MajorTypes type)
        {
            Type returnValue = typeof(string);

            try
            {
                switch (type)
                {
                    case MajorTypes.Boolean:
                        returnValue = typeof(bool);
                        break;
                    case MajorTypes.DateTime:
                        returnValue = typeof(DateTime);
                        break;
                    case MajorTypes.NumberDbl:
                        returnValue = typeof(Double);
                        break;
                    case MajorTypes.NumberInt:
                        returnValue = typeof(Int64);
                        break;
                    case MajorTypes.Text:
                        returnValue = typeof(string);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            return returnValue;
        }
    }
}
