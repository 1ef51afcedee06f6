using System.Windows.Forms;
using ZalriLor;

namespace ElleNex
{
    /// <summary>
    /// Reads and writes the relative date of the date filter: the stored text (as
    /// RelativeDate.GetRelativeValue writes it), its fields and its readable description.
    /// </summary>
    internal static class MyGlobal
    {
        internal static RelativeDate RelativeDateDeserialize(string value)
        {
            return new RelativeDate(value);
        }

        /// <summary>
        /// Parses the stored text into the fields and the description.
        /// </summary>
        internal static void RelativeDateMapping(RelativeDate relDate)
        {
            relDate.GetData();
        }

        internal static RelativeDate.RelativeDateTypes RelativeDateGetType(RelativeDate relDate)
        {
            return relDate.PeriodType;
        }

        internal static string RelativeDateGetQuery(RelativeDate relDate)
        {
            return relDate.RelativeDateString;
        }

        internal static string RelativeDateSerialize(RelativeDate relDate)
        {
            return relDate.GetRelativeValue();
        }

        internal static int RelativeDateGetDaysAdd(RelativeDate relDate)
        {
            return relDate.Days;
        }

        internal static int RelativeDateGetPeriodType(RelativeDate relDate)
        {
            return relDate.CommonPeriodLast;
        }

        internal static int RelativeDateGetPeriodCount(RelativeDate relDate)
        {
            return relDate.CommonPeriodCount;
        }

        /// <summary>
        /// The day of the month as stored: 1 to 31, or -1 for the last day.
        /// </summary>
        internal static int RelativeDateGetCompareType(RelativeDate relDate)
        {
            return relDate.PeriodLast;
        }

        internal static int RelativeDateGetCount(RelativeDate relDate)
        {
            return relDate.PeriodCount;
        }

        internal static class GlobalCommon
        {
            /// <summary>
            /// Swallows the Return key in a text box (no beep) when asked to.
            /// </summary>
            internal static void HandleTextboxKeypressEvent(KeyPressEventArgs e, bool suppressReturn)
            {
                if (suppressReturn && e.KeyChar == (char)Keys.Return)
                    e.Handled = true;
            }
        }
    }
}

namespace ElleNex
{
    public partial class BFilterDate
    {
        /// <summary>
        /// Where the button of the date combo starts (the formula button is placed left of it).
        /// </summary>
        public int ButtonLeft
        {
            get { return this.Width - this.ButtonWidth; }
        }
    }
}
