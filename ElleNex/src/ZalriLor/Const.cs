namespace ZalriLor
{
    /// <summary>
    /// Layout constants of the controls.
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// Width of the formula button beside an editor.
        /// </summary>
        public const int ButtonWidth = 20;
    }
}
