/*
 * Holds one lookup row as an integer ID plus a display value typed as object, so text or any other
 * value can be stored without conversion.
 */
namespace App.Singletons
{
    internal class LookupEntry
    {
        private object displayText;
        private int id;

        public object DisplayText
        {
            get
            {
                return this.displayText;
            }
            set
            {
                this.displayText = value;
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }
}
