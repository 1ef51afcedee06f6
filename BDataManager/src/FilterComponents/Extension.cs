/*
 * Extension methods for the filter components. They decide a parameter's multivalue scenario, map
 * ParameterTypes to system types and default values, and convert values to a parameter type. Two
 * methods merge or sync parameter collections matched by IMID, and one links the tables of a
 * DataSet to a single generated parent row. The type helpers are independent lookups. The two
 * collection methods change the first collection in place, using items from the second, and
 * CreateRelations changes the DataSet it is given.
 */
using System;
using System.Data;
using ZalriLor;
using BDataManager;

namespace FilterComponents {
    public static class Extension {
        #region Constants and Declarations
        public const string RTagGeneratedParentTable = "RTagGeneratedParentTable";
        public const string RTagSystemIDColumn = "RTagSystemIDColumn";
        #endregion
        #region General
        /// <summary>
        /// Returns Default unless the Multivalue input option is set. When it is set, an explicit
        /// non-Default MultivalueScenario wins; otherwise a source implementing IMultivalueSupport
        /// supplies its default, and a Parameters source gives Array when the parameter's
        /// Parameters() list is not null.
        /// </summary>
        public static MultivalueScenarios GetMultivalueScenario(this Parameter parameter)
        {
            MultivalueScenarios returnValue = MultivalueScenarios.Default;
            try {
                if (parameter.InputOptions.HasFlag(InputOptions.Multivalue)) {
                    if (parameter.MultivalueScenario != MultivalueScenarios.Default) {
                        returnValue = parameter.MultivalueScenario;
                    } else {
                        if (parameter.Source != null) {
                            if (parameter.Source is BDataManager.Interfaces.IMultivalueSupport) {
                                returnValue = ((BDataManager.Interfaces.IMultivalueSupport)parameter.Source).DefaultMultivalueScenario;
                            } else if (parameter.Source is FilterComponents.Parameters) {
                                if (parameter.Parameters() != null) {
                                    returnValue = MultivalueScenarios.Array;
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
                // Errors are rethrown unchanged, so a null parameter reaches the caller as an
                // exception.
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Maps the DbType to a CLR type with BUtility.DbTypeToType and delegates to the Type
        /// overload.
        /// </summary>
        public static object GetXMLValue(this string value, DbType type)
        {
            return value.GetXMLValue(BDataManager.BUtility.DbTypeToType(type));
        }

        /// <summary>
        /// Boxed values match GetSystemType: bool, DateTime, double, int and string. ValuesList and
        /// any value not listed give null.
        /// </summary>
        public static object GetDefaultValue(this ParameterTypes type) {
            object functionReturnValue = null;
            switch(type) {
                case ParameterTypes.Boolean: {
                        functionReturnValue = false;
                        break;
                    }
                case ParameterTypes.DateTime: {
                        // Today's local date at midnight, taken at call time, so this default
                        // changes from day to day.
                        functionReturnValue = DateTime.Now.Date;
                        break;
                    }
                case ParameterTypes.NumberDbl: {
                        functionReturnValue = (double)0;
                        break;
                    }
                case ParameterTypes.NumberInt: {
                        functionReturnValue = 0;
                        break;
                    }
                case ParameterTypes.Text: {
                        functionReturnValue = "";
                        break;
                    }
                case ParameterTypes.ValuesList: {
                        functionReturnValue = null;
                        break;
                    }
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// Sistem tipinden verilen sistem tiplerine dönüştürme yapar
        /// </summary>
        public static ParameterTypes GetParameterType(this Type type)
        {
            // Relies on the numeric values of ParameterTypes lining up with ZalriLor major types.
            return (ParameterTypes)type.GetMajorType().TryParseInt();
        }
        
        /// <summary>
        /// Parametre tipinden sistem tipinin alınması.
        /// </summary>
        /// <param name="type">Parametre tipi</param>
        /// <returns>Sistem tipi</returns>
        public static Type GetMaxSystemType(this ParameterTypes type)
        {
            // The reverse of GetParameterType: the enum value is cast through its integer to
            // MajorTypes, and the ZalriLor lookup picks the system type.
            ZalriLor.Extensions.MajorTypes majorType = (ZalriLor.Extensions.MajorTypes)type.TryParseInt();
            return ZalriLor.Extensions.GetMaxSystemType(majorType);
        }

        /// <summary>
        /// Matches parameters between the two collections by IMID and copies settings from
        /// parameters into the matching entries of forUpdate. Parameters that appear in only one
        /// collection are left alone, and nothing is added or removed. Exceptions are rethrown.
        /// </summary>
        public static bool UpdateFromParameterCollection(this Parameters forUpdate, Parameters parameters, bool ignoreNonAdjustable, bool ignoreValueSourceNulls)
        {
            bool returnValue = false;
            try {
                foreach(Parameter p_old in parameters) {
                    if (forUpdate.Contains(p_old.IMID)) {
                        Parameter p = forUpdate[p_old.IMID];
                        // Adjustable is copied for every match, even when ignoreNonAdjustable then
                        // skips the rest.
                        p.Adjustable = p_old.Adjustable;
                        // Example: with ignoreNonAdjustable true and a source parameter that is
                        // not adjustable, only Adjustable is copied; with ignoreNonAdjustable
                        // false, everything below is copied.
                        if (!ignoreNonAdjustable || p_old.Adjustable) {
                            // With ignoreValueSourceNulls true, a null source ValueSource leaves
                            // the existing one in place.
                            if (!ignoreValueSourceNulls || p_old.ValueSource != null) {
                                p.ValueSource = p_old.ValueSource;
                            }
                            // Both lists are emptied and refilled with the source's items, so the
                            // target ends up holding the same objects in the same order, not
                            // copies.
                            p.Parameters().Clear();
                            #region Copy Source Father
                            foreach (object p1 in p_old.Parameters()) {
                                p.Parameters().Add(p1);
                            }
                            #endregion Copy Source Father
                            p.ValuesAreFormedBy.Clear();
                            #region Copy Values Father
                            foreach (object p1 in p_old.ValuesAreFormedBy) {
                                p.ValuesAreFormedBy.Add(p1);
                            }
                            #endregion Copy Values Father
                        }
                    }
                }
                returnValue = true;
            } catch (Exception) {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// First adds every parameter that forUpdate lacks, as the same instance. Then it clears
        /// Value and Adjustable on forUpdate entries whose IMID is not in parameters. Entries are
        /// never removed. Because the adding loop runs first, every parameter it adds is also in
        /// parameters and is untouched by the second loop.
        /// </summary>
        public static bool SyncParameterCollections(this Parameters forUpdate, Parameters parameters)
        {
            bool returnValue = false;
            try {
                foreach(Parameter p1 in parameters) {
                    if (!forUpdate.Contains(p1.IMID)) {
                        forUpdate.Add(p1);
                    }
                }
                foreach(Parameter p1 in forUpdate) {
                    if (!parameters.Contains(p1.IMID)) {
                        p1.Value = "";
                        p1.Adjustable = false;
                    }
                }
                returnValue = true;
            } catch (Exception) {
                throw;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Parametre tipi sistem tipi dönüştürme yapar.
        /// </summary>
        /// <param name="type">Parametre tipi</param>
        /// <returns>Sistem tipi</returns>
        public static Type GetSystemType(this ParameterTypes type)
        {
            // String is the result for any value not listed below and when an exception occurs.
            Type returnValue = typeof(string);
            try {
                switch(type) {
                    case ParameterTypes.Boolean: {
                            returnValue = typeof(bool);
                            break;
                        }
                    case ParameterTypes.DateTime: {
                            returnValue = typeof(DateTime);
                            break;
                        }
                    case ParameterTypes.NumberDbl: {
                            returnValue = typeof(Double);
                            break;
                        }
                    case ParameterTypes.NumberInt: {
                            returnValue = typeof(int);
                            break;
                        }
                    case ParameterTypes.Text: {
                            returnValue = typeof(string);
                            break;
                        }
                        case ParameterTypes.ValuesList:
                        // ValuesList maps to BValuesList, the only non-primitive result.
                        returnValue = returnValue = typeof(BValuesList);
                        break;
                }
            } catch (Exception ex) {
            }
            return returnValue;
        }

        /// <summary>
        /// Starts from the input value, so ValuesList, any unlisted type, or an exception inside a
        /// branch returns the value unchanged.
        /// </summary>
        public static object ConvertToType(this object value, ParameterTypes toType)
        {
            object returnValue = value;
            try {
                switch(toType) {
                    case ParameterTypes.Boolean: {
                            returnValue = value.TryParseBoolean();
                            break;
                        }
                    case ParameterTypes.DateTime: {
                            if (value.IsDate()) {
                                // The cast needs a boxed DateTime, and the time part is dropped,
                                // so 14:30 on a day becomes midnight of that day. If IsDate
                                // accepts a value of another type, the cast throws and the catch
                                // returns the original value.
                                returnValue = ((DateTime)value).Date;
                            } else {
                                returnValue = value;
                            }
                            break;
                        }
                    case ParameterTypes.NumberDbl: {
                            returnValue = value.TryParseDouble();
                            break;
                        }
                    case ParameterTypes.NumberInt: {
                            returnValue = value.TryParseInt();
                            break;
                        }
                    case ParameterTypes.Text: {
                            returnValue = value.NullNvl();
                            break;
                        }
                    case ParameterTypes.ValuesList: {
                            break;
                        }
                }
            } catch (Exception ex) {
            }
            return returnValue;
        }
        #endregion General
        #region General_Database
        public static string DialogConnectionString(this System.Data.Common.DbConnectionStringBuilder builder)
        {
            // Passes the builder to the ZalriLor Self and NullNvl helpers with the name
            // ConnectionString and an empty string as the fallback.
            return builder.Self().NullNvl("ConnectionString", "");
        }
        #endregion General_Database
        #region General_DataSet
        /// <summary>
        /// Tabloların çözüm gerçekleştirmek üzere dizilmesi işlemi
        /// </summary>
        public static void CreateRelations(this DataSet ds)
        {
            // Does nothing for a DataSet with fewer than two tables or one that already holds the
            // system table. Otherwise it adds a system table with one row whose ParentRelation is
            // 1, gives every other table a ParentRelation column set to 1, and relates each of
            // them to that row. Errors are rethrown; if a table already has a ParentRelation
            // column, Add throws after the system table has been added.
            try {
                //Birden çok tablo söz konusu ise
                if (ds.Tables.Count > 1) {
                    //Eğer link-tablosu daha önceden gönderilmediyse
                    if (!ds.Tables.Contains(ZalriLor.Core.SystemTableName)) {
                        DataTable dt = new DataTable();
                        dt.Columns.Add(new DataColumn("Name", typeof(string)));
                        DataColumn dc = new DataColumn("ParentRelation", typeof(int));
                        dt.Columns.Add(dc);
                        dt.TableName = ZalriLor.Core.SystemTableName;
                        DataRow row = dt.NewRow();
                        row["ParentRelation"] = 1;
                        row["Name"] = ZalriLor.Core.SystemColumnName;
                        dt.Rows.Add(row);
                        //Tabloya ekle
                        ds.Tables.Add(dt);
                        //Diğer tüm tablolar için
                        for(int i = 0; i < ds.Tables.Count - 1; i++) {
                            // The system table was added last, so stopping at Count - 1 visits
                            // every other table. Example: tables A and B plus the new one give
                            // Count 3, so i takes the values 0 and 1.
                            dt = ds.Tables[i];
                            DataColumn parentColumn = new DataColumn("ParentRelation", typeof(int));
                            // DefaultValue 1 covers rows added later; existing rows are set
                            // explicitly below.
                            parentColumn.DefaultValue = 1;
                            dt.Columns.Add(parentColumn);
                            #region Update Data Row
                            foreach(DataRow row1 in dt.Rows) {
                                row1["ParentRelation"] = 1;
                            }
                            #endregion Update Data Row
                            // AcceptChanges marks every row of the table as unchanged, which also
                            // commits any edits those rows had before this call.
                            dt.AcceptChanges();
                            // Each relation is named after its child table and links the system
                            // table's ParentRelation column to the new column, so every row of
                            // every table has the single system row as its parent.
                            DataRelation relation = new DataRelation(dt.TableName, dc, parentColumn);
                            ds.Relations.Add(relation);
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
        }
        #endregion General_DataSet
    }
}
