using System;
using System.Xml;
using ZalriLor.Interfaces;
using ValueFromFunction = BDataManager.ValueFromFunction;

namespace ElleNex
{
    public partial class History
    {
        /// <summary>
        /// Writes the settings that XMLNodeSet reads.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.IMID, IMID.ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, H_XMLDAYSTOKEEP, DaysToKeep.ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, H_XMLPERIODTOKEEP, ((int)PeriodToKeep).ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, H_XMLRUNSTOKEEP, RunsToKeep.ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, "Type", ((int)Type).ToString());
            return element;
        }
    }

    public partial class Compress
    {
        /// <summary>
        /// Writes the settings that XMLNodeSet reads; the password is stored encrypted.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            ZalriLor.XmlSerialization.SaveValueToXML(element, "Type", ((int)Type).ToString());
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.Password,
                String.IsNullOrEmpty(Password) ? "" : ZalriLorEncryption.StringEncryption.EncryptString(Password, password));
            return element;
        }
    }

    public partial class EmailSettings
    {
        /// <summary>
        /// Writes the settings that XMLNodeSet reads; the password is stored encrypted.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(150), ZalriLor.XmlSerialization.SaveValueToDoc(Server, password, options));
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(151), ZalriLor.XmlSerialization.SaveValueToDoc(Port, password, options));
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(152), ZalriLor.XmlSerialization.SaveValueToDoc(Encryption, password, options));
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(153), ZalriLor.XmlSerialization.SaveValueToDoc(UserName, password, options));
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(154), ZalriLor.XmlSerialization.SaveValueToDoc(Domain, password, options));
            ZalriLor.XmlSerialization.SaveValueToXML(element, ZalriLor.Resources.GetString(155), ZalriLorEncryption.StringEncryption.EncryptString(Password ?? "", password));
            return element;
        }
    }
}
