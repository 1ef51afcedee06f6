using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using BReport;
using BReport.Interfaces;
using BReport.Jobs;
using RTShared;

namespace ZenveTro
{
    /// <summary>
    /// What the job-step editor (frmJobStep) calls: connections, the report tree, parameters.
    /// </summary>
    public sealed partial class Functions
    {
        /// <summary>The connections saved in the program's store.</summary>
        public static List<BDataManager.ConnectionData> GetAvailableConnectionstList()
        {
            List<BDataManager.ConnectionData> connections = new List<BDataManager.ConnectionData>();
            DataTable table = DBTraffic.ConnectionListGet();
            if (table != null && table.Columns.Contains("Connect"))
                foreach (DataRow row in table.Rows)
                    connections.Add(new BDataManager.ConnectionData(Convert.ToString(row["Connect"])));
            return connections;
        }

        /// <summary>Offers the connections in a connection box, prepared against the program's store.</summary>
        internal static void RefreshReportConnections(BConnectionData editor, IDBServer database, List<BDataManager.ConnectionData> connections, BDataManager.ConnectionData connection)
        {
            editor.AvailableConnections = connections;
            editor.Initialize(DatabaseContext.cos(), cpe(), connection);
        }

        /// <summary>Whether the licence is of the Standard edition.</summary>
        internal static bool IsStandardEdition(CurrentUserContext user)
        {
            return string.Equals(App.Singletons.LicenseManager.Instance.Edition, "Standard", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Shows the wait cursor while a step of work is under way (percent below 100).</summary>
        public static void ShowWaitCircle(int percent)
        {
            Cursor.Current = percent < 100 ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>Whether a report reads data, so that it needs a connection.</summary>
        public static bool RequiresConnection(IRtReport report)
        {
            return report != null && report.DataSources != null && report.DataSources.Count > 0;
        }

        /// <summary>Shows a report's visible parameters in a parameter panel (emptied first with reset).</summary>
        public static void LoadParameters(IRtReport report, BFilter.BContainer container, bool reset)
        {
            if (reset)
                container.Reset();
            if (report == null || report.Parameters == null)
                return;
            foreach (FilterComponents.Parameter parameter in report.Parameters)
                if (parameter.Visible)
                    container.EnsureItem(parameter, false, false, 0);
        }

        /// <summary>The step records the name of the report it runs.</summary>
        public static void AssignJobStep(IRtReport report, JobStep step)
        {
            step.SecondaryText = report.ReportName;
        }

        /// <summary>Marks a connection as the one a report brought (replaced when the step's report changes).</summary>
        public static void AssignReport(BDataManager.ConnectionData connection, IRtReport report)
        {
            if (connection == null)
                return;
            connection.OriginType = BDataManager.ConnectionData.enOriginType.Report;
            connection.OriginLevel = 2;
        }

        public static void SetReportConnection(IRtReport report, BDataManager.ConnectionData connection)
        {
            if (report != null)
                report.Connection = connection;
        }

        /// <summary>Prepares a report's connections against the program's store.</summary>
        public static void UpdateReportConnections(IRtReport report, List<BDataManager.ConnectionData> connections)
        {
            if (report != null && report.Connection != null)
                report.Connection.PrepareConnection(cpe(), DatabaseContext.cos(), false);
        }

        /// <summary>Prepares the connections an owner offers against the program's store.</summary>
        internal static void RefreshAvailableConnections(AvailableConnections available, List<BDataManager.ConnectionData> connections, IDBServer database, bool force)
        {
            if (available == null)
                return;
            foreach (BDataManager.ConnectionData connection in available.Connections)
                connection.PrepareConnection(cpe(), DatabaseContext.cos(), force);
        }

        /// <summary>Fills a tree with the reports of the store the user may see.</summary>
        public static void LoadReportsTree(ElleNex.BDBTree tree, bool refresh, bool forReport, bool adminMode, string edition)
        {
            RTShared.RTDataSets.dsMiscData.ReportTreeDataTable table = DatabaseContext.GetDatabase().ReportTreeGet(GetUserName(), refresh, forReport, adminMode);
            tree.IDColumn = table.IdColumn.ColumnName;
            tree.ParentIDColumn = table.ParentIdColumn.ColumnName;
            tree.TextColumn = table.TitleColumn.ColumnName;
            tree.NodeTypeColumn = table.TreeTypeIdColumn.ColumnName;
            tree.DataSource = table;
            tree.PopulateTree();
        }

        /// <summary>The user the parameter values are worked out for.</summary>
        internal static CurrentUserContext GetValuesContext()
        {
            return CurrentUserContext.GetCurrent();
        }

        /// <summary>
        /// Copies the values of a parameter panel into the command's parameters of the same name
        /// (with overwrite also over values they have).
        /// </summary>
        internal static void SaveParameterValues(BFilter.BContainer container, BDataManager.Command command, CurrentUserContext context, bool overwrite)
        {
            foreach (BFilter.Item item in container.Parameters)
            {
                string name = item.SearchItem;
                if (!command.Parameters.Contains(name))
                    continue;
                BDataManager.Parameter parameter = command.Parameters[name];
                if (overwrite || parameter.Value == null)
                    parameter.Value = item.Value;
            }
        }

        /// <summary>
        /// Lets the user write the command text for a connection; empty when cancelled.
        /// </summary>
        public static string SelectCommandText(BDataManager.ConnectionData connection)
        {
            using (Form dialog = new Form())
            using (BSQLCommand editor = new BSQLCommand())
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                editor.Dock = DockStyle.Fill;
                editor.Initialize(connection, connection != null ? connection.Database : "", null);
                dialog.Controls.Add(editor);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog() != DialogResult.OK || editor.Command == null)
                    return "";
                return editor.Command.CommandText;
            }
        }

        /// <summary>The value of an object's property by name; false when it has none.</summary>
        public static bool TryGetProperty(object owner, string name, ref object value)
        {
            PropertyInfo property = owner != null ? owner.GetType().GetProperty(name) : null;
            if (property == null || !property.CanRead)
                return false;
            value = property.GetValue(owner, null);
            return true;
        }

        public static string GetControlName(object sender)
        {
            Control control = sender as Control;
            return control != null ? control.Name : "";
        }
    }
}
