// Stand-in for System.Data.SqlServerCe (SQL Server Compact), written for this project; it hands the work on to
// Mono.Data.Sqlite. Parameters are held here and copied onto the SqliteCommand when it runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private DbType dbType = DbType.String;
        private bool dbTypeSet;
        private object value;

        public SqlCeParameter() { }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>Until set, the type follows the value (String for null).</summary>
        public override DbType DbType
        {
            get => dbTypeSet ? dbType : TypeOf(value);
            set { dbType = value; dbTypeSet = true; }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; } = string.Empty;

        public override int Size { get; set; }

        public override string SourceColumn { get; set; } = string.Empty;

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value
        {
            get => value;
            set => this.value = value;
        }

        public override void ResetDbType()
        {
            dbTypeSet = false;
        }

        private static DbType TypeOf(object v)
        {
            switch (v)
            {
                case null: case DBNull _: case string _: return DbType.String;
                case bool _: return DbType.Boolean;
                case byte _: return DbType.Byte;
                case short _: return DbType.Int16;
                case int _: return DbType.Int32;
                case long _: return DbType.Int64;
                case float _: return DbType.Single;
                case double _: return DbType.Double;
                case decimal _: return DbType.Decimal;
                case DateTime _: return DbType.DateTime;
                case Guid _: return DbType.Guid;
                case byte[] _: return DbType.Binary;
                default: return DbType.Object;
            }
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        /// <summary>"@name", ":name", "$name" and "name" are one name.</summary>
        internal static string WithPrefix(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            char c = name[0];
            return c == '@' || c == ':' || c == '$' ? name : "@" + name;
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            items.Add(value ?? throw new ArgumentNullException(nameof(value)));
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value) => Add(new SqlCeParameter(parameterName, value));

        public override int Add(object value)
        {
            Add((SqlCeParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values)
                Add(v);
        }

        public override void Clear() => items.Clear();

        public override bool Contains(object value) => value is SqlCeParameter p && items.Contains(p);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        public override int Count => items.Count;

        public override IEnumerator GetEnumerator() => items.GetEnumerator();

        public override int IndexOf(object value) => value is SqlCeParameter p ? items.IndexOf(p) : -1;

        public override int IndexOf(string parameterName)
        {
            string wanted = WithPrefix(parameterName);
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(WithPrefix(items[i].ParameterName), wanted, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        public void Insert(int index, SqlCeParameter value) => items.Insert(index, value ?? throw new ArgumentNullException(nameof(value)));

        public override void Insert(int index, object value) => Insert(index, (SqlCeParameter)value);

        public override bool IsFixedSize => false;

        public override bool IsReadOnly => false;

        public override bool IsSynchronized => false;

        public override void Remove(object value) => items.Remove((SqlCeParameter)value);

        public override void RemoveAt(int index) => items.RemoveAt(index);

        public override void RemoveAt(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("No parameter named " + parameterName);
            items.RemoveAt(i);
        }

        public override object SyncRoot => ((ICollection)items).SyncRoot;

        public new SqlCeParameter this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public new SqlCeParameter this[string parameterName]
        {
            get => (SqlCeParameter)GetParameter(parameterName);
            set => SetParameter(parameterName, value);
        }

        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("No parameter named " + parameterName);
            return items[i];
        }

        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlCeParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("No parameter named " + parameterName);
            items[i] = (SqlCeParameter)value;
        }
    }
}
