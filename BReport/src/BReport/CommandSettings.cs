namespace BReport
{
    /// <summary>
    /// The connection and database a command editor (BSQLCommand) starts from when it is
    /// initialized without one of its own; set by the program once a connection is chosen.
    /// </summary>
    public static class CommandSettings
    {
        public static BDataManager.ConnectionData DefaultConnection { get; set; }

        public static string DefaultDatabase { get; set; }
    }
}
