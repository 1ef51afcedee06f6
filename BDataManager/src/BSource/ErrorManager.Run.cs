using System;

namespace BSource
{
    public static partial class ErrorManager
    {
        /// <summary>The object whose run the errors now added belong to (a report being run).</summary>
        public static object CurrentOwner { get; private set; }

        /// <summary>Starts collecting the errors of a run of this owner.</summary>
        public static void InitializeErrors(object owner, bool clear)
        {
            if (clear || CurrentOwner == null)
                CurrentOwner = owner;
        }
    }
}
