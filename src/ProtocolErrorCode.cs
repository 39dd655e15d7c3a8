/// <summary>
/// Results of sending and of handing a received protocol to its callback.
/// </summary>
public enum ProtocolErrorCode
{
    ERROR_CODE_SUCCESS = 0,
    ERROR_CODE_OTHER = -1,
    ERROR_CODE_NO_CALLBACK = -2,
}
