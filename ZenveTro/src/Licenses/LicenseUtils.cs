using App.Singletons;

namespace ZenveTro.Licenses
{
    /// <summary>
    /// Limits a licence type sets.
    /// </summary>
    internal static class LicenseUtils
    {
        /// <summary>
        /// How many scheduled tasks (the scheduler's clients) the licence allows: the restriction of its
        /// scheduler entry when the current licence is of this type; -1 (no limit known) for another type.
        /// </summary>
        public static int GetMaxNumberOfClients(LicenseTypes type)
        {
            LicenseManager license = LicenseManager.GetCurrent();
            if (license.GetLicenseType() != type)
                return -1;
            return license.SchedulerLicense().Restriction;
        }
    }
}
