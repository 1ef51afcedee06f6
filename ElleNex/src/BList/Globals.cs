using System;

namespace BList
{
    /// <summary>
    /// Asks for a collection after a list has dropped or replaced items.
    /// </summary>
    internal static class Globals
    {
        internal static void RequestGC(object owner)
        {
            GC.Collect();
        }
    }
}
