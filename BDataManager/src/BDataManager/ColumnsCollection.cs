/*
 * Holds table columns in a keyed collection, keyed either by the column name or by "Parent.Name"
 * depending on UseParentInKey. SetColumnType keeps at most one column marked Value and one marked
 * Display. ValueMember and DisplayMember read those two marks back through GetColumn. AddFrom
 * merges clone copies of columns from another collection. XMLNodeGet and XMLNodeSet write and
 * restore the group, the key flag and every column. KeyedCollection computes a key once, when the
 * item is added, so UseParentInKey should be settled before columns are added.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;

using FilterComponents;

namespace BDataManager
{
    public partial class ColumnsCollection : KeyedCollection<string, ColumnData>, IXMLSupport
    {
        private string _strGroup;
        /// <summary>
        /// Decides the key rule in GetKeyForItem. Changing it after items are added leaves their
        /// stored keys as they were, while ContainsByKey and SetColumnType(ColumnData) compute keys
        /// with the new rule.
        /// </summary>
        private bool _useParentInKey = true;

        #region Constructors

        public ColumnsCollection()
            : base()
        {
        }

        #endregion

        #region Functions

        public bool UseParentInKey
        {
            get { return _useParentInKey; }
            set { _useParentInKey = value; }
        }

        public string Group
        {
            get { return _strGroup; }
            set { _strGroup = value; }
        }

        /// <summary>
        /// Adds clones, so later edits to this collection do not touch the source columns. Presence
        /// is checked by the key the column would be stored under here.
        /// </summary>
        public bool AddFrom(ColumnsCollection columns)
        {
            // Returns true or throws. The catch only rethrows, so the caller sees the original
            // exception and stack.
            bool added = false;
            try
            {
                //Add columns that I don't have. Is better to rebuild a list
                // Than remove or modify columns from the parents definition.
                foreach (ColumnData cd in columns)
                {
                    // Uses this collection's key rule, not the source's. With UseParentInKey false
                    // here, "A.Id" and "B.Id" in the source both key as "Id", and only the first
                    // is copied.
                    if (!this.ContainsByKey(cd))
                    {
                        this.Add((ColumnData)cd.Clone());
                    }
                }
                added = true;
            }
            catch (Exception)
            {
                throw;
            }
            return added;
        }

        /// <summary>
        /// With UseParentInKey true, Parent "Orders" and Name "Id" give "Orders.Id". When
        /// UseParentInKey is false, or BUtility.IsNothing reports no parent, the key is just "Id".
        /// </summary>
        protected override String GetKeyForItem(ColumnData item)
        {
            string key = "";
            if (!this.UseParentInKey)
            {
                key = item.Name;
            }
            else if (BUtility.IsNothing(item.Parent))
            {
                key = item.Name;
            }
            else
            {
                key = String.Format("{0}.{1}", item.Parent, item.Name);
            }

            return key;
        }

        /// <summary>
        /// Returns true if an item with the same name exists
        /// in the Collection. Used to remove column added twice
        /// with a different "Parent" on eiter the DataBaseBrowserWindow
        /// or in the ColumnConditionWindow.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool ContainsByKey(ColumnData item)
        {
            bool contained = false;
            // Builds the key the same way as Add would, so a column object that is not itself
            // stored still matches a stored one with the same name and parent.
            string key = GetKeyForItem(item);
            contained = this.Contains(key);
            return contained;
        }

        public bool SetColumnType(ColumnData column)
        {
            // Resolves the key with GetKeyForItem so it matches the key the column was stored
            // under.
            bool added = SetColumnType(GetKeyForItem(column), column.ColumnType);
            try
            {
                added = true;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", true, true);
            }
            return added;
        }

        /// <summary>
        /// Set a special column ID for value or display.
        /// this is a priority for the User/Programmer preselect. ie.
        /// Set display name independantly of the format/order the in
        /// which the datatable was loaded.
        /// </summary>
        /// <param name="type"></param>
        public bool SetColumnType(string name, ColumnTypes type)
        {
            bool added = false;
            try
            {
                // A name that is not present changes nothing, yet the method still returns true.
                if (this.Contains(name))
                {
                    // Only Value and Display are exclusive. Any other type is set without clearing
                    // others, so several columns may share it.
                    switch (type)
                    {
                        // Example: A is Value and B is Normal. SetColumnType("B", Value) first
                        // turns A into Normal, then marks B, leaving one Value column.
                        case ColumnTypes.Value:
                            // Resets every column already marked with the type, so only one
                            // column keeps Value or Display.
                            foreach (ColumnData cd in this)
                            {
                                if (cd.ColumnType == ColumnTypes.Value)
                                {
                                    cd.ColumnType = ColumnTypes.Normal;
                                }
                            }
                            break;

                        case ColumnTypes.Display:
                            foreach (ColumnData cd in this)
                            {
                                if (cd.ColumnType == ColumnTypes.Display)
                                {
                                    cd.ColumnType = ColumnTypes.Normal;
                                }
                            }
                            break;
                    }
                    if (!BUtility.IsNothing(name))
                    {
                        this[name].ColumnType = type;
                    }
                }

                added = true;
            }
            catch (Exception ex)
            {
                // Failures are reported through Errors.Handle and the method returns false instead
                // of throwing.
                Errors.Handle(ex, ErrorTypes.Error, "", true, true);
            }
            return added;
        }

        /// <summary>
        /// KeyedCollection.ChangeItemKey throws if col is not in this collection or the new key is
        /// already used.
        /// </summary>
        public void UpdateKey(ColumnData col, string key)
        {
            this.ChangeItemKey(col, key);
        }

        public void Sort()
        {
            try
            {
                // Sorts the underlying list in place using ColumnData's default comparison. Only
                // the order changes, so key lookups are unaffected. Any exception is discarded.
                List<ColumnData> list = this.Items as List<ColumnData>;
                list.Sort();
            }
            catch (Exception ex)
            {
            }
        }

        public String ValueMember
        {
            get
            {
                // Returns the column Name, not its collection key, and an empty string when no
                // column is marked Value.
                String res = "";
                ColumnData col = this.GetColumn(ColumnTypes.Value);
                if (col != null)
                {
                    res = col.Name;
                }
                return res;
            }
        }

        public String DisplayMember
        {
            get
            {
                String res = "";
                ColumnData col = this.GetColumn(ColumnTypes.Display);
                if (col != null)
                {
                    res = col.Name;
                }
                return res;
            }
        }

        /// <summary>
        /// returns the column declared as ValueType or DisplayType
        /// </summary>
        /// <param name="type"></param>
        public ColumnData GetColumn(ColumnTypes type)
        {
            ColumnData rtn = null;
            try
            {
                // Scans in collection order and returns the first match, or null when none
                // matches.
                foreach (ColumnData col in this)
                {
                    if (col.ColumnType == type)
                    {
                        rtn = col;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return rtn;
        }

        /// <summary>
        /// adds the column and applies its column type
        /// </summary>
        /// <param name="col"></param>
        public bool AddItem(ColumnData col)
        {
            bool added = false;
            try
            {
                // Add throws on a duplicate key. The exception is caught, the column is not added
                // and the result is false.
                this.Add(col);
                // Applies the column's own type after insertion, so a Value or Display column here
                // clears that mark from the others.
                added = this.SetColumnType(col);
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            return added;
        }

        #endregion

        #region Xml Members

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement xe = null;
            try
            {
                xe = xmlDoc.CreateElement(name);

                // Group and the key flag are written as text child elements ahead of the column
                // elements.
                bool oneAdded = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Groups, _strGroup);
                oneAdded = BXMLFunctions.AddTextChildElement(xmlDoc, ref xe, BConstants.Attribute_Parent, this._useParentInKey);

                foreach (ColumnData indComp in this)
                {
                    // Each column gets its own child element, named after the column name.
                    xe.AppendChild(indComp.XMLNodeGet(xmlDoc, indComp.Name, null, 0));
                }
            }
            catch (Exception)
            {
            }
            // On any exception the element built so far, or null, is returned.
            return xe;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                // Reads the key flag before any column is added, because Add keys each new column
                // with _useParentInKey.
                _useParentInKey = BXMLFunctions.GetBoolAttribute(node, BConstants.Attribute_Parent, true);
                _strGroup = BXMLFunctions.GetStringAttribute(node, BConstants.Attribute_Groups, "");

                // Existing columns are not cleared first, so loaded columns are appended to them.
                foreach (XmlNode nodeCol in node.ChildNodes)
                {
                    try
                    {
                        // Each child is parsed on its own. A node that fails to build or adds a
                        // duplicate key is skipped and the rest still load.
                        ColumnData colNew = new ColumnData(nodeCol, password, options);
                        this.Add(colNew);
                    }
                    catch (Exception ex1)
                    {
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        #endregion
    }
}
