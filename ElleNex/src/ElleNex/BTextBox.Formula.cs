namespace ElleNex
{
    /// <summary>
    /// Settings of the formula text box that the dialogs assign: the formula it shows (its text),
    /// the texts and lists its formula button offers, and the embedded reference of its value.
    /// </summary>
    public partial class BTextBox
    {
        /// <summary>
        /// The formula in its shown form; it is the text of the box.
        /// </summary>
        public string Formula
        {
            get { return Text; }
            set { Text = value; }
        }

        public string BaseText { get; set; }

        public object DataSource { get; set; }

        /// <summary>
        /// The title of the formula editor opened from the box.
        /// </summary>
        public string Title { get; set; }

        public object Values { get; set; }

        public bool ToolbarVisible { get; set; }

        public object FilterList { get; set; }

        public string AttachedFunction { get; set; }

        /// <summary>
        /// The report field or parameter the value refers to (see ApplyValueFromFunction).
        /// </summary>
        public string EmbeddedReferenceName { get; set; }
    }
}
