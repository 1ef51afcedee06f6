namespace ZenveTro.Licenses
{
    /// <summary>
    /// State of one licensed module (LicenseEntry.Status). Expired still lets the module work and
    /// is only reported; NotLicensed switches it off (frmMain.checkLicenses).
    /// </summary>
    public enum Statuses
    {
        NotLicensed = 0,
        Licensed = 1,
        Expired = 2
    }

    /// <summary>
    /// Kind of the licence as a whole. FreeNotRegistered is what a program without any licence
    /// record runs as.
    /// </summary>
    public enum LicenseTypes
    {
        FreeNotRegistered = 0,
        Free = 1,
        Demo = 2,
        Standart = 3
    }

    /// <summary>
    /// The modules a licence covers, one LicenseEntry each (the four pages checkLicenses gates).
    /// </summary>
    public enum ProductTypes
    {
        Reports = 0,
        Documents = 1,
        Scheduler = 2,
        Users = 3
    }
}
