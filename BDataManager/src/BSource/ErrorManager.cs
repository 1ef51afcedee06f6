using System;
using ZalriLor;

namespace BSource
{
    /// <summary>
    /// Collects the errors of the data and report layers: each goes to the program's error
    /// handling (log, no dialog).
    /// </summary>
    public static partial class ErrorManager
    {
        public static void AddMessage(Exception ex)
        {
            AddMessage(ex, ErrorTypes.Error);
        }

        public static void AddMessage(Exception ex, ErrorTypes type)
        {
            Errors.Handle(ex, type, "", true, false);
        }
    }
}
