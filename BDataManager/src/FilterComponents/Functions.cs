using System;
using ZalriLor;
using System.ComponentModel.Design;
using Microsoft.Win32;

using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Data.SqlTypes;


namespace FilterComponents
{
    /// <summary>
    /// Class provides function library for the FilterComponents namespace, these are shared functions used by the classes that make up the framework
    /// </summary>
    public partial class Functions
    {
        /// <summary>
        /// converts the supplied value to the correct type according to the specified parameter type
        /// </summary>
        /// <param name="value">object</param>
        /// <param name="type">ParameterTypes enumerator</param>
        /// <returns>object</returns>
        public static object ConvertValueToType(object value, ParameterTypes type)
        {
            // A null value always yields null, whatever the type, so callers can tell no value
            // from a converted default.
            object valueOut = null;
            if (value != null)
            {
                switch (type)
                {
                    // Whole numbers are widened to Int64 and fractional numbers to decimal, so one
                    // kind covers every integer or numeric size the source may hold.
                    case ParameterTypes.NumberInt:
                        valueOut = Global.ConvertValue<Int64>(value);
                        break;
                    case ParameterTypes.NumberDbl:
                        valueOut = Global.ConvertValue<decimal>(value);
                        break;
                    case ParameterTypes.Text:
                        valueOut = Global.ConvertValue<string>(value);
                        break;
                    case ParameterTypes.Boolean:
                        valueOut = Global.ConvertValue<bool>(value);
                        break;
                    case ParameterTypes.DateTime:
                        valueOut = Global.ConvertValue<System.DateTime>(value);
                        break;
                    // Any kind without its own case is handled as text.
                    default:
                        valueOut = Global.ConvertValue<string>(value);
                        break;
                }
            }

            return valueOut;
        }
    }
}
