using System;
using System.Collections.ObjectModel;
using System.Data;

using ZalriLor;
using ZenveTro;
using ZenveTro.Licenses;

namespace App.Singletons
{
    internal sealed partial class LicenseEntry
    {
        /// <summary>
        /// checkLicenses compares the logged users with an entry (frmMain.cs:525): the entry
        /// counts as its restriction.
        /// </summary>
        public static implicit operator int(LicenseEntry entry)
        {
            return entry == null ? 0 : entry.Restriction;
        }

        /// <summary>
        /// The start asks an entry yes or no (frmMain.cs:401): a module that is not licensed is no;
        /// an expired one still works (it is only reported).
        /// </summary>
        public static implicit operator bool(LicenseEntry entry)
        {
            return entry != null && entry.Status != Statuses.NotLicensed;
        }
    }

    /// <summary>
    /// The licence as the program reads it: the records of the program store (IDBServer.LicenseDataGet),
    /// each a licence text issued by the publisher. A text counts only once it verifies; with no
    /// record that verifies, the program runs unlicensed (FreeNotRegistered, every module NotLicensed).
    /// </summary>
    internal sealed partial class LicenseManager
    {
        private string _Organization = "";
        private string _Edition = "";
        private int _MaxJobs;
        private int _MaxReports;
        private Collection<string> _Modules = new Collection<string>();

        #region Instance

        /// <summary>
        /// Reads the licence anew (start-up, frmMain.cs:396) and keeps it as the current one.
        /// </summary>
        public static LicenseManager Load(string name)
        {
            _FileName = name;
            _license = new LicenseManager();
            return _license;
        }

        public static LicenseManager GetCurrent()
        {
            if (_license == null)
                _license = new LicenseManager();
            return _license;
        }

        public static LicenseManager GetInstance()
        {
            return GetCurrent();
        }

        public static LicenseManager lij()
        {
            return GetCurrent();
        }

        public static LicenseManager Current
        {
            get { return GetCurrent(); }
        }

        public static LicenseManager Instance
        {
            get { return GetCurrent(); }
        }

        #endregion

        #region Reading

        /// <summary>
        /// Where the licence records are kept: the program store.
        /// </summary>
        private RTShared.IDBServer GetMedium()
        {
            return DatabaseContext.GetDatabase();
        }

        /// <summary>
        /// Starts unlicensed and takes the first stored record that verifies.
        /// </summary>
        private bool Check()
        {
            _LicenseType = LicenseTypes.FreeNotRegistered;
            _Miner = new LicenseEntry(ProductTypes.Reports);
            _Disclosure = new LicenseEntry(ProductTypes.Documents);
            _Manager = new LicenseEntry(ProductTypes.Scheduler);
            _Services = new LicenseEntry(ProductTypes.Users);
            _Valid = false;
            try
            {
                RTShared.IDBServer db = GetMedium();
                DataSet ds = db == null ? null : db.LicenseDataGet();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        LicenseManager record = ParseLicense(Convert.ToString(row["Data"]));
                        if (record.IsValid)
                        {
                            CopyFrom(record);
                            break;
                        }
                        _Message = record.ErrorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                _Message = ex.Message;
            }
            _Loaded = true;
            _LastValidation = DateTime.Now;
            return _Valid;
        }

        private void CopyFrom(LicenseManager record)
        {
            _LicenseType = record._LicenseType;
            _Miner = record._Miner;
            _Disclosure = record._Disclosure;
            _Manager = record._Manager;
            _Services = record._Services;
            _Miners = record._Miners;
            _Machines = record._Machines;
            _ExpirationDate = record._ExpirationDate;
            _Organization = record._Organization;
            _Edition = record._Edition;
            _MaxJobs = record._MaxJobs;
            _MaxReports = record._MaxReports;
            _Modules = record._Modules;
            _Valid = true;
        }

        /// <summary>
        /// A licence text is signed by the publisher. The key that verifies it is not part of this
        /// tree (the spack constants hold placeholders), so no text verifies here and none is read.
        /// </summary>
        private bool Verify()
        {
            _Message = "The licence text can't be verified.";
            return false;
        }

        public LicenseManager ParseLicense(string text)
        {
            LicenseManager license = new LicenseManager(spack, text);
            license._LicenseType = LicenseTypes.FreeNotRegistered;
            license._Valid = !string.IsNullOrEmpty(text) && license.Verify();
            if (string.IsNullOrEmpty(text))
                license._Message = "No licence text.";
            return license;
        }

        /// <summary>
        /// Stores a licence text that verifies and reads the licence anew; anything else is refused.
        /// </summary>
        public bool ImportLicense(string text, object request, string organization, bool save, object owner)
        {
            LicenseManager license = ParseLicense(text);
            if (!license.IsValid)
            {
                _Message = license.ErrorMessage;
                return false;
            }
            if (save && !GetMedium().LicenseDataSet(text))
                return false;
            return Load(_FileName).IsValid;
        }

        #endregion

        #region Modules

        public LicenseEntry ReportsLicense() { return _Miner; }

        public LicenseEntry DocumentsLicense() { return _Disclosure; }

        public LicenseEntry SchedulerLicense() { return _Manager; }

        public LicenseEntry UsersLicense() { return _Services; }

        public bool ReportsEnabled
        {
            get { return ReportsLicense(); }
        }

        public bool JobsEnabled
        {
            get { return SchedulerLicense(); }
        }

        #endregion

        #region Values

        public bool IsValid { get { return _Valid; } }

        public string ErrorMessage { get { return _Message; } }

        public string Organization { get { return _Organization; } }

        public LicenseTypes LicenseType { get { return _LicenseType; } }

        public LicenseTypes GetLicenseType() { return _LicenseType; }

        public LicenseTypes crd() { return _LicenseType; }

        public string Edition { get { return _Edition; } }

        public int MaxJobs { get { return _MaxJobs; } }

        public int crg() { return _MaxReports; }

        public int cre() { return GetTimeLeft(); }

        public int UserCount { get { return _Services.Restriction; } }

        public int WorkstationCount { get { return _Machines; } }

        public DateTime ExpirationDate { get { return _ExpirationDate; } }

        public Collection<string> Modules { get { return _Modules; } }

        public ProductTypes ProductKind { get { return _Miner.Type; } }

        public ProductTypes SupportKind { get { return _Services.Type; } }

        public ProductTypes DatabaseKind { get { return _Disclosure.Type; } }

        public ProductTypes ClientKind { get { return _Manager.Type; } }

        /// <summary>
        /// Days until the licence expires; 0 once it has or when it never started.
        /// </summary>
        public int GetTimeLeft()
        {
            if (_ExpirationDate == DateTime.MinValue || _ExpirationDate < DateTime.Today)
                return 0;
            return (_ExpirationDate - DateTime.Today).Days;
        }

        /// <summary>
        /// The document root the licence opens (frmMain.cs:444): the top of the tree, none
        /// when documents are not licensed.
        /// </summary>
        public int GetDocumentRoot()
        {
            return DocumentsLicense() ? 0 : -1;
        }

        public static string Describe(ProductTypes kind, string edition)
        {
            return string.IsNullOrEmpty(edition) ? kind.ToString() : kind + " " + edition;
        }

        public string GetLicenseInfo()
        {
            return _LicenseType + Environment.NewLine
                + Describe(ProductTypes.Reports, _Edition) + ": " + _Miner.Status + Environment.NewLine
                + Describe(ProductTypes.Documents, _Edition) + ": " + _Disclosure.Status + Environment.NewLine
                + Describe(ProductTypes.Scheduler, _Edition) + ": " + _Manager.Status + Environment.NewLine
                + Describe(ProductTypes.Users, _Edition) + ": " + _Services.Status + " (" + _Services.Restriction + ")"
                + (string.IsNullOrEmpty(_Message) ? "" : Environment.NewLine + _Message);
        }

        #endregion
    }
}
