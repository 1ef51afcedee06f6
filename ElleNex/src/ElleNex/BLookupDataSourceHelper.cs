/*
 * Lets a grid lookup editor accept typed values by adding a placeholder LookupEntry row to its
 * data source. The source list is wrapped in BNewLookupDataSource together with that entry.
 * Opening the popup sets a flag and refreshes the data, and the row filter then hides any
 * LookupEntry row. Submitting a new value stores the typed text in the entry, clears the flag and
 * refreshes again, so the entry becomes visible.
 */
namespace ElleNex
{
    using App.Singletons;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using System.ComponentModel;

    public class BLookupDataSourceHelper
    {
        private LookupEntry newValueEntry = new LookupEntry();
        private BNewLookupDataSource lookupDataSource;
        private GridLookUpEdit edit;
        private bool hideNewValueEntry = false;

        public BLookupDataSourceHelper(GridLookUpEdit edit, ITypedList dataSource, string displayMember, string valueMember)
        {
            this.edit = edit;
            // The placeholder's ID is fixed here, before the entry is handed to the wrapped data
            // source.
            this.newValueEntry.ID = -2147483643;
            this.lookupDataSource = new BNewLookupDataSource(dataSource, this.newValueEntry, valueMember, displayMember);
            edit.Properties.DisplayMember = displayMember;
            edit.Properties.ValueMember = valueMember;
            edit.Properties.DataSource = this.lookupDataSource;
            edit.Properties.View.RowFilter += new RowFilterEventHandler(this.OnRowFilter);
            edit.ProcessNewValue += new ProcessNewValueEventHandler(this.OnProcessNewValue);
            // Columns are generated after the wrapped source is assigned, so they reflect its
            // properties.
            edit.Properties.View.PopulateColumns();
            edit.Properties.QueryPopUp += new CancelEventHandler(this.OnQueryPopUp);
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            this.hideNewValueEntry = true;
            this.edit.Properties.View.DataController.RefreshData();
        }

        public static void SetupGridLookUpEdit(GridLookUpEdit edit, ITypedList dataSource, string displayMember, string valueMember)
        {
            // The helper is not kept here; the event handlers it attaches keep it reachable
            // through the edit.
            BLookupDataSourceHelper helper = new BLookupDataSourceHelper(edit, dataSource, displayMember, valueMember);
        }

        private void OnRowFilter(object sender, RowFilterEventArgs e)
        {
            if (this.hideNewValueEntry)
            {
                object row = this.lookupDataSource[e.ListSourceRow];
                // Any row of type LookupEntry is hidden, and Handled makes this decision final for
                // the row.
                if (row is LookupEntry)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
        }

        private void OnProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            this.newValueEntry.DisplayText = e.DisplayValue;
            this.hideNewValueEntry = false;
            this.edit.Properties.View.DataController.RefreshData();
            // Marking the event handled tells the editor that the new value has already been
            // processed.
            e.Handled = true;
        }
    }
}
