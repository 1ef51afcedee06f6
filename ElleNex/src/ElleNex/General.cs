/*
 * Provides static helpers that attach a value source and formula caption to editor controls and
 * that swap formula buttons, plus settings types for delivery lists, history retention,
 * compression and email that load themselves from XML. DeliveryList keeps its items in Number
 * order: it renumbers from 1 after a single item is removed, and it re-sorts after moves and
 * replacements. Its XML loader rebuilds a concrete item class for each child node, chosen by that
 * child's Type value. History, Compress and EmailSettings each read their fields from an XML node
 * with defaults and return a bool, swallowing load errors so a failed load returns false with the
 * fields read before the failure already changed. EmailSettings holds five ValueFromFunction
 * values and a password that is decrypted with the caller's password on load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZalriLor;
using ZalriLor.Interfaces;
using BFilter;
using FilterComponents;
using System.Resources;
using DevExpress.XtraEditors;
using BDataManager;
using System.Xml;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ServiceModel;
using ElleNex;
using ValueFromFunction = BDataManager.ValueFromFunction;


namespace ElleNex
{
    public partial class Functions
    {
        public Functions()
        {
        }

        /// <summary>
        /// Stores data and type in the owner's value source and refreshes the caption of the
        /// owner's formula button, if the owner has one. A null data clears the value source and
        /// the caption and returns at once. KeepValue copies the text into a BTextBox owner and
        /// clears the caption. Any other type writes a "Formula of" caption built from the value
        /// source's PropertyName and the displayed value.
        /// </summary>
        public static bool SetValueSource(IValueSourceOwner owner, object data, FilterComponents.Parameter.ValueSourceTypes type)
        {
            bool success = false;
            string val = "";
            IFormulaButton fRef = null;
            // Only owners that also implement IFormulaControl have a button whose caption can be
            // updated; for every other owner, fRef stays null and all caption steps are skipped.
            if(owner is IFormulaControl)
            {
                fRef =  ((IFormulaControl)owner).FormulaButtonControl;
            }

            if (data == null)
            {
                owner.ValueSource = null;
                type = FilterComponents.Parameter.ValueSourceTypes.KeepValue;
                if (fRef != null)
                    fRef.FormulaName = "";
                return success;
            }

            // A value source is created only when none exists, so an existing one keeps any other
            // state it holds and only Data and Type are overwritten below.
            if (owner.ValueSource == null)
                owner.ValueSource = new BValueSource();

            owner.ValueSource.Data = data;
            owner.ValueSource.Type = type;

            val = data.ToString();
            // A kept value is shown as plain text rather than as a formula, so the caption is
            // emptied instead of being filled in.
            if (type == FilterComponents.Parameter.ValueSourceTypes.KeepValue)
            {
                if (owner is BTextBox)
                    ((BTextBox)owner).Text = val;

                if(fRef != null)
                    fRef.FormulaName = "";
                return success;
            }
            if (data is String)
            {
                // A string with exactly two '»' separators splits into three parts and is
                // displayed as the second part followed by the third in brackets; for example
                // "a»b»c" becomes "b (c)". With any other part count the raw string is shown
                // unchanged.
                if (val.IndexOf('»') > -1)
                {
                    String[] f = val.Split('»');
                    if (f.Length == 3)
                        val = f[1] + " (" + f[2] + ")";
                }
            }
            if (fRef != null)
            {
                // An empty display value clears the caption rather than showing an empty pair of
                // brackets.
                if (!string.IsNullOrEmpty(val))
                {
                    fRef.FormulaName = string.Format("Formula of '{0}' is:\r\n[{1}]", owner.ValueSource.PropertyName, val);
                }
                else
                {
                    fRef.FormulaName = "";
                }
            }
            return success;
        }

        /// <summary>
        /// Returns the empty string when the object is null, is not an IFormulaButton, or FormulaName
        /// throws, because every failure is swallowed.
        /// </summary>
        public static string FormulaStringGet(object formulaObject)
        {
            String formulaString = "";
            try
            {
                if (formulaObject != null)
                {
                    formulaString = ((IFormulaButton)formulaObject).FormulaName;
                }
            }
            catch (Exception ex)
            {
            }
            return formulaString;
        }

        /// <summary>
        /// Returns true only when the object is non-null and the cast to IFormulaButton and the
        /// FormulaName assignment both succeed. A null object, an object of another type, or a
        /// throwing setter all return false without raising.
        /// </summary>
        public static bool FormulaStringSet(object formulaObject, string formulaString)
        {
            bool ret = false;
            try
            {
                if (formulaObject != null)
                {
                    ((IFormulaButton)formulaObject).FormulaName = formulaString;
                    ret = true;
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        /// <summary>
        /// Replaces the button held in ft with a new one of the requested kind. The old one is torn
        /// down first through KillFormulaToolbar, which leaves ft null. The new button gets its
        /// editor parent and both handlers before it is stored in ft, so if any of those steps
        /// throws, ft stays null and the exception reaches the caller.
        /// </summary>
        public static void ApplyFormulaSettings(Control parent, FormulaButonType type, ref IFormulaButton ft, FormulaButtonEventHandler eh, FormulaButtonPrepareActionEventHandler paex, ToolbarTypes toolbarType)
        {
            try
            {
                // Running the teardown first means a type value with no matching case leaves the
                // caller with no button at all, not the old one.
                ElleNex.Functions.KillFormulaToolbar(ref  ft, eh);
                IFormulaButton newFt = null;
                switch (type)
                {
                    case FormulaButonType.Button:
                        newFt = new BFormulaButton();
                        break;
                    case FormulaButonType.Toolbar:
                        newFt = new BFormulaToolbar(toolbarType);
                        break;
                    case FormulaButonType.Properties:
                        newFt  = new BFormulaProperties(toolbarType);
                        break;
                }

                if (newFt != null)
                {
                    newFt.SetFormulaEditor(parent);
                    // The click handler is wrapped in a new delegate built the same way as in
                    // KillFormulaToolbar, so the removal there compares equal to this subscription
                    // and detaches it.
                    newFt.FormulaButtonClick += new FormulaButtonEventHandler(eh);
                    newFt.FormulaButtonPrepareAction += new FormulaButtonPrepareActionEventHandler(paex);
                    ft = newFt;       
                 }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Detaches the click handler, disposes the button through whichever of the three concrete
        /// classes it is, and sets the caller's reference to null. A null ft does nothing, and only
        /// the click handler is removed here.
        /// </summary>
        public static void KillFormulaToolbar(ref IFormulaButton ft, FormulaButtonEventHandler eh)
        {
            try
            {
                if (ft != null)
                {
                    ft.FormulaButtonClick -= new FormulaButtonEventHandler(eh);

                    if (ft is BFormulaToolbar)
                        ((BFormulaToolbar)ft).Dispose();
                    else if (ft is BFormulaButton)
                        ((BFormulaButton)ft).Dispose();
                    else if (ft is BFormulaProperties)
                        ((BFormulaProperties)ft).Dispose();
                    ft = null;

                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Read-only is expressed by disabling the control and setting its fore colour. Any
        /// exception, for example from a null control, is swallowed and leaves the control as it
        /// was.
        /// </summary>
        public static void SetControlReadOnly(bool readOnly, Control cntr, Color foreColor)
        {
            try
            {
                cntr.Enabled = !readOnly;
                cntr.ForeColor = foreColor;
            }
            catch (Exception ex)
            {
            }
        }       
    }

    #region DeliveryList
    /// <summary>
    /// Items are keyed by their Key and ordered by their Number, which the list keeps as a 1-based
    /// sequence.
    /// </summary>
    public class DeliveryList : KeyedCollection<string, DeliveryData>, IXMLSupport
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DeliveryList()
        {
        }

        /// <summary>
        /// Passes the key for a given item 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override string GetKeyForItem(DeliveryData item)
        {
            return item.Key;
        }

        /// <summary>
        /// Checks to see if an item exits in the list
        /// </summary>
        /// <param name="name"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool CheckIfNameExists(string name, string key)
        {
            // Returns true only when some item with the same name has a different key. Passing an
            // item's own key therefore lets that item keep its name without a conflict. For
            // example, with items (k1, "A") and (k2, "B"), the call ("A", k1) gives false and
            // ("A", k2) gives true.
            bool ret = false;
            try
            {
                foreach (DeliveryData dd in this)
                {
                    if (dd.Name == name)
                    {
                        if (dd.Key != key)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, (ErrorTypes)(ZalriLor.ErrorTypes.Local), "", false, false);
            }
            return ret;
        }

        /// <summary>
        /// Gets the index of a given  item by key 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetIndex(string key)
        {
            // Returns -1 for a missing key. Otherwise the item is looked up by key and then found
            // in the underlying list by a linear search.
            int ret = -1;
            if (Contains(key))
                ret = Items.IndexOf(this[key]);
            return ret;
        }

        /// <summary>
        /// Moves a given item up or down one position, padding the list as needed 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="up"></param>
        public void MoveItem(string key, bool up)
        {
            // The key must be present: GetIndex returns -1 for a missing key, and the indexer then
            // throws. A move up from index 0 or down from the last index only re-sorts.
            int thisIndex = GetIndex(key);
            // Moving swaps the Number values of the item and its neighbour, and Sort then reorders
            // the list. For example, item X numbered 3 moved up past item Y numbered 2 ends with X
            // = 2 and Y = 3, and X comes first after the sort.
            int thisNumber = this[thisIndex].Number;
            int otherNumber = 0;
            if (up)
            {
                if (thisIndex > 0)
                {
                    otherNumber = this[thisIndex - 1].Number;
                    this[thisIndex].Number = -1;
                    this[thisIndex - 1].Number = thisNumber;
                    this[thisIndex].Number = otherNumber;
                }
            }
            else
            {
                if (thisIndex < Items.Count - 1)
                {
                    otherNumber = this[thisIndex + 1].Number;
                    this[thisIndex].Number = -1;
                    this[thisIndex + 1].Number = thisNumber;
                    this[thisIndex].Number = otherNumber;
                }
            }
            Sort();
        }

        /// <summary>
        /// Removes an item and pads the list 
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // This override also runs for Remove(key) and RemoveAt. After the item is removed, the
            // list is sorted and renumbered 1, 2, 3 and so on, which closes any gap; for example,
            // removing the item numbered 2 from 1, 2, 3 leaves 1 and 2. Clear does not pass
            // through here.
            base.RemoveItem(index);
            Sort();
            int count = 1;
            foreach (DeliveryData dd in this)
            {
                dd.Number = count;
                count++;
            }
        }

        /// <summary>
        /// Appends an item to the end of the list 
        /// </summary>
        /// <param name="item"></param>
        public void Append(DeliveryData item)
        {
            // The new item is numbered one past the current count, so appending to a list of three
            // numbers it 4. Add throws an ArgumentException if another item already has the same
            // key.
            item.Number = Items.Count + 1;
            this.Add(item);
        }

        /// <summary>
        /// Replaces an item with another 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Replace(int index, DeliveryData item)
        {
            // The replacement takes over the old item's key and number. The base RemoveItem is
            // used so that the key leaves the lookup before Insert adds it back and so that the
            // renumbering in the override is skipped.
            item.Key = this[index].Key;
            item.Number = this[index].Number;
            base.RemoveItem(index);
            this.Insert(index, item);
            Sort();
        }

        /// <summary>
        /// Sorts the list 
        /// </summary>
        public void Sort()
        {
            try
            {
                // Sorts the list that backs the collection in place with DeliveryData's default
                // comparer. The key lookup maps keys to items, not positions, so it stays valid
                // after the reorder. Any failure, including a backing list that is not a List, is
                // swallowed and leaves the order as it was.
                List<DeliveryData> newList = Items as List<DeliveryData>;
                newList.Sort();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds the compatiable items to a list 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="types"></param>
        public void AddItems(ref DeliveryList list, DeliveryFileTypes types)
        {
            try
            {
                // A null target is replaced by a new list, and because the parameter is by ref,
                // the caller receives it.
                if(list == null)
                    list = new DeliveryList(); 

                foreach (DeliveryData dd in this)
                {
                    // An item is copied only when every bit of its FileType is also set in types.
                    // For example, an item with flags A set is copied for types A|B, but an item
                    // with A|C is not. An error such as a duplicate key in the target is handled
                    // and stops the copy partway.
                    if ((dd.FileType & types) == dd.FileType)
                        list.Add((DeliveryData)dd.Clone());
                }
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, (ErrorTypes)(ZalriLor.ErrorTypes.Local), "", false, false);
            }
        }
        #region IXMLSupport Members

        /// <summary>
        /// Bundles up the xml info into an xmlnode 
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            // The element stays null if creating it fails. If a later item fails, the element is
            // returned with only the children written up to that point, because the exception is
            // swallowed.
            XmlElement xmlEl = null; 
            try
            {
                xmlEl = xmlDoc.CreateElement(name);
                foreach (IDelivery item in this)
                {
                    // Each item is written as its own "Delivery" child, always with options 0,
                    // whatever options the caller passed.
                    XmlNode xmlNode = ZalriLor.XmlSerialization.SaveToXML(item, xmlDoc, "Delivery", password, 0);                   
                    xmlEl.AppendChild(xmlNode);
                }
            }
            catch (Exception ex)
            {
            }
            return xmlEl;
        }

        /// <summary>
        /// Unpacks the XMLNode contents 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                // Loaded items are added after any that the list already holds, because nothing
                // clears the list before the loop.
                foreach (XmlNode child in node.ChildNodes)
                {
                    try
                    {
                        // A child's Type chooses which concrete class is created and filled. A
                        // missing Type is read as 0, and any value without a case falls to the
                        // plain DeliveryData default.
                        DeliveryFileTypes type = (DeliveryFileTypes)(int)ZalriLor.XmlSerialization.LoadValueFromXML(child, "Type", 0);
                        switch (type)
                        {
                            case DeliveryFileTypes.LocalNetworkFile:
                                {
                                    LocalFileData lfd = new LocalFileData();
                                    ZalriLor.XmlSerialization.LoadFromXML(lfd, child, password, options);
                                    this.Add(lfd);
                                    break;
                                }
                            case DeliveryFileTypes.HyperLink:
                                {
                                    HyperlinkFileData hyp = new HyperlinkFileData();
                                    ZalriLor.XmlSerialization.LoadFromXML(hyp, child, password, options);
                                    this.Add(hyp);
                                    break;
                                }
                            case DeliveryFileTypes.EmailAttachment:
                                {
                                    AttachmentFileData eAfd = new AttachmentFileData();
                                    ZalriLor.XmlSerialization.LoadFromXML(eAfd, child, password, options);
                                    this.Add(eAfd);
                                    break;
                                }
                            case DeliveryFileTypes.Email:
                                {
                                    EmailData emd = new EmailData();
                                    ZalriLor.XmlSerialization.LoadFromXML(emd, child, password, options);
                                    this.Add(emd);
                                    break;
                                }
                            case DeliveryFileTypes.DMFile:
                                {
                                    DMFileData dm = new DMFileData();
                                    ZalriLor.XmlSerialization.LoadFromXML(dm, child, password, options);
                                    this.Add(dm);
                                    break;
                                }
                            case DeliveryFileTypes.JobOutputFile:
                                {
                                    JobOutputData jod = new JobOutputData();
                                    ZalriLor.XmlSerialization.LoadFromXML(jod, child, password, options);
                                    this.Add(jod);
                                    break;
                                }
                            case DeliveryFileTypes.SharePointFile:
                                {
                                    DalviRex.SharePointFileData spo = new DalviRex.SharePointFileData();
                                    ZalriLor.XmlSerialization.LoadFromXML(spo, child, password, options);
                                    this.Add(spo);
                                    break;
                                }
                            default:
                                {
                                    DeliveryData dd = new DeliveryData();
                                    ZalriLor.XmlSerialization.LoadFromXML(dd, child, password, options);
                                    this.Add(dd);
                                    break;
                                }
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        // One bad child empties the list and stops the load, so the method
                        // returns false.
                        this.Clear();
                        throw;
                    }                    
                }
                ret = true;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        #endregion
    }
    
    #endregion

    #region History
    /// <summary>
    /// Manages  history options 
    /// </summary>
    public partial class History : IAttachedFunctionOwner, IIdentifiedMember, IXMLSupport
    {
        /// <summary>
        /// How long to hold onto items 
        /// </summary>
        public enum PeriodToKeepTypes 
        {
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            NoPeriod        = 0,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Year            = 1,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Quarter         = 2,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Month           = 3,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Weeks2          = 4,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Week            = 5,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Day             = 6,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Hour            = 7,
            /// <summary>
            /// How long to hold onto items 
            /// </summary>
            Minute          = 8
        }
        /// <summary>
        /// How many runs to hold onto
        /// </summary>
        public enum HistoryTypes
        {
            /// <summary>
            /// How many runs to hold onto
            /// </summary>
            DoNotUse        = 0,
            /// <summary>
            /// How many runs to hold onto
            /// </summary>
            KeepRuns        = 1,
            /// <summary>
            /// How many runs to hold onto
            /// </summary>
            KeepDays        = 2,
            /// <summary>
            /// How many runs to hold onto
            /// </summary>
            KeepForever     = 3
        }
        // Xml Names 
        private const string H_XMLPERIODTOKEEP   = "kp";
        /// <summary>
        /// Element name under which the runs count is stored; the days and period values have their
        /// own names, and "Type" is shared with other settings classes.
        /// </summary>
        private const string H_XMLRUNSTOKEEP     = "kr";
        private const string H_XMLDAYSTOKEEP     = "kd"; 

        /// <summary>
        /// Base Key 
        /// </summary>
        protected Guid _imid;
        /// <summary>
        /// A new History defaults to DoNotUse with zero runs, zero days and NoPeriod.
        /// </summary>
        private PeriodToKeepTypes _enPeriodToKeep = PeriodToKeepTypes.NoPeriod;
        private int _intDaysToKeep = 0;
        private int _intRunsToKeep = 0;
        private HistoryTypes _enType = HistoryTypes.DoNotUse;

        /// <summary>
        /// Constructor
        /// </summary>
        public History()
        {
        }

        /// <summary>
        /// Sets the history object's info 
        /// </summary>
        /// <param name="controlHistoryData"></param>
        /// <returns></returns>
        public bool DataSet(BHistoryData controlHistoryData)
        {
            // Pushes the four retention fields into the given control; the control's result is
            // returned and its exceptions reach the caller.
            bool ret = false;
            try
            {
                ret = controlHistoryData.DataSet(_intRunsToKeep, _enPeriodToKeep, _intDaysToKeep, _enType);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Gets the history options
        /// </summary>
        /// <param name="controlHistoryData"></param>
        /// <returns></returns>
        public bool DataGet(BHistoryData controlHistoryData)
        {
            bool ret = false;
            try
            {
                // The ref parameters write straight into the fields, so a control that assigns
                // some of them and then throws still leaves those fields changed.
                ret = controlHistoryData.DataGet(ref _intRunsToKeep, ref _enPeriodToKeep, ref _intDaysToKeep, ref _enType);
            }
            catch (Exception ex)
            {
                throw;
            }
            return ret;
        }
        #region IXMLSupport Members

        /// <summary>
        /// Sets the object's Xml contents
        /// </summary>
        /// <param name="node"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                // The result of TryParse is ignored, so an id that cannot be parsed does not stop
                // the rest of the load.
                Guid.TryParse(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.IMID, null), out _imid);
                // Each value is unboxed to int with a default of 0, so a missing period reads as
                // NoPeriod and a missing type reads as DoNotUse. A failure on any line ends the
                // load with false and keeps the fields already assigned.
                DaysToKeep = (int)ZalriLor.XmlSerialization.LoadValueFromXML(node, H_XMLDAYSTOKEEP, 0);
                PeriodToKeep = (PeriodToKeepTypes)(int)ZalriLor.XmlSerialization.LoadValueFromXML(node, H_XMLPERIODTOKEEP, 0);
                RunsToKeep = (int)ZalriLor.XmlSerialization.LoadValueFromXML(node, H_XMLRUNSTOKEEP, 0);
                Type = (HistoryTypes)(int)ZalriLor.XmlSerialization.LoadValueFromXML(node, "Type", 0);
                ret = true;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        #endregion

        #region IAttachedFunctionOwner Members

        /// <summary>
        /// Gets any attached functions 
        /// </summary>
        /// <param name="attachedFunctions"></param>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }                
            

        #endregion

        #region IIdentifiedMember Members

        /// <summary>
        /// Key 
        /// </summary>
        public Guid IMID
        {
            // On every read, the field is passed by ref to GenerateIMID before it is returned, so
            // whatever that call stores becomes the returned id.
            get
            {
                CommonFunctions.GenerateIMID(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        #endregion

        /// <summary>
        /// How many runs to keep
        /// </summary>
        public int RunsToKeep
        {
            get { return _intRunsToKeep; }
            set { _intRunsToKeep= value; }
        }
        /// <summary>
        /// How many days to keep 
        /// </summary>
        public int DaysToKeep
        {
            get { return _intDaysToKeep; }
            set { _intDaysToKeep = value; }
        }
        /// <summary>
        /// How long to keep the entries 
        /// </summary>
        public PeriodToKeepTypes PeriodToKeep
        {
            get { return _enPeriodToKeep; }
            set { _enPeriodToKeep = value; }
        }
        /// <summary>
        /// Gets the string version of how long to keep items
        /// </summary>
        public string PeriodToKeepString
        {
            get
            {
                string val = "";
                // Year through Minute each map to a resource string; NoPeriod and any other value
                // give an empty string.
                switch (PeriodToKeep)
                {
                    case PeriodToKeepTypes.Year:
                        val = ZalriLor.Resources.GetString(133);
                        break;
                    case PeriodToKeepTypes.Quarter:
                        val = ZalriLor.Resources.GetString(134);
                        break;
                    case PeriodToKeepTypes.Month:
                        val = ZalriLor.Resources.GetString(135);
                        break;
                    case PeriodToKeepTypes.Weeks2:
                        val = ZalriLor.Resources.GetString(136);
                        break;
                    case PeriodToKeepTypes.Week:
                        val = ZalriLor.Resources.GetString(137);
                        break;
                    case PeriodToKeepTypes.Day:
                        val = ZalriLor.Resources.GetString(18);
                        break;
                    case PeriodToKeepTypes.Hour:
                        val = ZalriLor.Resources.GetString(138);
                        break;
                    case PeriodToKeepTypes.Minute:
                        val = ZalriLor.Resources.GetString(139);
                        break;
                }
                return val;
            }
        }
        /// <summary>
        /// Type of history 
        /// </summary>
        public HistoryTypes Type
        {
            get { return _enType; }
            set { _enType = value; }
        }

        /// <summary>
        /// Resets the history 
        /// </summary>
        public void Reset()
        {
            // Only the runs count, days count and type are reset; PeriodToKeep keeps its current
            // value.
            RunsToKeep = 0;
            DaysToKeep = 0;
            Type = HistoryTypes.DoNotUse;
        }

        /// <summary>
        /// Returns a string version of the history rules 
        /// </summary>
        /// <returns></returns>
        public string GetDescription()
        {
            string ret = "";
            try
            {
                // The text depends on Type alone, and an unlisted Type returns an empty string.
                switch (Type)
                {
                    case HistoryTypes.DoNotUse:
                        ret = ZalriLor.Resources.GetString(140);
                        break;
                    case HistoryTypes.KeepRuns:
                        string period = "";
                        // The period text is formatted into the runs description. NoPeriod, Hour
                        // and Minute all leave it empty, so they produce the same text.
                        switch (PeriodToKeep)
                        {
                            case PeriodToKeepTypes.NoPeriod:
                                period = "";
                                break;
                            case PeriodToKeepTypes.Year:
                                period = ZalriLor.Resources.GetString(141);
                                break;
                            case PeriodToKeepTypes.Quarter:
                                period = ZalriLor.Resources.GetString(142);
                                break;
                            case PeriodToKeepTypes.Month:
                                period = ZalriLor.Resources.GetString(143);
                                break;
                            case PeriodToKeepTypes.Weeks2:
                                period = ZalriLor.Resources.GetString(144);
                                break;
                            case PeriodToKeepTypes.Week:
                                period = ZalriLor.Resources.GetString(145);
                                break;
                            case PeriodToKeepTypes.Day:
                                period = ZalriLor.Resources.GetString(146);
                                break;
                        }
                        ret = string.Format(ZalriLor.Resources.GetString(147), RunsToKeep, period);
                        break;
                    case HistoryTypes.KeepDays:
                        // The days count is handed to the resource lookup together with the
                        // resource number, so the stored text can include that count.
                        ret = ZalriLor.Resources.GetString(148, DaysToKeep);
                        break;
                    case HistoryTypes.KeepForever:
                        ret = ZalriLor.Resources.GetString(149);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return ret;
        }
    }
#endregion

    #region Compress

    /// <summary>
    /// Holds comperssion information 
    /// </summary>
    public partial class Compress : ZalriLor.Interfaces.IXMLSupport
    {
        /// <summary>
        /// Compression types
        /// </summary>
        public enum Compression
        {
            /// <summary>
            /// Compression types
            /// </summary>
            DoNotUse = 0,
            /// <summary>
            /// Compression types
            /// </summary>
            ZIP = 1
        }
        /// <summary>
        /// Type 0 is DoNotUse, so a new Compress, or one loaded without a Type value, uses no
        /// compression.
        /// </summary>
        private Compression _enType;
        private string _strPassword;

        /// <summary>
        /// Constructor 
        /// </summary>
        public Compress()
        {
        }

        /// <summary>
        /// Gets the compression type
        /// </summary>
        public Compression Type
        {
            get 
            {
                return _enType; 
            }
            set 
            {
                _enType = value; 
            }
        }
        /// <summary>
        /// Password used to lock the file
        /// </summary>
        public string Password
        {
            get { return _strPassword; }
            set { _strPassword = value; }
        }

        /// <summary>
        /// Unpacks the settings from the xml node 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {                
                // The type is assigned before the password is read, so a failure while decrypting
                // returns false with the type already changed.
                _enType = (Compression)(int)ZalriLor.XmlSerialization.LoadValueFromXML(node, "Type", 0);
                // An empty or missing stored password stays empty and skips decryption. Any other
                // value is decrypted with the password passed in as the key.
                string temp = ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.Password, "");
                if (String.IsNullOrEmpty(temp))
                    _strPassword = "";
                else
                    _strPassword = ZalriLorEncryption.StringEncryption.DecryptString(temp, password);
                ret = true;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
    }
    #endregion

    #region Email Settings
    /// <summary>
    /// Holds email settings used by BHost and the delivery 
    /// </summary>
    public partial class EmailSettings : ZalriLor.Interfaces.IXMLSupport, ICloneable
    {
        private ValueFromFunction _vffServer;
        private ValueFromFunction _vffPort;
        private ValueFromFunction _vffEncryption;
        private ValueFromFunction _vffUserName;
        private ValueFromFunction _vffDomain;
        private string _strPassword;

        /// <summary>
        /// Constructor 
        /// </summary>
        public EmailSettings()
        {
            // Each setting starts as a new ValueFromFunction and the password as empty, so a
            // default instance has no null fields.
            _vffServer = new ValueFromFunction();
            _vffPort = new ValueFromFunction();
            _vffEncryption = new ValueFromFunction();
            _vffUserName = new ValueFromFunction();
            _vffDomain = new ValueFromFunction();
            Password = "";
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        public EmailSettings(string xml, string password, int options)
        { 
            // This constructor does not run the default one, so fields that XMLNodeSet fails to
            // set stay null. The settings element is expected to be the first child node of the
            // document. Only errors from parsing the XML text reach the caller, because XMLNodeSet
            // swallows its own errors and its result is ignored here.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                System.Xml.XmlNode node = xmlDoc.ChildNodes[0];
                XMLNodeSet(node, password, options);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #region IXMLSupport Members

        /// <summary>
        /// Unpacks the node contents
        /// </summary>
        /// <param name="node"></param>
        /// <param name="password"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                // Each setting is read by its resource name and converted with LoadValueFromDoc.
                // The "as" cast turns a result of any other type into null instead of an
                // exception.
                _vffServer = ZalriLor.XmlSerialization.LoadValueFromDoc(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(150), null), password, options) as ValueFromFunction;
                _vffPort = ZalriLor.XmlSerialization.LoadValueFromDoc(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(151), null), password, options) as ValueFromFunction;
                _vffEncryption = ZalriLor.XmlSerialization.LoadValueFromDoc(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(152), null), password, options) as ValueFromFunction;
                _vffUserName = ZalriLor.XmlSerialization.LoadValueFromDoc(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(153), null), password, options) as ValueFromFunction;
                _vffDomain = ZalriLor.XmlSerialization.LoadValueFromDoc(ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(154), null), password, options) as ValueFromFunction;
                string pass = ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.GetString(155), "");
                // The stored password is decrypted with the password passed in; a failure here
                // returns false with all five settings already replaced.
                Password = ZalriLorEncryption.StringEncryption.DecryptString(pass, password);
                ret = true;
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Gets or sets the vff for the server 
        /// </summary>
        public ValueFromFunction Server
        {
            get
            {
                return _vffServer;
            }
            set
            {
                _vffServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the vff for the Port number 
        /// </summary>
        public ValueFromFunction Port
        {
            get
            {
                return _vffPort;
            }
            set
            {
                _vffPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the vff for whether to encrypt or not to encrypt 
        /// </summary>
        public ValueFromFunction Encryption
        {
            get
            {
                return _vffEncryption;
            }
            set
            {
                _vffEncryption = value;
            }
        }

        /// <summary>
        /// Gets or sets the user name 
        /// </summary>
        public ValueFromFunction UserName
        {
            get
            {
                return _vffUserName;
            }
            set
            {
                _vffUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the logon domain 
        /// </summary>
        public ValueFromFunction Domain
        {
            get
            {
                return _vffDomain;
            }
            set
            {
                _vffDomain = value;
            }
        }

        /// <summary>
        /// Sets or gets the password 
        /// </summary>
        public string Password
        {
            get
            {
                return _strPassword;
            }
            set
            {
                _strPassword = value;
            }
        }

        /// <summary>
        /// Merges any used functions into the given values 
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool MergeFunctions(EmailSettings settings)
        {
            bool ret = false;
            try
            {
                // A null source changes nothing and still returns true. Only the source's settings
                // that are functions are taken over, each converted by ValueToValueFromFunction;
                // plain values here are kept.
                if (settings != null)
                {
                    if(ZalriLor.Functions.IsValueAFunction(settings.Server))
                        this.Server = ZalriLor.DataConvs.ValueToValueFromFunction(settings.Server);

                    if (ZalriLor.Functions.IsValueAFunction(settings.Port))
                        this.Port = ZalriLor.DataConvs.ValueToValueFromFunction(settings.Port);

                    if (ZalriLor.Functions.IsValueAFunction(settings.UserName))
                        this.UserName = ZalriLor.DataConvs.ValueToValueFromFunction(settings.UserName);

                    if (ZalriLor.Functions.IsValueAFunction(settings.Encryption))
                        this.Encryption = ZalriLor.DataConvs.ValueToValueFromFunction(settings.Encryption);

                    // The password is taken from the source only together with a function-valued
                    // Domain. With a plain Domain, the current password stays even if other
                    // settings were merged.
                    if (ZalriLor.Functions.IsValueAFunction(settings.Domain))
                    {
                        this.Domain = ZalriLor.DataConvs.ValueToValueFromFunction(settings.Domain);
                        this.Password = settings.Password;
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                ZalriLor.Errors.Handle(ex, (ErrorTypes)(ZalriLor.ErrorTypes.Local), "", false, false);
            }
            return ret;
        }

        #region ICloneable Members

        /// <summary>
        /// Clone of this object's contents
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Each setting is passed through ValueToValueFromFunction rather than assigned
            // directly, while the password string is assigned as it is.
            EmailSettings ret = new EmailSettings();
            ret.Server = ZalriLor.DataConvs.ValueToValueFromFunction(this.Server);
            ret.Port = ZalriLor.DataConvs.ValueToValueFromFunction(this.Port);
            ret.UserName = ZalriLor.DataConvs.ValueToValueFromFunction(this.UserName);
            ret.Encryption = ZalriLor.DataConvs.ValueToValueFromFunction(this.Encryption);
            ret.Domain = ZalriLor.DataConvs.ValueToValueFromFunction(this.Domain);
            ret.Password = this.Password;
            return ret;
        }
        
        /// <summary>
        /// Clone of this object's contents, but strongly typed
        /// </summary>
        /// <returns></returns>
        public EmailSettings CloneData()
        {
            // Clone always builds an EmailSettings, so this cast cannot fail.
            return (EmailSettings)this.Clone();
        }

        #endregion
    }
    #endregion
}
