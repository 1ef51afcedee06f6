// dsScheduleData of the local store: typed DataSet (designer-style, written by hand; the .xsd/.Designer.cs are not in
// the tree). Only the tables, columns and members its callers use are here (LicenseDatabase.ScheduleDataGet fills it,
// the schedule form reads it); no XML schema serialization code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BSQLCE.DataSets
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
            this.DataSetName = "dsScheduleData";
            this.Namespace = "http://tempuri.org/dsScheduleData.xsd";
            this.tableScheduledJobs = new ScheduledJobsDataTable();
            this.Tables.Add(this.tableScheduledJobs);
            this.tableScheduleMarkers = new ScheduleMarkersDataTable();
            this.Tables.Add(this.tableScheduleMarkers);
            this.tableScheduleCategories = new ScheduleCategoriesDataTable();
            this.Tables.Add(this.tableScheduleCategories);
            this.tableScheduleResources = new ScheduleResourcesDataTable();
            this.Tables.Add(this.tableScheduleResources);
            this.EndInit();
        }

        public ScheduledJobsDataTable ScheduledJobs { get { return this.tableScheduledJobs; } }
        public ScheduleMarkersDataTable ScheduleMarkers { get { return this.tableScheduleMarkers; } }
        public ScheduleCategoriesDataTable ScheduleCategories { get { return this.tableScheduleCategories; } }
        public ScheduleResourcesDataTable ScheduleResources { get { return this.tableScheduleResources; } }

        /// <summary>
        /// The scheduled jobs (the appointments of the schedule): the store's columns come with the
        /// rows it reads; the typed ones are those the schedule form reads and writes.
        /// </summary>
        public partial class ScheduledJobsDataTable : DataTable, IEnumerable<ScheduledJobsRow>
        {
            internal static readonly string[] IntColumns = { "UniqueID", "ApparatID", "ClientJobID", "ClientPlaceID", "ClientsJobID", "FirmJobID", "FormJobID", "Paid", "PlaceID", "PriorityPC", "Status" };
            internal static readonly string[] TextColumns = { "BodyClient", "BodyJob", "ClientPlaceName", "RT_x0020_Comment" };

            public ScheduledJobsDataTable()
            {
                this.TableName = "ScheduledJobs";
                foreach (string name in IntColumns)
                    this.Columns.Add(name, typeof(int));
                foreach (string name in TextColumns)
                    this.Columns.Add(name, typeof(string));
            }

            public IEnumerator<ScheduledJobsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows) yield return (ScheduledJobsRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            protected override DataTable CreateInstance() { return new ScheduledJobsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScheduledJobsRow(builder); }
            protected override Type GetRowType() { return typeof(ScheduledJobsRow); }
        }

        public partial class ScheduledJobsRow : DataRow
        {
            internal ScheduledJobsRow(DataRowBuilder rb) : base(rb) { }

            public int ApparatID { get { return (int)this["ApparatID"]; } set { this["ApparatID"] = value; } }
            public int ClientJobID { get { return (int)this["ClientJobID"]; } set { this["ClientJobID"] = value; } }
            public int ClientPlaceID { get { return (int)this["ClientPlaceID"]; } set { this["ClientPlaceID"] = value; } }
            public int ClientsJobID { get { return (int)this["ClientsJobID"]; } set { this["ClientsJobID"] = value; } }
            public int FirmJobID { get { return (int)this["FirmJobID"]; } set { this["FirmJobID"] = value; } }
            public int FormJobID { get { return (int)this["FormJobID"]; } set { this["FormJobID"] = value; } }
            public int Paid { get { return (int)this["Paid"]; } set { this["Paid"] = value; } }
            public int PlaceID { get { return (int)this["PlaceID"]; } set { this["PlaceID"] = value; } }
            public int PriorityPC { get { return (int)this["PriorityPC"]; } set { this["PriorityPC"] = value; } }
            public int Status { get { return (int)this["Status"]; } set { this["Status"] = value; } }
            public string ClientPlaceName { get { return (string)this["ClientPlaceName"]; } set { this["ClientPlaceName"] = value; } }
            public string BodyClient { get { return (string)this["BodyClient"]; } set { this["BodyClient"] = value; } }
            public string BodyJob { get { return (string)this["BodyJob"]; } set { this["BodyJob"] = value; } }

            public bool IsBodyClientNull() { return this.IsNull("BodyClient"); }
            public bool IsBodyJobNull() { return this.IsNull("BodyJob"); }
        }

        /// <summary>The schedule's resources.</summary>
        public partial class ScheduleResourcesDataTable : DataTable
        {
            public ScheduleResourcesDataTable()
            {
                this.TableName = "ScheduleResources";
            }

            protected override DataTable CreateInstance() { return new ScheduleResourcesDataTable(); }
        }

        /// <summary>A table of colour items (markers or categories): a caption and a colour each.</summary>
        public abstract class ColorItemsDataTable : DataTable
        {
            protected ColorItemsDataTable(string tableName)
            {
                this.TableName = tableName;
                this.Columns.Add("CaptionID", typeof(object));
                this.Columns.Add("Color", typeof(object));
            }
        }

        public abstract class ColorItemRow : DataRow
        {
            protected ColorItemRow(DataRowBuilder rb) : base(rb) { }

            public object CaptionID { get { return this["CaptionID"]; } set { this["CaptionID"] = value; } }
            public object Color { get { return this["Color"]; } set { this["Color"] = value; } }
        }

        /// <summary>Markers (the labels of the schedule).</summary>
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

        /// <summary>Categories (the statuses of the schedule).</summary>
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
