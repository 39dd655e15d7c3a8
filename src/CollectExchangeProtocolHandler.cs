/*
 * Receives the collect-exchange reply and logs its result code. Whatever the result, it changes no
 * model state and shows nothing to the player. A null reply returns before logging.
 */
using pocket.tencent.com;

public class CollectExchangeProtocolHandler : SimpleProtocol<Pocket.CReqCollectExchangePara, Pocket.CRspCollectExchangePara>
{
    public static int id = 19995;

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

    [Inject]
    public CollectExchangeSignal collectSignal { get; set; }

    protected override void OnRecv(Pocket.CRspCollectExchangePara respone)
    {
        if (respone == null)
        {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====CRspCollectExchangePara,result: " + respone.iResult);
    }
}
