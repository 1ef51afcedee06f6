// Stand-in for DevExpress XtraBars docking (the dock layout as text), written for this project from its callers
// (RTMSSQLServer/src/frmViewer.Designer.cs); not the vendor's code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraBars.Docking
{
    public partial class DockManager
    {
        /// <summary>The bar manager whose menus the panels use.</summary>
        public object MenuManager { get; set; }

        /// <summary>All panels of the manager.</summary>
        public DockPanelCollection Panels
        {
            get
            {
                DockPanelCollection all = new DockPanelCollection();
                foreach (DockPanel p in RootPanels) all.Add(p);
                foreach (DockPanel p in HiddenPanels) if (!all.Contains(p)) all.Add(p);
                return all;
            }
        }

        /// <summary>The panels' visibility, dock side and size.</summary>
        public string SaveLayoutToString()
        {
            XElement root = new XElement("DockLayout");
            foreach (DockPanel p in Panels)
                root.Add(new XElement("Panel", new XAttribute("Name", p.Name ?? ""), new XAttribute("Visibility", p.Visibility),
                    new XAttribute("Dock", p.Dock), new XAttribute("Width", p.Width), new XAttribute("Height", p.Height)));
            return root.ToString();
        }

        public void RestoreLayoutFromString(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            foreach (XElement e in XElement.Parse(layout).Elements("Panel"))
                foreach (DockPanel p in Panels)
                    if (p.Name == (string)e.Attribute("Name"))
                    {
                        p.Dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)e.Attribute("Dock"));
                        p.Size = new Size((int)e.Attribute("Width"), (int)e.Attribute("Height"));
                        p.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)e.Attribute("Visibility"));
                    }
        }
    }
}
