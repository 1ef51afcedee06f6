using System.Drawing;

namespace ElleNex
{
    /// <summary>
    /// Colours of a popup: a base colour taken over as background, and the common and mouse-over
    /// states whose back and border colours are the popup's BackColor and BorderColor.
    /// </summary>
    public partial class BPopup
    {
        private Color _clrBaseColor = SystemColors.Control;
        private PopupState _stateCommon;
        private PopupState _stateMouseOver;

        public bool UseBaseColor { get; set; }

        /// <summary>
        /// With UseBaseColor the colour becomes the background of the popup.
        /// </summary>
        public Color BaseColor
        {
            get { return _clrBaseColor; }
            set
            {
                _clrBaseColor = value;
                if (UseBaseColor)
                    BackColor = value;
            }
        }

        public PopupState StateCommon
        {
            get { return _stateCommon ?? (_stateCommon = new PopupState(this)); }
        }

        public PopupState StateMouseOver
        {
            get { return _stateMouseOver ?? (_stateMouseOver = new PopupState(this)); }
        }

        public class PopupState
        {
            internal PopupState(BPopup owner)
            {
                Back = new PopupBack(owner);
                Border = new PopupBorder(owner);
            }

            public PopupBack Back { get; private set; }

            public PopupBorder Border { get; private set; }
        }

        public class PopupBack
        {
            private readonly BPopup _owner;

            internal PopupBack(BPopup owner)
            {
                _owner = owner;
            }

            public Color Color1
            {
                get { return _owner.BackColor; }
                set { _owner.BackColor = value; }
            }

            public int Fade { get; set; }
        }

        public class PopupBorder
        {
            private readonly BPopup _owner;

            internal PopupBorder(BPopup owner)
            {
                _owner = owner;
            }

            public Color Color1
            {
                get { return _owner.BorderColor; }
                set { _owner.BorderColor = value; }
            }

            public int Width { get; set; }

            public int Rounding { get; set; }
        }
    }
}
