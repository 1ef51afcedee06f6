namespace BDataManager
{
    public partial class ConnectionData
    {
        /// <summary>
        /// Marks the connection prepared or not; a change of what it points to (saved-connections
        /// database, parent type, ID) sets it back to not prepared.
        /// </summary>
        private void ChangeStatus(bool prepared)
        {
            this._prepared = prepared;
        }
    }
}
