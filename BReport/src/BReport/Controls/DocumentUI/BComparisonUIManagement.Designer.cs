namespace BReport.Controls.DocumentUI
{
    public class BComparisonUIManagement
    {
        private ZalriLor.SimpleTypes _type;

        public BComparisonUIManagement()
        {
            
        }

        public ZalriLor.SimpleTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

    }
}
