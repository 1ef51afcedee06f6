/*
 * Holds a license entry type, the state of a single-instance license manager, and Win32 interop
 * declarations. LicenseEntry pairs a product type with an integer restriction and a status.
 * LicenseManager keeps its license data in instance fields, and its constructors are private: one
 * runs Check when it is built, and the other calls GetMedium before it stores the application and
 * key strings. NativeMethods declares kernel32 and user32 entry points for process handles,
 * library loading, typed GetProcAddress lookups and window class names, plus a sequential layout
 * for basic process information.
 */
using System;
using System.Collections.ObjectModel;

using ZalriLor;
using NLog;
using ZenveTro.Licenses;

namespace App.Singletons
{
    /// <summary>
    /// One product entry, holding its type, a numeric restriction and a status.
    /// </summary>
    internal sealed partial class LicenseEntry
    {
        private ProductTypes _Product;
        private int _Restriction;
        private Statuses _Status;

        /// <summary>
        /// Restriction stays 0 with this constructor.
        /// </summary>
        public LicenseEntry(ProductTypes type)
        {
            this.Type = type;
        }

        /// <summary>
        /// Neither constructor sets Status, so it stays at default(Statuses).
        /// </summary>
        public LicenseEntry(ProductTypes type, int restriction)
        {
            this.Type = type;
            // The value is not checked, so any int is stored, including zero and negative numbers.
            this.Restriction = restriction;
        }

        /// <summary>
        /// product type
        /// </summary>
        public ProductTypes Type
        {
            get { return _Product; }
            set { _Product = value; }
        }
        /// <summary>
        /// number restriction
        /// </summary>
        public int Restriction
        {
            get { return _Restriction; }
            set { _Restriction = value; }
        }
        /// <summary>
        /// status
        /// </summary>
        public Statuses Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }

    internal sealed partial class LicenseManager
    {
        private const string spack = "LICENSE_KEY_PLACEHOLDER_1";
        private const string spack2 = "LICENSE_KEY_PLACEHOLDER_2";
        private const string spack5 = "LICENSE_KEY_PLACEHOLDER_3";
        private const string spack3 = "LICENSE_KEY_PLACEHOLDER_4";

        /// <summary>
        /// Single shared instance; the constructors are private.
        /// </summary>
        private static LicenseManager _license = null;

        /// <summary>
        /// The license type starts as FreeNotRegistered and stays so until something assigns it.
        /// </summary>
        private LicenseTypes _LicenseType = LicenseTypes.FreeNotRegistered;
        private string _AppKey;
        private string _Key;
        private LicenseEntry _Miner;
        private LicenseEntry _Manager;
        private LicenseEntry _Disclosure;
        private LicenseEntry _Services;
        private int _Miners;
        private int _Machines;
        private DateTime _StartDate;
        private DateTime _FinishDate;
        private DateTime _ExpirationDate;
        private string _CompanyCode;
        private bool _Commercial;
        /// <summary>
        /// A new instance starts as not valid, with an empty message and no exported schedulers.
        /// </summary>
        private bool _Valid = false;
        private string _Message = "";
        private int _ExportedSchedulers = 0;
        /// <summary>
        /// DateTime.MinValue compares earlier than any real time, so it can stand for "never
        /// validated".
        /// </summary>
        private DateTime _LastValidation = DateTime.MinValue;
        private bool _Loaded;
        /// <summary>
        /// Neither collection is created here, so both are null until assigned.
        /// </summary>
        private Collection<string> _licenseServers;
        private Collection<string> _otherServers;
        private string _description;

        // constructor
        //.
        private LicenseManager()
        {
            // Check runs during construction, so any state it sets is in place before the instance
            // is handed out.
            bool result = this.Check();
        }

        // constructor
        //.
        private LicenseManager(string app, string key)
        {
            // GetMedium runs before _AppKey and _Key are assigned, so during that call both are
            // still null.
            this.GetMedium();
            this._AppKey = app;
            this._Key = key;
        }

        /// <summary>
        /// This field is static, so every instance shares it, and it starts as an empty string.
        /// </summary>
        private static string _FileName = "";

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }

    internal sealed class NativeMethods
    {
        // local variables
        //.
        internal const uint QueryInformationAccess = 0x400;
        internal const uint SecondaryAccessFlag = 0x40;
        /// <summary>
        /// Zero passed as the int bInheritHandle of OpenProcess means the returned handle is not
        /// inherited by child processes.
        /// </summary>
        internal const int NoFlags = 0x0;

        private static bool _LoadLibrary = false;

        // methods
        //.
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        internal static extern void SetLastError(uint dwErrorCode);
        /// <summary>
        /// Returns nonzero on success and zero on failure. Each handle from OpenProcess must be
        /// closed through it, or the handle leaks.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        internal static extern int CloseHandle(IntPtr hObject);
        /// <summary>
        /// Returns IntPtr.Zero on failure. This import does not set SetLastError = true, so
        /// Marshal.GetLastWin32Error cannot be relied on after a failed call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        internal static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);
        /// <summary>
        /// The returned id can be passed as dwProcessId to OpenProcess to open the running process
        /// itself.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        internal static extern uint GetCurrentProcessId();
        /// <summary>
        /// SetLastError is enabled here, so a failed load can be read back with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr LoadLibrary(string dllToLoad);
        /// <summary>
        /// All of these map to GetProcAddress, each typed to return a different delegate. The
        /// procName passed must match the delegate's signature.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern QueryInformationDelegate GetProcAddressQueryProcessInfo(IntPtr hModule, string procName);
        /// <summary>
        /// When GetProcAddress finds no export it returns a zero address, which marshals as a null
        /// delegate, so the result must be checked before it is invoked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern QueryDebugPortDelegate GetProcAddressQueryDebugPort(IntPtr hModule, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern DebuggerPresentDelegate GetProcAddressDebuggerPresent(IntPtr hModule, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern NoArgsDelegate GetProcAddressNoArgs(IntPtr hModule, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern OutputDebugStringDelegate GetProcAddressOutputDebugString(IntPtr hModule, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        internal static extern EnumWindowsDelegate GetProcAddressEnumWindows(IntPtr hModule, string procName);
        /// <summary>
        /// Copies at most nMaxCount characters, counting the terminator, into the builder and
        /// returns the number copied, or zero on failure. The builder's capacity should be at least
        /// nMaxCount.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern int GetClassName(IntPtr wnd, System.Text.StringBuilder lpClassName, int nMaxCount);

        // declarations
        //.
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal sealed class ProcessBasicInformation
        {
            /// <summary>
            /// The six pointer-sized fields total 24 bytes in a 32-bit process and 48 bytes in a
            /// 64-bit one. That size is what ProcessInformationLength should carry.
            /// </summary>
            internal IntPtr Reserved1;
            internal IntPtr PebBaseAddress;
            internal IntPtr Reserved2;
            internal IntPtr UniqueProcessId;
            internal IntPtr InheritedFromUniqueProcessId;
            internal IntPtr Reserved3;
        }

        /// <summary>
        /// Because ProcessBasicInformation is a class, it is passed by reference, so native code
        /// writes into the caller's instance.
        /// </summary>
        internal delegate int QueryInformationDelegate(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);
        /// <summary>
        /// debugPort is a 4-byte uint, so the length passed with it should be 4.
        /// </summary>
        internal delegate int QueryDebugPortDelegate(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int NoArgsDelegate();
        /// <summary>
        /// The string is marshalled as ANSI (LPStr), so the matching ANSI export must be resolved.
        /// </summary>
        internal delegate void OutputDebugStringDelegate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string lpOutputString);
        /// <summary>
        /// The flag is a Win32 BOOL: native code writes a nonzero value for true and zero for
        /// false.
        /// </summary>
        internal delegate int DebuggerPresentDelegate(IntPtr hProcess, ref int pbDebuggerPresent);
        /// <summary>
        /// With EnumWindows, returning nonzero continues the enumeration and returning zero stops
        /// it early.
        /// </summary>
        internal delegate int WindowEnumProc(IntPtr wnd, IntPtr lParam);
        internal delegate int EnumWindowsDelegate(WindowEnumProc lpEnumFunc, IntPtr lParam);
    }
}
