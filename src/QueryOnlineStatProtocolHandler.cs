/*
 * Receives the friend online-status reply on target type 161 rather than the 199 used by most
 * handlers here; it only logs the reply type and result and takes no action on success.
 */
using Pocket;
using UnityEngine;

internal class QueryOnlineStatProtocolHandler : GameSvrProtocol<CReqDateSvrQueryFriendOnlineStatusPara,CRspDateSvrQueryFriendOnlineStatusPara> {
    protected override byte msgTargetType {
        get {
            return 161;
        }
    }

    protected override void OnRecv(CRspDateSvrQueryFriendOnlineStatusPara response) {
        if (response == null) {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + response.GetType() + ",result: " + response.iResult);

        if (response.iResult == 0) { //success
        }
    }
}
