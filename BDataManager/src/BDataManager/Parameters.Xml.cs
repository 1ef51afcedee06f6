/*
 * Writes the parameters as child elements of one named XML element and rebuilds the collection
 * from such an element's children.
 */
using System.Data;
using System.Xml;

using ZalriLor;
using ZalriLor.Interfaces;

namespace BDataManager
{
	public partial class Parameters
	{
		#region XMLNodeGet

		public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
		{
			XmlElement Ret = null;
			
			try
			{
				Ret = xmlDoc.CreateNamedElement(name);
				
				foreach(Parameter PT in this)
				{
					// Return-value parameters are left out of the output.
					switch(PT.Direction == ParameterDirection.ReturnValue)
					{
						case false:
							XmlElement EL = PT.XMLNodeGet(xmlDoc, ElementTypes.PARAMETER.ToString(), password, options);
							Ret.AppendChild(EL);
							break;
					}
				}
			}
			catch
			{
				throw;
			}

			return Ret;
		}
		
		#endregion
		
		#region XMLNodeSet
		
		public bool XMLNodeSet(XmlNode node, string password, int options)
		{
			bool Ret = false;
			
			try
			{
				this.Clear();
				
				foreach(XmlNode N in node.ChildNodes)
				{
					try
					{

						// Parent is set before reading the node. A failing child, such as a
						// duplicate name, clears the parameters read so far; later children still
						// load and true is returned.
						Parameter PT = new Parameter();
						(PT as ISupportParent).SetParent(this);
						
						PT.XMLNodeSet(N, password, options);
						
						this.Add(PT);
					}
					catch
					{
						this.Clear();
					}
				}

				Ret = true;
			}
			catch
			{
				throw;
			}
			
			return Ret;
		}
		#endregion		
	}
}
