/// <summary>
/// Receives server broadcast notifications and forwards each non-null one to the BroadcastInfo
/// singleton, which processes it. A null notification is dropped before logging.
/// </summary>
public class BroadcastNotifyProtocolHandler : SingleNotifyProtocol<Pocket.CNotifyBroadCastPara>
{
    public static int id = 19974;

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CNotifyBroadCastPara response)
    {
        if (response == null)
        {
            return;
        }

        Log.D(ELogTag.NetSys, "BroadcastNotifyProtocolHandler iBroadCastType=" + response.iBroadCastType);
        // 收到游戏广播
        pocket.tencent.com.BroadcastInfo.Instance().OnRecvBroadcastMsg(response);
    }
}
