/*
 * Receives the server's new-mail count push; the same notification type fills both the request and
 * response type slots. Each non-null notification logs bNewMailNum and dispatches it on
 * RspMailUnReadNumSignal without checking any result code. A null notification is ignored.
 */
using pocket.tencent.com;
/// <summary>
/// 服务端推广的未读邮件数量回包
/// </summary>
public class MailPushUnreadProtocol : SimpleProtocol<Pocket.CNotifyNewMailNumPara, Pocket.CNotifyNewMailNumPara>
{
    public static int id = 19917;
    [Inject]
    public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }
    protected override byte msgTargetType
    {
        get { return (byte)Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CNotifyNewMailNumPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CNotifyNewMailNumPara num" + respone.bNewMailNum);
            RspMailUnReadNumSignal.Dispatch(respone.bNewMailNum);
        }

    }
}
