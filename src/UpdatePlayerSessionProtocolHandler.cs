/*
 * Handles the session-update reply; only result 100000030 received outside a game scene has an
 * effect, showing dialog #00067 and tearing down the session once it is closed.
 */
using Pocket;
using UnityEngine;
using pocket.tencent.com;

internal class UpdatePlayerSessionProtocolHandler : GameSvrProtocol<CReqUpdatePlayerSessionInfo,CRspUpdatePlayerSessionInfo> {
    public static int id = 19987;
    protected override byte msgTargetType {
        get {
            return 199;
        }
    }

    protected override int bufferSize {
        get
        {
            return 1*1024;
        }
    }

    public override int GetID() {
        return id;
    }

    protected override void OnRecv(CRspUpdatePlayerSessionInfo respone) {
        if (respone == null) {
            return;
        }
        Log.I(ELogTag.GALSATOR, "<====" + "CRspUpdatePlayerSessionInfo"
            + ", result: " + respone.iResult
            + " mask: " + respone.iResult);

        if (respone.iResult == 100000030 
            && !SceneManager.GetInstance().IsGameScene())
        {
            // Nothing happens until the dialog is closed; inside a game scene this code is ignored
            // entirely.
            MessageManager.GetInstance().Dialog("#00067", delegate
                                                {
                // Teardown order: game info reset, IsConnected cleared and IsFirstLogin set back
                // to true, the Lotus link and protocol channels disconnected, platform logout,
                // delayed objects destroyed, and LoginScene loaded last.
                GameInfo.Instance().Reset();
                
                NetworkManager.Instance().IsConnected = false;
                NetworkManager.Instance().IsFirstLogin = true;
                
                NetworkAdaptor.DisconnectLotus();
                ProtocolChannelManager.Instance().ResetToDisconnect();
                
                LoginHelper.GetInstance().Logout();
                
                SceneManager.GetInstance().DestroyDelayObjects();
                UnityEngine.Application.LoadLevel("LoginScene");
            });
        }
    }
}
