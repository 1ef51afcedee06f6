/*
 * A filter dialog for journal entries. The Load handler copies the Filter object's dates, date
 * switch, action mask and user into the controls. The button labelled OK copies them back through
 * SaveFilter, while Cancel closes without writing, so the object keeps its earlier values. Actions
 * are stored as a bit mask with one bit per item value (4, 16 and 32).
 */
namespace ZenveTro
{

    using System;
    using System.Windows.Forms;
    using App.Singletons;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using RTShared;

    public sealed partial class
        frmJournalDataFilter : XtraForm
    {
        private JournalFilter filter;

        public frmJournalDataFilter()
        {
            InitializeComponent();
            // The default filter has date filtering switched on; FilterInit switches it off and
            // sets the other defaults.
            Filter = new JournalFilter();
            Filter.DateActivated = true;
            DialogSkinHelper.Apply(this);
        }

        public JournalFilter Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        /// <summary>
        /// Users are loaded before LoadFilter, so the lookup already has its rows when the saved
        /// user ID is assigned as its value.
        /// </summary>
        private void FrmDepreciationData_Load(object sender, EventArgs e)
        {
            LoadUsers();
            LoadFilter();
        }

        private void LoadUsers()
        {
            dtbUser = UserListHelper.GetUsers(0);
            leUser.Properties.DataSource = dtbUser;
            leUser.Properties.DisplayMember = "userName";
            leUser.Properties.ValueMember = "User_Id";
        }

        /// <summary>
        /// Overwrites the filter with defaults: a fixed start date, an end one day after now, no
        /// user and the date filter off. These values reach the controls only if this is called
        /// before the form loads, because LoadFilter runs once, on Load.
        /// </summary>
        public void FilterInit()
        {
            Filter.ID = 0;
            Filter.UserID = 0;
            // Status is a bit mask matched against the item values 4, 16 and 32; 14 is 2|4|8,
            // so only Insert (4) is checked when the form loads.
            Filter.Status = 14;
            Filter.DataType = 6;
            Filter.StartedDateFrom = new DateTime(2000, 1, 1);
            Filter.StartedDateTo = DateTime.Now.AddDays(1);
            Filter.DateActivated = false;
        }

        private void LoadFilter()
        {
            DtFrom.DateTime = Filter.StartedDateFrom;
            DtTo.DateTime = Filter.StartedDateTo;
            chkActivated.Checked = Filter.DateActivated;
            SetCheckedItems(CboOperation, Filter.Status);
            leUser.EditValue = Filter.UserID;
        }

        private void SaveFilter()
        {
            Filter.StartedDateFrom = DtFrom.DateTime;
            Filter.StartedDateTo = DtTo.DateTime;
            Filter.DateActivated = chkActivated.Checked;
            Filter.Status = GetCheckedItems(CboOperation);
            Filter.UserID = Convert.ToInt32(leUser.EditValue);
        }

        /// <summary>
        /// An item is checked only when all of its bits are set in the mask; for example, 20 (4|16)
        /// checks Insert and Update, and 0 unchecks all three.
        /// </summary>
        private void SetCheckedItems(CheckedComboBoxEdit edit, int value)
        {
            foreach (CheckedListBoxItem item in edit.Properties.Items)
            {
                int itemValue = Convert.ToInt32(item.Value);
                if ((value & itemValue) == itemValue)
                {
                    item.CheckState = CheckState.Checked;
                }
                else
                {
                    item.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Wired to the button labelled OK, whose DialogResult closes the form as OK after this
        /// save.
        /// </summary>
        private void BtOK_Click(object sender, EventArgs e)
        {
            SaveFilter();
        }

        private void LeUser_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 1 is the Delete button added after the Combo button; clearing to null makes
            // SaveFilter store UserID 0, since Convert.ToInt32(null) returns 0.
            if (e.Button.Index == 1)
            {
                leUser.EditValue = null;
            }
        }

        /// <summary>
        /// Checked item values are ORed together; Insert and Delete give 36, and nothing checked
        /// gives 0.
        /// </summary>
        private int GetCheckedItems(CheckedComboBoxEdit edit)
        {
            int value = 0;
            foreach (CheckedListBoxItem item in edit.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    value |= Convert.ToInt32(item.Value);
                }
            }
            return value;
        }
    }
}
