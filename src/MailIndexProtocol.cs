/*
 * Handles the mail list reply. Success forwards the whole reply object to RspMailIndexSignal,
 * leaving the reading of the list to listeners. A non-zero result shows "#" plus the code as a
 * toast key, and a null reply is ignored without logging.
 */
using pocket.tencent.com;

/// <summary>
/// 邮件索引的回包
/// </summary>
public class MailIndexProtocol : SimpleProtocol<Pocket.CReqGetMailListPara, Pocket.CRspGetMailListPara>
{
    public static int id = 19909;
    [Inject]
    public RspMailIndexSignal RspMailIndexSignal { get; set; }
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

    protected override void OnRecv(Pocket.CRspGetMailListPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspGetMailListPara,result: " + respone.iResult);
            if (respone.iResult == 0)
            {
                RspMailIndexSignal.Dispatch(respone);
            }
            else
            {
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }

    }
}
