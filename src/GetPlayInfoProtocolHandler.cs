/*
 * Handles the player info reply. On success, it copies the info blocks into the player model only
 * when the reply is for the logged-in Uin, and it publishes every successful reply on
 * RspPlayerInfoSignal, so information about other players also reaches listeners. The charge-coin
 * error offers a dialog that ends the session and returns to the login scene. The missing-player
 * and load-failure codes retry the request while a static failure counter stays below three.
 */
using pocket.tencent.com;
using UnityEngine;
using System;

public class GetPlayInfoProtocolHandler : SimpleProtocol<Pocket.CReqGetPlayerInfoPara, Pocket.CRspGetPlayerInfoPara>
{
    public static int id = 19900;

    /// <summary>
    /// Retries stop once three consecutive non-zero results have been counted. Any success resets
    /// the counter, and a null reply leaves it unchanged.
    /// </summary>
    private const int FailoverMaxCount = 3;
    /// <summary>
    /// Static, so the count is shared by every instance of this handler and persists between
    /// replies.
    /// </summary>
    private static int FailoverCount = 0;

    [Inject]
    public IPlayerModel Model { get; set; }

    [Inject]
    public RspPlayerInfoSignal RspPlayerInfoSignal { get; set; }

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

    protected override void OnRecv(Pocket.CRspGetPlayerInfoPara response)
    {
        if (response == null)
        {
            Log.D(ELogTag.GALSATOR, "<<<<<< CRspGetPlayerInfoPara : iResult: null");

        }
        else
        {
            Log.D(ELogTag.GALSATOR, "<<<<<< CRspGetPlayerInfoPara : iResult:" + response.iResult);

            if (response.iResult == 0)
            {
                FailoverCount = 0;
            }
            else
            {
                FailoverCount += 1;
            }
            if (response.iResult == 0)
            {
                ulong uin = response.stPlayerInfo.ullUin;
                // The nickname is passed by ref, so the cache can replace it in the reply before
                // the reply is stored or dispatched.
                InfoCache.Instance().HandleCacheNickName(uin, ref response.stProfileInfo.szNick);
                
                // Only a reply about the player's own Uin updates the model; replies about other
                // Uins go straight to the signal.
                if (uin == GameInfo.Instance().Uin)
                {
                    Model.PlayerPocketInfo = response.stPlayerInfo;
                    Model.PlayerExtraIdentInfo = response.stExtraIdentInfo;
                    Model.Player28Info = response.stTFGameInfo;
                    Model.Player21Info = response.stTOGameInfo;
                    Model.PlayerHpInfo = response.stHPGameInfo;
                    Model.PlayerMpInfo = response.stFBGameInfo;
                }

                RspPlayerInfoSignal.Dispatch(response);
            }
            else if (response.iResult == (int)Pocket.EResultIDDefine.RET_CHARGE_COIN_ERROR)
            {
                DialogMessage dialog = new DialogMessage();
                dialog.Content = ConfigManager.GetInstance().GetLanguage("#00045");
                dialog.ButtonText1 = ConfigManager.GetInstance().GetLanguage("#00046");
                // Same teardown as the purchase handler's dialog, except that it destroys
                // UserProfileUI rather than MarketUI.
                dialog.CallBack1 = delegate()
                {
                    Transform userProfileUI = GameObject.Find("GlobalObject").transform.Find("UserProfileUI");
                    if (userProfileUI != null)
                    {
                        UnityEngine.Object.Destroy(userProfileUI.gameObject);
                        userProfileUI = null;
                    }
                    GameInfo.Instance().Reset();
                    LoginHelper.GetInstance().Logout();
                    NetworkManager.Instance().IsConnected = false;
                    NetworkManager.Instance().IsFirstLogin = true;
                    Log.D(ELogTag.GALSATOR, "GetPlayInfoProtocolHandler->OnRecv()  disconnect all");
                    NetworkAdaptor.DisconnectLotus();
                    ProtocolChannelManager.Instance().ResetToDisconnect();
                    GameInfo.Instance().Uin = 0;
                    GameInfo.Instance().HeadUrl = null;
                    SceneManager.GetInstance().DestroyDelayObjects();
                    Application.LoadLevel("LoginScene");
                };
                MessageManager.GetInstance().Dialog(dialog);
            }
            else if (response.iResult == (int)Pocket.EResultIDDefine.RET_PLAYER_NOT_EXIT ||   //无玩家
                response.iResult == (int)Pocket.EResultIDDefine.RET_PLAYER_ITEM_LOAD_FAILED)//玩家数据缺失
            {
                // The counter was already incremented above. With a maximum of 3, the handler
                // retries after the first and second consecutive failures and stops at the third.
                if (FailoverCount < FailoverMaxCount)
                {
                    GameSvrLogic.Instance().GetPlayerInfo(GameInfo.Instance().Uin, false, true, true, null, false, true);
                }
            }
        }
    }
}
