using System;
using System.Globalization;

using BDataManager;
using ZalriLor;

namespace BSQL
{
   /// <summary>
   /// Null and DBNull in the values read back from the database.
   /// </summary>
   internal static class Process_CheckValue
   {
      /// <summary>
      /// DBNull becomes null; any other value is returned as it is.
      /// </summary>
      public static object CheckValue(object value)
      {
         return BUtility.GetObjectValue(value, (object)null);
      }

      /// <summary>
      /// The default when the value is null or DBNull.
      /// </summary>
      public static object CheckValue(object value, object defaultValue)
      {
         return BUtility.GetObjectValue(value, defaultValue);
      }
   }

   internal static class Process_Conversion
   {
      /// <summary>
      /// Null and DBNull give 0.
      /// </summary>
      public static int ToInteger(object value)
      {
         return ToInteger(value, 0);
      }

      /// <summary>
      /// Null and DBNull give the default; any other value is converted and throws when it is
      /// not a number.
      /// </summary>
      public static int ToInteger(object value, int defaultValue)
      {
         return Convert.ToInt32(BUtility.GetObjectValue(value, defaultValue), CultureInfo.InvariantCulture);
      }
   }

   internal static class Process_Convert
   {
      /// <summary>
      /// Null and DBNull give an empty string.
      /// </summary>
      public static string ToString(object value)
      {
         return ToString(value, "");
      }

      public static string ToString(object value, string defaultValue)
      {
         return BUtility.GetObjectValue(value, defaultValue);
      }

      public static int ToInteger(object value)
      {
         return Process_Conversion.ToInteger(value);
      }

      public static bool ToBoolean(object value)
      {
         return Convert.ToBoolean(BUtility.GetObjectValue(value, false), CultureInfo.InvariantCulture);
      }

      public static DateTime ToDateTime(object value)
      {
         return ToDateTime(value, DateTime.MinValue);
      }

      public static DateTime ToDateTime(object value, DateTime defaultValue)
      {
         return Convert.ToDateTime(BUtility.GetObjectValue(value, defaultValue), CultureInfo.InvariantCulture);
      }
   }

   internal static class Process_ConvertDT
   {
      /// <summary>
      /// The date that stands for "no date".
      /// </summary>
      public static DateTime GetDateMin()
      {
         return DateTime.MinValue;
      }
   }

   internal static class Process_Text
   {
      /// <summary>
      /// The name of a stored procedure parameter: "Name" gives "@Name".
      /// </summary>
      public static string ToMetaParameterName(string name)
      {
         return "@" + name;
      }

      /// <summary>
      /// Takes one trailing text off the end when it is there, e.g. "a,b," with "," gives "a,b".
      /// </summary>
      public static string RemoveTrailingChar(ref string text, string trailing)
      {
         if (!String.IsNullOrEmpty(text) && !String.IsNullOrEmpty(trailing) && text.EndsWith(trailing, StringComparison.Ordinal))
         {
            text = text.Substring(0, text.Length - trailing.Length);
         }
         return text;
      }

      public static string GetCaption(string caption)
      {
         return caption;
      }

      /// <summary>
      /// Parameters are keyed by their name (BDataManager.Parameters), so the key is the name.
      /// </summary>
      public static string ToParameterKey(string name)
      {
         return name ?? "";
      }
   }

   /// <summary>
   /// Texts between the forms and the database: an absent text is stored as NULL, and NULL comes
   /// back as the default given.
   /// </summary>
   internal static class Process_Display
   {
      public static object DisplayToDatabase(string text)
      {
         return text == null ? (object)DBNull.Value : text;
      }

      public static object DatabaseToDisplay(object value, string defaultValue)
      {
         return BUtility.GetObjectValue(value, (object)defaultValue);
      }

      public static string GetErrorTextFromException(Exception ex)
      {
         return ex.GetMessage();
      }
   }

   internal static class Process_ByteArray
   {
      /// <summary>
      /// True when both are null, or both hold the same bytes in the same order.
      /// </summary>
      public static bool AreByteArraysEqual(byte[] first, byte[] second)
      {
         if (first == null || second == null)
            return first == second;
         if (first.Length != second.Length)
            return false;
         for (int i = 0; i < first.Length; i++)
         {
            if (first[i] != second[i])
               return false;
         }
         return true;
      }
   }

   internal static class Process_MiscObject
   {
      /// <summary>
      /// A refresh replaces the cached result; otherwise the cache is used.
      /// </summary>
      public static Command.Cache Bool2CommandCache(bool refresh)
      {
         return refresh ? Command.Cache.Refresh : Command.Cache.Use;
      }
   }

   /// <summary>
   /// Login and password as sent to the database: null is sent as an empty text.
   /// </summary>
   internal static class Process_Security
   {
      public static string GetLoginName(string loginName)
      {
         return loginName ?? "";
      }

      public static string GetLoginPassword(string password)
      {
         return password ?? "";
      }
   }
}
