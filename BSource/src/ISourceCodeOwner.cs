namespace BSource
{
    /// <summary>
    /// An object that carries user source code (a report, a job, a job step): the code as
    /// written and the code last compiled from it.
    /// </summary>
    public interface ISourceCodeOwner
    {
        CodeNamespace SourceCode { get; set; }

        CodeNamespace CodeNamespace { get; set; }

        CodeNamespace CompiledSource { get; set; }

        CodeNamespace GetSourceCode();
    }
}
