using System;
using System.Xml;
using Col;

namespace BReport
{
	public partial class AdditionalData
	{
		/// <summary>
		/// The values in the form XMLNodeSet reads: a common element with the description and one
		/// child per key with its value and encrypted flag, as stored.
		/// </summary>
		public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
		{
			XmlElement element = xmlDoc.CreateElement(name);
			XmlElement common = xmlDoc.CreateElement("common");
			common.SetAttribute("description", Description ?? "");
			foreach (BListItem item in _BListCollection)
			{
				XmlElement value = xmlDoc.CreateElement("item");
				value.SetAttribute("key", item.Text);
				value.SetAttribute("value", Convert.ToString(item.Value));
				value.SetAttribute("encrypted", Convert.ToBoolean(item.Tag) ? "1" : "0");
				common.AppendChild(value);
			}
			element.AppendChild(common);
			return element;
		}
	}
}
