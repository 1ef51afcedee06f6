using System.Windows.Forms;

namespace BFilter
{
    public partial class BContainer
    {
        /// <summary>Whether the panel draws a border around its items.</summary>
        public bool DrawBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }
    }
}
