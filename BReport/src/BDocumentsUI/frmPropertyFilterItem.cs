namespace BDocumentsUI
{
    using System.Windows.Forms;

    /// <summary>
    /// One clause of a document folder's filter on a document property: the property's name, the
    /// comparison and the values (one a line), as frmTagFilterItem does for the folder's columns.
    /// </summary>
    public class frmPropertyFilterItem : FilterItemForm
    {
        public frmPropertyFilterItem() : base(new TextBox(), "Property filter item")
        {
        }

        public string PropertyName
        {
            get { return this.nameField.Text; }
            set { this.nameField.Text = value; }
        }

        public Col.BListCollection PropertyValues
        {
            get { return this.Values; }
            set { this.Values = value; }
        }
    }
}
