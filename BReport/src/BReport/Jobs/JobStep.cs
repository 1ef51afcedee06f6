using System;
using System.Xml;
using ZalriLor.Interfaces;

namespace BReport.Jobs
{
    /// <summary>
    /// One step of a job: a report, a command or a file step, with the conditions checked before
    /// and after it.
    /// </summary>
    public partial class JobStep : IXMLSupport
    {
        private string _key = "";
        private string _name = "";
        private string _description = "";
        private string _secondaryText = "";
        private StepTypes _type = StepTypes.Unknown;
        private bool _enabled = true;
        private Job _job;
        private JobStepConditions _conditions;
        private Interfaces.IRtReport _report;

        public JobStep()
        {
            _conditions = new JobStepConditions(this);
        }

        public JobStep(string key, string name, StepTypes type)
            : this()
        {
            _key = key ?? "";
            _name = name ?? "";
            _type = type;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value ?? ""; }
        }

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

        /// <summary>
        /// The name of what the step runs (the report or command name).
        /// </summary>
        public string SecondaryText
        {
            get { return _secondaryText; }
            set { _secondaryText = value ?? ""; }
        }

        public StepTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public Job Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public JobStepConditions Conditions
        {
            get { return _conditions; }
        }

        public Interfaces.IRtReport Report
        {
            get { return _report; }
            set { _report = value; }
        }

        /// <summary>
        /// The step as the user sees it in descriptions: its name, or its key when unnamed.
        /// </summary>
        public string UserDescription
        {
            get { return string.IsNullOrEmpty(_name) ? _key : _name; }
        }

        /// <summary>
        /// The source code of what the step runs (its report), or null.
        /// </summary>
        public BSource.ISourceCodeOwner GetSourceCode()
        {
            return _report;
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute(XmlConstants.strXML_KEY, _key);
            element.SetAttribute(XmlConstants.strXML_NAME, _name);
            element.SetAttribute(XmlConstants.strXML_DESCRIPTION, _description);
            element.SetAttribute(XmlConstants.strXML_TYPE, ((int)_type).ToString());
            element.SetAttribute("SecondaryText", _secondaryText);
            element.SetAttribute("Enabled", _enabled.ToString());
            XmlElement conditions = _conditions.XMLNodeGet(xmlDoc, "Conditions", password, options);
            if (conditions != null)
                element.AppendChild(conditions);
            if (_elseConditions != null && _elseConditions.Count > 0)
                element.AppendChild(_elseConditions.XMLNodeGet(xmlDoc, "ElseConditions", password, options));
            element.SetAttribute("ProcessConditions", ((int)ProcessConditions).ToString());
            if (_report != null && _report.ReportID > 0)
                element.SetAttribute("ReportID", _report.ReportID.ToString());
            if (Connection != null)
                element.AppendChild(Connection.XMLNodeGet(xmlDoc, "Connection", password, options));
            if (Command != null)
                element.AppendChild(Command.XMLNodeGet(xmlDoc, "Command", password, options));
            if (Delivery != null)
                element.AppendChild(Delivery.XMLNodeGet(xmlDoc, "Delivery", password, options));
            return element;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            _key = element.GetAttribute(XmlConstants.strXML_KEY);
            _name = element.GetAttribute(XmlConstants.strXML_NAME);
            _description = element.GetAttribute(XmlConstants.strXML_DESCRIPTION);
            _secondaryText = element.GetAttribute("SecondaryText");
            int type;
            if (int.TryParse(element.GetAttribute(XmlConstants.strXML_TYPE), out type))
                _type = (StepTypes)type;
            bool enabled;
            _enabled = !bool.TryParse(element.GetAttribute("Enabled"), out enabled) || enabled;
            XmlNode conditions = element.node("Conditions");
            if (conditions != null)
                _conditions.XMLNodeSet(conditions, password, options);
            XmlNode elseConditions = element.node("ElseConditions");
            if (elseConditions != null)
                ElseConditions.XMLNodeSet(elseConditions, password, options);
            int processConditions;
            if (int.TryParse(element.GetAttribute("ProcessConditions"), out processConditions))
                ProcessConditions = (ProcessConditionList)processConditions;
            XmlNode connection = element.node("Connection");
            if (connection != null)
                Connection = new BDataManager.ConnectionData(connection, password);
            XmlNode command = element.node("Command");
            if (command != null)
                Command = new BDataManager.Command(command, password, options, "", null);
            // The step's report is read from the store, with the step's connection.
            int reportID;
            ReportBase report = null;
            int count = 0;
            if (int.TryParse(element.GetAttribute("ReportID"), out reportID) && reportID > 0
                && BReport.Report.Load(reportID, ref count, ref report, Modes.Run, false, null))
            {
                _report = report;
                if (Connection != null)
                    _report.Connection = Connection;
            }
            XmlNode delivery = element.node("Delivery");
            if (delivery != null)
            {
                Delivery = new ElleNex.DeliveryList();
                Delivery.XMLNodeSet(delivery, password, options);
            }
            return true;
        }
    }
}
