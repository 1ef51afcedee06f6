using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ElleNex;
using ZalriLor;

namespace DalviRex
{
    /// <summary>
    /// Marks a field of a dialog on its error provider: a non-empty message with a blocking kind
    /// (Stop, Hand, ...) sets the mark, an empty message or a plain kind (Information, Internal)
    /// clears it.
    /// </summary>
    public static class ErrorProviderOp
    {
        public static bool DoCheck(ref DXErrorProvider provider, Control control, string message, ErrorTypes type)
        {
            bool isError = !string.IsNullOrEmpty(message) && type != ErrorTypes.Information && type != ErrorTypes.Internal && type != ErrorTypes.None;
            provider.SetError(control, isError ? message : "", isError ? ErrorType.Critical : ErrorType.None);
            return isError;
        }

        public static bool HasError(DXErrorProvider provider)
        {
            return provider.HasErrors;
        }
    }

    public static class TextOp
    {
        public static bool UnEqual(string a, string b)
        {
            return !string.Equals(a ?? "", b ?? "");
        }

        /// <summary>
        /// Joins a SharePoint folder URL and a file name with one slash.
        /// </summary>
        public static string Combine(string folder, string name)
        {
            return folder.TrimEnd('/', '\\') + "/" + name.TrimStart('/', '\\');
        }
    }

    public static class ErrorInfo
    {
        /// <summary>
        /// The message of the exception followed by those of its inner exceptions.
        /// </summary>
        public static string GetMessageFromException(Exception ex)
        {
            string message = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += Environment.NewLine + inner.Message;
            return message;
        }
    }

    public static class BusinessRule
    {
        /// <summary>
        /// Appends part to text with the separator between them; an empty text takes part alone.
        /// </summary>
        public static string ConcatenateString(string text, string part, string separator)
        {
            return string.IsNullOrEmpty(text) ? part : text + separator + part;
        }
    }

    public static class ControlGeneralSetting
    {
        /// <summary>
        /// Gives the tree the colours of the form it is shown on.
        /// </summary>
        public static void RebuildColor(Form form, Control tree)
        {
            tree.BackColor = form.BackColor;
            tree.ForeColor = form.ForeColor;
        }
    }

    public static class treeListViewControl
    {
        public static DevExpress.XtraTreeList.Nodes.TreeListNode GetTreeViewNode(DevExpress.XtraTreeList.TreeList tree)
        {
            return tree.FocusedNode;
        }

        public static int GetTreeViewNodeLevel(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            return node.Level;
        }

        public static object GetTreeViewNodeFirstUnboundColumnValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, int column)
        {
            return node.GetValue(column);
        }
    }

    /// <summary>
    /// The output formats offered by the SharePoint dialog.
    /// </summary>
    public static class CIn
    {
        public static bool BNU(OutputFormat format)
        {
            return format != null && format.IsFile;
        }
    }

    public static class COf
    {
        public static string GetListObjectID(OutputFormat format)
        {
            return format.Name;
        }

        public static object GetListObjectName(OutputFormat format)
        {
            return format.Key;
        }
    }

    public static class CGlo
    {
        public const string InvalidPassword = "The passwords do not match.";
    }

    /// <summary>
    /// Steps of the SharePoint dialog's DataGet that prepare a new entry.
    /// </summary>
    public static class CUMapper
    {
        public static ConnectionData SharepointSiteConnectionData_Get()
        {
            return new ConnectionData();
        }

        public static bool Documentation_Interface_Get()
        {
            return false;
        }

        public static bool Server_Validate_Get()
        {
            return false;
        }
    }

    public static class CUConnection
    {
        public static void SAConnectionData_Set(SharePointFileData data, ConnectionData connectionData)
        {
            data.ConnectionData = connectionData;
        }

        public static ConnectionData SiteConnectionData_Copy(ConnectionData source)
        {
            if (source == null)
                return null;
            ConnectionData copy = new ConnectionData();
            copy.URL = source.URL;
            copy.AuthenticationMode = source.AuthenticationMode;
            copy.Login = source.Login;
            copy.Password = source.Password;
            return copy;
        }
    }

    public static class CUIntelligent
    {
        public static void BValidation_Set(SharePointFileData data, bool value)
        {
        }
    }

    public static class CUValidate
    {
        public static void IsIntelligent_Set(SharePointFileData data, bool value)
        {
        }
    }

    public static class CUUList
    {
        public static bool IsInit_Set(Form form, bool value)
        {
            return value;
        }
    }

    public static class CBString
    {
        /// <summary>
        /// Takes the values entered in the filter panel into the parameters of the same name.
        /// </summary>
        public static bool FilterList_Set(FilterComponents.Parameters parameters, BFilter.BContainer container, bool valuesOnly, int index)
        {
            bool result = false;
            foreach (Control control in container.Controls)
            {
                BFilter.Item item = control as BFilter.Item;
                FilterComponents.Parameter parameter = item == null ? null : item.Tag as FilterComponents.Parameter;
                if (parameter != null && parameters.Contains(parameter.ParameterName))
                {
                    parameters[parameter.ParameterName].Value = item.Value;
                    result = true;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// The function lists offered by the formula buttons of the SharePoint dialog's name fields.
    /// No list is kept for them: the toolbar then offers the fields and parameters only.
    /// </summary>
    public static class CFormulaFunctions
    {
        public static object FileFunctions_Get()
        {
            return null;
        }

        public static object FolderFunctions_Get()
        {
            return null;
        }
    }

    public static class CBLControls
    {
        /// <summary>
        /// The text of the selected item, or defaultText when nothing is selected.
        /// </summary>
        public static string BLookUpEdit_ItemTextGet(ComboBox combo, string defaultText)
        {
            return combo.SelectedItem == null ? defaultText : combo.SelectedItem.ToString();
        }

        /// <summary>
        /// The value of the selected item as a number, or defaultCode when nothing is selected.
        /// </summary>
        public static int BLookUpEdit_ItemCodeGet(ComboBox combo, int defaultCode)
        {
            return Col.Functions.GetSelectedListControlItemValue(combo, defaultCode);
        }

        /// <summary>
        /// Selects the item whose value or text equals value.
        /// </summary>
        public static bool Relation_ItemIndexSet(ComboBox combo, object value, bool clearIfMissing)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                Col.BListItem item = combo.Items[i] as Col.BListItem;
                if (item != null && (object.Equals(item.Value, value) || string.Equals(item.Text, value as string)))
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }
            if (clearIfMissing)
                combo.SelectedIndex = -1;
            return false;
        }
    }

    public static class DatabaseType
    {
        /// <summary>
        /// The SQL type that holds values of the system type.
        /// </summary>
        public static System.Data.SqlDbType ToSqlType(Type type)
        {
            if (type == typeof(double))
                return System.Data.SqlDbType.Float;
            if (type == typeof(int) || type == typeof(long))
                return System.Data.SqlDbType.BigInt;
            if (type == typeof(DateTime))
                return System.Data.SqlDbType.DateTime;
            if (type == typeof(bool))
                return System.Data.SqlDbType.Bit;
            return System.Data.SqlDbType.NVarChar;
        }
    }
}
