using System.Xml;

namespace BReport
{
	public partial class Role
	{
		/// <summary>
		/// The role's permissions as the XML the store saves with the role: one Permission
		/// element with the permission type and its value each.
		/// </summary>
		public string GetPermissionsTable()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Permissions");
			doc.AppendChild(root);
			foreach (PermissionValue permission in this)
			{
				XmlElement element = doc.CreateElement("Permission");
				element.SetAttribute("Type", ((int)permission.Type).ToString());
				element.SetAttribute("Value", ((int)permission.Value).ToString());
				root.AppendChild(element);
			}
			return doc.OuterXml;
		}
	}
}
