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
        /// The scheduled jobs (the appointments of the schedule): the store's columns, UniqueID being the
        /// entry's id (ID) as the schedule form reads it.
        /// </summary>
        public partial class ScheduledJobsDataTable : DataTable, IEnumerable<ScheduledJobsRow>
        {
            internal static readonly string[] IntColumns = { "UniqueID", "ID", "JobID", "StatusID", "LabelID", "EventType" };
            internal static readonly string[] TextColumns = { "Subject", "Description", "Location", "RecurrenceInfo", "ReminderInfo" };

            public ScheduledJobsDataTable()
            {
                this.TableName = "ScheduledJobs";
                foreach (string name in IntColumns)
                    this.Columns.Add(name, typeof(int));
                foreach (string name in TextColumns)
                    this.Columns.Add(name, typeof(string));
                this.Columns.Add("StartTime", typeof(DateTime));
                this.Columns.Add("EndTime", typeof(DateTime));
                this.Columns.Add("AllDay", typeof(bool));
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

            // The schedule form saves a row (frmSchedule.cs savingtodatabase) by these names, in the order of
            // the store's save (IDBServer.ScheduleJobEventSave: id, job, status, label, subject, description,
            // start, end, all day, event type, location, recurrence, reminder); each reads its store column,
            // an empty one as 0, MinValue, false or null. Paid is the entry's id: 0 until it is saved.
            public int Paid { get { return Value("UniqueID", 0); } set { this["UniqueID"] = value; } }
            public int PriorityPC { get { return Value("JobID", 0); } set { this["JobID"] = value; } }
            public int Status { get { return Value("StatusID", 0); } set { this["StatusID"] = value; } }
            public int FormJobID { get { return Value("LabelID", 0); } set { this["LabelID"] = value; } }
            public string FirmJobID { get { return Value<string>("Subject", null); } set { this["Subject"] = value; } }
            public string ClientsJobID { get { return Value<string>("Description", null); } set { this["Description"] = value; } }
            public DateTime ClientJobID { get { return Value("StartTime", DateTime.MinValue); } set { this["StartTime"] = value; } }
            public DateTime ClientPlaceID { get { return Value("EndTime", DateTime.MinValue); } set { this["EndTime"] = value; } }
            public bool ClientPlaceName { get { return Value("AllDay", false); } set { this["AllDay"] = value; } }
            public int PlaceID { get { return Value("EventType", 0); } set { this["EventType"] = value; } }
            public string ApparatID { get { return Value<string>("Location", null); } set { this["Location"] = value; } }
            public string BodyClient { get { return Value<string>("RecurrenceInfo", null); } set { this["RecurrenceInfo"] = value; } }
            public string BodyJob { get { return Value<string>("ReminderInfo", null); } set { this["ReminderInfo"] = value; } }

            public bool IsBodyClientNull() { return this.IsNull("RecurrenceInfo"); }
            public bool IsBodyJobNull() { return this.IsNull("ReminderInfo"); }

            private T Value<T>(string column, T nullValue)
            {
                return this.IsNull(column) ? nullValue : (T)this[column];
            }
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
