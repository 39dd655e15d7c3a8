/*
 * Handles the protocol with ID 19998, aimed at FE_GAME_SERVER with a 1024 buffer size. A null
 * reply is only logged as a timeout. Otherwise, a nonzero iResult raises a dialog asking the
 * player to wait for the previous round to settle. The reply is then broadcast as
 * "RspPlayerGoldLock" whatever its result, with no listener required.
 */
using Pocket;
using UnityEngine;

public class PlayerGoldLockFlagHandler : SimpleProtocol<CReqGetPlayerLockFlagPara, CRspGetPlayerLockFlagPara>
{
    public static int ID = 19998;

    protected override byte msgTargetType
    {
        get
        {
            return EntityTypes.FE_GAME_SERVER;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1024;
        }
    }

    public override int GetID()
    {
        return ID;
    }

    protected override void OnRecv(CRspGetPlayerLockFlagPara respone)
    {
        if (respone == null)
        {
            Log.D(ELogTag.GALSATOR, "<====PlayerGoldLockFlagHandler: timeout");
            return;
        }
            

        Log.D(ELogTag.GALSATOR, "<====PlayerGoldLockFlagHandler, iResult={0}, dwPlayerLockFlag=" + respone.dwPlayerLockFlag);

        if(respone.iResult != 0)
        {
            MessageManager.GetInstance().Dialog("请等待上一局对局结算");
        }

        Messenger<CRspGetPlayerLockFlagPara>.Broadcast("RspPlayerGoldLock", respone, MessengerMode.DONT_REQUIRE_LISTENER);
    }
}
