namespace BSource
{
    public static class SourceCodeOwnerExtensions
    {
        /// <summary>
        /// The owner's source code for resolving values read from the given tables (the FROM part
        /// of their statements); compile builds it first when it has not been compiled.
        /// </summary>
        public static CodeNamespace GetSourceCode(this ISourceCodeOwner owner, string from, bool compile)
        {
            CodeNamespace code = owner.GetSourceCode();
            if (compile && code != null && owner.CompiledSource == null)
            {
                code.Compile(null, code.MainClassName);
                owner.CompiledSource = code;
            }
            return code;
        }
    }
}
