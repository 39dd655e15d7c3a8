/*
 * Connects the slot machine view to server data and player actions. On register it loads the
 * effect config once and builds the view. It then subscribes to the view's operation strings and
 * to the player data, activity, effect and close signals, and requests activity info of type 11,
 * the only type passed on to the view. A "Roll" operation buys the activity item for the current
 * bet index, and player data changes refresh the shown treasure unless a roll animation is
 * playing. Static fields hold state shared with other slot code, such as the scene type set by
 * SlotsUI.OpenUI and the roll item ids.
 */
using System.Collections;
using System.Collections.Generic;
using pocket.tencent.com;
using Pocket;
using com.tencent.branevik.happy28;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
namespace pocket.tencent.com
{
    public class SlotsMediator : Mediator
    {
        public static bool Offline = true;
	 /// <summary>
	 /// While true, player data notifications do not refresh the treasure display.
	 /// </summary>
	 public static bool PlayRollAnimation = false;
	 public static uint PrizeNum = 0;
        /// <summary>
        /// Set by SlotsUI.OpenUI before the view's holder is created.
        /// </summary>
        public static SlotsSceneType SceneType = SlotsSceneType.HOMESCENE;
        /// <summary>
        /// Static, so it is filled once and shared across mediator instances; it holds only config
        /// rows with IsEffect 1.
        /// </summary>
        public static List<ResActivitySlotMachine> SlotsEffectCfg = new List<ResActivitySlotMachine>();
        /// <summary>
        /// Roll item ids indexed by the bet list index, so that index must stay within 0 to 4;
        /// CheckIsSlots also tests ids against this array.
        /// </summary>
        public static uint[] RollIDArray = new uint[] { 2099030101, 2099030102, 2099030103, 2099030104, 2099030105 };
	[Inject]
        public SlotsUI View { get; set; }
        [Inject]
        public RspPlayerActivityInfoSignal RspPlayerActivityInfoSignal { get; set; }
        [Inject]
        public ShowRechargeExchangeSignal ShowRechargeExchangeSignal { get; set; }
        [Inject]
        public UpdatePlayerDataSignal UpdatePlayerDataSignal { get; set; }
        [Inject]
        public EffectSignal EffectSignal { get; set; }

        [Inject]
        public CloseSlotsSignal closeSlotsSignal { get; set; }

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        /// <summary>
        /// The activity request goes out last, after OnActivityInfo is subscribed, so its response
        /// is not missed.
        /// </summary>
        public override void OnRegister()
        {
            InitSlotsEffectCfg();
            View.Initialize();
            View.OpsSignal.AddListener(OnViewSignal);
            UpdatePlayerDataSignal.AddListener(OnRspPlayerInfoSignal);
            RspPlayerActivityInfoSignal.AddListener(OnActivityInfo);
            EffectSignal.AddListener(OnEffectChange);
            closeSlotsSignal.AddListener(CloseView);
            GameSvrLogic.Instance().ReqActivityInfo(11,
                                                    ProtocolConfig.ProtocolType.QueueSole);
        }

        public override void OnRemove()
        {
            View.OpsSignal.RemoveListener(OnViewSignal);
            UpdatePlayerDataSignal.RemoveListener(OnRspPlayerInfoSignal);
            EffectSignal.RemoveListener(OnEffectChange);
            RspPlayerActivityInfoSignal.RemoveListener(OnActivityInfo);
            closeSlotsSignal.RemoveListener(CloseView);
        }

        /// <summary>
        /// Ignores activity responses of other types; only type 11, the type requested in
        /// OnRegister, reaches the view.
        /// </summary>
        private void OnActivityInfo(CRspGetPlayerActivityInfoPara obj)
        {
            if (obj.nActivityType == 11)
            {
                View.Refresh(obj.stDetail.stSlotActData);
            }
        }

        /// <summary>
        /// The diamond and gold buttons open the market with 2 or 1. Roll buys one unit of the item
        /// for the current bet; e.g. bet index 2 buys RollIDArray[2]. A nonzero iResult in the
        /// reply becomes a toast looked up by "#" plus the code, such as "#7", while a null reply
        /// or result 0 shows nothing.
        /// </summary>
        private void OnViewSignal(string type)
        {
            switch (type)
            {
                case "Buy Diamond":
                    ShowMarketSignal.Dispatch(2);
                    break;
                case "Exchange Gold":
                    ShowMarketSignal.Dispatch(1);
                    break;
                case "Roll":
                    Log.D(ELogTag.Slots,"Slots Request buy items  id  " + RollIDArray[SlotsCtrl.Instance.BetListCtrl.Index] + " index  "+ SlotsCtrl.Instance.BetListCtrl.Index);
                    GameSvrLogic.Instance().BuyGoods(
                        RollIDArray[SlotsCtrl.Instance.BetListCtrl.Index],
                        1,
                        Pocket.ENUM_ITEM_TYPE.ACTIVITY_ITEM,
                        (para) =>
                        {
                            if (para != null && para.iResult != 0)
                            {
                                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#" + para.iResult));
                            }
                        });
                    break;
                default:
                    break;
            }
        }

        private void OnRspPlayerInfoSignal(CNotifyPlayerDataChange playerInfoPara)
        {
            // Skips null notices, notices for other players, and every notice that arrives while a
            // roll animation plays.
            if (playerInfoPara == null || PlayRollAnimation || playerInfoPara.ullUin != GameInfo.Instance().Uin) return;
            View.RefreshPlayerTreasure();
        }

        /// <summary>
        /// Tells whether an item id is one of the roll items. The int is compared with uint values
        /// by widening both to long, so a negative id never matches.
        /// </summary>
        public static bool CheckIsSlots(int iItemID)
        {
            bool IsSlots = false;
            for (int i = 0; i < RollIDArray.Length;i++ )
            {
                if (RollIDArray[i]==iItemID)
                {
                    IsSlots = true;
                    break;
                }
            }
            return IsSlots;
        }

        private void OnEffectChange(bool enable)
        {
            View.OnEffectChange(enable);
        }

        /// <summary>
        /// Closes the UI through SlotsCtrl when one exists, and otherwise does nothing.
        /// </summary>
        private void CloseView()
        {
            if (SlotsCtrl.Instance!=null)
            {
                SlotsCtrl.Instance.CloseUI();
            }
        }
        /// <summary>
        /// Loads config only while the static list is empty, keeping non-null rows with IsEffect
        /// equal to 1; if the config list is null, the cache stays empty and the next register
        /// tries again.
        /// </summary>
        private void InitSlotsEffectCfg()
        {
            if (SlotsEffectCfg.Count==0)
            {
                ArrayList arrayList = ConfigManager.GetInstance().GetConfigList<ResActivitySlotMachine>();
                if (arrayList!=null)
                {
                    foreach (object item in arrayList)
                    {
                        ResActivitySlotMachine machine = item as ResActivitySlotMachine;
                        if (machine!=null&&machine.IsEffect==1)
                        {
                            SlotsEffectCfg.Add(machine);
                        }
                    }
                }

            }
        }
	}
}
