using System.Diagnostics;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace ZenveTro
{
    /// <summary>
    /// How the settings grid draws its columns (frmSettings.cs).
    /// </summary>
    internal static class BGridUI
    {
        /// <summary>
        /// The frame drawn around a colour cell.
        /// </summary>
        public static readonly Color BORDERCOLOR = SystemColors.ControlDark;

        public static void SetColumnAlignment(GridColumn column, StringAlignment alignment)
        {
            column.AppearanceCell.TextOptions.HAlignment = alignment == StringAlignment.Far ? HorzAlignment.Far : alignment == StringAlignment.Center ? HorzAlignment.Center : HorzAlignment.Near;
            column.AppearanceCell.Options.UseTextOptions = true;
        }
    }

    /// <summary>
    /// The system event log's sources (frmSettings.cs: the program logs there while no user is signed in).
    /// </summary>
    internal static class BEventLog
    {
        public static bool SourceExists(string source)
        {
            return EventLog.SourceExists(source);
        }

        public static void CreateSource(string source, string logName, string messageFile)
        {
            EventSourceCreationData data = new EventSourceCreationData(source, logName);
            data.MessageResourceFile = messageFile;
            EventLog.CreateEventSource(data);
        }
    }
}

namespace ZenveTro
{
    /// <summary>
    /// Asks whether a value is one of a set (frmRole.cs: the permissions the system role keeps).
    /// </summary>
    internal static class BasicCTV
    {
        public struct Value
        {
            private readonly int _value;

            public Value(int value)
            {
                _value = value;
            }

            public bool IsIn(params int[] values)
            {
                return System.Array.IndexOf(values, _value) >= 0;
            }
        }

        public static Value Wrap(int value)
        {
            return new Value(value);
        }
    }
}
