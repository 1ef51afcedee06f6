/*
 * A form that edits a connection, with its state supplied from outside through properties before
 * use. IsEditable, IsSaved, OriginType and SourceConnection each simply store and return a private
 * field. Assigning Connections also shows or hides the attributes tab. Init, from IConnectionUser,
 * records the program connection and password and sets an init flag. ConnectionRecord is a private
 * row type holding an id, a name, two data strings and a type id.
 */
using System;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraWizard;

using BDataManager;
using BDataManager.Interfaces;

namespace App.Holders
{
    /// <summary>
    /// Подтверждение подключения
    /// </summary>
    partial class ConnectionEditorForm : XtraForm, IConnectionUser
    {
        #region Конструктор

        public ConnectionEditorForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties and methods

        public bool IsEditable
        {
            get
            {
                return m_isEditable;
            }
            set
            {
                m_isEditable = value;
            }
        }

        /// <summary>
        /// Подтверждение сохранения подключения
        /// </summary>
        public bool IsSaved
        {
            get
            {
                return m_isSaved;
            }
            set
            {
                m_isSaved = value;
            }
        }

        public Connections Connections
        {
            get
            {
                return m_connections;
            }
            // The setter writes to tpAttributes, so that control must already exist when
            // Connections is assigned, or the assignment throws a NullReferenceException.
            set
            {
                m_connections = value;
                // A null collection hides the attributes tab and any non-null one shows it.
                // Assigning a list and then null hides the page again.
                if (m_connections == null)
                {
                    tpAttributes.PageVisible = false;
                }
                else
                {
                    tpAttributes.PageVisible = true;
                }
            }
        }

        public ConnectionData.enOriginType OriginType
        {
            get
            {
                return m_originType;
            }
            set
            {
                m_originType = value;
            }
        }

        public ConnectionData SourceConnection
        {
            get
            {
                return m_connectionData;
            }
            set
            {
                m_connectionData = value;
            }
        }

        #endregion
        #region IConnectionUser Members

        bool m_is_init = false;

        /// <summary>
        /// The program connection goes into m_oldVSConnection and the password argument into
        /// m_oldVSConnectionString. Neither is checked, so null values are stored as given.
        /// </summary>
        public void Init(ConnectionData programmConnection, string password, ConnectionData parentConnection)
        {
            m_oldVSConnection = programmConnection;
            m_oldVSConnectionString = password;
            m_is_init = true;
        }



        #endregion

        #region private class

        class ConnectionRecord
        {
            int id;
            string strFullPath;
            string strAttrName;
            string strAttrValue;
            int type_id;

            /// <summary>
            /// Each argument is copied through its property setter, so the fields hold exactly what
            /// the caller passed, nulls included.
            /// </summary>
            public ConnectionRecord(int ID, string ConnectionName, string DataFull, string Data, int TypeID)
            {
                try
                {
                    this.ID = ID;
                    this.ConnectionName = ConnectionName;
                    this.DataFull = DataFull;
                    this.Data = Data;
                    this.TypeID = TypeID;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            public int ID { get { return id; } set { id = value; } }
            /// <summary>
            /// The backing fields do not match the property names: ConnectionName is kept in
            /// strFullPath, DataFull in strAttrName and Data in strAttrValue. Go by the property
            /// names when reading or binding these values.
            /// </summary>
            public string ConnectionName { get { return strFullPath; } set { strFullPath = value; } }
            public string DataFull { get { return strAttrName; } set { strAttrName = value; } }
            public string Data { get { return strAttrValue; } set { strAttrValue = value; } }
            public int TypeID { get { return type_id; } set { type_id = value; } }
        }

        #endregion
    }
}
