using UnityEngine;
using GameCenter;
using IGGSDK;
using com.tencent.pandora;
using Game.UI.UICommon;
using LuaInterface;
using Matchdata;
using NetProtocol4Common;

public partial class UIWindow_FreeCoinStore : BaseUI
{
    #region 金币礼包
    /// <summary>
    /// 多谢支持请求
    /// </summary>
    protected void OnReceiveRES_C_SUPPORT(NetMessage nmsg)
    {
        SFSObject requestObject = new SFSObject();
        requestObject.PutInt("month_card_state", mStatus);
        FreeCoinMgr.PutGiftItemList(ref requestObject);


        Coin_RewardRES tempValue = nmsg as Coin_RewardRES;
        if (tempValue.gold > 0 && tempValue.gold_reward > 0)
        {
            ShowNotificationMsg.AddItem3(CItemConfig.getItem(SpecItemSysID.SPEC_ITEM_ID_GOLD), tempValue.gold, new CItem());
            MainFrame.setGold(tempValue.gold);

            ShowNotificationMsg.AddItem3(CItemConfig.getItem(SpecItemSysID.SPEC_ITEM_ID_GOLD), tempValue.gold_reward, new CItem());
            MainFrame.setGold(tempValue.gold);

            requestObject.PutDouble("receive_gold", tempValue.gold_reward);
        }

        // 收到多谢支持回包
        TApolloTssTool.addTssReport(15879001L, requestObject);

        TApolloTssTool.uploadTssExceptionReport();
    }
    #endregion

    #region 输出信息
    void OutPutLog(string szResult)
    {
        ColorLogInfo(LogColor.red, szResult);

        PlatMsg.ShowLog(ConstString.szErrLog, szResult);
#if UNITY_IOS || UNITY_ANDROID
#else
        Debug.Log(szResult);
#endif
    }
    #endregion
}
