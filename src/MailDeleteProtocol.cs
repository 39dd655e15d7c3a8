/*
 * Handles the delete-mail reply. Success dispatches RspDeleteMailSignal with the result code,
 * which is always 0 at that point, so listeners learn only that the deletion succeeded. Failures
 * show the code as a toast key, and a null reply is dropped without logging.
 */
using pocket.tencent.com;

/// <summary>
/// 删除邮件回包
/// </summary>
public class MailDeleteProtocol : SimpleProtocol<Pocket.CReqDelMailsPara, Pocket.CRspDelMailsPara>
{
    public static int id = 19911;
    [Inject]
    public RspMailDeleteSignal RspDeleteMailSignal { get; set; }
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

    protected override void OnRecv(Pocket.CRspDelMailsPara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspDelMailsPara,result: " + respone.iResult);
            if (respone.iResult == 0)
            {
                RspDeleteMailSignal.Dispatch(respone.iResult);
            }
            else
            {
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }

    }
}
