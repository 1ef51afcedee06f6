using System.Windows.Forms;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// What a settings panel of a report type (RTCrystalReports2011's RecordFormula) uses: the panel as the settings
    /// of its report, a wait indicator, the report type's menu layout, and closing the panel.
    /// </summary>
    public partial class BReportSettingsControl
    {
        private readonly PanelProgress _progress = new PanelProgress();

        /// <summary>
        /// The settings the panel edits (their Report is the panel's report): those CreateControl gave
        /// it; a report type's panel that is given its settings under another name returns those.
        /// </summary>
        protected virtual IReportSettingsControl iReport
        {
            get { return Settings; }
        }

        /// <summary>A wait indicator shown over the panel by level.</summary>
        protected PanelProgress progress
        {
            get { return _progress; }
        }

        /// <summary>Raised when the panel asks to be closed.</summary>
        public event System.EventHandler PanelClose;

        protected void OnPanelClose()
        {
            if (PanelClose != null)
                PanelClose(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Gives the panel the menu layout of its report type (a name of the type's menus): the
        /// panel's name is taken as the layout's key.
        /// </summary>
        protected void ApplyDesigner(Control owner, Control target, string menusInterface)
        {
            target.Tag = menusInterface;
        }

        /// <summary>The wait cursor of a panel, kept per level (Show/Hide with the same level).</summary>
        public class PanelProgress
        {
            private Control _owner;
            private int _level = -1;

            public bool Visible
            {
                get { return _level >= 0; }
            }

            public void Show(Control owner, int level, string title)
            {
                _owner = owner;
                _level = level;
                owner.UseWaitCursor = true;
            }

            public void Hide(int level)
            {
                if (level != _level || _owner == null)
                    return;
                _owner.UseWaitCursor = false;
                _level = -1;
            }
        }
    }
}
