namespace ElleNex
{
    /// <summary>
    /// How a BPopup behaves: takes the focus, leaves it with the owner, or stays bound to its
    /// owner control.
    /// </summary>
    public enum PopupType
    {
        None,
        Popup,
        NoFocus,
        WithFocus,
        Bound
    }

    /// <summary>
    /// Where a popup opens relative to the control it belongs to.
    /// </summary>
    public enum Position
    {
        Top,
        TopLeft,
        TopRight,
        Bottom,
        BottomLeft,
        BottomRight,
        Left
    }

    /// <summary>
    /// The phase of a popup's show/hide animation.
    /// </summary>
    public enum AnimationState
    {
        Showing,
        Opening,
        Closing
    }

    /// <summary>
    /// The direction a popup unrolls in when it opens.
    /// </summary>
    public enum AnimationDirection
    {
        TopToBottom,
        TopLeftToBottomRight,
        MiddleCenter
    }

    /// <summary>
    /// The form a filter criteria is written in: the default description, the text shown to the
    /// user, or an SQL clause.
    /// </summary>
    public enum FilterCriteriaClauseTypes
    {
        Default,
        User,
        SQL
    }

    /// <summary>
    /// A panel of note text under a control (the property grid's description).
    /// </summary>
    public class NotePanelEx : System.Windows.Forms.Label
    {
        private int _maxRows = 1;

        public NotePanelEx()
        {
            AutoSize = false;
        }

        /// <summary>
        /// Rows of text the panel is high.
        /// </summary>
        public int MaxRows
        {
            get { return _maxRows; }
            set
            {
                _maxRows = value < 1 ? 1 : value;
                Height = _maxRows * Font.Height + Padding.Vertical + 4;
            }
        }
    }
}

namespace App.Singletons
{
    /// <summary>
    /// A popup window (a form or a child control) drawn with a shadow and a border.
    /// </summary>
    internal interface IPopup
    {
    }
}

namespace BFilter
{
    /// <summary>
    /// A control of a filter item that knows the editor it shows.
    /// </summary>
    public interface IKnownControl
    {
        System.Windows.Forms.Control EditControl { get; }
    }

    public partial class ItemControl
    {
        /// <summary>
        /// The control that shows the item's value.
        /// </summary>
        public System.Windows.Forms.Control EditControl
        {
            get { return _objValueControl; }
        }
    }
}
