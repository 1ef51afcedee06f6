namespace BDataManager
{
    public partial class ConnectionData
    {
        /// <summary>
        /// How far from its origin the connection was handed on (2: a report's connection offered
        /// to a job step).
        /// </summary>
        public int OriginLevel { get; set; }
    }
}
