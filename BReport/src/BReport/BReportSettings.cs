using System;
using System.Collections.ObjectModel;
using System.Xml;
using BReport.Interfaces;

namespace BReport
{
    /// <summary>
    /// One page of a report type's own settings: its data (saved in the report XML) and the
    /// control that edits it.
    /// </summary>
    public class BReportSettingsData : IReportSettingsControl
    {
        private string _key = "";
        private bool _isActive = true;

        public BReportSettingsData()
        {
            Visible = true;
        }

        public string Key
        {
            get { return string.IsNullOrEmpty(_key) ? ReportObjectKey : _key; }
            set { _key = value ?? ""; }
        }

        public string Title { get; set; }

        public string Caption
        {
            get { return Title; }
            set { Title = value; }
        }

        public int Position { get; set; }

        public int OrderIndex
        {
            get { return Position; }
            set { Position = value; }
        }

        /// <summary>
        /// The key of the report-type object the settings belong to.
        /// </summary>
        public string ReportObjectKey { get; set; }

        public bool Visible { get; set; }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public BReportSettingsControl Control { get; set; }

        public ReportBase Report { get; set; }

        public virtual bool CheckData()
        {
            return true;
        }

        public virtual BReportSettingsControl CreateControl()
        {
            BReportSettingsControl control = new BReportSettingsControl();
            control.Settings = this;
            Control = control;
            return control;
        }

        public int CompareTo(object obj)
        {
            BReportSettingsData other = obj as BReportSettingsData;
            return other == null ? 1 : Position.CompareTo(other.Position);
        }

        public virtual XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            element.SetAttribute("Key", Key ?? "");
            element.SetAttribute("IsActive", IsActive.ToString());
            return element;
        }

        public virtual bool XMLNodeSet(XmlNode node, string password, int options)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return false;
            if (element.HasAttribute("Key"))
                Key = element.GetAttribute("Key");
            bool active;
            if (bool.TryParse(element.GetAttribute("IsActive"), out active))
                IsActive = active;
            return true;
        }
    }

    /// <summary>
    /// The settings pages of a report type, in their order.
    /// </summary>
    public class BReportSettingsDataCollection : KeyedCollection<string, BReportSettingsData>
    {
        protected override string GetKeyForItem(BReportSettingsData item)
        {
            return item.Key;
        }
    }

    /// <summary>
    /// The control that edits one settings page of a report type.
    /// </summary>
    public partial class BReportSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private ReportBase _report;

        public event ElleNexEventHandler DataExchange;

        public event EventHandler PanelVisibleChanged;

        public BReportSettingsData Settings { get; set; }

        public bool Dirty { get; set; }

        public ReportBase Report
        {
            get { return _report; }
            set { SetReport(value); }
        }

        public virtual void SetReport(ReportBase report)
        {
            _report = report;
        }

        /// <summary>
        /// Writes the control's values back to its settings.
        /// </summary>
        public virtual void DataUpdate()
        {
        }

        protected void OnDataExchange(object data, bool success)
        {
            if (DataExchange != null)
                DataExchange(this, data, success);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (PanelVisibleChanged != null)
                PanelVisibleChanged(this, e);
        }
    }
}
