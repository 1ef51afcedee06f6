using System;

namespace BReport
{
    /// <summary>
    /// A report's record as the store keeps it for the current user (DBTraffic.ReportDataGet):
    /// what Report.Load, ReportBase.Load and the report import read.
    /// </summary>
    public sealed class StoredReport
    {
        public string Name = "", Type = "", Description = "", Path = "", Data = "";
        public int ParentID, OutputType, Permissions;
        public bool IsActive;
        public DateTime LastModified = DateTime.MinValue;

        /// <summary>The report with this ID; null when the store has none for the current user.</summary>
        public static StoredReport Read(int reportId)
        {
            StoredReport r = new StoredReport();
            User user = User.GetInstance();
            if (!DBTraffic.ReportDataGet(reportId, user != null ? user.ID : 0, ref r.Name, ref r.Type, ref r.ParentID, ref r.IsActive,
                ref r.Description, ref r.Path, ref r.Data, ref r.OutputType, ref r.LastModified, ref r.Permissions))
                return null;
            return r;
        }

        /// <summary>Gives the report its definition, name, description, path, output and permissions.</summary>
        public void ApplyTo(ReportBase report)
        {
            report.LoadFromXML(Data);
            report.ReportName = Name;
            report.ReportDescription = Description;
            report.ReportPath = Path;
            report.DefaultOutputFormat = OutputType;
            report.Permissions = Permissions;
        }
    }
}
