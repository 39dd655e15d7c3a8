/// <summary>
/// 协议链路代理。
/// </summary>
public interface IProtocolProxy
{
    void RegisterProtocolHandler(ProtocolHandler handler);

    void UnRegisterProtocolHandler(ProtocolHandler handler);

    void RegistJokerProtocol(JokerProtocol pro);

    void UnRegistJokerProtocol(JokerProtocol pro);

    void SetJokerProtocolCallback(OnRecvJokerProtocol cb);

    /// <summary>
    /// Sends length bytes of buffer under the given head and flag and returns an int result whose
    /// meaning is left to the implementation.
    /// </summary>
    int SendPackage(ProtocolHandler.Head head, byte[] buffer, int length, uint flag, bool isCarryOptionalField);

    void SetProtocolQueue(ProtocolQueue queue);

    void OnConnect();

    void OnDisConnect();
}
