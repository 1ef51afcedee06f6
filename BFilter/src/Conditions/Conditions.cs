/*
 * Holds Condition objects keyed by each condition's Key, along with the logical operator that
 * joins them, an enabled flag, an identifying Guid and lazily created variable collections. The
 * collection is written to XML as one element that carries the Guid, Enabled and LogicalOperator
 * attributes and has one child per condition. It is read back by building a Condition from each
 * child node. Helpers find unused group and item keys, parent lookups go through
 * BDataManager.InstanceData, and Clone copies the settings and clones each condition.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using static ZalriLor.Constants;
using ZalriLor;
using ZalriLor.Interfaces;
using BFilter.Interfaces;

namespace BFilter.Conditions
{
    public partial class Conditions : KeyedCollection<string, Condition>,
                                            IAttachedFunctionOwner, IIdentifiedMember, IParent, IXMLSupport, IVariableCollectionsOwner, ICloneable
    {
        #region Enums

        /// <summary>
        /// Saved to XML as its integer value, so OR is 0 and AND is 1; reordering the members would
        /// change how saved data is read.
        /// </summary>
        public enum LogicalOperators
        {
            OR,
            AND,
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Created on the first read of VariableCollections, with this collection as its owner.
        /// </summary>
        protected ConditionVariableCollections _variableCollections;
        protected Guid _imid;
        private bool _enabled = true;
        private LogicalOperators _logicalOperator = LogicalOperators.AND;

        #endregion

        #region Constructors

        public Conditions(object parent)
        {
            this._parentObject = parent;
        }

        #endregion

        #region Properties

        public ConditionVariableCollections VariableCollections
        {
            set
            {
                this._variableCollections = value;
            }
            get
            {
                if (this._variableCollections == null)
                    this._variableCollections = new ConditionVariableCollections(this);
                return this._variableCollections;
            }
        }

        public LogicalOperators LogicalOperator
        {
            set
            {
                this._logicalOperator = value;
            }
            get
            {
                return this._logicalOperator;
            }
        }

        public bool Enabled
        {
            set
            {
                this._enabled = value;
            }
            get
            {
                return this._enabled;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// KeyedCollection indexes items by this value, so adding a condition whose Key is already
        /// present throws ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(Condition item)
        {
            return item.Key;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only empties the collection; the conditions themselves are not disposed here.
            this.Clear();
        }

        /// <summary>
        /// Returns the prefix plus the smallest number from 1 upward that no item uses as GroupKey,
        /// restarting the scan after each clash. For example, with a null prefix and group keys F1
        /// and F2 present, the result is F3. An exception ends the search and returns the current
        /// candidate.
        /// </summary>
        public string GetFreeGroupKey(string prefix)
        {
            int i = 1;

            prefix = prefix ?? "";
            if (prefix == "")
                prefix = "F";

            string s = prefix + i;

            try
            {
                var flag = true;
                while (flag)
                {
                    flag = false;
                    for (var index = 0; index < this.Count; index++)
                    {
                        if ((this[index].GroupKey == s))
                        {
                            i++;
                            s = prefix + i;
                            flag = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return s;
        }

        public string GetFreeItemKey(string prefix)
        {
            int i = 1;

            prefix = prefix ?? "";
            if (prefix == "")
                prefix = "S";

            string s = prefix + i;
            
            try
            {
                // Contains looks up item keys, not group keys, so with S1 and S2 present the
                // default prefix yields S3.
                while (this.Contains(s))
                {
                    i++;
                    s = prefix + i;
                }
            }
            catch (Exception)
            {
            }

            return s;
        }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement xmlE = null;

            try
            {
                // Each condition becomes a child named by its Key and always receives 0 as
                // options. If anything throws, the element built so far is returned, or null if it
                // was never created.
                xmlE = xmlDoc.CreateElement(name);
                XMLHelper.IMIDAppendAttribute(xmlDoc, ref xmlE, this._imid);
                XMLHelper.AppendAttribute(xmlDoc, ref xmlE, Zendenor.Constants.XML.Attributes.AttributeName.Enabled, this._enabled);
                XMLHelper.AppendAttribute(xmlDoc, ref xmlE, Zendenor.Constants.XML.Attributes.AttributeName.LogicalOperator, (int)this._logicalOperator);

                foreach (Condition c in this)
                {
                    XmlElement xmlC = c.XMLNodeGet(xmlDoc, c.Key, password, 0);

                    if (xmlC != null)
                        xmlE.AppendChild(xmlC);
                }

            }
            catch (Exception)
            {

            }

            return xmlE;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;

            try
            {
                this._imid = XMLHelper.IMIDGetAttributeValue(node);
                // A missing Enabled attribute reads as false, unlike the true a new instance
                // starts with; a missing LogicalOperator falls back to AND.
                this._enabled = XMLHelper.GetAttributeValue(node, Zendenor.Constants.XML.Attributes.AttributeName.Enabled, false);
                this._logicalOperator = (LogicalOperators)XMLHelper.GetAttributeValue(node, Zendenor.Constants.XML.Attributes.AttributeName.LogicalOperator, (int)LogicalOperators.AND);

                // Children are added to whatever the collection already holds, so a key that is
                // already present throws and lands in the inner catch.
                foreach (XmlNode xmlN in node.ChildNodes)
                {
                    try
                    {
                        Condition c = new Condition(this, false, xmlN, password, options);
                        this.Add(c);

                    }
                    catch (Exception)
                    {
                        // A failed child clears every condition loaded so far, but the loop goes
                        // on adding later children and the method still returns true.
                        this.Clear();
                    }
                }

                ret = true;
            }
            catch (Exception)    
            {
            }

            return ret;
        }

        #endregion

        #region IIdentifiedMember Members

        public Guid IMID
        {
            get
            {
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        #endregion

        #region IAttachedFunctionOwner Members

        /// <summary>
        /// Reports no attached functions and leaves the collection unchanged.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        #endregion

        #region IParent members

        object _parentObject;

        public object ParentObject
        {
            get
            {
                return _parentObject;
            }
            // Discards the value, so the parent is fixed by the constructor.
            set
            {
            }
        }

        /// <summary>
        /// Walks parents through BDataManager.InstanceData, starting from this instance.
        /// </summary>
        public object GetTopParent()
        {
            return BDataManager.InstanceData.GetTopParent(this);
        }
        public object GetFirstTypeParent(string type)
        {
            return BDataManager.InstanceData.GetFirstTypeParent(this, type);
        }
        public object GetFirstTypeParent(Type type)
        {
            return BDataManager.InstanceData.GetFirstTypeParent(this, type);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            Conditions c = new Conditions(this.ParentObject);
            c.LogicalOperator = this.LogicalOperator;
            c.Enabled = this.Enabled;
            c.IMID = this.IMID;
            // Reading the property creates the source's variable collections if needed, and the
            // clone then shares that same instance instead of receiving a copy.
            c.VariableCollections = this.VariableCollections;
            // Each condition is added as its own Clone, keyed by the clone's Key.
            for (int i = 0; i < this.Items.Count; i++)
                c.Add((Condition)this.Items[i].Clone());
            return c;
        }

        #endregion

        #region IClonable members

        /// <summary>
        /// Wraps Clone for callers that need the result typed as Conditions.
        /// </summary>
        public Conditions CloneData()
        {
            return (Conditions)this.Clone();
        }

        #endregion
    }

}
