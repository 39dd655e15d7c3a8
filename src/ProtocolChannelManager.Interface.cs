using System;

/// <summary>
/// Values run 0 to 4 in declaration order, so PathSix is 4.
/// </summary>
public enum ChannelEnum
{
    Default,
    PathOne,
    PathTwo,
    PathThree,
    PathSix,
    /// <summary>
    /// The game server link (LotusProtocolProxy); msgconfig channel_id 0, the default.
    /// </summary>
    CHANNEL_LOTUS = 0,
    /// <summary>
    /// The anti-cheat (Tss) link, the second proxy on the same connection; channel_id 1.
    /// </summary>
    CHANNEL_TSS = 1,
}

public interface IProtocolChannelManager
{
    /// <summary>
    /// 注册协议
    /// </summary>
    void RegistProtocol(int msgId);

    /// <summary>
    /// 注销协议
    /// </summary>
    void UnRegistProtocol(int msgId);

    /// <summary>
    /// 发送协议包(使用指定的链路类型)
    /// </summary>
    void SendProtocol(JokerProtocol pro, Delegate callback, ProtocolConfig.ProtocolType forceProType = ProtocolConfig.ProtocolType.Default, Delegate preCallback = null, Delegate postCallback = null);


    /// <summary>
    /// 设置协议默认回调(主要用于被动协议)
    /// </summary>
    void SetProDefaultCallback(int id, Delegate callback);

    /// <summary>
    /// 取消协议回调
    /// </summary>
    void CancelProtocolCallback(int msgId, Delegate callback);

    /// <summary>
    /// 为指定的链路设置代理
    /// </summary>
    void SetProProxy(IProtocolProxy proxy,ChannelEnum type);
}

/// <summary>
/// 协议收发管理类。
/// </summary>
public partial class ProtocolChannelManager : IProtocolChannelManager
{
    /// <summary>
    /// 指定的协议链路为空（在线上dispatch协议时可能会发生）。
    /// </summary>
    public class ProtocolChannelEmptyException:Exception
    {
        public ProtocolChannelEmptyException(string msg):base(msg)
        {

        }
    }
}
