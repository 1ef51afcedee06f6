using FilterComponents;

namespace BDataManager
{
    public partial class BValueSource
    {
        /// <summary>
        /// Reads a tag of the value source pick tree: the number of the source type between two marks
        /// (« or ») followed by the data, e.g. "»14»Name" gives DynamicValue and "Name". A tag in
        /// another form leaves data and type as they are.
        /// </summary>
        public static void Extract(string tag, ref string data, ref Parameter.ValueSourceTypes type)
        {
            if (string.IsNullOrEmpty(tag) || (tag[0] != '«' && tag[0] != '»'))
                return;
            int end = tag.IndexOf('»', 1);
            int number;
            if (end < 0 || !int.TryParse(tag.Substring(1, end - 1), out number))
                return;
            type = (Parameter.ValueSourceTypes)number;
            data = tag.Substring(end + 1);
        }

        /// <summary>
        /// The value source a tag of the pick tree names (see Extract); NoValue with the tag as data
        /// when the tag is in another form.
        /// </summary>
        public static BValueSource GetValueSource(string tag)
        {
            string data = tag;
            Parameter.ValueSourceTypes type = Parameter.ValueSourceTypes.NoValue;
            Extract(tag, ref data, ref type);
            BValueSource valueSource = new BValueSource();
            valueSource.Type = type;
            valueSource.Data = data;
            return valueSource;
        }
    }
}
