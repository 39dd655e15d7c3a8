/*
 * Receives the wheel server ball-info reply using the GameSvrProtocol defaults; it logs the reply
 * type and result and does nothing further on either success or failure.
 */
using Pocket;
using UnityEngine;
using pocket.tencent.com;

internal class WheelSvrFetchBallInfoProtocolHandler : GameSvrProtocol<CReqWheelSvrFetchPlayerBallInfoPara,CRspWheelSvrFetchPlayerBallInfoPara> {
    protected override void OnRecv(CRspWheelSvrFetchPlayerBallInfoPara response) {
        if (response == null) {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult);
        if (response.iResult == 0) { //success
        }
    }
}
