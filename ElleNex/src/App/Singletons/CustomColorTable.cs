/*
 * Supplies fixed colors for professional-mode tool strip rendering. The selected-button gradient,
 * the selected-button border, the separators and the tool strip border are taken from system
 * colors by field initializers when an instance is built. The overridden properties return those
 * stored values, and every color not overridden comes from the base table.
 */
namespace App.Singletons
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class CustomColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// All three gradient stops hold the same color, so a selected button is filled evenly
        /// instead of with a visible gradient.
        /// </summary>
        private Color buttonSelectedGradientBegin = SystemColors.ControlLight;
        private Color buttonSelectedGradientMiddle = SystemColors.ControlLight;
        private Color buttonSelectedGradientEnd = SystemColors.ControlLight;
        private Color buttonSelectedBorder = SystemColors.ControlDark;
        private Color separatorDark = SystemColors.ControlDark;
        private Color separatorLight = SystemColors.ControlLightLight;
        /// <summary>
        /// The outer border uses the same light tone as the selected-button fill.
        /// </summary>
        private Color toolStripBorder = SystemColors.ControlLight;

        public override Color ToolStripBorder
        {
            get
            {
                return this.toolStripBorder;
            }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return this.buttonSelectedGradientBegin;
            }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return this.buttonSelectedGradientMiddle;
            }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return this.buttonSelectedGradientEnd;
            }
        }

        public override Color ButtonSelectedBorder
        {
            get
            {
                return this.buttonSelectedBorder;
            }
        }

        public override Color SeparatorDark
        {
            get
            {
                return this.separatorDark;
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return this.separatorLight;
            }
        }
    }
}
