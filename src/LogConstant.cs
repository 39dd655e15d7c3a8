/// <summary>
/// Holds three compile-time ELogLevel constants, set to Warning, Error and Verbose.
/// </summary>
public class LogConstant
{
    public const ELogLevel PRINT_STACK_LEVEL = ELogLevel.Warning;

    public const ELogLevel STAY_SHOW_LEVEL = ELogLevel.Error;

    public const ELogLevel UPLOAD_LEVEL_WITH_CRASH = ELogLevel.Verbose;

}
