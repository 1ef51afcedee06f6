using System;
using System.Reflection;
using System.Xml;

namespace BReport.Controls.Parameters
{
    /// <summary>
    /// What the parameter-template control (BParameterTemplate) asks of the program: saving a
    /// template with the values of its filter, the mode its formula dialogs open in, the
    /// meta-data filter dialog, and a named member of a parameter.
    /// </summary>
    internal static class Functions
    {
        /// <summary>
        /// The mode the filter's formula dialogs open in (set before one opens).
        /// </summary>
        public static int FormulaMode { get; private set; }

        public static readonly MetaDataFilter gfrmMetaDataFilter = new MetaDataFilter();

        public static void SetFormulaMode(int mode)
        {
            FormulaMode = mode;
        }

        /// <summary>
        /// The value of value's public property or field called name; false when it has none.
        /// </summary>
        public static bool RTQuery(object value, string name, ref object result)
        {
            if (value == null || string.IsNullOrEmpty(name))
                return false;
            PropertyInfo property = value.GetType().GetProperty(name);
            if (property != null)
            {
                result = property.GetValue(value, null);
                return true;
            }
            FieldInfo field = value.GetType().GetField(name);
            if (field == null)
                return false;
            result = field.GetValue(value);
            return true;
        }

        /// <summary>
        /// Puts the values of the filter's items in the template's Variables (an "xml" element with a
        /// P element, Name and Value, for each parameter, and the template's roles and users in the
        /// "roles" and "users" elements the store reads: type 1 allowed, 0 denied) and saves it for the
        /// logged-in user. The roles and users saved are those of the template (its grids).
        /// </summary>
        public static bool SaveParameterTemplate(ParameterTemplate template, BFilter.BContainer container, int trusteeSource)
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("xml");
            xml.AppendChild(root);
            foreach (BFilter.Item item in container.Parameters)
            {
                XmlElement variable = xml.CreateElement("P");
                variable.SetAttribute("Name", item.Parameter.Name);
                variable.SetAttribute("Value", Convert.ToString(item.Value, System.Globalization.CultureInfo.InvariantCulture));
                root.AppendChild(variable);
            }
            AppendTrustees(root, "roles", "role", template.Roles, "role_id");
            AppendTrustees(root, "users", "user", template.Users, "user_id");
            template.Variables = xml.OuterXml;
            User user = User.GetInstance();
            return template.Save(user == null ? 0 : user.ID, "");
        }

        private static void AppendTrustees(XmlElement root, string listName, string itemName, System.Data.DataTable table, string idColumn)
        {
            if (table == null)
                return;
            XmlElement list = root.OwnerDocument.CreateElement(listName);
            foreach (System.Data.DataRow row in table.Rows)
            {
                if (row.RowState == System.Data.DataRowState.Deleted || row["Allowed"] == DBNull.Value)
                    continue;
                XmlElement trustee = root.OwnerDocument.CreateElement(itemName);
                trustee.SetAttribute("id", Convert.ToString(row[idColumn]));
                trustee.SetAttribute("type", (bool)row["Allowed"] ? "1" : "0");
                list.AppendChild(trustee);
            }
            root.AppendChild(list);
        }
    }

    /// <summary>
    /// The dialog that picks the meta table a parameter's values are filtered by.
    /// </summary>
    internal class MetaDataFilter
    {
        /// <summary>
        /// The dialog is not in the tree: the Filter action of a parameter's formula button
        /// reports that instead of choosing a table.
        /// </summary>
        public bool SelectMetaTable(FilterComponents.Parameter parameter, ElleNex.IFormulaControl control, ref BSource.CodeNamespace codeNamespace, string filterName, string tableName, Guid ownerID, bool isJob)
        {
            throw new NotSupportedException("The meta-data filter dialog is not part of this program.");
        }
    }

    /// <summary>
    /// Names the template control passes on. Their texts are not in the tree, so each is its own
    /// name (as the hidden texts are).
    /// </summary>
    internal static class Consts
    {
        public const string CurrentScope = nameof(CurrentScope);
        public const string PredecessorScope = nameof(PredecessorScope);
        public const string GroupFormName = nameof(GroupFormName);
    }
}
