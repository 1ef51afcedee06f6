namespace BSource
{
    /// <summary>
    /// Kind of a CodeArea.
    /// </summary>
    public enum CodeAreaTypes
    {
        Unknown = -1,
        AllMethods = 0,
        ActionDefinition,
        ClassDeclaration,
        ClassProperty,
        Function,
        MethodDeclaration,
        SetterDeclaration,
        UserFunctions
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
