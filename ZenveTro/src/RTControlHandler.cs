namespace ZenveTro
{
    /// <summary>
    /// The role the program runs in. In the RT role the report wizard offers only SQL delivery;
    /// the host that starts the program in that role sets it.
    /// </summary>
    internal static class RTControlHandler
    {
        public static bool IsRTRole { get; set; }
    }
}
