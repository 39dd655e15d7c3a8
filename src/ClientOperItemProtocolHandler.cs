/// <summary>
/// Handles the reply to a client item operation, using only its freshman data. On result 0 it
/// overwrites GameInfo's tutorState with ullFreshmanData, so the local value follows the server.
/// Any other result, or a null reply, leaves tutorState unchanged.
/// </summary>
public class ClientOperItemProtocolHandler : SimpleProtocol<Pocket.CReqClientOperItem, Pocket.CRspClientOperItem>
{
    public static int id = 19996;
    protected override byte msgTargetType
    {
        get { return (byte) Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CRspClientOperItem response)
    {
        if (response == null)
        {
            return;
        }
        Log.D(ELogTag.Item, "ClientOperItemProtocolHandler.cs ->OnRecv() result={0}, freshmanData={1}", response.iResult, response.ullFreshmanData);
        if (response.iResult == 0)
        {
            GameInfo.Instance().tutorState = response.ullFreshmanData;
            Log.D(ELogTag.Tutorial,"ReqGameReward ClientOperItemProtocolHandler  result={0} GameInfo.Instance().tutorState:{1}", response.iResult, GameInfo.Instance().tutorState);
        }
    }
}
