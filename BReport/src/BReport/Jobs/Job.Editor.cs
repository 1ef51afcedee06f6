using System.Xml;

namespace BReport.Jobs
{
    /// <summary>
    /// What the job editor (frmJobData) edits besides name, description and steps: the type, a
    /// category, the query of a report job and the deliveries, all saved with the job's XML.
    /// </summary>
    public partial class Job : BSource.ISourceCodeOwner
    {
        private string _category = "";
        private BSource.ReferencedAssemblies _references = new BSource.ReferencedAssemblies();

        /// <summary>The job's type (JobType under the name the editor uses).</summary>
        public JobTypes Type
        {
            get { return _jobType; }
            set { _jobType = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value ?? ""; }
        }

        /// <summary>The query a report job runs its steps over.</summary>
        public BDataManager.Command Query { get; set; }

        /// <summary>Where the job's results go.</summary>
        public ElleNex.DeliveryList Deliveries { get; set; }

        /// <summary>The assemblies the job's code references.</summary>
        public BSource.ReferencedAssemblies References
        {
            get { return _references; }
        }

        /// <summary>The job's code (CodeNamespace under the source-owner names).</summary>
        public BSource.CodeNamespace SourceCode
        {
            get { return CodeNamespace; }
            set { CodeNamespace = value; }
        }

        public BSource.CodeNamespace CompiledSource { get; set; }

        public BSource.CodeNamespace GetSourceCode()
        {
            return CodeNamespace;
        }

        /// <summary>The connections the job offers its steps: it loads its data with its Connection.</summary>
        public AvailableConnections AvailableConnections
        {
            get
            {
                AvailableConnections connections = new AvailableConnections();
                connections.SetConnection(AvailableConnections.AvailableConnectionTypes.Load, Connection);
                return connections;
            }
        }

        /// <summary>The connection the job's code and formulas work with.</summary>
        public BDataManager.ConnectionData GetJobConnectionData()
        {
            return Connection;
        }

        /// <summary>A job's step by its position.</summary>
        public JobStep this[int index]
        {
            get { return _steps[index]; }
        }

        /// <summary>An empty delivery list for a job that has none yet.</summary>
        public static ElleNex.DeliveryList CreateDeliveries()
        {
            return new ElleNex.DeliveryList();
        }
    }
}
