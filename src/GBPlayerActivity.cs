/*
 * Handles two activity replies. The activity-info handler feeds a successful reply into the
 * activity model and toasts failures. It then hands the reply to a per-request callback passed as
 * the extra client parameter. The prize handler dispatches a signal carrying the reply on success,
 * and on failure still dispatches it for one activity ID before toasting the error code.
 */
using System;
using UnityEngine;
using Pocket;
using pocket.tencent.com;

public class PlayerActivityInfoProtocolHandler: SimpleProtocolWithPara<CReqGetPlayerActivityInfoPara, CRspGetPlayerActivityInfoPara>
{
    public static int id=19929;
    
    [Inject]
    public IActivityModel ActivityModel { get; set; }
    
    protected override byte msgTargetType { get { return 199; } }
    protected override int bufferSize { get { return 512; } }
    public override int GetID()
    {
        return id;
    }
    /// <summary>
    /// Adds nothing to the base parameter, so the request goes out as the base class builds it.
    /// </summary>
    public override CReqGetPlayerActivityInfoPara GenRequestParam()
    {
        CReqGetPlayerActivityInfoPara para = base.GenRequestParam();       
        return para;
    }
    protected override void OnRecv(CRspGetPlayerActivityInfoPara respone, CReqGetPlayerActivityInfoPara reqPara, object reqExtraClientPara)
    {
        if(respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====PlayerActivityInfoProtocol,result: " + respone.iResult+"  activityType="+respone.nActivityType);
            if (respone.iResult == 0)
            {
                ActivityModel.OnRecvAcitityInfo(respone);
            }
            else
            {
                MessageManager.GetInstance().Toast("#" + respone.iResult);
            }

            // The callback runs after the model update or toast, whatever the result, so callers
            // must check iResult themselves; an extra parameter of any other type is ignored by
            // the as-cast.
            if (reqExtraClientPara != null)
            {
                Action<CRspGetPlayerActivityInfoPara> processCb = reqExtraClientPara as Action<CRspGetPlayerActivityInfoPara>;
                if (processCb != null)
                {
                    processCb(respone);
                }
            }
        }
    }


}

public class NotifyActivityPrizeProtocolHandler : SimpleProtocol<CReqGetActivityPrizePara, CRspGetActivityPrizePara>
{
    public static int id=19930;

    public override int GetID()
    {
        return id;
    }

    protected override byte msgTargetType { get { return 199; } }
    protected override int bufferSize { get { return 1024; } }

    [Inject]
    public ShowCueDestopRspSignal ShowCueDestopAwardSignal { get; set; }

    protected override void OnRecv(CRspGetActivityPrizePara response)
    {
        if(response == null)
        {
            return;
        }

        Log.D(ELogTag.NetSys, "NotifyActivityPrizeProtocolHandler response result:" + response.iResult);
        if (response.iResult == 0)
        {
            ShowCueDestopAwardSignal.Dispatch(response);
        }
        else
        {
            // For this activity a failed reply still reaches the signal, so its listeners see the
            // error code as well as the toast shown below.
            if (response.iActivityID == 32)
            {
                ShowCueDestopAwardSignal.Dispatch(response);
            }
            MessageManager.GetInstance().Toast("#" + response.iResult);
        }
    }
}
