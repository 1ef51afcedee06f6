using System.Collections.Generic;

namespace BReport
{
    /// <summary>
    /// The connections an owner (a job, a report) offers by use: the one its data is loaded with
    /// and the one it is viewed with.
    /// </summary>
    public class AvailableConnections
    {
        public enum AvailableConnectionTypes
        {
            Load = 0,
            View = 1
        }

        private readonly Dictionary<AvailableConnectionTypes, BDataManager.ConnectionData> _connections =
            new Dictionary<AvailableConnectionTypes, BDataManager.ConnectionData>();

        public bool IsEmpty
        {
            get { return _connections.Count == 0; }
        }

        /// <summary>The connection of a use; null when none is set.</summary>
        public BDataManager.ConnectionData GetConnection(AvailableConnectionTypes type)
        {
            BDataManager.ConnectionData connection;
            return _connections.TryGetValue(type, out connection) ? connection : null;
        }

        /// <summary>Sets (or with null removes) the connection of a use.</summary>
        public void SetConnection(AvailableConnectionTypes type, BDataManager.ConnectionData connection)
        {
            if (connection == null)
                _connections.Remove(type);
            else
                _connections[type] = connection;
        }

        public IEnumerable<BDataManager.ConnectionData> Connections
        {
            get { return _connections.Values; }
        }
    }
}
