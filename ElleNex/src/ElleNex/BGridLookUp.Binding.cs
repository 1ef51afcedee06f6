using System.Windows.Forms;

namespace ElleNex
{
    public partial class BGridLookUp
    {
        /// <summary>
        /// The property of the bound object that the editor's value is bound to (a designer setting).
        /// </summary>
        public string BindedPropertyName { get; set; }

        /// <summary>
        /// The binding source the editor's value is bound through (a designer setting).
        /// </summary>
        public BindingSource DataBindingSource { get; set; }

        /// <summary>
        /// The object that provides the editor's values (a designer setting).
        /// </summary>
        public object ValueProvider { get; set; }
    }
}
