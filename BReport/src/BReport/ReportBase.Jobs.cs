using BReport.Interfaces;

namespace BReport
{
    public abstract partial class ReportBase
    {
        /// <summary>The connections the report offers: it is viewed with its Connection.</summary>
        public AvailableConnections AvailableConnections
        {
            get
            {
                AvailableConnections connections = new AvailableConnections();
                connections.SetConnection(AvailableConnections.AvailableConnectionTypes.View, Connection);
                return connections;
            }
        }

        /// <summary>The report's definition: its data part.</summary>
        public IRtReportData Definition
        {
            get { return this; }
        }
    }
}
