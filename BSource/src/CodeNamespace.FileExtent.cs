namespace BSource
{
    public partial class CodeNamespace
    {
        /// <summary>
        /// The extension the code is saved under as a source file (.cs for C#).
        /// </summary>
        public string FileExtent { get; private set; }

        public void SetFileExtent(string fileExtent)
        {
            FileExtent = fileExtent;
        }
    }
}
