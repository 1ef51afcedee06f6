/*
 * Turns a library Parameter into a SqlCeParameter by copying its name, size, direction, value and
 * nullability one to one, and changing only the DbType where needed.
 */
using System;
using BDataManager;
using System.Data;
using System.Data.SqlServerCe;

namespace BSQLCE
{
    public static class Extensions
    {
        public static SqlCeParameter GetParameter_SQLCE(this Parameter parameter)
        {
            try {
                var e = new SqlCeParameter();
                e.ParameterName = parameter.Name;
                // AnsiString and Xml are both sent as String. Every other DbType is copied as is.
                switch (parameter.DBType) {
                #region Bug in the sql managed ce dbtype enumeration.
                    case System.Data.DbType.AnsiString: e.DbType = System.Data.DbType.String; break;
                    case System.Data.DbType.Xml: e.DbType = System.Data.DbType.String; break;
                    default: e.DbType = parameter.DBType; break;
                #endregion
                }
                e.Size = parameter.Size;
                e.Direction = parameter.Direction;
                e.Value = parameter.Value;
                e.IsNullable = parameter.IsNullable;

                return e;
            }
            catch (Exception) {
                throw;
            }
        }
    }
}
