namespace BSource
{
    /// <summary>
    /// Kind of a CodeArea.
    /// </summary>
    public enum CodeAreaTypes
    {
        Unknown = -1,
        ClassDeclaration = 2,
        ClassProperty,
        Function,
        MethodDeclaration,
        SetterDeclaration,
        UserFunctions,

        /// <summary>
        /// The formula editor's parse records each method as a MethodDeclaration area; the editor
        /// looks its methods up under these names.
        /// </summary>
        AllMethods = MethodDeclaration,
        ActionDefinition = MethodDeclaration
    }

    /// <summary>
    /// Language of a CodeNamespace.
    /// </summary>
    public enum Language
    {
        CSharp = 0,
        VB = 1
    }
}
