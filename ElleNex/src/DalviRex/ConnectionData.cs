using System;
using System.Xml;
using ZalriLor.Interfaces;

namespace DalviRex
{
    /// <summary>
    /// How to sign in to a SharePoint site: its URL, the authentication mode and the account.
    /// </summary>
    public class ConnectionData : IXMLSupport
    {
        public enum AuthenticationModeList
        {
            Unknown = 0,
            Anonymous = 1,
            CurrentUser = 2,
            Forms = 3,
            Office365 = 4
        }

        public ConnectionData()
        {
            URL = "";
            Login = "";
            Password = "";
        }

        public string URL { get; set; }

        /// <summary>
        /// The server part of URL (scheme and host), e.g. "http://intranet" for "http://intranet/sites/a".
        /// </summary>
        public string ServerURL
        {
            get
            {
                Uri uri;
                if (Uri.TryCreate(URL, UriKind.Absolute, out uri))
                    return uri.GetLeftPart(UriPartial.Authority);
                return URL;
            }
        }

        public AuthenticationModeList AuthenticationMode { get; set; }

        /// <summary>
        /// The name the dialogs show for the connection: its URL.
        /// </summary>
        public string ConnectionName
        {
            get { return URL; }
        }

        /// <summary>
        /// True when URL is an absolute address.
        /// </summary>
        public bool IsValid
        {
            get
            {
                Uri uri;
                return Uri.TryCreate(URL, UriKind.Absolute, out uri);
            }
        }

        public string Login { get; set; }

        public string Password { get; set; }

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            ZalriLor.XmlSerialization.SaveValueToXML(element, "URL", URL);
            ZalriLor.XmlSerialization.SaveValueToXML(element, "AuthenticationMode", ((int)AuthenticationMode).ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, "Login", Login);
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.Password,
                string.IsNullOrEmpty(Password) ? "" : ZalriLorEncryption.StringEncryption.EncryptString(Password, password));
            return element;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            URL = ZalriLor.XmlSerialization.LoadValueFromXML(node, "URL", "");
            AuthenticationMode = (AuthenticationModeList)ZalriLor.XmlSerialization.LoadValueFromXML(node, "AuthenticationMode", 0);
            Login = ZalriLor.XmlSerialization.LoadValueFromXML(node, "Login", "");
            string stored = ZalriLor.XmlSerialization.LoadValueFromXML(node, ZalriLor.Resources.Password, "");
            Password = string.IsNullOrEmpty(stored) ? "" : ZalriLorEncryption.StringEncryption.DecryptString(stored, password);
            return true;
        }
    }
}
