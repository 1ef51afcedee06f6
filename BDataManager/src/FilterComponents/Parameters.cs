using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZalriLor;
using System.Collections.ObjectModel;
using ZalriLor.Interfaces;
using System.Collections;

namespace FilterComponents
{
    /// <summary>
    /// Class provides a dynamic list that carries a list of variables
    /// </summary>
    [Serializable]
    public partial class Parameters : KeyedCollection<string, Parameter>, IAttachedFunctionOwner, IBListCollection, IParent, IXMLSupport, ICloneable, IDisposable
    {
        /// <summary>
        /// Kept as a plain object so any owner can be attached, and it is passed on unchanged to
        /// clones.
        /// </summary>
        protected object _objParent;

        // overridden to define the key element for the collection

        /// <param name="item">Item</param>
        protected override string GetKeyForItem(Parameter item)
        {
            // The parameter name is the key, so names must be unique in the list and Add throws on
            // a repeated name.
            return item.Name;
        }

        ///<summary>Implements IDisposables dispose pattern</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Called by Dispose, safe to access other objects etc
        ///<summary>Implements IDisposables dispose pattern</summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only empties the list; the parameters themselves are not disposed here.
            this.Clear();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent object of the ec</param>
        public Parameters(object parent)
        {
            _objParent = parent;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected Parameters()
        {
        }

        /// <summary>
        /// Creates and serializes parameters to an XML element
        /// </summary>
        /// <param name="name">String</param>
        /// <param name="xmlDoc">XMLDocument</param>
        /// <param name="password">String</param>
        /// <param name="options">Bitwise options</param>
        /// <returns>XMLElement</returns>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, String name, String password, int options)
        {
            // Create an XML XmlElement and add it to the parent node
            XmlElement xmlParams = null;
            // Any failure is reported but not rethrown, so the caller may get a partly filled
            // element, or null if the element was never created.
            try
            {
                // BSDisplayOnly is tested as a bit flag, so other option bits may be set at the
                // same time.
                bool displayOnly = (options & (int)XMLOptions.BSDisplayOnly) == (int)XMLOptions.BSDisplayOnly;
                xmlParams = xmlDoc.CreateElement(name);
                if (displayOnly)
                {
                    foreach (Parameter param in (System.Collections.Generic.ICollection<Parameter>)this)
                    {
                        // In display-only mode non-visual parameters are left out of the XML.
                        if (!param.NonVisual)
                        {
                            xmlParams.AppendChild(Serialization.SerializeParameterNode(param, xmlDoc, "Parameter", password, options));
                        }
                    }
                }
                else
                {
                    foreach (Parameter param in (System.Collections.Generic.ICollection<Parameter>)this)
                    {
                        // XMLNodeGet parameter and append the node to the parameters list element
                        xmlParams.AppendChild(Serialization.SerializeParameterNode(param, xmlDoc, "Parameter", password, options));
                    }
                }

            }
            catch (Exception ex)
            {
                Global.ShowException(ex, ErrorTypes.Error);
            }

            // Return the Element
            return xmlParams;
        }

        ///<summary>Deserializes from an XML node the list of parameters</summary>
        /// <param name="node">XMLNode</param>
        /// <param name="password">String</param>
        /// <returns>Bool whether the function suceeded or not</returns>
        public bool XMLNodeSet(XmlNode node, String password, int options)
        {
            bool flag = false;
            try
            {
                //to handler any inconsistancies with list indices we will maintain an item counter
                int indexCounter = 0;

                // Loop through the child elements of the node, expecting each element to be a parameter
                foreach (XmlNode child in node.ChildNodes)
                {
                    try
                    {
                        // Create a parameter object and set it from the Xml Node
                        Parameter parameter = Serialization.DeserializeParameterNode(child, this, password, options);
                        // InternalIndex follows the order of the XML children, counting from zero,
                        // whatever indices the saved data held.
                        parameter.InternalIndex = indexCounter;
                        indexCounter++;

                        // Add the parameter to the collection
                        if (!this.Contains(parameter.Name))
                        {
                            // When a name repeats, the first one read is kept and later ones are
                            // dropped, but each still takes up an index number.
                            this.Add(parameter);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Create Message
                        Global.ShowException(ex, ErrorTypes.Error);
                        // A single bad child empties the whole list so no half-loaded set is left
                        // behind; the method still returns true in this case.
                        this.Clear();
                        break;
                    }
                }

                // Return success
                flag = true;
            }
            catch (Exception)
            {

            }

            // False is returned only if something fails outside the per-child handling, for
            // example when node is null.
            return flag;
        }

        /// <summary>
        /// Creates a BList collection from the set of paramters
        /// </summary>
        /// <returns></returns>
        public Col.BListCollection GetBListCollection()
        {
            Col.BListCollection collection = Global.BuildBListCollection();
            try
            {
                // Create a list item for the collection for each parameter
                foreach (Parameter parameter in this)
                {
                    // Each item shows the parameter's ToString text and is keyed by its name.
                    collection.Add(parameter.ToString(), parameter.Name);
                }

            }
            catch (Exception)
            {

            }

            return collection;
        }

        /// <summary>
        /// Index Property
        /// </summary>
        /// <param name="name">String</param>
        /// <returns>Parameter</returns>
        public Parameter this[string name, string parent]
        {
            // Unlike the name-only indexer, this compares both name and parent and returns null
            // when nothing matches.
            get
            {
                Parameter parameter = null;
                foreach (Parameter param in (System.Collections.Generic.ICollection<Parameter>)this)
                {
                    if (param.Name == name)
                    {
                        if (param.Parent == parent)
                        {
                            parameter = param;
                            break;
                        }
                    }
                }
                return parameter;
            }
        }

        /// <summary>
        /// Check Parameter Values - checks the validity of the parameters
        /// </summary>
        /// <param name="message">string - out</param>
        /// <returns>bool status code</returns>
        public bool CheckParameterValues(ref string message)
        {
            // The flag is set when some parameter is missing a value; the result is inverted so
            // true means every parameter passed.
            bool flag = false;
            try
            {
                foreach (Parameter param in (System.Collections.Generic.ICollection<Parameter>)this)
                {
                    // Only parameters that are visible and not non-visual are checked.
                    if (param.Visible)
                    {
                        if (!param.NonVisual)
                        {
                            if (!param.HasValue)
                            {
                                // With no list source, a missing value fails the check unless the
                                // value comes from a recordset row.
                                if (param.ListSource.Count == 0)
                                {
                                    if (param.ValueSource != Parameter.ValueSourceTypes.RecordsetRow)
                                    {
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    // With a list source, the parameter fails if any entry in the
                                    // list is null.
                                    foreach (object item in param.ListSource)
                                    {
                                        if (item == null)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                flag = true;
            }
            // Any exception is swallowed and counts as a failed check.
            return !flag;
        }

        /// <summary>
        /// Import DM Parameters - adds the parameters from the datamanager to this parameters list
        /// </summary>
        /// <param name="parameters">Collection object of parameters from the datamanager</param>
        /// <returns>bool status code</returns>
        public bool ImportDataManagerParameters(Collection<object> parameters)
        {
            bool blnSuccess = false;

            try
            {
                foreach (object item in parameters)
                {
                    // The cast throws for items that are not Parameter, and Add throws on a
                    // duplicate name; either way the items added before stay in the list and false
                    // is returned.
                    Parameter param = (Parameter)item;

                    this.Add(param);

                }

                blnSuccess = true;
            }
            catch (System.Exception)
            {
            }

            return blnSuccess;
        }

        /// <summary>
        /// Clears the parameters source of a certain value source type
        /// </summary>
        /// <param name="type">Parameter.ValueSourceTypes enumerator</param>
        public void ClearValueSource(Parameter.ValueSourceTypes type)
        {
            try
            {
                foreach (Parameter param in (System.Collections.Generic.ICollection<Parameter>)this)
                {
                    if (param.ValueSource == type)
                    {
                        // Matching parameters are reset to have no value and no value source.
                        param.SetValueSource(null, Parameter.ValueSourceTypes.NoValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ShowException(ex, ErrorTypes.Error);
            }

        }

        /// <summary>
        /// Sorts the parameter on name
        /// </summary>
        public void Sort()
        {
            try
            {
                // Items is sorted in place, which relies on Parameter being comparable; the key
                // dictionary is not rebuilt, but lookups by name stay valid.
                List<Parameter> collection = this.Items as List<Parameter>;
                collection.Sort();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Clones a new object of the client paramters
        /// </summary>
        public Parameters CloneData()
        {
            // The clone shares the same parent object, while each parameter is cloned on its own.
            Parameters param = new Parameters(_objParent);
            try
            {
                foreach (Parameter par in (System.Collections.Generic.ICollection<Parameter>)this)
                {
                    // A Clone that does not give back a Parameter adds null, and any exception
                    // leaves a partly filled copy.
                    param.Add(par.Clone() as Parameter);
                }
            }
            catch (Exception)
            {

            }

            return param;
        }

        #region ICloneable Members
        /// <summary>
        /// Our clone interface implementation
        /// </summary>
        /// <returns>An object that is a clone</returns>
        public object Clone()
        {
            return this.CloneData() as object;
        }
        #endregion

        #region IAttachedFunctionOwner Members
        /// <summary>
        /// Gets a list of all the attached functions on this list
        /// </summary>
        /// <param name="attachedFunctions">collection object - out</param>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
            try
            {
                foreach(Parameter parameter in (System.Collections.Generic.ICollection<Parameter>)this)
                {
                    parameter.GetAttachedFunctions(ref attachedFunctions);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region IParent Members
        /// <summary>
        /// Our top parent - this is generally the client titled the Form
        /// </summary>
        /// <returns>An object</returns>
        public object GetTopParent()
        {
            return Global.GetTopParent(this);
        }
        /// <summary>
        /// Gets the first parent whose type name matches the supplied type name
        /// </summary>
        /// <param name="type">String</param>
        /// <returns>An object</returns>
        public object GetFirstTypeParent(string type)
        {
            return Global.GetParentByTypeName(this, type);
        }
        /// <summary>
        /// Gets the first parent whose type name matches the supplied type
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>An object</returns>
        public object GetFirstTypeParent(Type type)
        {
            return Global.GetParentByType(this, type);
        }

        /// <summary>
        /// The client's parent object
        /// </summary>
        public object ParentObject
        {
            get { return _objParent; }
            set { _objParent = value; }
        }
        #endregion
    }
}
