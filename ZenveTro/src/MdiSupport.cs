using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenveTro
{
    /// <summary>The main window's MDI children (the result windows of finished activities).</summary>
    internal static class MDIManager
    {
        public static Form[] GetActiveForms(Form parent) { return Array.FindAll(parent.MdiChildren, child => child.Tag is IntPtr); }

        public static void ShowMDIChildForm(Form parent, Form child)
        {
            child.MdiParent = parent;
            child.Show();
        }
    }

    /// <summary>An activity id kept in unmanaged memory, as the window search compares it (frmMain.Events.cs).</summary>
    internal static class Memory
    {
        public static void AllocStructure(ref IntPtr pointer, long value)
        {
            pointer = Marshal.AllocHGlobal(sizeof(long));
            Marshal.WriteInt64(pointer, value);
        }
    }

    public sealed partial class Functions
    {
        /// <summary>True when both blocks hold the same activity id.</summary>
        public static bool CompareMemory(IntPtr first, IntPtr second)
        {
            return Marshal.ReadInt64(first) == Marshal.ReadInt64(second);
        }
    }
}
