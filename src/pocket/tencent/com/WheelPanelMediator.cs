/*
 * Mediator that connects WheelPanel to four server signals. OnRegister initializes the view and
 * subscribes its handlers, and OnRemove tears the view down and unsubscribes the same four.
 * Player-data and player-info signals refresh the user info, and history arrays go straight to the
 * view. Prize responses are filtered by activity and result, then shown either directly or with
 * gun prizes sorted first.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using Pocket;
using UnityEngine;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class WheelPanelMediator : Mediator
    {
        [Inject]
        public WheelPanel View
        {
            get;
            set;
        }

        [Inject]
        public ShowCueDestopRspSignal ShowCueDestopRspSignal
        {
            get;
            set;
        }
        [Inject]
        public UpdatePlayerDataSignal UpdatePlayerDataSignal
        {
            get;
            set;
        }
        [Inject]
        public UpdateWheelHistorySignal UpdateWheelHistorySignal
        {
            get;
            set;
        }
        [Inject]
        public RspPlayerInfoSignal RspPlayerInfoSignal
        {
            get;
            set;
        }

        public override void OnRegister()
        {
            View.Initialize();

            ShowCueDestopRspSignal.AddListener(onPrizeCallback);
            UpdateWheelHistorySignal.AddListener(OnHistoryInfoCallback);
            UpdatePlayerDataSignal.AddListener(OnChangePlayerData);
            RspPlayerInfoSignal.AddListener(OnUpdatePlayerInfo);
        }

        public override void OnRemove()
        {
            View.Destory();
            ShowCueDestopRspSignal.RemoveListener(onPrizeCallback);
            UpdatePlayerDataSignal.RemoveListener(OnChangePlayerData);
            UpdateWheelHistorySignal.RemoveListener(OnHistoryInfoCallback);
            RspPlayerInfoSignal.RemoveListener(OnUpdatePlayerInfo);
        }
        void OnUpdatePlayerInfo(CRspGetPlayerInfoPara info)
        {
            // Only a response about the current player's Uin refreshes the panel; info about other
            // players is ignored.
            if(info != null  && info.stPlayerInfo.ullUin == GameInfo.Instance().Uin)
            {
                View.UpdateUserInfo();
            }
        }
        void OnHistoryInfoCallback(CWheelSvrHistoryRoundInfo[] infos)
        { 
            View.UpdateHistory(infos);
        }

        void OnChangePlayerData(CNotifyPlayerDataChange obj)
        {      
            View.UpdateUserInfo(); 
        }

        void onPrizeCallback(CRspGetActivityPrizePara prize)
        {
            // Responses for activity IDs other than 32 are ignored, and the wheel is not stopped
            // for them.
            if (prize.iActivityID != 32)
            {
                return;
            }

            if (prize.iResult == 0)
            { 
                // Read before the branches so that the single-prize path and the sorted path pass
                // the same index to ShowOtherAward.
                int index = prize.AddedParaArray[1];
                // A single prize of item type 1 or 2 is shown as it is and skips the split and
                // sort.
                if (prize.nPrizeNum == 1)
                {
                    int id = prize.astPrizeArray[0].iID;
                    int itemtype = IDUtil.GetItemTypeByID(id);
                    if (itemtype == 1 || itemtype == 2)
                    {
                        View.ShowOtherAward(new List<CPrizeItem>() { prize.astPrizeArray[0] },index);
                        return;
                    }
                }

              
                List<CPrizeItem> res = new List<CPrizeItem>();
                List<CPrizeItem> gun = new List<CPrizeItem>();

                //排序规则：优先枪支奖品>优先最高品质>优先存在时长
                for (int i = 0; i < prize.nPrizeNum; i++)
                {
                    int id = prize.astPrizeArray[i].iID;
                    int itemtype = IDUtil.GetItemTypeByID(id);
                    // Type 1 prizes go to the gun list and all others to res; res keeps the order
                    // of the response.
                    if (itemtype == 1)
                    {
                        gun.Add(prize.astPrizeArray[i]);
                    }
                    else
                    {
                        res.Add(prize.astPrizeArray[i]);
                    }
                }

                if (gun.Count > 0)
                {
                    if (gun.Count > 1)
                    {
                        // Orders prizes by higher QualityLv first. At equal quality, an iDuration
                        // of 0 comes first, then longer durations before shorter; for example,
                        // durations 7, 0, 3 sort to 0, 7, 3. A missing config makes the pair
                        // compare as equal.
                        gun.Sort((CPrizeItem item1, CPrizeItem item2) =>
                        {

                            TItemInfoCfg card1 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(item1.iID);
                            TItemInfoCfg card2 = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(item2.iID);
                            if (card2 == null || card1 == null)
                            {
                                return 0;
                            }
                            if (card1.QualityLv > card2.QualityLv)
                            {
                                return -1;
                            }
                            else if (card1.QualityLv == card2.QualityLv)
                            {
                                if (item1.iDuration == item2.iDuration)
                                {
                                    return 0;
                                }
                                else
                                {
                                    if (item1.iDuration == 0)
                                    {
                                        return -1;
                                    }
                                    else if (item2.iDuration == 0)
                                    {
                                        return 1;
                                    }
                                    else if (item1.iDuration > item2.iDuration)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        return 1;
                                    }
                                }
                            }
                            else
                            {
                                // Here item1 has lower quality than item2, so it is placed after
                                // it.
                                return 1;
                            }
                        }
                      );
                    }
                    //拼合
                    for (int i = 0; i < res.Count; i++)
                    {
                        gun.Add(res[i]);
                    }
                    res = gun;
                }
                View.ShowOtherAward(res, index);
            }
            else
            {
                // A nonzero result stops the wheel without showing any award.
                View.StopRotate();
            }
        }
    }
}
