/*
 * Stores named string values in a collection, each with a flag that tells whether it was encrypted
 * with a password. The XML reader fills the collection, and GetValue and GetFirstValue read from
 * it. Each item's Tag decides whether the stored text is decrypted before it is returned. SetValue
 * encrypts only when a password is given and records that choice in the same flag.
 */
using ZalriLor;
using ZalriLor.Interfaces;
using Col;
using System;
using System.Xml;

namespace BReport
{
	public partial class AdditionalData : IXMLSupport
	{
		/// <summary>
		/// Key names that callers can pass to GetValue and SetValue.
		/// </summary>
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
		/// Returns defaultValue only when the key is absent; a present key with a null Value yields
		/// an empty string, which is still decrypted if its Tag is true.
		/// </summary>
		public string GetValue(string key, string password, string defaultValue)
		{
			string result = defaultValue;
			try
			{
				if (_BListCollection.ContainsKey(key))
				{
					if (_BListCollection[key].Value != null)
					{
						result = Convert.ToString(_BListCollection[key].Value);
					}
					else
					{
						result = "";
					}
					if (Convert.ToBoolean(_BListCollection[key].Tag))
					{
						result = ZalriLorEncryption.StringEncryption.DecryptString(result, password);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		public bool SetValue(string key, string value, string password)
		{
			bool result = false;
			try
			{
				bool encrypted = false;
				// A null or empty password stores the value as plain text, so later reads skip
				// decryption whatever password they pass.
				if (!string.IsNullOrEmpty(password))
				{
					value = ZalriLorEncryption.StringEncryption.EncryptString(value, password);
					encrypted = true;
				}
				if (_BListCollection.ContainsKey(key))
				{
					_BListCollection[key].Value = value;
					// Overwriting an entry also resets its flag, so a plain value can replace an
					// encrypted one under the same key.
					_BListCollection[key].Tag = encrypted;
					result = true;
				}
				else if (_BListCollection.Add(key, value, encrypted) != null)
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
		/// Reads item 0, which is the first child read from XML unless SetValue added to an empty
		/// collection.
		/// </summary>
		public string GetFirstValue(string password, string defaultValue)
		{
			string result = defaultValue;
			try
			{
				if (_BListCollection.Count > 0)
				{
					if (_BListCollection[0].Value != null)
					{
						result = Convert.ToString(_BListCollection[0].Value);
					}
					else
					{
						result = "";
					}
					if (Convert.ToBoolean(_BListCollection[0].Tag))
					{
						result = ZalriLorEncryption.StringEncryption.DecryptString(result, password);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		public bool XMLNodeSet(XmlNode node, string password, int options)
		{
			bool result = false;
			try
			{
				// The collection is cleared before parsing, so a failure part way leaves only the
				// items read so far and returns false.
				_BListCollection.Clear();
				XmlNode xmlNode = node.SelectSingleNode("common");
				Description = XMLHelper.GetAttributeValue(xmlNode, "description", "");
				foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
				{
					string key = XMLHelper.GetAttributeValue(xmlNode2, "key", "");
					string value = XMLHelper.GetAttributeValue(xmlNode2, "value", "");
					// Any nonzero encrypted attribute, such as 1 or -1, marks the item as
					// encrypted.
					bool flag = XMLHelper.GetAttributeValue(xmlNode2, "encrypted", 0) != 0;
					BListItem item = new BListItem(key, value, flag);
					_BListCollection.Add(item);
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
