/*
 * Handles the gold unlock reply. On success, the player model's gold lock is cleared. A null reply
 * is logged as a timeout under the Luck25 tag, and a failed result leaves the lock in place
 * without logging.
 */
using pocket.tencent.com;
using Pocket;
using UnityEngine;

internal class UnLockGoldProtocolHandler : SimpleProtocol<CReqUnLockPlayerGoldPara, CRspUnLockPlayerGoldPara>
{
    public static int id = 19994;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    protected override byte msgTargetType
    {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    public override int GetID()
    {
        return UnLockGoldProtocolHandler.id;
    }
    protected override void OnRecv(CRspUnLockPlayerGoldPara response)
    {
        if (response == null)
        {
            Log.D(ELogTag.Luck25, "UnLockGoldProtocolHandler TimeOut");
            return;
        }

        if (response.iResult == 0)
        {
            PlayerModel.IsGoldLock = false;
        }
    }
}
