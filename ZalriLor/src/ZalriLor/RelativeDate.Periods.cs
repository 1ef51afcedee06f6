namespace ZalriLor
{
    /// <summary>
    /// The names the date filter (ElleNex.BFilterDate) gives the fields: the period type is the
    /// relative date type; the common period is a day of a week (list index) some weeks away; the
    /// calculated period a day of a month (1 to 31, or -1 for the last day) some months away;
    /// the free range a day and month of a year some years away.
    /// </summary>
    public partial class RelativeDate
    {
        public RelativeDateTypes PeriodType
        {
            get { return RelativeDateType; }
            set { RelativeDateType = value; }
        }

        public int CommonPeriodLast
        {
            get { return DayWeek; }
            set { DayWeek = value; }
        }

        public int CommonPeriodCount
        {
            get { return Week; }
            set { Week = value; }
        }

        public int PeriodLast
        {
            get { return DayMonth; }
            set { DayMonth = value; }
        }

        public int CustomPeriodLast
        {
            get { return Month; }
            set { Month = value; }
        }

        public int CustomYearCount
        {
            get { return Year; }
            set { Year = value; }
        }

        /// <summary>
        /// The number of months of a calculated period; for a free range the day of the year's
        /// month.
        /// </summary>
        public int PeriodCount
        {
            get { return RelativeDateType == RelativeDateTypes.Month ? Month : YearMonthDay; }
            set
            {
                if (RelativeDateType == RelativeDateTypes.Month)
                    Month = value;
                else
                    YearMonthDay = value;
            }
        }
    }
}
