namespace BDataManager
{
    public partial class BValueSource
    {
        /// <summary>
        /// The description of the source's type; empty for a source with no value.
        /// </summary>
        public string Caption
        {
            get { return this.RetrieveTypeDescription("", null); }
        }
    }
}
