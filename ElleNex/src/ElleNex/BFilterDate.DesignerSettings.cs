namespace ElleNex
{
    /// <summary>
    /// Settings the forms' designers give a date filter control.
    /// </summary>
    public partial class BFilterDate
    {
        public string Caption { get; set; }

        public bool ShowTime
        {
            get { return UseTime; }
            set { UseTime = value; }
        }

        public object ParentFilter { get; set; }

        public string SQLFieldName { get; set; }

        public bool AllowNull { get; set; }

        public bool ShowToolbar { get; set; }

        public object FormulaValue { get; set; }
    }
}
