using System;
using System.Drawing;

namespace App.Singletons
{
    internal partial class PopupForm
    {
        /// <summary>
        /// The drop shadow class style exists from Windows XP (NT 5.1) on.
        /// </summary>
        private static bool _IsWinXpOrLater()
        {
            return PopupNative.IsWinXpOrLater();
        }

        private static class AppearanceObject
        {
            internal static Color GetDefaultBorderColor() { return PopupNative.DefaultBorderColor; }
        }

        private static class NativeMethods
        {
            internal enum CS { CS_DROPSHADOW = PopupNative.CS_DROPSHADOW }
        }
    }

    internal partial class PopupControl
    {
        private static bool _IsWinXpOrLater()
        {
            return PopupNative.IsWinXpOrLater();
        }

        private static class AppearanceObject
        {
            internal static Color GetDefaultBorderColor() { return PopupNative.DefaultBorderColor; }
        }

        private static class NativeMethods
        {
            internal enum CS { CS_DROPSHADOW = PopupNative.CS_DROPSHADOW }
        }
    }

    /// <summary>
    /// Window facts the popups read: the class style of the drop shadow, the border color and the
    /// system version test.
    /// </summary>
    internal static class PopupNative
    {
        internal const int CS_DROPSHADOW = 0x00020000;

        internal static Color DefaultBorderColor
        {
            get { return SystemColors.ControlDark; }
        }

        internal static bool IsWinXpOrLater()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(5, 1);
        }
    }
}
