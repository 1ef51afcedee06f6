using System;
using App.Singletons;
using DevExpress.XtraBars.Ribbon;
using ZenveTro.Licenses;

namespace ZenveTro
{
    // The numbered holders checkLicenses calls (frmMain.cs:518): each does what its name and call sites say.

    internal static class InstanceHolder009 { public static void InsertHeader(ref string text, string header, bool ignoreEmpty) { if (!(ignoreEmpty && string.IsNullOrEmpty(text))) text = header + Environment.NewLine + text; } }
    internal static class StaticHolder474 { public static void SetItemEnabled(RibbonPage page, bool enabled) { page.Enabled = enabled; } }
    internal static class StaticHolder476 { public static Statuses GetLicenseStatus(LicenseEntry entry) { return entry.Status; } }
    internal static class StaticHolder478 { public static string GetLicenseMessage(LicenseManager license) { return license.ErrorMessage; } }
}
