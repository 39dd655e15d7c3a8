/*
 * Handles the mail detail reply. Success passes only the stMailInfo part of the reply to
 * RspMailDetailSignal. A non-zero result shows "#" plus the code as a toast key. A null reply does
 * nothing at all, not even logging.
 */
using pocket.tencent.com;

/// <summary>
/// 邮件详细的回包
/// </summary>
public class MailDetailProtocol : SimpleProtocol<Pocket.CReqGetMailDetailPara, Pocket.CRspGetMailDetailPara>
{
    public static int id = 19910;
    [Inject]
    public RspMailDetailSignal RspMailDetailSignal { get; set; }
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

    protected override void OnRecv(Pocket.CRspGetMailDetailPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspGetMailDetailPara,result: " + respone.iResult);
            if (respone.iResult == 0)
            {
                RspMailDetailSignal.Dispatch(respone.stMailInfo);
            }
            else
            {
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }

    }
}
