/*
 * Imports a license pasted as text. Each edit to the license box parses the text with
 * LicenseManager. A valid license shows its details in the group's memo, and an invalid one shows
 * the parser's error message in a label. The parse result is kept in licenseValid, which both
 * validators read before flagging the license box through the error provider. The OK button runs
 * full validation and then the import, and keeps the dialog open if either fails; after the first
 * OK attempt, later edits re-run the full validation instead of the license check alone.
 */
namespace ZenveTro
{

    using System;
    using System.Windows.Forms;
    using App.Singletons;
    using ZalriLor;
    using BReport.Interfaces;
    using DevExpress.XtraEditors;

    public sealed partial class
        frmLicenseImport : XtraForm
    {
        /// <summary>
        /// Result of the most recent parse; it stays false before any text is entered and is reset
        /// to false after a parse exception.
        /// </summary>
        private bool licenseValid;
        /// <summary>
        /// Set by the first ValidateAll call and never cleared, so it switches later edits to full
        /// validation.
        /// </summary>
        private bool validateAll;

        public frmLicenseImport()
        {
            InitializeComponent();
        }

        private void FrmUserUpdate_Load(object sender, EventArgs e)
        {
            // Prefilled so the user can keep or change it; ValidateAll rejects it only when it is
            // blank.
            txtOrganizationName.Text = SingletonHolder264.GetOrganizationName(SingletonHolder298.GetCurrent());
        }

        private void ClearLicenseInfo()
        {
            txtLicense.Text = "";
        }

        private void TxtLicenseFile_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                LicenseManager manager = LicenseManager.Instance;
                // Parsing runs on every change, so partial text typed so far gives an invalid
                // result and shows the error label until the text is complete.
                LicenseManager license = manager.ParseLicense(txtLicenseFile.Text);
                if (license.IsValid)
                {
                    lbLicenseInfo.Visible = false;
                    grpLicenseInfo.Visible = true;
                    string info = string.Format(EmbeddedResources.GetString(13722), license.Organization);
                    info = info + string.Format(EmbeddedResources.GetString(13761), LicenseManager.Describe(license.ProductKind, license.Edition));
                    string reports = "";
                    // For each licensed module, the report list is fetched again and scanned for
                    // the first report whose ReportType matches. That report's full name is
                    // appended, and a module with no matching report adds nothing.
                    foreach (string module in license.Modules)
                    {
                        foreach (IRtReportData report in SingletonHolder366.GetReports(SingletonHolder400.Create(null)))
                        {
                            if (report.ReportType == module)
                            {
                                reports = reports + EmbeddedResources.GetString(13790) + report.ReportTypeFullName + EmbeddedResources.GetString(6184);
                                break;
                            }
                        }
                    }
                    info = info + string.Format(EmbeddedResources.GetString(13807), reports);
                    info = info + string.Format(EmbeddedResources.GetString(13864), LicenseManager.Describe(license.SupportKind, license.Edition));
                    info = info + string.Format(EmbeddedResources.GetString(13887), LicenseManager.Describe(license.DatabaseKind, license.Edition));
                    info = info + string.Format(EmbeddedResources.GetString(13920), LicenseManager.Describe(license.ClientKind, license.Edition));
                    info = info + string.Format(EmbeddedResources.GetString(13953), license.WorkstationCount);
                    // The user count line appears only when the count is positive, and the
                    // expiration line only when the date is not DateTime.MinValue.
                    if (license.UserCount > 0)
                    {
                        info = info + string.Format(EmbeddedResources.GetString(14006), license.UserCount);
                    }
                    if (license.ExpirationDate != DateTime.MinValue)
                    {
                        info = info + string.Format(EmbeddedResources.GetString(14053), license.ExpirationDate.ToShortDateString());
                    }
                    txtLicense.Text = info;
                    licenseValid = true;
                }
                else
                {
                    grpLicenseInfo.Visible = false;
                    lbLicenseInfo.Visible = true;
                    lbLicenseInfo.Text = license.ErrorMessage;
                    licenseValid = false;
                }
            }
            catch (Exception ex)
            {
                // A parse exception counts as an invalid license and empties the details memo.
                licenseValid = false;
                ClearLicenseInfo();
                Errors.Handle(ex, ErrorTypes.Error, "", false, false);
            }
            // Before any OK attempt only the license is flagged, so the user is not warned about
            // the organization name while still pasting the license.
            if (validateAll)
            {
                ValidateAll();
                return;
            }
            ValidateLicense();
        }

        private bool ValidateLicense()
        {
            // Returns false both when the license is invalid and when the check itself throws.
            bool valid = false;
            try
            {
                dxErrorProvider.ClearErrors();
                if (!licenseValid)
                {
                    ElleNex.XtraEx.SetErrorProviderData(ref dxErrorProvider, txtLicenseFile, EmbeddedResources.GetString(2420), ErrorTypes.Critical);
                }
                valid = !dxErrorProvider.HasErrors;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return valid;
        }

        private bool ValidateAll()
        {
            bool valid = false;
            try
            {
                validateAll = true;
                dxErrorProvider.ClearErrors();
                // Trim makes a name of only spaces count as blank; the two checks are independent,
                // so both fields can be flagged at once.
                if (string.IsNullOrEmpty(txtOrganizationName.Text.Trim()))
                {
                    ElleNex.XtraEx.SetErrorProviderData(ref dxErrorProvider, txtOrganizationName, EmbeddedResources.GetString(14096), ErrorTypes.Critical);
                }
                if (!licenseValid)
                {
                    ElleNex.XtraEx.SetErrorProviderData(ref dxErrorProvider, txtLicenseFile, EmbeddedResources.GetString(2420), ErrorTypes.Critical);
                }
                valid = !dxErrorProvider.HasErrors;
            }
            catch (Exception ex)
            {
                Errors.Handle(ex, ErrorTypes.Warning, "", false, false);
            }
            return valid;
        }

        /// <summary>
        /// Wired to the button labelled OK, whose DialogResult is OK. Setting DialogResult to None
        /// keeps the form open after failed validation or a false result from ImportLicense, while
        /// success shows a message and lets the form close as OK.
        /// </summary>
        private void BtOK_Click(object sender, EventArgs e)
        {
            if (!ValidateAll())
            {
                DialogResult = DialogResult.None;
            }
            else if (!LicenseManager.Instance.ImportLicense(txtLicenseFile.Text, null, txtOrganizationName.Text, true, null))
            {
                DialogResult = DialogResult.None;
            }
            else
            {
                MessageUtils.showWarningMessage(EmbeddedResources.GetString(14153), EmbeddedResources.GetString(2353), MessageBoxIcon.Asterisk);
            }
        }
    }
}
