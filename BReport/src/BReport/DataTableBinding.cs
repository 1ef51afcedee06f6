using System.Data;
using System.Windows.Forms;

namespace BReport
{
    public static class DataTableBinding
    {
        /// <summary>
        /// A binding source over the table's rows.
        /// </summary>
        public static BindingSource ToBindingSource(this DataTable table)
        {
            return new BindingSource(table, null);
        }
    }
}
