/*
 * Handles the client pack config reply. On success, if the config block has the game-mode
 * description type and holds at least one item, it fires UpdateGameModeCfgSignal. Otherwise,
 * including null and failed replies, it only logs. The config content itself is not stored by this
 * handler.
 */
using pocket.tencent.com;

public class GetClientCfgProtocolHandler : SimpleProtocol<Pocket.CReqGetClientPackCfgPara, Pocket.CRspGetClientPackCfgPara>
{
    public static int id = 19914;

    [Inject]
    public UpdateGameModeCfgSignal UpdateGameModeCfgSignal { get; set; }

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

    protected override void OnRecv(Pocket.CRspGetClientPackCfgPara response)
    {
        if (response == null)
        {
            Log.D(ELogTag.GALSATOR, "<<<<<< CRspGetClientVerConfigPara : iResult: null");

        }
        else
        {
            Log.D(ELogTag.GALSATOR, "<<<<<< CRspGetClientVerConfigPara : iResult:" + response.iResult);
           
            if (response.iResult == 0)
            {

             
                Log.D(ELogTag.Test,
                    "*********************************************************");
              
                Log.D(ELogTag.Test,
                    "*********************************************************");
                // Both checks must pass: a game-mode config with wCount 0 does not trigger the
                // refresh, and neither does any other config id.
                if (response.stCfgInfo.wID == (ushort) Pocket.ClientPackCfgType.CLIENT_PACK_CFG_TYPE_GAMEMODE_DESC_CONF &&
                    response.stCfgInfo.wCount > 0)
                {
                    UpdateGameModeCfgSignal.Dispatch();
                }
            }
            
        }
    }

    
}
