/// <summary>
/// Passed with a broadcast. Messenger ignores a name that has no entry in either mode.
/// </summary>
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER,
}
