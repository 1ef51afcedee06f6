namespace ZalriLor.Interfaces
{
    /// <summary>
    /// An object whose parent is set by the collection that loads it.
    /// </summary>
    public interface ISupportParent
    {
        void SetParent(object parent);
    }
}
