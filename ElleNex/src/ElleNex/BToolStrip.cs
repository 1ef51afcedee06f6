/*
 * A ToolStrip that draws in professional mode using CustomColorTable's colors. The constructor
 * creates the components container and then assigns the renderer. Dispose releases that container
 * only when disposing is true, then passes the call to the base class.
 */
namespace ElleNex
{
    using App.Singletons;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BToolStrip : ToolStrip
    {
        private IContainer components;

        public BToolStrip()
        {
            this.InitializeComponent();
            this.RenderMode = ToolStripRenderMode.Professional;
            this.Renderer = new ToolStripProfessionalRenderer(new CustomColorTable());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
