namespace MelbeTor
{
    /// <summary>
    /// Process-wide state; the host program sets ExecutingAssembly at start.
    /// </summary>
    public static class Global
    {
        public static ExecutingAssembly ExecutingAssembly { get; set; }
    }
}
