using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml;
using BReport;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ElleNex;
using RTShared.RTDataSets;

namespace ZenveTro
{
    // The helpers the main window's journal view calls (frmMain.ItemHandlers.cs RunJournalReport): the filter
    // dialog's preset, the journal read of the store for the chosen filter, and the viewer it fills.

    /// <summary>Presets of the journal filter dialog.</summary>
    internal static class Support
    {
        /// <summary>
        /// Starts the filter from the item focused in the tree: a report or job narrows the journal
        /// to its own entries; a folder or no item leaves the filter as it is.
        /// </summary>
        public static void DefaultSelection(JournalFilter filter, TreeItem item)
        {
            if (item != null && item.Type == TreeItem.Types.Item)
                filter.ID = item.ID;
        }
    }

    /// <summary>
    /// The journal filter as the arguments of the store's journal read (IDBServer.JournalDataGet).
    /// </summary>
    internal static class RDBDefaultParameter
    {
        /// <summary>The report or job whose entries are read; 0 for all.</summary>
        public static int ReferenceDate(JournalFilter filter)
        {
            return filter.ID;
        }

        /// <summary>The start of the date range; without the date filter, the earliest date the store keeps.</summary>
        public static DateTime Grouping(JournalFilter filter)
        {
            return filter.DateActivated ? filter.StartedDateFrom : SqlDateTime.MinValue.Value;
        }

        /// <summary>The end of the date range; without the date filter, the latest date the store keeps.</summary>
        public static DateTime GroupType(JournalFilter filter)
        {
            return filter.DateActivated ? filter.StartedDateTo : SqlDateTime.MaxValue.Value;
        }

        /// <summary>The status (operation) mask of the entries read.</summary>
        public static int DateTimeSelection(JournalFilter filter)
        {
            return filter.Status;
        }

        /// <summary>Whether the entries' attachments and details are read too.</summary>
        public static bool ActiveStati(JournalFilter filter)
        {
            return filter.ShowDetails;
        }
    }

    /// <summary>The journal's entries for the journal view.</summary>
    internal static class CrossTabBOSupport
    {
        /// <summary>
        /// Reads the journal from the store: the entries of the item (0: all) for the user in the
        /// date range and status mask; flags picks the kind of read (2 from the journal view, 4 from
        /// the report tree). fileTypes receives the document types of the attachments.
        /// </summary>
        public static dsJournalData CreateInstance(int id, int userID, DateTime dateFrom, DateTime dateTo, int status, int flags, bool showDetails, ref string fileTypes)
        {
            return DatabaseContext.GetDatabase().JournalDataGet(id, userID, dateFrom, dateTo, status, flags, showDetails, ref fileTypes);
        }
    }

    internal static partial class FormSupport
    {
        /// <summary>
        /// Shows the journal's data in the viewer's grid: its first table in the main view and one
        /// detail view per relation; a view without a saved layout gets its columns from missingLayout.
        /// </summary>
        public static bool InitWindow(frmInternalViewer viewer, DataSet data, ExtensionsGrid.MissingLayoutEventHandler missingLayout)
        {
            return viewer.GridControl.SetDataSource(data, true, missingLayout);
        }

        /// <summary>
        /// Reads the selected report again (its definition, when not read yet or when refresh is
        /// set) so that its view follows the changed filter; false without a report or when the
        /// read fails.
        /// </summary>
        public static bool SetFormulaFonts(ReportBase report, bool refresh, int versionId)
        {
            return report != null && report.Load(refresh, versionId);
        }
    }

    /// <summary>The current row of the report's view after its filter changed.</summary>
    internal static class FilterTree
    {
        /// <summary>Focuses the row of the report's shown result; false when nothing is shown.</summary>
        public static bool SetSelectedNode(ReportBase report, BFilter.FilterControl filter, int rowHandle)
        {
            if (report == null || report.View == null)
                return false;
            report.View.FocusedRowHandle = rowHandle;
            return true;
        }
    }

    internal static class JournalSupport
    {
        /// <summary>
        /// Fills the editor with the document types the journal read returned (XML: one element per
        /// type, with FileTypeID and FileTypeExtension as attributes or child elements): the
        /// extension shown for the type's id. False when there are none.
        /// </summary>
        public static bool FillImageComboBox(RepositoryItemImageComboBox editor, string fileTypes)
        {
            if (string.IsNullOrEmpty(fileTypes))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(fileTypes);
            editor.Items.BeginUpdate();
            try
            {
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element)
                        continue;
                    editor.Items.Add(new ImageComboBoxItem(GetValue(node, "FileTypeExtension"), Convert.ToInt32(GetValue(node, "FileTypeID")), -1));
                }
            }
            finally
            {
                editor.Items.EndUpdate();
            }
            return editor.Items.Count > 0;
        }

        private static string GetValue(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute != null)
                return attribute.Value;
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? "" : child.InnerText;
        }
    }

    internal static partial class UserListHelper
    {
        /// <summary>The users of the store as the user lookups show them (User_Id, userName).</summary>
        public static DataTable GetUsers(int userID)
        {
            DataTable users = new DataTable("Users");
            users.Columns.Add("User_Id", typeof(int));
            users.Columns.Add("userName", typeof(string));
            foreach (DataRow row in DatabaseContext.GetDatabase().UserListGet(userID).Rows)
                users.Rows.Add(Convert.ToInt32(row["fldUserID"]), Convert.ToString(row["fldLoginName"]));
            return users;
        }
    }

    internal static class DialogSkinHelper
    {
        /// <summary>Gives the dialog the program's skin.</summary>
        public static void Apply(DevExpress.XtraEditors.XtraForm form)
        {
            form.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
        }
    }
}
