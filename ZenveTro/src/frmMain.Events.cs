/*
 * Brings an open MDI child window to the front for the activity focused in activityGrid2. Both
 * event handlers call ProcessSelectedActivity, which skips rows that ProductAccess.IsBelowView
 * flags, builds a found and a not-found message, and passes them to FocusMatchingWindow. That
 * method compares each active child's Tag pointer with a pointer built from the given ID, and
 * shows the message that fits the outcome.
 */
using System;
using System.Windows.Forms;
using App.Singletons;
using ElleNex;
using BDataManager;
using BFilter;
using ZalriLor;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using RTShared;
using RTShared.RTDataSets;

namespace ZenveTro
{
    public sealed partial class frmMain
    {
        /// <summary>
        /// Returns true only when a child matched. A null or empty message string turns off that
        /// case's message, so a caller can have either message, both or neither.
        /// </summary>
        private Boolean FocusMatchingWindow(Int64 activityID, String tabProductCode, String noTabProductCode)
        {            
            Boolean result = false;

            IntPtr recordPtr = IntPtr.Zero;

            try
            {
                // The ID is put behind a pointer so it can be compared with each child's Tag,
                // which is cast to IntPtr.
                Memory.AllocStructure(ref recordPtr, activityID);

                // Look through the ActiveForms to see if the form we are quering exists
                foreach (Form child in MDIManager.GetActiveForms(this))
                {
                    // Pass in a pointer to the child form and the pointer we allocated
                    if (Functions.CompareMemory((IntPtr)child.Tag, recordPtr))
                    {
                        // Show the MDI child
                        MDIManager.ShowMDIChildForm(this, child);

                        child.Activate();
                        result = true;
                        // Stops at the first match, so at most one child is shown and activated.
                        break;
                    }
                }

                if (result && !String.IsNullOrEmpty(tabProductCode))
                {
                    // A match shows the Asterisk icon and no match shows Exclamation, both under
                    // caption 21390.
                    MessageUtils.showWarningMessage(tabProductCode, EmbeddedResources.GetCaption(21390), MessageBoxIcon.Asterisk);
                }
                else if (!result && !String.IsNullOrEmpty(noTabProductCode))
                {
                    MessageUtils.showWarningMessage(noTabProductCode, EmbeddedResources.GetCaption(21390), MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        private void HandleItemClick(object sender, ItemClickEventArgs e)
        {
            ProcessSelectedActivity();
        }

        private void ProcessSelectedActivity()
        {
            try
            {
                dsMiscData.ActivityDataRow drActivity = activityGrid2.GetFocusedDataRow() as dsMiscData.ActivityDataRow;

                if (drActivity != null)
                {
                    // Rows flagged below view are skipped with no window change and no message.
                    if (!ProductAccess.IsBelowView(drActivity))
                    {
                        // We are viewing an Activity
                        String productCode = Convertor.NullToEmpty(GetActivityStatusText(drActivity, EmbeddedResources.GetCaption(21304)));

                        // Matching uses the result window's handle, as the alert click does.
                        FocusMatchingWindow(drActivity.WindowHandle,
                            String.Format(EmbeddedResources.GetCaption(21413), productCode, drActivity.Name),
                            String.Format(EmbeddedResources.GetCaption(21313), productCode, drActivity.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are passed to Errors.Handle so they do not escape the event handlers.
                Errors.Handle(ex, ErrorTypes.Error, String.Empty, false, false);
            }
        }

        private void HandleActivityChanged(object sender, EventArgs e)
        {
            ProcessSelectedActivity();
        }
    }
}
