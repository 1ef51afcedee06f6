using System.ComponentModel;
using ZalriLor;

namespace BReport
{
    public partial class frmItem
    {
        /// <summary>
        /// Lets the caller check the value the user gave (name "ItemName"): a handler may change the
        /// value, or set error to a ValidationError, which keeps the dialog open.
        /// </summary>
        public delegate void DataExchangeEventHandler(string name, ref object value, ref object error);

        public event DataExchangeEventHandler DataExchange;

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == System.Windows.Forms.DialogResult.OK && DataExchange != null)
            {
                object value = ItemName;
                object error = null;
                DataExchange("ItemName", ref value, ref error);
                if (error is ValidationError)
                    e.Cancel = true;
                else
                    ItemName = System.Convert.ToString(value);
            }
            base.OnClosing(e);
        }
    }
}
