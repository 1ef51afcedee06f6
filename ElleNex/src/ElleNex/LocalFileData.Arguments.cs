namespace ElleNex
{
    public partial class LocalFileData
    {
        /// <summary>Text added to the names of the files delivered (given to the report's viewer on export).</summary>
        public string AdditionalFileNameArguments { get; set; } = "";
    }
}
