namespace Security
{
    /// <summary>
    /// The ImpersonationTypes enum defines the impersonation levels.
    /// </summary>
    public enum ImpersonationTypes : int
    {
        /// <remarks>
        /// Anonymous Impersonation Level
        ///
        /// Hides the credentials of the caller.
        /// </remarks>
        Anonymous = 0,

        /// <remarks>
        /// Identify Impersonation Level
        ///
        /// Allows objects to query the credentials of the caller.
        /// </remarks>
        Identification = 1,

        /// <remarks>
        /// Impersonate Impersonation Level
        ///
        /// Allows objects to use the credentials of the caller.
        /// </remarks>
        Impersonation = 2,

        /// <remarks>
        /// Delegate Impersonation Level
        ///
        /// Allows objects to permit other objects to use the credentials of the caller.
        /// </remarks>
        Delegation = 3
    }
}
