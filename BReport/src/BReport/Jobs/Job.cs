using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ZalriLor.Interfaces;

namespace BReport.Jobs
{
    /// <summary>
    /// A job: an ordered list of steps (reports, commands, conditions) run one after another,
    /// saved in the store as one XML document (JobDataSave/JobDataGet).
    /// </summary>
    public partial class Job : IEnumerable<JobStep>, IXMLSupport
    {
        public delegate void JobProgressEventHandler(object sender, JobProgressEventArgs e);

        public event JobProgressEventHandler JobProgress;

        private int _id;
        private string _name = "";
        private string _description = "";
        private JobTypes _jobType = JobTypes.Simple;
        private JobSteps _steps;
        private FilterComponents.Parameters _parameters;
        private int _accessRights;
        private DateTime _lastModified;
        private readonly Guid _uniqueId = Guid.NewGuid();

        public Job()
        {
            _steps = new JobSteps(this);
        }

        /// <summary>
        /// A job read from the store; ID 0 is a new, empty job.
        /// </summary>
        public Job(int id)
            : this()
        {
            _id = id;
            if (id != 0)
                Load(false);
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int JobId
        {
            get { return _id; }
        }

        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Tells this job object apart from any other while the program runs.
        /// </summary>
        public Guid UniqueId
        {
            get { return _uniqueId; }
        }

        /// <summary>
        /// The job's own source code (its functions and variables), saved with the job.
        /// </summary>
        public BSource.CodeNamespace CodeNamespace { get; set; }

        public string Name
        {
            get { return _name; }
            set { _name = value ?? ""; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? ""; }
        }

        public JobTypes JobType
        {
            get { return _jobType; }
            set { _jobType = value; }
        }

        public JobSteps Steps
        {
            get { return _steps; }
        }

        public int Count
        {
            get { return _steps.Count; }
        }

        public FilterComponents.Parameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// The permission bits the store gave for the current user (1 edit, 2 copy).
        /// </summary>
        public int AccessRights
        {
            get { return _accessRights; }
        }

        public DateTime LastModified
        {
            get { return _lastModified; }
        }

        public JobStep Add(JobStep step)
        {
            _steps.Add(step);
            return step;
        }

        /// <summary>
        /// The first name "prefix N" no step of this job uses yet.
        /// </summary>
        public string GetNewStepName(string prefix)
        {
            int i = _steps.Count + 1;
            while (_steps.ContainsKey(prefix + i))
                i++;
            return prefix + i;
        }

        public static Job Load(int id)
        {
            return new Job(id);
        }

        /// <summary>
        /// Reads the job with this ID from the store for the current user.
        /// </summary>
        public bool Load(bool refresh)
        {
            string jobData = "";
            DateTime lastModified = DateTime.MinValue;
            int permissions = 0;
            RTShared.RTDataSets.dsMiscData.ReportDataDataTable levels;
            User user = User.GetInstance();
            if (!DBTraffic.JobDataGet(_id, user != null ? user.ID : 0, ref jobData, ref lastModified, ref permissions, out levels))
                return false;
            _lastModified = lastModified;
            _accessRights = permissions;
            return LoadFromXML(jobData);
        }

        /// <summary>
        /// Saves the job in the store under parent; a new job gets its ID here.
        /// </summary>
        public bool Save(int parent, bool isActive)
        {
            int id = DBTraffic.JobDataSave(_id, _name, _description, ToXml(0), parent, isActive);
            if (id <= 0)
                return false;
            _id = id;
            return true;
        }

        public string ToXml(int options)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(XMLNodeGet(doc, XmlConstants.strXML_JOB, "", options));
            return doc.OuterXml;
        }

        public bool LoadFromXML(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return XMLNodeSet(doc.DocumentElement, "", 0);
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute(XmlConstants.strXML_NAME, _name);
            element.SetAttribute(XmlConstants.strXML_DESCRIPTION, _description);
            element.SetAttribute(XmlConstants.strXML_TYPE, ((int)_jobType).ToString());
            element.SetAttribute("Category", _category);
            // The report levels of a batch job (the store reads them into its job levels); a job
            // built here has none.
            element.AppendChild(xmlDoc.CreateElement(XmlConstants.strXML_LEVELS));
            XmlElement steps = xmlDoc.CreateElement(XmlConstants.strXML_STEPS);
            foreach (JobStep step in _steps)
                steps.AppendChild(step.XMLNodeGet(xmlDoc, XmlConstants.strXML_STEP, password, options));
            element.AppendChild(steps);
            if (CodeNamespace != null)
                element.AppendChild(CodeNamespace.XMLNodeGet(xmlDoc, "SourceCode", password, options));
            // What the editor keeps on the job (Job.Editor.cs): its connection, query and deliveries.
            if (_connection != null)
                element.AppendChild(_connection.XMLNodeGet(xmlDoc, "Connection", password, options));
            if (Query != null)
                element.AppendChild(Query.XMLNodeGet(xmlDoc, "Query", password, options));
            if (Deliveries != null)
                element.AppendChild(Deliveries.XMLNodeGet(xmlDoc, "Deliveries", password, options));
            return element;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            _name = element.GetAttribute(XmlConstants.strXML_NAME);
            _description = element.GetAttribute(XmlConstants.strXML_DESCRIPTION);
            int type;
            if (int.TryParse(element.GetAttribute(XmlConstants.strXML_TYPE), out type))
                _jobType = (JobTypes)type;
            _category = element.GetAttribute("Category");
            _steps.Clear();
            XmlNode steps = element.SelectSingleNode(XmlConstants.strXML_STEPS);
            if (steps != null)
                foreach (XmlNode stepNode in steps.ChildNodes)
                {
                    JobStep step = new JobStep();
                    step.Job = this;
                    if (step.XMLNodeSet(stepNode, password, options))
                        _steps.Add(step);
                }
            XmlNode code = element.node("SourceCode");
            if (code != null)
            {
                CodeNamespace = new BSource.CodeNamespace();
                CodeNamespace.XMLNodeSet(code, password, options);
            }
            XmlNode connection = element.node("Connection");
            if (connection != null)
                _connection = new BDataManager.ConnectionData(connection, password);
            XmlNode query = element.node("Query");
            if (query != null)
                Query = new BDataManager.Command(query, password, options, "", null);
            XmlNode deliveries = element.node("Deliveries");
            if (deliveries != null)
            {
                Deliveries = new ElleNex.DeliveryList();
                Deliveries.XMLNodeSet(deliveries, password, options);
            }
            return true;
        }

        protected virtual void OnJobProgress(JobProgressEventArgs e)
        {
            if (JobProgress != null)
                JobProgress(this, e);
        }

        public IEnumerator<JobStep> GetEnumerator()
        {
            return _steps.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
