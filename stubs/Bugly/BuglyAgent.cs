// Stand-in for the Bugly crash-report agent (BuglyAgent): the listener type and log levels; nothing is reported.
public static class BuglyAgent
{
    public enum LogLevel
    {
        Verbose = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
    }

    /// <summary>
    /// Implemented by the game to name log levels in crash reports.
    /// </summary>
    public interface BuglyListener
    {
    }
}
