using System.Text;

namespace BDocument
{
    public static class Consts
    {
        /// <summary>
        /// File dialog filters ("description|pattern" pairs).
        /// </summary>
        public static class Filter
        {
            /// <summary>
            /// The filter turned pattern first: the first pair's pattern, then the prefix (a
            /// description and the separator, "Sales | ") with that pattern, then the filter's pairs
            /// ("*.rpt|Sales | *.rpt|Reports|*.rpt|All files|*.*"), so the text after the first
            /// separator is a dialog filter. A filter without a separator is its own description.
            /// </summary>
            public static string Inverse(string filter, string prefix, string separator)
            {
                string[] parts = (filter ?? "").Split(new string[] { separator }, System.StringSplitOptions.None);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < parts.Length; i += 2)
                {
                    string description = parts[i].Trim();
                    string pattern = i + 1 < parts.Length ? parts[i + 1].Trim() : description;
                    if (i == 0)
                        sb.Append(pattern).Append(separator).Append(prefix).Append(pattern);
                    sb.Append(separator).Append(description).Append(separator).Append(pattern);
                }
                return sb.ToString();
            }
        }
    }
}
