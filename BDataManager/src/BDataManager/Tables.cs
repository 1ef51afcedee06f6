/*
 * Provides a DataTable of discrete values whose column metadata is kept in a parallel
 * ColumnsCollection, plus an editable wrapper for one column's metadata.
 * BDiscreteValuesTableColumn copies settings out of a ColumnData when it is built and writes them
 * back only when UpdateColumn is called. BDiscreteValuesTable keeps ResultColumns and
 * DataTable.Columns in step. Adding a column by name updates both, and XML loading rebuilds
 * ResultColumns first and then derives the DataTable columns from it. Rows are stored as ordered
 * value lists and read back by column position. Most methods log and swallow exceptions and report
 * failure through a false or null result.
 */
using System;
using System.Data;
using System.Xml;
using ZalriLor;
using FilterComponents;

namespace BDataManager {
    #region BDISCRETEVALUESTABLE
    public partial class BDiscreteValuesTableColumn {
        #region Members
        private string _title;
        private ColumnTypes _columnType;
        private bool _unique;
        private int _order;
        private int _width;
        private bool _visible;
        private string _format;
        private FilterComponents.ParameterTypes _type;
        /// <summary>
        /// Only the Type setter sets this flag; SetType leaves it alone. The constructor assigns
        /// through Type, so the flag is already true once construction gets that far, and
        /// GetTypeChanged alone does not reveal a later edit.
        /// </summary>
        private bool _typeChanged;
        /// <summary>
        /// Taken once from the column in the constructor; later changes to Type do not update it.
        /// </summary>
        private Type _systemType;
        private ColumnData _column;
        #endregion
        #region Construction
        /// <summary>
        /// Copies each setting out of the given ColumnData and keeps that same object for
        /// UpdateColumn. If any getter throws, the error is logged and the remaining properties
        /// keep their defaults.
        /// </summary>
        public BDiscreteValuesTableColumn(
            ColumnData col
        ) {
            try {
                _column = col;
                this.Title = _column.GetName();
                this.Unique = _column.GetIsUniqueColumn();
                this.Type = _column.GetColumnType().GetParameterType();
                this.ColumnType = _column.GetColumnFunction();
                this.Visible = _column.GetIsVisibleColumn();
                this.Width = _column.GetInitialWidth();
                this.Format = _column.GetFormat();
                this.Order = _column.GetColumnOrder();
                _systemType = col.GetColumnType();
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
        }
        #endregion Construction
        #region Properties
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public ColumnTypes ColumnType {
            get { return _columnType; }
            set { _columnType = value; }
        }
        public bool Unique {
            get { return _unique; }
            set { _unique = value; }
        }
        public int Width {
            get { return _width; }
            set { _width = value; }
        }
        public bool Visible {
            get { return _visible; }
            set { _visible = value; }
        }
        public string Format {
            get { return _format; }
            set { _format = value; }
        }
        public FilterComponents.ParameterTypes Type {
            get { return _type; }
            set {
                _type = value;
                _typeChanged = true;
            }
        }
        public int Order {
            get { return _order; }
            internal set { _order = value; }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// Changes the type without setting the changed flag, unlike assigning Type.
        /// </summary>
        public void SetType(FilterComponents.ParameterTypes type) {
            _type = type;
        }
        public bool GetTypeChanged() {
            return _typeChanged;
        }
        public Type GetSystemType() {
            return _systemType;
        }
        /// <summary>
        /// Pushes every property except Title back into the wrapped ColumnData; edits made through
        /// this wrapper reach it only here. The result is false on every path, so it does not
        /// report success, and failures are only logged.
        /// </summary>
        public bool UpdateColumn() {
            bool returnValue = false;
            try {
                _column.SetColumnType(this.Type);
                _column.SetColumnFunction(this.ColumnType);
                _column.SetIsUniqueColumn(this.Unique);
                _column.SetInitialWidth(this.Width);
                _column.SetIsVisibleColumn(this.Visible);
                _column.SetFormat(this.Format);
                _column.SetColumnOrder(this.Order);
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        public ColumnData Column() {
            return _column;
        }
        #endregion Methods
    }
    public partial class BDiscreteValuesTable : DataTable, ZalriLor.Interfaces.IXMLSupport, BDataManager.Interfaces.ITableColumnsOwner {
        #region Constants
        private const string IDColumnName = "ID";
        private const string ValueColumnName = "Value";
        //Public constants
        public const string cDefaultColName = "Column";
        private const string DefaultName = "Table";
        public const int cDefaultWidth = 100;
        #endregion Constants
        #region Members
        private ColumnsCollection _resultColumns;
        private bool _hasInputForID;
        #endregion Members
        #region Construction
        /// <summary>
        /// ResultColumns is created inside XMLNodeSet, and this constructor does not set TableName.
        /// </summary>
        public BDiscreteValuesTable(
            XmlNode node,
            string password,
            int options
        )
        {
            bool success = (bool)XMLNodeSet(node, password, options);
        }
        /// <summary>
        /// Builds the standard two-column layout: a hidden, unique Value column of the given type
        /// with width 100, and a visible string Display column with width 200. Each column is
        /// registered in both ResultColumns and the DataTable.
        /// </summary>
        public BDiscreteValuesTable(Type idType) {
            try {
                this._resultColumns = new ColumnsCollection();
                this.TableName = DefaultName;
                ColumnData col1 = (ColumnData)this.AddColumn(ValueColumnName, idType, true, cDefaultWidth, ColumnTypes.Value, "", false);
                ColumnData col2 = (ColumnData)this.AddColumn("Display", typeof(string), false, 200, ColumnTypes.Display, "", true);
                // AddColumn has already set the column functions; these calls set them again on
                // ResultColumns by name.
                bool success = this.ResultColumns.SetColumnType(ValueColumnName, ColumnTypes.Value);
                success = this.ResultColumns.SetColumnType("Display", ColumnTypes.Display);
                NewRow();
            } catch(Exception e) {
                ZalriLor.Core.Instance.LogError(e);
            }
        }
        public BDiscreteValuesTable() {
            try {
                this._resultColumns = new ColumnsCollection();
                this.TableName = DefaultName;
                NewRow();
            } catch (Exception e) {
                ZalriLor.Core.Instance.LogError(e);
            }
        }
        #endregion Construction
        #region Properties
        public ColumnsCollection ResultColumns {
            get { return _resultColumns; }
            set { _resultColumns = value; }
        }
        public bool HasInputForID
        {
            get { return _hasInputForID; }
            set { _hasInputForID = value; }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// Adds only the DataTable column, taking name, type and uniqueness from the ColumnData,
        /// and leaves ResultColumns untouched. XMLNodeSet uses it to build DataTable columns after
        /// ResultColumns has been loaded. Returns false when a column with that name already
        /// exists.
        /// </summary>
        public bool AddColumn(ColumnData column) {
            bool returnValue = false;
            try {
                if (!Columns.Contains(column.Name)) {
                    DataColumn dc = null;
                    dc = new DataColumn(column.Name, column.GetColumnType());
                    dc.Unique = column.GetIsUniqueColumn();
                    Columns.Add(dc);
                    returnValue = true;
                }
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        /// <summary>
        /// Registers the metadata in ResultColumns first and then adds the matching DataTable
        /// column, so both collections gain the column together. Returns the new ColumnData, or
        /// null on any failure.
        /// </summary>
        public ColumnData AddColumn(string name, Type type, bool isUnique, int width, ColumnTypes columnType, string format, bool visible) {
            ColumnData returnValue = null;
            try {
                if (!Columns.Contains(name)) {
                    returnValue = new ColumnData();
                    returnValue.Name = name;
                    returnValue.SetColumnType(type);
                    returnValue.SetIsUniqueColumn(isUnique);
                    returnValue.SetInitialWidth(width);
                    returnValue.SetColumnFunction(columnType);
                    returnValue.SetFormat(format);
                    returnValue.SetIsVisibleColumn(visible);
                    ResultColumns.AddItem(returnValue);
                    DataColumn dc = null;
                    dc = new DataColumn(name, type);
                    dc.Unique = isUnique;
                    Columns.Add(dc);
                } else {
                    // This exception is caught and logged just below, so the caller sees a
                    // duplicate name only as a null result.
                    throw new ZalriLor.Exceptions.BColumnName(BSystemManagementSupport.Instance.GetResourceStringAsFormat("CollectionContainsX", name));
                }
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        /// <summary>
        /// Removes the name from both ResultColumns and the DataTable. Returns false without
        /// changing either collection when the DataTable has no such column.
        /// </summary>
        public bool RemoveColumn(string name) {
            bool returnValue = false;
            try {
                if (Columns.Contains(name)) {
                    ResultColumns.Remove(name);
                    if (ZalriLor.Validation.IsNotNull(Columns[name])) {
                        // Turning Unique off drops the column's unique constraint before the
                        // column itself is removed.
                        Columns[name].Unique = false;
                    }
                    Columns.Remove(name);
                    returnValue = true;
                }
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        /// <summary>
        /// Tabloda bulunan bir satırın yerini değiştirme işlemi
        /// </summary>
        public DataRow MoveRow(DataRow row, bool up) {
            // Moves a row one place by copying its values into a new row, removing the original
            // and inserting the copy. The row passed in ends up detached, so callers must continue
            // with the returned row. Null is returned when the row is not in the table, or when it
            // is already first and up was requested.
            DataRow returnValue = null;
            try {
                int index = -1;
                for(int i = 0; i < Rows.Count; i++) {
                    if(Rows[i] == row) {
                        index = i;
                        break;
                    }
                }
                int adder = 1;
                if(up) {
                    adder = -1;
                }
                // Only the lower bound is checked. Moving the last of three rows down gives target
                // 3; after the removal two rows remain, and DataRowCollection.InsertAt appends
                // when the position is past the end, so the row stays last.
                if(index != -1 && index + adder >= 0) {
                    object[] rowArray1 = Rows[index].ItemArray;
                    returnValue = NewRow();
                    returnValue.ItemArray = (object[])rowArray1.Clone();
                    // Example: for rows A, B, C with B moved up, index is 1 and the target is 0.
                    // After RemoveAt(1) and InsertAt at 0 the order is B, A, C, where B is the new
                    // row.
                    Rows.RemoveAt(index);
                    Rows.InsertAt(returnValue, index + adder);
                }
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        /// <summary>
        /// Creates and attaches a blank row. If Rows.Add throws, the exception is swallowed without
        /// logging and the unattached row is still returned.
        /// </summary>
        public DataRow AddRow() {
            DataRow returnValue = null;
            try {
                returnValue = NewRow();
                Rows.Add(returnValue);
            } catch(Exception) { }
            return returnValue;
        }
        #region XML_NODE_SUPPORT
        /// <summary>
        /// Writes the optional ForcedDataTableColTypeFixer attribute, then a Columns child built by
        /// ResultColumns, then a Rows child with one Row element per DataRow.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement returnValue = null;
            try {
                returnValue = xmlDoc.CreateElement(name);
                ColumnData cdata = ResultColumns.GetColumn(ColumnTypes.Value);
                if (cdata != null) {
                    // The test looks at the Value column's name, not its data type. When it
                    // matches, the flag is set on the table before it is written.
                    if (ZalriLor.XLink.StringContains(cdata.GetName(), "System.DateTime")) {
                        this.ForcedDataTableColTypeFixer = true;
                    }
                }
                ZalriLor.XLink.GetXMLOptionalAttributeNode(xmlDoc, ref returnValue, "ForcedDataTableColTypeFixer", this.ForcedDataTableColTypeFixer);
                //Columns
                returnValue.AppendChild(ResultColumns.XMLNodeGet(xmlDoc, "Columns", password, options));
                //Rows
                XmlElement rows = xmlDoc.CreateElement("Rows");
                foreach(DataRow row in Rows) {
                    XmlElement rowElm = xmlDoc.CreateElement("Row");
                    foreach (object oo in row.ItemArray) {
                        // Each cell is written with ToString in column order. DBNull gives an
                        // empty string, which XMLNodeSet skips, so such cells are left unset on
                        // load.
                        ZalriLor.XLink.GetXMLAttributeNode(xmlDoc, ref rowElm, "Value", oo.ToString(), false);
                    }
                    rows.AppendChild(rowElm);
                }
                returnValue.AppendChild(rows);
            } catch(Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
                // Any failure discards the partly built element, so the caller gets null instead
                // of an incomplete table.
                returnValue = null;
            }
            return returnValue;
        }
        /// <summary>
        /// Clears the existing columns and rebuilds them from "Columns", then loads "Rows". Any
        /// failure, such as a missing "Rows" node, is logged and false is returned, leaving a
        /// partial table.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool returnValue = false;
            try {
                // Only the DataTable columns are cleared here; rows already in the table are not
                // removed.
                this.Columns.Clear();
                this.ForcedDataTableColTypeFixer = ZalriLor.XLink.GetXMLAttributeBool(node, "ForcedDataTableColTypeFixer", false);
                XmlNode pNode = node.SelectSingleNode("Columns");
                // ResultColumns is replaced rather than merged, so metadata held before the call
                // is lost.
                this.ResultColumns = new ColumnsCollection();
                //Columns
                bool success = (bool)this.ResultColumns.XMLNodeSet(pNode, password, options);
                //DataTable.Columns çözünürlüğü sağlanıyor
                foreach(ColumnData column in this.ResultColumns) {
                    // Each loaded column becomes a DataTable column; a name that is already
                    // present makes AddColumn return false and is skipped.
                    success = (bool)AddColumn(column);
                }
                //Rows
                pNode = node.SelectSingleNode("Rows");
                foreach(XmlNode rownode in pNode.ChildNodes) {
                    DataRow row = NewRow();
                    int counter = 0;
                    // Values are matched to columns by position: the nth child of a Row fills
                    // Columns[n]. A Row with more children than there are columns throws here,
                    // which ends loading.
                    foreach(XmlNode valueNode in rownode.ChildNodes) {
                        // Empty text is skipped, leaving the cell at its default, and other text
                        // is converted to the column's DataType through GetXMLValue.
                        if(!ZalriLor.Validation.IsEmptyString(ZalriLor.XLink.GetXMLText(valueNode))) {
                            row[counter] = ZalriLor.XLink.GetXMLText(valueNode).GetXMLValue(Columns[counter].DataType);
                        }
                        counter++;
                    }
                    Rows.Add(row);
                }
                returnValue = true;
            } catch (Exception ex) {
                ZalriLor.Core.Instance.LogError(ex);
            }
            return returnValue;
        }
        #endregion XML_NODE_SUPPORT
        #endregion Methods
    }
    #endregion BDISCRETEVALUESTABLE
}
