namespace ZenveTro
{
    public sealed partial class JournalFilter
    {
        /// <summary>
        /// Whether the date range (StartedDateFrom/StartedDateTo) filters the journal; when off, the
        /// journal is read without a date range (the "no filter" MinValue dates).
        /// </summary>
        public bool DateActivated { get; set; }
    }
}
