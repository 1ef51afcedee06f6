using System.Collections.ObjectModel;

namespace BReport
{
    /// <summary>
    /// A saved arrangement of a report's viewer: the form layout and the layout of each grid,
    /// pivot or chart in it.
    /// </summary>
    public class ReportLayout
    {
        private Collection<object> _items = new Collection<object>();

        public ReportLayout()
        {
            Name = "";
        }

        public ReportLayout(string name)
        {
            Name = name ?? "";
        }

        public string Name { get; set; }

        public string FormLayout { get; set; }

        public Collection<object> ReportLayoutItems
        {
            get { return _items; }
            set { _items = value ?? new Collection<object>(); }
        }
    }

    /// <summary>
    /// The saved layouts of a report by name, and the one shown first.
    /// </summary>
    public class ReportLayouts : KeyedCollection<string, ReportLayout>
    {
        public ReportLayouts()
            : base(System.StringComparer.OrdinalIgnoreCase)
        {
            DefaultLayout = "";
        }

        public string DefaultLayout { get; set; }

        protected override string GetKeyForItem(ReportLayout item)
        {
            return item.Name;
        }
    }
}
