using ActiproSoftware.SyntaxEditor;

namespace ElleNex
{
    public static partial class Extensions
    {
        /// <summary>
        /// Fills the document outline tree of the formula editor with the nodes of a parsed
        /// compilation unit, through the outline updater kept for that document.
        /// </summary>
        public static void FillCompilationNodes(LantaRio.DocumentFileInformation info, ICompilationUnit compilationUnit)
        {
            info.DocumentOutlineUpdater.Process(compilationUnit);
        }
    }
}
