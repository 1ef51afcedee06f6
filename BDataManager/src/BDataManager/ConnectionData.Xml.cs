/*
 * Saves and loads a connection as XML, dispatches schema queries by connection type, and gives the
 * identity, preparation and emptiness members the implemented interfaces use. Loading and saving
 * both branch on OriginType: Available keeps only a parent type, Saved keeps only a connection ID,
 * and every other origin keeps the full connection string, encrypted with the caller's password. A
 * loaded string passes through AssociateConnectionString, which resets and re-derives the
 * connection fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using ZalriLor;
using ZalriLor.Interfaces;
using u = ZalriLor.Utilities;
using c = ZalriLor.Constants;

namespace BDataManager
{
    public partial class ConnectionData : IAttachedFunctionOwner,
                                           IIdentifiedMember,
                                           IParent,
                                           IXMLSupport, ICloneable
    {
        #region Private Variables

        #endregion

        #region CTors

        #endregion

        #region Interface Methods and Properties

        /// <summary>
        /// Load the connection from an XML node. The connectionstring is decrypted using the password.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool returnvalue = false;

            try
            {
                this.IMID = XMLHandler.GetIMID(node);
                // OriginType is read before the switch because the switch depends on it. A missing
                // attribute gives 0, which is IndependentFull.
                this.OriginType = (ConnectionData.enOriginType)XMLHandler.GetAttributeInt(node, c.XMLOriginType, 0);
                // For origins that carry a connection string, AssociateConnectionString calls
                // Reset, which clears this value. The DisplayString getter later rebuilds it from
                // the parsed fields.
                this.DisplayString = XMLHandler.GetAttributeString(node, c.XMLDisplayString, "");

                switch (this.OriginType)
                {
                    case ConnectionData.enOriginType.Available:
                        this.AvailableParentType = XMLHandler.GetAttributeInt(node, c.XMLAvailableParentType, 0);
                        break;
                    case ConnectionData.enOriginType.Saved:
                        this.ConnectionID = XMLHandler.GetAttributeInt(node, c.XMLConnectionID, 0);
                        break;
                    default:
                        string connectionString = XMLHandler.GetChildText(node, c.XMLConnectionString, "");
                        // An empty or missing child element leaves the connection fields
                        // untouched.
                        if (!u.IsNullOrEmpty(connectionString))
                        {
                            // Decryption needs the same password that was passed to XMLNodeGet.
                            connectionString = UnmanagedCode.Decrypt(connectionString, password);
                            this.AssociateConnectionString(connectionString);
                        }
                        break;
                }

                // Any exception returns false, with whatever values were already set kept.
                returnvalue = true;
            }
            catch (Exception)
            {
            }

            return returnvalue;
        }

        /// <summary>
        /// Save the connection to an XML element. The connectionstring is encrypted using the password.
        /// </summary>
        public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            // Null is returned only if creating the element fails; a later failure returns the
            // partly filled element.
            XmlElement element = null;

            try
            {
                element = xmlDoc.CreateElement(name);
                XMLHandler.SetIMID(xmlDoc, ref element, _imid);
                // ConnectionOriginID(false) returns the stored display string when there is one
                // and otherwise generates it.
                XMLHandler.AddAttribute(xmlDoc, ref element, c.XMLDisplayString, this.ConnectionOriginID(false));
                XMLHandler.AddAttribute(xmlDoc, ref element, c.XMLOriginType, StringRelations.SafeString(this.OriginType, ""));

                switch (this.OriginType)
                {
                    case ConnectionData.enOriginType.Available:
                        XMLHandler.AddAttribute(xmlDoc, ref element, c.XMLAvailableParentType, this.AvailableParentType);
                        break;
                    case ConnectionData.enOriginType.Saved:
                        XMLHandler.AddAttribute(xmlDoc, ref element, c.XMLConnectionID, this.ConnectionID);
                        break;
                    default:
                        XmlElement connectionElement = xmlDoc.CreateElement(c.XMLConnectionString);
                        // ConnectionStringFull is the string encrypted here, so the data source
                        // name, provider and wizard items are saved with it.
                        string encryptedConnectionString = UnmanagedCode.Encrypt(this.ConnectionStringFull, password);
                        connectionElement.InnerText = encryptedConnectionString;
                        element.AppendChild(connectionElement);
                        break;
                }
            }
            catch (Exception)
            {
            }

            return element;
        }
        
        public System.Data.DataTable GetSchema()
        {
            System.Data.DataTable connectionSchema = null;

            try
            {
                // Reading Type resolves an Unknown type through GetSQLType first. SQLCompact, and
                // a type that stays Unknown, leave the result null.
                switch (this.Type)
                {
                    case SQLConnectionTypes.SQLClient:
                        connectionSchema = ConnectionToSQLSchema();
                        break;
                    case SQLConnectionTypes.OleDB:
                        connectionSchema = ConnectionToOleDBSchema();
                        break;
                    case SQLConnectionTypes.ODBC:
                        connectionSchema = ConnectionToODBCSchema();
                        break;
                    case SQLConnectionTypes.Unknown:
                        break;
                }
            }
            catch (Exception)
            {
                // Schema failures reach the caller, unlike most methods of this class.
                throw;
            }

            return connectionSchema;
        }

        /// <summary>
        /// This adds nothing, so the collection is returned as it was passed in.
        /// </summary>
        public void GetAttachedFunctions(ref Collection<string> attachedFunctions)
        {
        }

        #region IMID

        public System.Guid IMID
        {
            get
            {
                // _imid is passed by reference, so any value MakeValid assigns is kept in the
                // field before it is returned.
                UnmanagedCode.MakeValid(ref _imid);
                return _imid;
            }
            set
            {
                _imid = value;
            }
        }

        #endregion
        #endregion

        #region Additional Interface Implementations

        /// <summary>
        /// PrepareConnection skips its work while this is true, unless it is forced.
        /// </summary>
        public bool IsPrepared
        {
            get { return _prepared; }
            set { _prepared = value; }
        }

        /// <summary>
        /// This is true only when the server, database, password and user are all null or empty.
        /// The DSN, driver, provider and integrated security are not checked, so a connection set
        /// up only by DSN counts as empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (u.IsNullOrEmpty(this._server))
                {
                    if (u.IsNullOrEmpty(this._database))
                    {
                        if (u.IsNullOrEmpty(this._password))
                        {
                            if (u.IsNullOrEmpty(this._user))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        #endregion
    }
}
