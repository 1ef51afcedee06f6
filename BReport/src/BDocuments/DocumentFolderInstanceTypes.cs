namespace BDocuments
{
    /// <summary>
    /// Members are implicitly 0, 1, 2, 3; an unset value reads as Normal.
    /// </summary>
    public enum DocumentFolderInstanceTypes {
        Normal, 
        DynamicParent, 
        DynamicChild, 
        Virtual 
    }
}
