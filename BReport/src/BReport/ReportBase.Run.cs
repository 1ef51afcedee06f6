using System;
using System.Reflection;
using System.Windows.Forms;
using BEvents;
using BReport.Interfaces;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BReport
{
    /// <summary>
    /// What the main window asks of the report it runs: reading its definition again before a
    /// run, the output layout of the run, its events, and the view of its shown result.
    /// </summary>
    public abstract partial class ReportBase
    {
        /// <summary>
        /// The output layout (format ID) this run uses; null until the host sets one.
        /// </summary>
        public int? Layout { get; set; }

        public string Key
        {
            get { return _reportID.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The report type's own files (FileExtensions), then all files.
        /// </summary>
        public string FileFilter
        {
            get
            {
                string patterns = string.Join(";", Array.ConvertAll(_arrFileExtensions, e => "*." + e.TrimStart('*', '.')));
                return string.IsNullOrEmpty(patterns) ? "All files|*.*" : ReportTypeFullName + "|" + patterns + "|All files|*.*";
            }
        }

        string IRtReportData.Name
        {
            get { return ReportTypeFullName; }
        }

        public string DataString
        {
            get { return ReportType; }
        }

        public int Identifier
        {
            get { return _reportID; }
        }

        public virtual string DefaultFileName
        {
            get { return ReportPath ?? ""; }
        }

        /// <summary>
        /// Each settings page of the other report that this report has too (same key) is copied
        /// through its XML.
        /// </summary>
        public void CopySettings(IRtReport report)
        {
            if (report == null || report.SettingsControls == null || SettingsControls == null)
                return;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            foreach (BReportSettingsData source in report.SettingsControls)
            {
                if (!SettingsControls.Contains(source.Key))
                    continue;
                System.Xml.XmlElement node = source.XMLNodeGet(doc, "Settings", "", 0);
                if (node != null)
                    SettingsControls[source.Key].XMLNodeSet(node, "", 0);
            }
        }

        /// <summary>
        /// The report's ID while it is selected (it has one in the store), else -1.
        /// </summary>
        public int SelectedID
        {
            get { return _reportID > 0 ? _reportID : -1; }
        }

        /// <summary>
        /// The grid view of the result shown in the report's viewer; null when nothing is shown.
        /// </summary>
        public virtual GridView View
        {
            get
            {
                GridControl grid = _frmViewer == null ? null : FindGrid(_frmViewer.Controls);
                return grid == null ? null : grid.MainView as GridView;
            }
        }

        private static GridControl FindGrid(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                GridControl grid = control as GridControl ?? FindGrid(control.Controls);
                if (grid != null)
                    return grid;
            }
            return null;
        }

        /// <summary>
        /// The control that shows the object with this code (what the report type's viewer loads).
        /// </summary>
        public virtual Control GetViewerControl(string objectCode)
        {
            return LoadInViewer(objectCode);
        }

        /// <summary>
        /// Reads the report's definition from the store again for the current user: always when
        /// refresh is set, else only when it has not been read yet. The store keeps one version of
        /// a definition, so versionId -1 (the current one) is the only one there is.
        /// </summary>
        public bool Load(bool refresh, int versionId)
        {
            if (!refresh && Status == Status.Initialized)
                return true;
            StoredReport stored = StoredReport.Read(_reportID);
            if (stored == null)
                return false;
            stored.ApplyTo(this);
            return true;
        }

        /// <summary>
        /// Raises one of the report's own events (RunEvent).
        /// </summary>
        public bool RaiseObjectEvent(ObjectEvents eventValue, object[] parameters)
        {
            return RunEvent(eventValue, parameters);
        }

        /// <summary>
        /// Runs the handler the report's Events bind to this event, when the event is active: the
        /// method of that name in the report's compiled source code, called with the report and
        /// the event's arguments. For Before Run the handler may cancel: parameters[0] gets Cancel
        /// and parameters[1] its Description. True when the handler ran (for Before Run, when it
        /// cancelled).
        /// </summary>
        public virtual bool RunEvent(ObjectEvents eventValue, object[] parameters)
        {
            string parentName = EnumUtils.GetStringValueOf(ObjectTypes.Report, StrUtils.EmptyString);
            string eventName = EnumUtils.GetStringValueOf(eventValue, StrUtils.EmptyString);
            if (Events == null || !Events.IsEventActive(parentName, eventName))
                return false;
            if (!this.GetAppDomain(ref _appDomain, "Report" + _reportID, false))
                return false;
            string methodName = Events[Event.GetKey(parentName, eventName)].GetActiveMethodName();
            MethodInfo method = null;
            foreach (Type type in _appDomain.Assembly.GetTypes())
            {
                method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                if (method != null)
                    break;
            }
            if (method == null)
                return false;
            BActionEventArgs args = eventValue == ObjectEvents.OnBeforeRun ? new BCancellingActionEventArgs() : new BActionEventArgs();
            args.ID = _reportID;
            args.Parameters = _colParameters;
            object target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType);
            method.Invoke(target, new object[] { this, args });
            BCancellingActionEventArgs cancelling = args as BCancellingActionEventArgs;
            if (cancelling == null)
                return true;
            if (parameters != null && parameters.Length > 0)
                parameters[0] = cancelling.Cancel;
            if (parameters != null && parameters.Length > 1)
                parameters[1] = cancelling.Description ?? string.Empty;
            return cancelling.Cancel;
        }
    }
}
