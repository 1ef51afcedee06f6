using System;

namespace BDataManager
{
    public partial class ConnectionData
    {
        /// <summary>
        /// The kind of object an available connection is offered to (see AvailableParentType).
        /// </summary>
        public int ParentType { get; set; }

        /// <summary>
        /// The key of the connection an available connection was made from.
        /// </summary>
        public string LinkedConnectionKey { get; set; }

        /// <summary>
        /// The connection string of the saved-connections database a saved connection is read from.
        /// </summary>
        public string SavedDbProviderConnectionString
        {
            get { return this._connToSavedConnDB != null ? this._connToSavedConnDB.ConnectionString : null; }
        }

        /// <summary>
        /// The connection of the first connection owner up the chain of the object this one is
        /// attached to.
        /// </summary>
        public ConnectionData GetParentConnectionData()
        {
            return Functions.GetParentConnection(this.ParentObject);
        }

        /// <summary>
        /// An available connection takes its definition from its parent's connection.
        /// </summary>
        private bool PrepareAvailableConnection()
        {
            return RetrieveParentConnectionData();
        }

        /// <summary>
        /// Prepares the connection, then tests that it can be opened.
        /// </summary>
        public bool TestConnection(string password, ConnectionData connectionToSavedConnectionsDatabase, bool forcePrepare)
        {
            PrepareConnection(password, connectionToSavedConnectionsDatabase, forcePrepare);
            return ConnectionStringTest();
        }

        /// <summary>
        /// Attaches the connection to the object that owns it.
        /// </summary>
        public static void AddFailEvent(ConnectionData connection, object owner)
        {
            connection.ParentObject = owner;
        }
    }
}
