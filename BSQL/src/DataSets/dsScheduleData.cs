// dsScheduleData of the SQL Server store: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in the tree).
// Only the tables, columns and members the callers use are here; no XML schema serialization code.
// The tables are filled in this order from the result sets of the schedule procedure (DB.ScheduleDataGet);
// the columns of ScheduledJobs and ScheduleResources come with the results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BSQL.DataSets
{
    public partial class dsScheduleData : DataSet
    {
        private ScheduledJobsDataTable tableScheduledJobs;
        private ScheduleMarkersDataTable tableScheduleMarkers;
        private ScheduleCategoriesDataTable tableScheduleCategories;
        private ScheduleResourcesDataTable tableScheduleResources;

        public dsScheduleData()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public ScheduledJobsDataTable ScheduledJobs { get { return this.tableScheduledJobs; } }
        public ScheduleMarkersDataTable ScheduleMarkers { get { return this.tableScheduleMarkers; } }
        public ScheduleCategoriesDataTable ScheduleCategories { get { return this.tableScheduleCategories; } }
        public ScheduleResourcesDataTable ScheduleResources { get { return this.tableScheduleResources; } }

        public override DataSet Clone()
        {
            dsScheduleData cln = (dsScheduleData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            this.tableScheduledJobs = this.Tables["ScheduledJobs"] as ScheduledJobsDataTable;
            this.tableScheduleMarkers = this.Tables["ScheduleMarkers"] as ScheduleMarkersDataTable;
            if (this.tableScheduleMarkers != null) this.tableScheduleMarkers.InitVars();
            this.tableScheduleCategories = this.Tables["ScheduleCategories"] as ScheduleCategoriesDataTable;
            if (this.tableScheduleCategories != null) this.tableScheduleCategories.InitVars();
            this.tableScheduleResources = this.Tables["ScheduleResources"] as ScheduleResourcesDataTable;
        }

        private void InitClass()
        {
            this.DataSetName = "dsScheduleData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsScheduleData.xsd";
            this.EnforceConstraints = true;
            this.tableScheduledJobs = new ScheduledJobsDataTable();
            this.Tables.Add(this.tableScheduledJobs);
            this.tableScheduleMarkers = new ScheduleMarkersDataTable();
            this.Tables.Add(this.tableScheduleMarkers);
            this.tableScheduleCategories = new ScheduleCategoriesDataTable();
            this.Tables.Add(this.tableScheduleCategories);
            this.tableScheduleResources = new ScheduleResourcesDataTable();
            this.Tables.Add(this.tableScheduleResources);
        }

        /// <summary>
        /// The scheduled jobs (the appointments of the schedule).
        /// </summary>
        public partial class ScheduledJobsDataTable : DataTable
        {
            public ScheduledJobsDataTable()
            {
                this.TableName = "ScheduledJobs";
            }

            protected override DataTable CreateInstance() { return new ScheduledJobsDataTable(); }
        }

        /// <summary>
        /// The schedule's resources.
        /// </summary>
        public partial class ScheduleResourcesDataTable : DataTable
        {
            public ScheduleResourcesDataTable()
            {
                this.TableName = "ScheduleResources";
            }

            protected override DataTable CreateInstance() { return new ScheduleResourcesDataTable(); }
        }

        /// <summary>
        /// A table of colour items (markers or categories): a caption and a colour each.
        /// </summary>
        public abstract class ColorItemsDataTable : DataTable
        {
            private DataColumn columnCaptionID;
            private DataColumn columnColor;

            protected ColorItemsDataTable(string tableName)
            {
                this.TableName = tableName;
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CaptionIDColumn { get { return this.columnCaptionID; } }
            public DataColumn ColorColumn { get { return this.columnColor; } }

            public override DataTable Clone()
            {
                ColorItemsDataTable cln = (ColorItemsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            internal void InitVars()
            {
                this.columnCaptionID = this.Columns["CaptionID"];
                this.columnColor = this.Columns["Color"];
            }

            private void InitClass()
            {
                this.columnCaptionID = new DataColumn("CaptionID", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnCaptionID);
                this.columnColor = new DataColumn("Color", typeof(object), null, MappingType.Element);
                this.Columns.Add(this.columnColor);
            }
        }

        public abstract class ColorItemRow : DataRow
        {
            private ColorItemsDataTable tableColorItems;

            protected ColorItemRow(DataRowBuilder rb) : base(rb)
            {
                this.tableColorItems = (ColorItemsDataTable)this.Table;
            }

            public object CaptionID
            {
                get { return this[this.tableColorItems.CaptionIDColumn]; }
                set { this[this.tableColorItems.CaptionIDColumn] = value; }
            }

            public object Color
            {
                get { return this[this.tableColorItems.ColorColumn]; }
                set { this[this.tableColorItems.ColorColumn] = value; }
            }
        }

        /// <summary>
        /// Markers (the labels of the schedule).
        /// </summary>
        public partial class ScheduleMarkersDataTable : ColorItemsDataTable, IEnumerable<ScheduleMarkersRow>
        {
            public ScheduleMarkersDataTable() : base("ScheduleMarkers") { }

            public IEnumerator<ScheduleMarkersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ScheduleMarkersRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            protected override DataTable CreateInstance() { return new ScheduleMarkersDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScheduleMarkersRow(builder); }
            protected override Type GetRowType() { return typeof(ScheduleMarkersRow); }
        }

        public partial class ScheduleMarkersRow : ColorItemRow
        {
            internal ScheduleMarkersRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// Categories (the statuses of the schedule).
        /// </summary>
        public partial class ScheduleCategoriesDataTable : ColorItemsDataTable, IEnumerable<ScheduleCategoriesRow>
        {
            public ScheduleCategoriesDataTable() : base("ScheduleCategories") { }

            public IEnumerator<ScheduleCategoriesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ScheduleCategoriesRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            protected override DataTable CreateInstance() { return new ScheduleCategoriesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScheduleCategoriesRow(builder); }
            protected override Type GetRowType() { return typeof(ScheduleCategoriesRow); }
        }

        public partial class ScheduleCategoriesRow : ColorItemRow
        {
            internal ScheduleCategoriesRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
