namespace BFilter.Conditions
{
    public partial class Condition
    {
        private Col.BListCollection _descendents;

        /// <summary>
        /// Items carried over from the condition a document folder filter started from.
        /// </summary>
        public Col.BListCollection Descendents
        {
            get
            {
                if (_descendents == null)
                    _descendents = new Col.BListCollection();
                return _descendents;
            }
        }
    }
}
