namespace BDataManager.Interfaces
{
    ///////// ===== use when usercontrol is connection owner

    public interface IConnectionOwner
    {
        /// <summary>
        /// Implemented by a user control that owns its connection instead of taking one from a
        /// parent.
        /// </summary>
        ConnectionData Connection { get; set; }
    }
}
