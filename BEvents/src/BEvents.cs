using System;
using System.ComponentModel;
using System.Xml;
using BDataManager;
using FilterComponents;
using ZalriLor;
using ZalriLor.Interfaces;

namespace BEvents
{
    // Summary:
    //		Base object class for events. 
    public class Event : IXMLSupport
    {
        #region Declarations
        /// <summary>
        /// The event name and parent name together form the collection key. Changing either after
        /// the event is added leaves it filed under the old key.
        /// </summary>
        private string _eventName;
        private string _parentName;
        private string _methodName;
        private string _defaultMethodName;
        private string _format;
        private bool _enabled;
        #endregion

        #region Functions
        /// <summary>
        /// Enabled is not a parameter and stays false, so an event built this way is inactive until
        /// Enabled is set.
        /// </summary>
        public Event(string evenName, string parentName, string method, string defaultMethod, string format)
        {
            EventName = evenName;
            ParentName = parentName;
            MethodName = method;
            DefaultMethodName = defaultMethod;
            Format = format;
        }

        // Summary:
        //		Initializes a new instance of the Event class
        //		from an existing XmlNode object with specified options.
        public Event(XmlNode node, object parent, string password, int options)
        {
            // All state comes from the node. The parent argument is not used, and parse errors are
            // reported inside XMLNodeSet rather than thrown.
            XMLNodeSet(node, password, options);
        }

        //Summary:
        //      The evnt's name 
        public string EventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }

        //Summary:
        //      The parent's (Rpt/Job/JobStep/Param) name 
        public string ParentName
        {
            get { return _parentName; }
            set { _parentName = value; }
        }

        //Summary:
        //      The user assigned method's name 
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        //Summary:
        //      The sys assigned defaul method's name 
        public string DefaultMethodName
        {
            get { return _defaultMethodName; }
            set { _defaultMethodName = value; }
        }

        //Summary:
        //      The output fomat for the args passed to the method 
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        //Summary:
        //      Whether the em is enabled or not. 
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        //Summary:
        //      The user assigned method's name, or the default one if none is assigned. 
        public string GetActiveMethodName()
        {
            // Empty counts as unassigned, so the default method is used whenever no user method is
            // set.
            string name = MethodName;
            if (StrUtils.IsEmptyString(name)) name = DefaultMethodName;
            return name;
        }

        public static string GetKey(string parentName, string eventName)
        {
            // The « separator keeps parent and event apart. For example, parent "Report" and event
            // "Selected" give "Report«Selected". A name containing « could collide with another
            // pair.
            return string.Format("{0}{1}{2}", parentName, '«', eventName);
        }

        public string GetKey()
        {
            return GetKey(ParentName, EventName);
        }
        #endregion

        public virtual bool XMLNodeSet(XmlNode nNode, string password, int options)
        {
            bool bRes = false;
            try
            {
                // Missing string fields load as empty. A stored event with no method name
                // therefore falls back to its default.
                EventName = nNode.XMLReadString(XMLConsts.BEventNameType, StrUtils.EmptyString);
                ParentName = nNode.XMLReadString(XMLConsts.BEventParentType, StrUtils.EmptyString);
                MethodName = nNode.XMLReadString(XMLConsts.BEventMethodNameType, StrUtils.EmptyString);
                DefaultMethodName = nNode.XMLReadString(XMLConsts.BEventDefaultMethodNameType, StrUtils.EmptyString);
                Format = nNode.XMLReadString(XMLConsts.BEventFormatType, StrUtils.EmptyString);
                // An absent Enabled field loads as true, unlike the constructor, which leaves it
                // false.
                Enabled = nNode.XMLReadBoolean(XMLConsts.BEventEnabledType, true);
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.Data, ErrorIDs.XML_ParseError, false, false);
            }
            return bRes;
        }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement xmlElement = null;
            try
            {
                // The fields are written in the same set that XMLNodeSet reads, so the two must
                // stay in step when fields are added.
                xmlElement = UConvert.ToXmlElement(xmlDoc, name);
                bool xRes = XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventNameType, EventName);
                xRes |= XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventParentType, ParentName);
                xRes |= XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventMethodNameType, MethodName);
                xRes |= XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventDefaultMethodNameType, DefaultMethodName);
                xRes |= XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventFormatType, Format);
                // Enabled is always written, so round-tripped events keep their state rather than
                // taking the true default.
                xRes |= XMLUtils.XMLWrite(xmlDoc, ref xmlElement, XMLConsts.BEventEnabledType, Enabled);
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.XML, ErrorIDs.XML_ParseError, false, false);
            }
            return xmlElement;
        }
    }   // Event class

    #region Delegates
    // Summary:
    //     Represents the method that will handle the OnAfterRun event of a report object and the OnSelected up-front event of all BusinessObjects.
    //
    // Parameters:
    //   sender:
    //     Original caller.
    //
    //   e (BEvents.BActionEventArgs):
    //     OnXXXX Event arguments, BActionEventArgs.
    public delegate void BActionEventHandler(object sender, BActionEventArgs e);

    // Summary:
    //     Represents the method that will handle the OnBeforeRun event of a report object, the OnCancelImportMatched event of a formview, 
    //     the OnCancelExportMatched event of a DataGrid and the OnParameterValueChanging of a FilterComponent.Parameter object.
    //
    // Parameters:
    //   sender:
    //     Original caller.
    //
    //   e (BEvents.BCancellingActionEventArgs):
    //     OnXXXX Event arguments, BCancellingActionEventArgs.
    public delegate void BCancellingActionEventHandler(object sender, BCancellingActionEventArgs e);

    // Summary:
    //     Represents the method that will handle the OnError event of a report/JobStep object.
    //
    // Parameters:
    //   sender:
    //     Original caller.
    //
    //   e (BEvents.OutputFileReadyEventArgs):
    //     OnXXXX Event arguments, OutputFileReadyEventArgs.
    public delegate void BErrorEventHandler(object sender, OutputFileReadyEventArgs e);

    // Summary:
    //     Represents the method that will handle the OnOutputFileReady event of a report/JobStep object.
    //
    // Parameters:
    //   sender:
    //     Original caller.
    //
    //   e (BEvents.OutputFileReadyEventArgs):
    //     OnXXXX Event arguments, OutputFileReadyEventArgs.
    public delegate void BOutputFileReadyEventHandler(object sender, OutputFileReadyEventArgs e);

    // Summary:
    //     Represents the method that will handle the OnParameterValueChanged event of all Parameter objects.
    //
    // Parameters:
    //   sender:
    //     Original caller.
    //
    //   e (BEvents.ParameterValuesEventArgs):
    //     OnXXXX Event arguments, ParameterValuesEventArgs.
    public delegate void BParameterValueChangedEventHandler(object sender, ParameterValuesEventArgs e);
    #endregion

    #region Enumerations
    // Summary:
    //     Enumerates Event value formats. 
    public enum EventFormats
    {
        // Summary:
        //     A generic action format. Used by almost all in-built action events except 
        //     for the "OnParameterValueChanging", "OutputFileReady", "Error" events.
        [Description("object{0}, {2}BActionEventArgs{1}")]
        Action = 0,

        // Summary:
        //     A cancelling action format. Used by "OnBeforeRun".
        [Description("object{0}, {2}BCancellingActionEventArgs{1}")]
        CancellingAction = 1,

        // Summary:
        //     An parameter value changing format. Used by "OnParameterValueChanging" only
        [Description("object{0}, {2}ParameterValuesEventArgs{1}")]
        ParameterValueChanging = 2,

        // Summary:
        //     An output file ready format. Used by "OutputFileReady" only
        [Description("object{0}, {2}OutputFileReadyEventArgs{1}")]
        OutputFileReady = 3,

        // Summary:
        //     An error exception format generated format. Used by "Error" only
        [Description("object{0}, {2}BErrorEventArgs{1}")]
        Error = 4,
    }

    // Summary:
    //     Enumerates in-built object event options. 
    public enum ObjectEvents
    {
        // Summary:
        //     "Selected" event (used by all objects)
        [Description("Selected")]
        OnSelected = 0,

        // Summary:
        //     "BeforeRun" event (used by reports, jobs only)
        [Description("Before Run")]
        OnBeforeRun = 1,

        // Summary:
        //     "AfterRun" event (used by reports, jobs and jobsteps only)
        [Description("After Run")]
        OnAfterRun = 2,

        // Summary:
        //     "OutputFileReady" event (used by reports, jobs and jobsteps only)
        [Description("Output File Ready")]
        OnOutputFileReady = 3,

        // Summary:
        //     "Error" event (used by reports, jobs and jobsteps only)
        [Description("Error")]
        OnError = 4,
    }

    // Summary:
    //     Enumerates object types. 
    public enum ObjectTypes
    {
        // Summary:
        //    For the "Report" object
        [Description("Report")]
        Report = 0,

        // Summary:
        //    For the "Job" object
        [Description("Job")]
        Job = 1,

        // Summary:
        //    For the "JobStep" object
        [Description("Job Step")]
        JobStep = 2,

        // Summary:
        //    For the "Parameter" object
        [Description("Parameter")]
        Parameter = 3,
    }

    // Summary:
    //     Enumerates in-built parameter event options. 
    public enum ParameterEvents
    {
        // Summary:
        //     "DefaultValueReady" event (no argument is needed)
        [Description("Parameter Default Value Ready")]
        OnParameterDefaultValueReady = 0,

        // Summary:
        //     "ValueChanged" event (no argument is needed)
        [Description("Parameter Value Changed")]
        OnParameterValueChanged = 1,

        // Summary:
        //     "ValueChanging" event (need an argument, ParameterValuesEventArgs)
        [Description("Parameter Value Changing")]
        OnParameterValueChanging = 2,

        // Summary:
        //     "Enter" event (no argument is needed)
        [Description("Parameter Enter")]
        OnParameterEnter = 3,

        // Summary:
        //     "Leave" event (no argument is needed)
        [Description("Parameter Leave")]
        OnParameterLeave = 4,
    }
    #endregion
}
