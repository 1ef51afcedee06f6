using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BReport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenveTro
{
    // The helpers the main window's trees, grid and layout code calls (frmMain.Activities, .Runs, .ItemHandlers): each does what its
    // name and call sites say, over the existing BReport.TreeItem / BRepozenveTro row lookups.

    /// <summary>The item (folder or report/job) of a node of the report or job tree.</summary>
    internal static class BTrl
    {
        public static TreeItem GetItem(TreeList tree) { return tree.FocusedNode == null ? null : new TreeItem(tree); }
        public static TreeItem GetItem(TreeList tree, TreeListNode node) { return node == null ? null : new TreeItem(tree, node); }
    }

    internal static class TreeListHelper
    {
        public static TreeItem GetFocusedItem(TreeList tree) { return BTrl.GetItem(tree); }
        public static DataRow GetFocusedRow(TreeList tree) { return BRepozenveTro.GetRow(tree); }
    }

    internal static class TreeSupport
    {
        public static TreeItem GetTreeItem(TreeListNode node) { return node == null ? null : BTrl.GetItem(node.TreeList, node); }
        public static TreeItem GetSelectedItem(TreeList tree) { return BTrl.GetItem(tree); }
        public static int GetSelectedID(TreeList tree) { return TreeHelper.GetSelectedRowIndex(tree); }

        /// <summary>The node's value of the field as a number; the default when it has none.</summary>
        public static int GetInt(TreeList tree, TreeListNode node, string fieldName, int defaultValue)
        {
            object value = node.GetValue(fieldName);
            return value == null || value == DBNull.Value ? defaultValue : Convert.ToInt32(value);
        }

        /// <summary>Moves a tree item under another folder in the store (the job tree when isJob).</summary>
        public static bool MoveItem(int id, int parentId, bool isJob)
        {
            return DatabaseContext.GetDatabase().NodeParentSet(id, parentId, isJob);
        }
    }

    internal static class GridSupport
    {
        public static void SetHorizontalAlignment(GridColumn column, System.Drawing.StringAlignment alignment)
        {
            column.AppearanceCell.TextOptions.HAlignment = alignment == System.Drawing.StringAlignment.Near ? DevExpress.Utils.HorzAlignment.Near
                : alignment == System.Drawing.StringAlignment.Far ? DevExpress.Utils.HorzAlignment.Far : DevExpress.Utils.HorzAlignment.Center;
        }
    }

    internal static partial class FormSupport
    {
        public static void SetWaitCursor(bool wait, Form form) { CursorHelper.SetWaitCursor(wait, form); }
        public static GridColumn FindByFieldName(GridView view, string fieldName) { return view.Columns.ColumnByFieldName(fieldName); }
    }

    /// <summary>The user the program runs for (the one logged in).</summary>
    internal static class Session
    {
        public static User CurrentUser { get { return User.GetInstance(); } }
    }

    /// <summary>The files the main window keeps its layouts in: the program's data folder.</summary>
    internal static class LayoutFiles
    {
        public static string GetPath(string name) { return Path.Combine(Functions.GetDataPath(), name); }

        public static bool RestoreGridLayout(GridView view, string fileName)
        {
            return ElleNex.ExtensionsGrid.LayoutLoad(view, fileName, null);
        }
    }
}

namespace ZenveTro
{
    internal static class PermissionSupport
    {
        public static bool HasPermission(PermissionValues values, FixedPermissions permission) { return values.Has(permission); }
    }

    /// <summary>The value of an object's property by name; the default when it has none (a drop target's state, frmMain.ItemHandlers.cs:661).</summary>
    internal static class ReflectionSupport
    {
        public static object GetPropertyValue(object target, string propertyName, object defaultValue)
        {
            System.Reflection.PropertyInfo property = target == null ? null : target.GetType().GetProperty(propertyName);
            return property == null ? defaultValue : property.GetValue(target, null);
        }
    }

    internal static class ConversionSupport
    {
        public static byte[] GetByteArray(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }
    }

    internal static class Convertor
    {
        public static string NullToEmpty(string text) { return text ?? ""; }
    }
}
