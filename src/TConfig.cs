/// <summary>
/// Base class that the generic ConfigManager lookups require of their record types.
/// </summary>
public class TConfig
{
    public TConfig() { }
}
