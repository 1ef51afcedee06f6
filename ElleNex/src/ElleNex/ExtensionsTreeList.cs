/*
 * Helpers that focus a DevExpress TreeList node by key and read the focused node's key, its data
 * record, its DataRow or a value from that row. The row lookups build on GetNodeDataRow, which
 * yields a row only when records are DataRowView objects. Failures are dropped silently, except in
 * GetSelectedNodeValue, which sends them to Errors.Handle. The fallback result is -1, null, false
 * or the given default.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ZalriLor;

namespace ElleNex
{
    public static class ExtensionsTreeList
    {
        /// <summary>
        /// The key is unboxed straight to int. A missing focused node, or a key stored as another
        /// type such as a long or string, falls into the empty catch and yields -1.
        /// </summary>
        public static int GetSelectedNodeID(this TreeList treeList)
        {
            int ret = -1;
            try
            {
                ret = (int)(treeList.FocusedNode.GetValue(treeList.KeyFieldName));
            }
            catch (Exception) { }
            return ret;
        }
        public static bool SelectNodeByID(this TreeList treeList, object id)
        {
            bool ret = false;
            try
            {
                TreeListNode node = treeList.FindNodeByKeyID(id);
                if (node != null)
                {
                    treeList.FocusedNode = node;
                    ret = true;
                }
            }
            catch (Exception) { }
            return ret;
        }
        public static object GetSelectedNodeKey(this TreeList treeList)
        {
            object ret = null;
            try
            {
                if (treeList.FocusedNode != null)
                    ret = treeList.FocusedNode.GetValue(treeList.KeyFieldName);
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// col is an ordinal into the focused node's DataRow, not a tree list column index; an
        /// out-of-range ordinal goes to Errors.Handle and leaves null.
        /// </summary>
        public static object GetSelectedNodeValue(this TreeList treeList, int col)
        {
            object ret = null;
            try
            {
                DataRow row = treeList.GetSelectedNodeDataRow();
                if (row != null)
                    ret = row[col];
            }
            catch(Exception err) { ZalriLor.Errors.Handle(err, ErrorTypes.None, "", false, false); }
            return ret;
        }
        public static object GetSelectedRecord(this TreeList treeList)
        {
            object ret = null;
            try
            {
                ret = treeList.GetDataRecordByNode(treeList.FocusedNode);
            }
            catch (Exception) { }
            return ret;
        }
        public static DataRow GetSelectedNodeDataRow(this TreeList treeList)
        {
            return treeList.GetNodeDataRow(treeList.FocusedNode);
        }
        /// <summary>
        /// Returns null for records that are not DataRowView.
        /// </summary>
        public static DataRow GetNodeDataRow(this TreeList treeList, TreeListNode node)
        {
            DataRow ret = null;
            try
            {
                object record = treeList.GetDataRecordByNode(node);
                if (record is DataRowView)
                    ret = ((DataRowView)record).Row;
            }
            catch (Exception) { }
            return ret;
        }
        public static object GetNodeDataRowValue(this TreeList treeList, TreeListNode node, string column)
        {
            object ret = null;
            try
            {
                DataRow row = treeList.GetNodeDataRow(node);
                if (row != null)
                    ret = row[column];
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// The default applies only when the row or value is null; a value that fails conversion
        /// yields -1, not defaultValue.
        /// </summary>
        public static int GetNodeDataRowValue(this TreeList treeList, TreeListNode node, string column, int defaultValue)
        {
            int ret = defaultValue;
            try
            {
                // A database null comes back as DBNull, not null, so it becomes an empty string
                // that fails to parse and yields -1. An unknown column name is caught in the inner
                // call and yields defaultValue.
                object val = treeList.GetNodeDataRowValue(node, column);
                if (val != null)
                    ret = int.TryParse(Convert.ToString(val), out int parsed) ? parsed : -1;
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// A TreeListNode argument binds to the node overload instead. Any other id is looked up
        /// with FindNodeByKeyID, and null is returned when no node has that key.
        /// </summary>
        public static DataRow GetNodeDataRow(this TreeList treeList, object id)
        {
            DataRow ret = null;
            try
            {
                TreeListNode node = treeList.FindNodeByKeyID(id);
                if (node != null)
                    ret = treeList.GetNodeDataRow(node);
            }
            catch (Exception) { }
            return ret;
        }
    }
}
