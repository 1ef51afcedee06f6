using System;

namespace ZalriLor
{
    public static partial class Utilities
    {
        /// <summary>
        /// The kind of value a column of the type holds: text, number, date, yes/no, Guid or an
        /// empty database value; Unknown for any other type.
        /// </summary>
        public static SimpleTypes GetSimpleType(Type type)
        {
            if (type == null)
                return SimpleTypes.Unknown;
            if (type == typeof(DBNull))
                return SimpleTypes.DBNull;
            if (type == typeof(string) || type == typeof(char))
                return SimpleTypes.String;
            if (type == typeof(DateTime))
                return SimpleTypes.DateTime;
            if (type == typeof(bool))
                return SimpleTypes.Boolean;
            if (type == typeof(Guid))
                return SimpleTypes.Guid;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return SimpleTypes.Decimal;
            }
            return SimpleTypes.Unknown;
        }
    }
}
