namespace ElleNex
{
    /// <summary>
    /// Options the formula buttons set on their popups: scroll bars in the popup, whether it takes
    /// the mouse, stays on top and is placed right under its editor.
    /// </summary>
    public partial class BPopup
    {
        public bool ShowScrollBars
        {
            get { return this.AutoScroll; }
            set { this.AutoScroll = value; }
        }

        public bool CaptureMouse { get; set; }

        public bool StayOnTop { get; set; } = true;

        public bool PositionUnderlined { get; set; } = true;
    }
}
