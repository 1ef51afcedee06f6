/*
 * Keeps event definitions in a collection keyed by parent name and event name, and maps each one
 * to a handler method name. The report, job and job step subclasses fill the collection in their
 * constructors through Add(Enum, ObjectTypes, format). SyncFrom and GetStripedCollection copy or
 * filter handler names between collections, and IsEventActive decides whether an event should
 * fire. XMLNodeGet and XMLNodeSet write and read one child element per event. Failures are passed
 * to ErrorUtils.PopulateError or written to debug output and are not rethrown, so callers get the
 * default result instead.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using BDataManager;
using FilterComponents;
using ZalriLor;
using ZalriLor.Interfaces;

namespace BEvents
{
    // Summary:
    //		Base object class for a collection of events. 
    public partial class Events : KeyedCollection<string, Event>, IXMLSupport
    {
        #region Functions
        /// <summary>
        /// Loops over this collection's events, not over the events argument. Each event takes the
        /// MethodName of the same-keyed event in events, and keys that exist only in events are
        /// ignored. With resetIfMissing, unmatched events get an empty MethodName; otherwise they
        /// keep their own. Enabled and the other fields are left alone.
        /// </summary>
        public bool SyncFrom(Events events, bool resetIfMissing)
        {
            bool bRes = false;
            try
            {
                foreach (Event e in this)
                {
                    string k = e.GetKey();
                    if (events.Contains(k)) e.MethodName = events[k].MethodName;
                    else if (resetIfMissing) e.MethodName = StrUtils.EmptyString;
                }
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.App, ErrorIDs.UnableToSyncEvents, false, false);
            }
            return bRes;
        }

        /// <summary>
        /// Adds the same Event instances, not copies, for events whose MethodName is non-empty. An
        /// edit to an item through either collection therefore shows in both.
        /// </summary>
        public Events GetStripedCollection()
        {
            Events newEvents = new Events();
            try
            {
                foreach (Event e in this)
                {
                    if (StrUtils.IsEmptyString(e.MethodName)) continue;
                    newEvents.Add(e);
                }
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.App, ErrorIDs.UnableToStripEventsCollection, false, false);
            }
            return newEvents;
        }

        /// <summary>
        /// KeyedCollection calls this when an item is inserted. Two events with the same parent and
        /// event name get the same key, and the base Add then throws on the duplicate.
        /// </summary>
        protected override string GetKeyForItem(Event item)
        {
            return item.GetKey();
        }

        // Summary:
        //		Queries if the matching event is active. 
        //
        // Returns:
        //		true - Event is activated;
        //		false - Event is unactivated.
        public bool IsEventActive(string parentName, string eventName)
        {
            bool bRes = false;
            try
            {
                string k = Event.GetKey(parentName, eventName);
                bRes = IsEventActive(k);
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.App, ErrorIDs.UnableToCheckEventActivity, false, false);
            }
            return bRes;
        }

        /// <summary>
        /// True only if the key exists, MethodName is non-empty and Enabled is set.
        /// DefaultMethodName is not considered. Events built by Add(Enum, ...) never have Enabled
        /// set by the five-argument constructor, so they stay inactive until it is set.
        /// </summary>
        public bool IsEventActive(string eventKey)
        {
            bool bRes = false;
            try
            {
                if (Contains(eventKey))
                {
                    Event evt = this[eventKey];
                    bRes = !StrUtils.IsEmptyString(evt.MethodName) && evt.Enabled;
                }
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.App, ErrorIDs.UnableToCheckEventActivity, false, false);
            }
            return bRes;
        }

        // Summary:
        //		Creates a new event object and adds it into the current collection. 
        //
        // Returns:
        //		A new event object.
        public Event Add(Enum value, ObjectTypes type, string format)
        {
            Event evt = null;
            try
            {
                // The enum's string value becomes the event name and the type's becomes the parent
                // name, so events of different object types do not clash in the key.
                string en = EnumUtils.GetStringValueOf(value, StrUtils.EmptyString);
                string tn = EnumUtils.GetStringValueOf(type, StrUtils.EmptyString);
                // MethodName starts empty, and the enum member's name becomes the default method
                // name.
                evt = new Event(en, tn, StrUtils.EmptyString, EnumUtils.GetNameOf(value), format);
                // If the key already exists this throws, and the catch reports it. evt is still
                // returned even though it was not added.
                Add(evt);
            }
            catch (Exception e)
            {
                ErrorUtils.PopulateError(e, ErrorTypes.Data, ErrorIDs.UnableToCreateEvent, false, false);
            }
            return evt;
        }
        #endregion

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement xmlElement = null;
            try
            {
                // On failure the catch returns whatever has been built so far: null if creating
                // the element failed, or an element holding only the events written before the
                // error.
                xmlElement = UConvert.ToXmlElement(xmlDoc, name);
                foreach (Event evt in this)
                {
                    // Each event is written as a child with the fixed node name, in collection
                    // order.
                    XmlNode child = evt.XMLNodeGet(xmlDoc, BConsts.BEventNodeName, password, options);
                    xmlElement.AppendChild(child);
                }
            }
            catch (Exception ignore)
            {
                System.Diagnostics.Debug.WriteLine("Unable to get XML node for Events");
            }
            return xmlElement;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool bRes = false;
            try
            {
                // Existing items are kept. A child whose key is already present makes Add throw,
                // which leads to the Clear below.
                foreach (XmlNode n in node)
                {
                    try
                    {
                        Event evt = new Event(n, this, password, options);
                        Add(evt);
                    }
                    catch (Exception e)
                    {
                        ErrorUtils.PopulateError(e, ErrorTypes.XML, ErrorIDs.UnableToExtractEventsFromXML, false, false);
                        // Removes every event, including any that were there before the call, so a
                        // half-read list is not left behind. bRes is still set to true after the
                        // break.
                        Clear();
                        break;
                    }
                }
                bRes = true;
            }
            catch (Exception ignore)
            {
                System.Diagnostics.Debug.WriteLine("Unable to extract Events from XML");
            }
            return bRes;
        }
    }   // End of Events class

    // Summary:
    //		Represents a report's event class. 
    public class ReportEvents : Events
    {
        #region Functions
        // Summary:
        //		Initializes a new instance of the ReportEvents class. 
        public ReportEvents() : base()
        {
            // Events for reports
            string format = EnumUtils.GetStringValueOf(EventFormats.Action, StrUtils.EmptyString);
            // OnBeforeRun, OnOutputFileReady, OnError and OnParameterValueChanging use their own
            // argument formats, and the rest use the generic action format. Parameter events take
            // ObjectTypes.Parameter as their parent, so their keys differ from those of the report
            // events.
            Add(ObjectEvents.OnSelected, ObjectTypes.Report, format);
            Add(ObjectEvents.OnBeforeRun, ObjectTypes.Report, EnumUtils.GetStringValueOf(EventFormats.CancellingAction, StrUtils.EmptyString));
            Add(ObjectEvents.OnAfterRun, ObjectTypes.Report, format);
            Add(ObjectEvents.OnOutputFileReady, ObjectTypes.Report, EnumUtils.GetStringValueOf(EventFormats.OutputFileReady, StrUtils.EmptyString));
            Add(ObjectEvents.OnError, ObjectTypes.Report, EnumUtils.GetStringValueOf(EventFormats.Error, StrUtils.EmptyString));
            Add(ParameterEvents.OnParameterDefaultValueReady, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterValueChanged, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterValueChanging, ObjectTypes.Parameter, EnumUtils.GetStringValueOf(EventFormats.ParameterValueChanging, StrUtils.EmptyString));
            Add(ParameterEvents.OnParameterEnter, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterLeave, ObjectTypes.Parameter, format);
        }
        #endregion
    }   // End of ReportEvents class

    // Summary:
    //		Represents a job's event class. 
    public class JobEvents : Events
    {
        #region Functions
        // Summary:
        //		Initializes a new instance of the JobEvents class. 
        public JobEvents()
            : base()
        {
            // Events for jobs
            string format = EnumUtils.GetStringValueOf(EventFormats.Action, StrUtils.EmptyString);
            // Same ten events and formats as reports, but the object events are keyed under
            // ObjectTypes.Job.
            Add(ObjectEvents.OnSelected, ObjectTypes.Job, format);
            Add(ObjectEvents.OnBeforeRun, ObjectTypes.Job, EnumUtils.GetStringValueOf(EventFormats.CancellingAction, StrUtils.EmptyString));
            Add(ObjectEvents.OnAfterRun, ObjectTypes.Job, format);
            Add(ObjectEvents.OnOutputFileReady, ObjectTypes.Job, EnumUtils.GetStringValueOf(EventFormats.OutputFileReady, StrUtils.EmptyString));
            Add(ObjectEvents.OnError, ObjectTypes.Job, EnumUtils.GetStringValueOf(EventFormats.Error, StrUtils.EmptyString));
            Add(ParameterEvents.OnParameterDefaultValueReady, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterValueChanged, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterValueChanging, ObjectTypes.Parameter, EnumUtils.GetStringValueOf(EventFormats.ParameterValueChanging, StrUtils.EmptyString));
            Add(ParameterEvents.OnParameterEnter, ObjectTypes.Parameter, format);
            Add(ParameterEvents.OnParameterLeave, ObjectTypes.Parameter, format);
        }
        #endregion
    }   // End of JobEvents class

    // Summary:
    //		Represents a jobStep's event class. 
    public class JobStepEvents : Events
    {
        #region Functions
        // Summary:
        //		Initializes a new instance of the JobStepEvents class. 
        public JobStepEvents()
            : base()
        {
            // Events for job steps
            string format = EnumUtils.GetStringValueOf(EventFormats.Action, StrUtils.EmptyString);
            // Job steps have no OnSelected and no parameter events. OnBeforeRun and
            // OnOutputFileReady use the generic action format here, unlike reports and jobs, and
            // only OnError has its own format.
            Add(ObjectEvents.OnBeforeRun, ObjectTypes.JobStep, format);
            Add(ObjectEvents.OnAfterRun, ObjectTypes.JobStep, format);
            Add(ObjectEvents.OnOutputFileReady, ObjectTypes.JobStep, format);
            Add(ObjectEvents.OnError, ObjectTypes.JobStep, EnumUtils.GetStringValueOf(EventFormats.Error, StrUtils.EmptyString));
        }
        #endregion
    }   // End of JobStepEvents class
}
