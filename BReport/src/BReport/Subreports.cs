/*
 * Keeps subreports keyed by Name and writes them as child elements of one XML element. It rebuilds
 * the collection from an XML node's children and deep-copies the set through each
 * Subreport.CloneObject.
 */
using System;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;
using BDataManager;
using System.Collections.ObjectModel;

namespace BReport
{
	/// <summary>
	/// Collection of subreports.
	/// </summary>
	public class Subreports : KeyedCollection<string, Subreport>, IXMLSupport, ICloneable
    {
        public Subreports()
		{
        }

        /// <summary>
        /// Names must be unique, so adding a second subreport with the same Name throws.
        /// </summary>
        protected override string GetKeyForItem(Subreport item)
        {
            return item.Name;
        }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, Int32 options)
		{
			XmlElement eleSubreports = null;
			try
			{
                eleSubreports = xmlDoc.CreateElement(name);
                // Each child element is named Subreport. Any exception ends the loop silently and
                // returns what was built so far, or null if CreateElement failed.
                foreach (Subreport subrep in this)
                    eleSubreports.AppendChild(subrep.XMLNodeGet(xmlDoc, "Subreport", password, options));
			}
			catch (Exception)
			{
			}

			return eleSubreports;
		}

		public bool XMLNodeSet(XmlNode node, string password, Int32 options)
		{
			bool bRet = false;
			try
			{
				Subreport subreport;
				// Every child node becomes a Subreport, and items already in the collection stay
				// unless a failure clears them. Example: two children both named A make the second
				// Add throw, so the collection is emptied and false is returned.
				foreach (XmlNode nSubreport in node)
				{
					try
					{
						subreport = new Subreport();
						subreport.XMLNodeSet(nSubreport, password, options);
						this.Add(subreport);
					}
					catch (Exception ex)
					{
						ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
						// One bad subreport drops all those loaded so far, and the method
						// returns false.
						this.Clear();
						return false;
					}
				}
				bRet = true;
			}
			catch (Exception)
			{
			}

			return bRet;
		}

        /// <summary>
        /// Each item is cloned, so changing the copy does not touch the original subreports.
        /// </summary>
        public Subreports CloneObject()
        {
            Subreports subReps = new Subreports();
            foreach (Subreport subRep in this)
                subReps.Add(subRep.CloneObject());
            return subReps;
        }

        #region ICloneable Members

        public object Clone()
        {
            return this.CloneObject();
        }

        #endregion
    }
}
