using ZalriLor;
using ZalriLor.Interfaces;
using Col;
using System;
using System.Xml;

namespace BReport
{
	public class AdditionalData : IXMLSupport
	{
		public class ValueTypes
		{
			public const string Server = "Server";

			public const string Domain = "Domain";

			public const string User = "User";

			public const string Password = "Password";

			public const string ReportName = "ReportName";

			public const string Command = "Command";
		}

		private BListCollection _BListCollection = new BListCollection();

		private string _Description;

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		/// <summary>
		/// Returns defaultValue only when the key is absent. A present key holding null yields an
		/// empty string.
		/// </summary>
		public string GetValue(string key, string password, string defaultValue)
		{
			string result = defaultValue;
			try
			{
				if (B.listContainsKey(_BListCollection, key))
				{
					if (_BListCollection[key].value != null)
					{
						result = Convert.ToString(_BListCollection[key].value);
					}
					else
					{
						result = "";
					}
					if (B.valueToBoolean(_BListCollection[key].k))
					{
						// The same crypt call encrypts in SetValue, so here it is expected to
						// reverse that using the same password.
						result = BCriptography.crypt(result, password);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// With an empty password the value is stored as plain text and its encrypted flag is
		/// cleared, even if it was set before.
		/// </summary>
		public bool SetValue(string key, string value, string password)
		{
			bool result = false;
			try
			{
				bool encrypted = false;
				if (!string.IsNullOrEmpty(password))
				{
					value = BCriptography.crypt(value, password);
					encrypted = true;
				}
				if (B.listContainsKey(_BListCollection, key))
				{
					_BListCollection[key].value = value;
					_BListCollection[key].k = encrypted;
					result = true;
				}
				else if (B.addListKey(_BListCollection, key, value, encrypted) != null)
				{
					result = true;
				}
			}
			catch (Exception projectError)
			{
				Module1.LogError(projectError);
			}
			return result;
		}

		/// <summary>
		/// Uses the entry at index 0, so the result follows insertion order, which is the XML order
		/// after XMLNodeSet.
		/// </summary>
		public string GetFirstValue(string password, string defaultValue)
		{
			string result = defaultValue;
			try
			{
				if (B.listGetCount(_BListCollection) > 0)
				{
					if (_BListCollection._getByIndex(0).value != null)
					{
						result = Convert.ToString(_BListCollection._getByIndex(0).value);
					}
					else
					{
						result = "";
					}
					if (B.valueToBoolean(_BListCollection._getByIndex(0).k))
					{
						result = BCriptography.crypt(result, password);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// The list is cleared before parsing, so a failure part way leaves only the entries read
		/// so far, and the method returns false. The password and options are not used here,
		/// because values are stored as read together with their encrypted flag.
		/// </summary>
		public bool XMLNodeSet(XmlNode node, string password, int options)
		{
			bool result = false;
			try
			{
				B.listClear(_BListCollection);
				XmlNode xmlNode = B.xmlGetNode(node, "common");
				Description = B.xmlGetValue(xmlNode, "description", "");
				foreach (XmlNode xmlNode2 in B.xmlGetNodes(xmlNode))
				{
					string key = B.xmlGetValue(xmlNode2, "key", "");
					string value = B.xmlGetValue(xmlNode2, "value", "");
					bool flag = B.valueToBoolean(B.xmlGetValue(xmlNode2, "encrypted", 0));
					BListItem item = new BListItem(key, value, flag);
					B.listAddItem(_BListCollection, item);
				}
				result = true;
			}
			catch (Exception)
			{
			}
			return result;
		}
	}
}
