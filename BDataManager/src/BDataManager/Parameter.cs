/*
 * Describes one command parameter independently of the provider, with its DbType, direction,
 * precision, scale and size. The value lives in the first slot of the inherited RowValue.
 * Instances are built from SqlClient, OleDb or ODBC parameters, or from explicit values.
 * GetParameter_SQL, GetParameter_ODBC and GetParameter_OleDb turn them back into fresh provider
 * objects. Setting DBType also sets the inherited DataType through GetMajorType, and XMLNodeGet
 * and XMLNodeSet store and restore all of this as XML.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

using System.Windows.Forms;

using System.Xml;

using ZalriLor;
using ZalriLor.Interfaces;

using FilterComponents;

namespace BDataManager
{
    public partial class Parameter : FilterComponents.Parameter, IAttachedFunctionOwner, IIdentifiedMember, IXMLSupport
    {
        /// <summary>
        /// Records which provider the parameter came from or targets. Each non-default constructor
        /// sets it, and it stays SQLClient otherwise.
        /// </summary>
        private SQLConnectionTypes _paramtype = SQLConnectionTypes.SQLClient;

        public Parameter(string name, DbType type, ParameterDirection direction, Byte precision, Byte scale, int size, object value, SQLConnectionTypes parameterType)
        {
            // Type and value go through their properties rather than fields, so DataType is
            // derived and RowValue is created as a side effect.
            this.Name = name;
            this.DBType = type;
            _Direction = direction;
            _Precision = precision;
            _Scale = scale;
            _Size = size;
            this.Value = value;

            _paramtype = parameterType;
        }

        /// <summary>
        /// Precision and scale keep their default of 0 with this overload.
        /// </summary>
        public Parameter(string name, DbType type, ParameterDirection direction, int size, object value, SQLConnectionTypes parameterType)
        {
            this.Name = name;
            this.DBType = type;
            _Direction = direction;
            _Size = size;
            this.Value = value;

            _paramtype = parameterType;
        }

        public Parameter(SqlParameter param)
        {
            this.Name = param.ParameterName;
            this.DBType = param.DbType;
            _Direction = param.Direction;
            _Precision = param.Precision;
            _Scale = param.Scale;
            _Size = param.Size;
            this.Value = param.Value;

            _paramtype = SQLConnectionTypes.SQLClient;
        }

        public Parameter(OleDbParameter param)
        {
            this.Name = param.ParameterName;
            this.DBType = param.DbType;
            _Direction = param.Direction;
            _Precision = param.Precision;
            _Scale = param.Scale;
            _Size = param.Size;
            this.Value = param.Value;

            _paramtype = SQLConnectionTypes.OleDB;
        }

        public Parameter(OdbcParameter param)
        {
            this.Name = param.ParameterName;
            this.DBType = param.DbType;
            _Direction = param.Direction;
            _Precision = (Byte)param.Precision;
            _Scale = (Byte)param.Scale;
            _Size = param.Size;
            this.Value = param.Value;

            _paramtype = SQLConnectionTypes.ODBC;
        }

        /// <summary>
        /// Leaves every field at its default until XMLNodeSet or the setters fill it. DataType is
        /// not derived here, because the DBType setter is never called.
        /// </summary>
        public Parameter()
        { }

        #region IParameter Members

        /// <summary>
        /// Defaults to DbType value 0, AnsiString, when never assigned.
        /// </summary>
        private DbType _Type;

        private int _Size;
        private Byte _Precision;
        private Byte _Scale;
        private ParameterDirection _Direction;

        protected bool disposed;

        public DbType DBType
        {
            get { return _Type; }
            set
            {
                _Type = value;
                // Keeps DataType in step with the DbType on every assignment.
                this.DataType = GetMajorType();
            }
        }

        public ParameterDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        public Byte Precision
        {
            get { return _Precision; }
            set { _Precision = value; }
        }

        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        public Byte Scale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }

        public object Value
        {
            get
            {
                object val = null;

                // Yields null when RowValue is missing or empty.
                if (this.RowValue != null)
                {
                    if (this.RowValue.Count > 0)
                    {
                        // A stored null is replaced in place with DBNull.Value, so the getter
                        // writes to RowValue and callers and providers see DBNull rather than
                        // null.
                        if (this.RowValue[0] == null)
                        {
                            this.RowValue[0] = DBNull.Value;
                        }
                        val = this.RowValue[0];
                    }
                }
                return val;
            }

            set
            {
                // Creates RowValue on first write, then overwrites slot 0 or appends it when the
                // list is empty, so one value is kept.
                if (this.RowValue == null)
                {
                    this.RowValue = new RowValue();
                }
                if (this.RowValue.Count > 0)
                {
                    this.RowValue[0] = value;
                }
                else
                {
                    this.RowValue.Add(value);
                }
            }
        }

        public object GetParameterValue(object objDefault)
        {
            object objReturnValue = objDefault;
            // Uses BUtility.GetObjectValue with the supplied default, and the typed overloads
            // below convert its result.
            objReturnValue = BUtility.GetObjectValue(this.Value, objDefault);
            return objReturnValue;
        }

        public string GetParameterValue(string objDefault)
        {
            string objReturnValue = objDefault;
            objReturnValue = BUtility.GetObjectValue(this.Value, objDefault).ToString();
            return objReturnValue;
        }

        public Int32 GetParameterValue(Int32 objDefault)
        {
            Int32 objReturnValue = objDefault;
            // Convert.ToInt32 throws FormatException or InvalidCastException when the value cannot
            // become an Int32, and that exception reaches the caller.
            objReturnValue = Convert.ToInt32(BUtility.GetObjectValue(this.Value, objDefault));
            return objReturnValue;
        }

        public DateTime GetParameterValue(DateTime objDefault)
        {
            DateTime objReturnValue = objDefault;
            objReturnValue = Convert.ToDateTime(BUtility.GetObjectValue(this.Value, objDefault));
            return objReturnValue;
        }

        public bool GetParameterValue(bool objDefault)
        {
            bool objReturnValue = objDefault;
            objReturnValue = Convert.ToBoolean(BUtility.GetObjectValue(this.Value, objDefault));
            return objReturnValue;
        }

        public SqlParameter GetParameter_SQL()
        {
            try
            {
                // Builds a new SqlParameter on each call, copying name, type, size, scale,
                // direction and the value read through Value.
                SqlParameter param = new SqlParameter();
                param.ParameterName = _strName;
                param.DbType = _Type;
                param.Size = _Size;
                param.Scale = _Scale;
                param.Value = this.Value;
                param.Direction = _Direction;

                return param;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public OdbcParameter GetParameter_ODBC()
        {
            try
            {
                // Same copy as GetParameter_SQL but for ODBC. A new object is created on each
                // call.
                OdbcParameter param = new OdbcParameter();
                param.ParameterName = _strName;
                param.DbType = (DbType)_Type;
                param.Size = _Size;
                param.Scale = _Scale;
                param.Value = this.Value;
                param.Direction = _Direction;

                return param;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public OleDbParameter GetParameter_OleDb()
        {
            try
            {
                // Same copy as GetParameter_SQL but for OleDb.
                OleDbParameter param = new OleDbParameter();
                param.ParameterName = _strName;
                param.DbType = (DbType)_Type;
                param.Size = _Size;
                param.Scale = _Scale;
                param.Value = this.Value;
                param.Direction = _Direction;

                return param;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the DbType to a CLR type for DataType. AnsiString, fixed-length strings and Xml map
        /// to Char[]. Currency maps to Decimal. Date, DateTime2 and Time map to DateTime.
        /// </summary>
        public Type GetMajorType()
        {
            Type type1 = typeof(Char[]);
            try
            {
                switch (_Type)
                {
                    case DbType.AnsiString:
                        type1 = typeof(Char[]);
                        break;

                    case DbType.Currency:
                        type1 = typeof(Decimal);
                        break;

                    case DbType.Date:
                        type1 = typeof(DateTime);
                        break;

                    case DbType.Xml:
                        type1 = type1 = typeof(Char[]);
                        break;

                    case DbType.AnsiStringFixedLength:
                        type1 = typeof(Char[]);
                        break;

                    case DbType.DateTime2:
                        type1 = typeof(DateTime);
                        break;

                    case DbType.Time:
                        type1 = typeof(DateTime);
                        break;

                    case DbType.StringFixedLength:
                        type1 = typeof(Char[]);
                        break;

                    default:
                        // Other members resolve by name, for example Int32 to System.Int32 and
                        // String to System.String. Type.GetType returns null when no such type
                        // exists, such as Binary, which has no System.Binary.
                        type1 = Type.GetType("System." + ((DbType)this._Type).ToString());
                        break;
                }
            }
            catch (Exception)
            { }

            return type1;
        }

        public object Clone()
        {
            return AClone.Clone(this);
        }

        #endregion IParameter Members


        #region Xml Members

        public override XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {

            XmlElement xe = null;
            try
            {
                // The option bit with value 8 decides whether the current value is written.
                bool addAll = ((options & 8) == 8);

                // When a StateHolder is attached, the base class builds the element first.
                // Otherwise a bare element with the given name is created.
                if (this.StateHolder != null)
                {
                    xe = base.XMLNodeGet(xmlDoc, name, password, options);
                }
                else
                {
                    xe = xmlDoc.CreateElement(name);
                }

                bool added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Name, this.Name);
                // A null ReportParameterName is written as an empty string.
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, "ReportParameterName", this.ReportParameterName ?? "", "");


                // The type and direction are written as enum strings, with "" and "0" as the
                // fallbacks passed to EnumToString.
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ParameterType, BUtility.EnumToString(this.DBType, ""), "");
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ParameterDirection, BUtility.EnumToString(this.Direction, "0"));
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ParameterPrecision, this.Precision, 0);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ParameterScale, this.Scale, 0);
                added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_ParameterSize, this.Size, 0);

                if (addAll)
                {
                    // Written only when the value bit is set, after conversion through
                    // BUtility.SafeString.
                    added = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Value, BUtility.SafeString(this.Value));
                }

            }
            catch (Exception)
            { }

            // Exceptions are swallowed, so the result may be a partial element or null.
            return xe;
        }

        public override bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            bool isNullAttribute = false;
            try
            {
                // Base fields are restored first, then the attributes owned by this class.
                base.XMLNodeSet(node, password, options);
                // DBType must be set before the value, because GetValue converts the raw text
                // according to it. A missing attribute falls back to AnsiString.
                this.DBType = (DbType)BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ParameterType, (int)DbType.AnsiString);
                this.Direction = (ParameterDirection)BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ParameterDirection, (int)ParameterDirection.Input);
                // The int is cast to byte unchecked, so 300 becomes 44.
                this.Precision = (byte)BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ParameterPrecision, 0);
                this.Scale = (byte)BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ParameterScale, 0);
                this.Size = BXMLFunctions.GetIntAttribute(node, BConstants.Attribute_ParameterSize, 0);

                object paramValue = BXMLFunctions.GetValue(BXMLFunctions.GetAttribute(node, BConstants.Attribute_Value, "", ref isNullAttribute), this.DBType);
                // When the value attribute is absent, the current Value is kept rather than
                // cleared.
                if (!isNullAttribute)
                {
                    this.Value = paramValue;
                }

                // Stays false if anything above throws, and that exception is discarded.
                ret = true;
            }
            catch (Exception)
            {
            }

            return ret;
        }

        #endregion

        #region Dispose Pattern Members

        protected override void Dispose(bool disposing)
        {
            // The lock and the disposed flag make repeated or concurrent calls do the work only
            // once.
            lock (this)
            {
                if (disposed)
                {
                    return;
                }
                if (disposing)
                {
                    // Clears slot 0 through the Value setter while RowValue still exists, then
                    // disposes RowValue and drops the reference.
                    this.Value = null;
                    if (this.RowValue != null)
                    {
                        this.RowValue.Dispose();
                        this.RowValue = null;
                    }
                }
                // On the finalizer path, where disposing is false, the object is only marked
                // disposed.
                disposed = true;
            }
        }

        #endregion

    }
}
