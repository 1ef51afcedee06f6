using System;
using System.Data;

namespace ElleNex
{
    /// <summary>
    /// The table a lookup shows: the key column (ExternalCode, the value given back) and the text
    /// column (InternalCode) are set first, SetSource binds them.
    /// </summary>
    public partial class BLookUp
    {
        private DataTable _sourceTable;

        public string ExternalCode { get; set; } = "";

        public string InternalCode { get; set; } = "";

        /// <summary>
        /// The column the value is taken from.
        /// </summary>
        public string ValueField
        {
            get { return Properties.ValueMember; }
        }

        public void SetDataSource(DataTable table)
        {
            _sourceTable = table;
        }

        /// <summary>
        /// Binds the table with ExternalCode as value member and InternalCode as display member.
        /// </summary>
        public void SetSource()
        {
            Properties.ValueMember = ExternalCode;
            Properties.DisplayMember = InternalCode;
            Properties.DataSource = _sourceTable;
        }

        /// <summary>
        /// Rebuilds the columns of the list from the bound table.
        /// </summary>
        public void RefreshSource()
        {
            Properties.PopulateColumns();
            Properties.ForceInitialize();
        }

        /// <summary>
        /// The row of the bound table whose key is the current value, or null.
        /// </summary>
        public object GetSelectedRow()
        {
            DataTable table = Properties.DataSource as DataTable;
            if (table == null || EditValue == null || string.IsNullOrEmpty(ValueField))
                return null;
            foreach (DataRowView row in table.DefaultView)
            {
                if (Equals(row[ValueField], EditValue))
                    return row;
            }
            return null;
        }
    }
}
