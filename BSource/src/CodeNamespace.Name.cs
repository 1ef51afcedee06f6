namespace BSource
{
    public partial class CodeNamespace
    {
        /// <summary>
        /// The name of the namespace the code declares.
        /// </summary>
        public string Name { get; set; }
    }
}
