using System;

namespace ElleNex
{
    public partial class BDeliveryList
    {
        /// <summary>Asks the owner to edit an expression of an entry (the job editor answers).</summary>
        public event ExpressionRequestEventHandler ExpressionRequest;

        /// <summary>The kinds of delivery the list does not offer (the licence's edition may exclude some).</summary>
        public DeliveryFileTypes DisabledFileTypes { get; set; }

        /// <summary>The definition of the report whose result the list delivers.</summary>
        public object CurrentDocument { get; set; }

        /// <summary>The names of the buttons the list offers (null: all).</summary>
        public string[] AvailableButtons { get; set; }

        /// <summary>The button names of a list separated by commas or semicolons.</summary>
        public static string[] ParseButtons(string text)
        {
            return (text ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Raises ExpressionRequest; false when nobody answered or the edit was cancelled.</summary>
        protected virtual bool OnExpressionRequest(ExpressionRequestEventArgs e)
        {
            if (ExpressionRequest == null)
                return false;
            ExpressionRequest(this, e);
            return !e.Cancel;
        }
    }
}
