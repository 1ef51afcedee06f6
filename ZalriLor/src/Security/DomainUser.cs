/*
 * Holds a user name, password and domain and stores them as attributes of one XML element, with
 * the password passed through EncryptString on write and DecryptString on read. Both calls receive
 * the caller's password argument. XMLNodeGet and XMLNodeSet are the two halves of that round trip
 * and use XMLHelper to write and read the attributes. The string constructor parses a document and
 * hands its first child to XMLNodeSet. Password has an internal getter, so code outside the
 * assembly can set it but not read it.
 */
using System;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;
using ZalriLorEncryption;

namespace Security
{
    public class DomainUser : IXMLSupport, ICloneable
    {
        private string _username;
        private string _password;
        private string _domain;

        public DomainUser(string user, string password, string domain)
        {
            UserName = user;
            Password = password;
            Domain = domain;
        }

        /// <summary>
        /// The xml text must begin with the element itself, because ChildNodes[0] is whatever node
        /// comes first. A leading declaration or comment would be read instead and yield empty
        /// values. Parse errors from LoadXml propagate to the caller.
        /// </summary>
        public DomainUser(string xml, string password, int options)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode node = doc.ChildNodes[0];
                this.XMLNodeSet(node, password, options);
            }
            catch(Exception)
            {
                throw;
            }
        }

        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            internal get { return _password; }
            set { _password = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        #region XMLProvider Members

        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement ret = null;
            try
            {
                ret = xmlDoc.CreateElement(name);
                XMLHelper.AppendNonEmptyAttribute(xmlDoc, ref ret, "User", UserName);
                // Any exception here or earlier is swallowed. The element can then come back
                // without Pass and Domain, or as null if CreateElement failed.
                XMLHelper.AppendNonEmptyAttribute(xmlDoc, ref ret, "Pass", Password.EncryptString(password));
                XMLHelper.AppendNonEmptyAttribute(xmlDoc, ref ret, "Domain", Domain);
            }
            catch (Exception )
            {
            }

            return ret;
        }

        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool ret = false;
            try
            {
                UserName = XMLHelper.GetAttributeValue(node, "User", "");
                Domain = XMLHelper.GetAttributeValue(node, "Domain", "");
                string pass = XMLHelper.GetAttributeValue(node, "Pass", "");
                // An absent or empty Pass attribute gives an empty password without calling
                // DecryptString. If decryption fails, UserName and Domain are already set and the
                // method returns false.
                if (!String.IsNullOrEmpty(pass))
                {
                    Password = pass.DecryptString(password);
                }
                else
                    Password = "";
                ret = true;
            }
            catch (Exception )
            {
            }
            return ret;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            DomainUser tmp = new DomainUser(this.UserName, this.Password, this.Domain);
            return tmp;
        }

        public DomainUser CloneData()
        {
            return (DomainUser)this.Clone();
        }

        #endregion
    }
}
