/*
 * Handles the item purchase reply. Success updates the quota model with the item's lifetime and
 * today purchase counts, announces the response on BuyRspSignal, then applies config changes
 * through DataReader. The charge-coin error opens a dialog whose button ends the session and
 * returns to the login scene. Two other known codes show fixed messages, and every remaining code
 * shows as a toast key.
 */
using pocket.tencent.com;
using UnityEngine;
using System;

public class BuyProtocolHandler : SimpleProtocol<Pocket.CReqBuyItem, Pocket.CRspBuyItem>
{
    public static int id = 19957;

    [Inject]
    public IPlayerModel PlayerModel { get; set; }

    [Inject]
    public IQuotaModel QuotaModel { get; set; }

    [Inject]
    public BuyRspSignal BuyRspSignal { get; set; }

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

    protected override void OnRecv(Pocket.CRspBuyItem response)
    {
        // The loading indicator is removed before any check, so it clears on every path, including
        // a null response.
        MessageManager.GetInstance().UnLoading();
        if (response == null)
        {
            MessageManager.GetInstance().Dialog("网络错误");
            return;
        }

        Log.I(ELogTag.GALSATOR, "<====CRspBuyItem,result: " + response.iResult);
        if (response.iResult == 0)
        {
            // Quota is updated before dispatching, so any listener that reads QuotaModel already
            // sees the new counts.
            QuotaModel.UpdateQuota (response.iItemID, response.iEverBuyCnt, response.iTodayBuyCnt);
            // 发送购买成功的消息
            BuyRspSignal.Dispatch(response);
            
            //购买成功后，应用配置表的变化
            DataReader.GetInstance().ApplyBroken();
        }
        else if (response.iResult == (int)Pocket.EResultIDDefine.RET_CHARGE_COIN_ERROR)
        {
            DialogMessage dialog = new DialogMessage();
            dialog.Content = ConfigManager.GetInstance().GetLanguage("#00045");
            dialog.ButtonText1 = ConfigManager.GetInstance().GetLanguage("#00046");
            // Runs only when the dialog button is pressed. All session state, including connection
            // flags, channels, Uin and head URL, is cleared before LoadLevel, so LoginScene starts
            // disconnected with IsFirstLogin set and Uin 0.
            dialog.CallBack1 = delegate()
            {
                Transform marketUI = GameObject.Find("GlobalObject").transform.Find("MarketUI");
                if (marketUI != null)
                {
                    UnityEngine.Object.Destroy(marketUI.gameObject);
                    marketUI = null;
                }
                GameInfo.Instance().Reset();
                LoginHelper.GetInstance().Logout();
                NetworkManager.Instance().IsConnected = false;
                NetworkManager.Instance().IsFirstLogin = true;
                Log.D(ELogTag.GALSATOR, "BuyProtocolHandler->OnRecv()  disconnect all");
                NetworkAdaptor.DisconnectLotus();
                ProtocolChannelManager.Instance().ResetToDisconnect();
                GameInfo.Instance().Uin = 0;
                GameInfo.Instance().HeadUrl = null;
                SceneManager.GetInstance().DestroyDelayObjects();
                Application.LoadLevel("LoginScene");
            };
            MessageManager.GetInstance().Dialog(dialog);
        }
        else if (response.iResult == (int)Pocket.EResultIDDefine.RET_ENERGY_TO_MAX)
        {
            MessageManager.GetInstance().Dialog("#91014");
        }
        else if (response.iResult == (int)Pocket.EResultIDDefine.RET_JELLY_LIMIT)
        {
            MessageManager.GetInstance ().Toast("当前系统繁忙，请稍后再试！");
        }
        else
        {
            MessageManager.GetInstance().Toast("#" + response.iResult);
        }
    }
}
