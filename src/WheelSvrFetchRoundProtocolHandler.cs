using Pocket;
using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// Receives the wheel server round-info reply with the GameSvrProtocol defaults, logging its type
/// and result and taking no further action.
/// </summary>
internal class WheelSvrFetchRoundProtocolHandler : GameSvrProtocol<CReqWheelSvrFetchRoundInfoPara,CRspWheelSvrFetchRoundInfoPara> {
    protected override void OnRecv(CRspWheelSvrFetchRoundInfoPara response) {
        if (response == null) {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult);
        if (response.iResult == 0) { //success
        }
    }
}
