namespace ElleNex
{
    using System.Collections.ObjectModel;
    using System.Text.RegularExpressions;

    public class BMatchCollection : Collection<Match>
    {
        /// <summary>
        /// A match is added only if none of its groups overlaps a group of a match already held.
        /// </summary>
        public bool AddUniqueMatch(Match match)
        {
            bool result = false;
            bool overlapping = false;
            foreach (Match item in this)
            {
                if (this.Overlaps(item, match))
                {
                    overlapping = true;
                    break;
                }
            }
            if (!overlapping)
            {
                this.Add(match);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Every group pair is tested, group 0 included. Example: first at index 5, second
        /// at index 3 length 3: distance 2, and 0 &lt;= 2 &lt; 3 counts as an overlap. Equal indices give
        /// distance 0, which counts when either group is non-empty.
        /// </summary>
        private bool Overlaps(Match first, Match second)
        {
            bool overlaps = false;
            foreach (Group firstGroup in first.Groups)
            {
                foreach (Group secondGroup in second.Groups)
                {
                    int distance = firstGroup.Index - secondGroup.Index;
                    if ((0 <= distance && distance < secondGroup.Length) || (0 <= -distance && -distance < firstGroup.Length))
                    {
                        overlaps = true;
                        break;
                    }
                }
                if (overlaps)
                {
                    break;
                }
            }
            return overlaps;
        }
    }
}
