namespace BDataManager
{
    public partial class ConnectionData
    {
        #region Interface Methods and Properties



        #endregion
    }
}
