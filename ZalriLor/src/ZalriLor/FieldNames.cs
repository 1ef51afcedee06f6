using System;

namespace ZalriLor
{
    /// <summary>
    /// Names of data columns shared by grids and the tables bound to them.
    /// </summary>
    public static class FieldNames
    {
        public const string ImageIndex = "ImageIndex";
        public const string Description = "Description";
    }
}
