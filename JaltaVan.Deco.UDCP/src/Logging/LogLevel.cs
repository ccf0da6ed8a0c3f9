namespace JaltaVan.Deco.UDCP.Logging
{
    /// <summary>
    /// Log levels as LogEntry documents them: 1 important, 2 debug, 3 debug + data
    /// </summary>
    public static class LogLevel
    {
        public const int High = 1;
        public const int Info = 2;
        public const int Low = 3;
    }
}
