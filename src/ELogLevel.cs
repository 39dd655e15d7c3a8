/// <summary>
/// Log levels, lowest first: a line is kept when its level is at or above the level set.
/// </summary>
public enum ELogLevel
{
    Verbose = 0,
    Debug = 1,
    Infomative = 2,
    Warning = 3,
    Error = 4,
    Fatal = 5,
}
