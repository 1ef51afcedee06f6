namespace BDataManager
{
    public static partial class DataManager
    {
        /// <summary>
        /// A new, empty list.
        /// </summary>
        public static Col.BListCollection GetList()
        {
            return new Col.BListCollection();
        }
    }
}
