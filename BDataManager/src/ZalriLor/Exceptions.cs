using System;

namespace ZalriLor.Exceptions
{
    /// <summary>
    /// A column name that a column collection already holds.
    /// </summary>
    public class BColumnName : Exception
    {
        public BColumnName(string message) : base(message)
        {
        }
    }
}
