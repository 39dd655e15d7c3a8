/*
 * Drives the slot-machine window. Refresh takes server data: bType 0 fills labels, the bet list
 * and the broadcast ticker, and bType 1 starts a roll whose result StopRollAnimation shows five
 * seconds later. A downward drag on the lever plays the lever animation, then compares coins with
 * the bet label and either dispatches "Roll" through SlotsUI or opens the gold exchange.
 * SlotsMediator's static PlayRollAnimation and PrizeNum carry the roll state and block new rolls
 * and bet changes while set. Effects, prize tips and closing are sequenced with Invoke timers, and
 * the static Instance lets SlotsDropListCtrl write bet and pool labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pocket;

namespace pocket.tencent.com
{
    public class SlotsCtrl : MonoBehaviour
    {
        public GameObject Bg;
        public GameObject CloseBtn;
        public GameObject RuleBtn;
        public GameObject RollBtn;
        public GameObject RollBtnSpt;
        public UISpriteFrameAnimation FrameAnimation;
        public GameObject AddGoldBtn;
        public GameObject BetUpBtn;
        public GameObject BetDownBtn;
        public GameObject RulePanel;
        public GameObject CloseRuleBtn;
        public GameObject BroadCastItem;
        public GameObject BroadCastRoot;
        public UILabel PrizeTipsNum;
        public UILabel SuperPrizeTipsNum;
        public UILabel PoolLbl;
        public UILabel PrizeLbl;
        public UILabel MyTreasureLbl;
		public UILabel MyTreasureGrayLbl;
        public UILabel BetLbl;
		public UILabel BetGrayLabel;
        public Animation UIAnimation;
        public UISprite[] RollSptArray;
        public GameObject[] RollingAnimationArray;
        public GameObject DefaultIconRoot;

        /// <summary>
        /// Its BackValue is set to ChangeNumDynamic in RegisterEvent, so tweened values land in
        /// PrizeLbl.
        /// </summary>
        public G_TweenValue TweemValue;
        public GameObject RollGoldEffect;
        /// <summary>
        /// Replaced in LateCheckEffect by children of the result-effect prefab; Refresh and
        /// StopRollAnimation toggle whatever these fields hold at the time.
        /// </summary>
        public GameObject SuperGoldEffect;
        public GameObject SuperPreGoldEffect;

        public GameObject[] BGEffectArray;
        public GameObject RollResult;

        public SlotsDropListCtrl BetListCtrl;

        public CSlotActData Info;

        /// <summary>
        /// Set in Awake; SlotsDropListCtrl reaches the bet and pool labels through it.
        /// </summary>
        public static SlotsCtrl Instance;
        /// <summary>
        /// Next entry of broadCastCache to show; wraps to 0 past the end.
        /// </summary>
        private int broadCastIndex;
        /// <summary>
        /// True for one second after a lever drag, so a second drag cannot start another request
        /// meanwhile.
        /// </summary>
        private bool PlayBetBtnAnim;
        private readonly string defaultNum = "0";

        private List<String> broadCastCache = new List<String>();

        private void Awake()
        {
            Instance = this;
            RegisterEvent();
            // The static flag is still set if a previous window was destroyed before
            // StopRollAnimation cleared it. The stored prize is then reported as a toast (#90084
            // with the amount, or #90086 for no prize), and the flag is cleared.
            if (SlotsMediator.PlayRollAnimation)
            {
                SlotsMediator.PlayRollAnimation = false;
                if (SlotsMediator.PrizeNum > 0)
                {
                    string text = ConfigManager.GetInstance().GetLanguage("#90084");
                    text = string.Format(text, SlotsMediator.PrizeNum.ToString());
                    MessageManager.GetInstance().Toast(text);
                }
                else
                {
                    String text = ConfigManager.GetInstance().GetLanguage("#90086");
                    MessageManager.GetInstance().Toast(text);
                }
            }

            //delay show effect
            Invoke("LateCheckEffect", 1f);
        }

        private void LateCheckEffect()
        {
            // Background effects follow the EffectManager setting, the same check
            // StopRollAnimation makes before playing gold effects. A roll refreshed before this
            // runs still uses the inspector-assigned super effects.
            OnEffectChange(EffectManager.Instance.ShowEffect());
            //for the final result effect
            Asset asset = AssetManager.GetInstance().LoadAsset("SlotsUIResultEffect", eAssetType.UIPrefab);
            // If the prefab fails to load, the inspector-assigned super effects stay in use.
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject effect = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
            effect.transform.parent = RollResult.transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localRotation = Quaternion.identity;
            effect.transform.localScale = Vector3.one;

            // The prefab must contain both named children, or Find returns null here.
            SuperGoldEffect = effect.transform.Find("effect_gold_style_02").gameObject;
            SuperPreGoldEffect = effect.transform.Find("effect_gold_style_02_qianzou").gameObject;
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
            UIEventListener.Get(CloseRuleBtn).onClick = OnCloseRuleBtnClick;
            UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(Bg).onClick = OnCloseBtnClick;
            UIEventListener.Get(AddGoldBtn).onClick = OnAddGoldBtnClick;
            UIEventListener.Get(BetUpBtn).onClick = OnBetBtnClick;
            UIEventListener.Get(BetDownBtn).onClick = OnBetBtnClick;
            // Only drags reach the lever; OnRollBtnDrag filters them by direction.
            UIEventListener.Get(RollBtn).onDrag = OnRollBtnDrag;
            TweemValue.BackValue = ChangeNumDynamic;
        }

        public void Refresh(CSlotActData data)
        {
            if (data == null)
            {
                return;
            }
            Info = data;
            if (Info.bType == 0)
            {
                //init
                PrizeLbl.text = defaultNum;
                RefreshPlayerTreasure();
                RefreshBroadCast();
                BetListCtrl.Refresh(Info.stSlotData.stSlotInfo);
                // The ticker starts at once and repeats every 12 seconds; BroadCast cancels it
                // itself when the cache is empty.
                InvokeRepeating("BroadCast", 0, 12);
            }
            else if (Info.bType == 1)
            {
                //roll
                SlotsMediator.PlayRollAnimation = true;
                // Setting the flag before the animation blocks lever drags and bet changes until
                // StopRollAnimation clears it five seconds later. The prize is kept statically so
                // Awake can report it if the window is rebuilt mid-roll.
                SlotsMediator.PrizeNum = Info.stSlotData.stDoSlot.dwGoldNum;
                // Effects from any earlier win are hidden before the new spin.
                RollGoldEffect.SetActive(false);
                SuperGoldEffect.SetActive(false);
                SuperPreGoldEffect.SetActive(false);
                PlayRollAnimation();
				Log.D(ELogTag.Slots, "Slots  prize   " + SlotsMediator.PrizeNum);
            }
        }

        private void PlayRollAnimation()
        {
            GameSound.Instance.Play("Slots_Rolling.mp3", 1.0f, false, SoundType.Type_Sound, false,false);
            DefaultIconRoot.SetActive(false);
            // For each of three reels, the sprite is set to "ball" plus that reel's result number,
            // so result 7 shows "ball7". Its rolling animation is switched off and on so it
            // restarts from the beginning.
            for (int i = 0; i < 3; i++)
            {
                CDoSlot stDoSlot = Info.stSlotData.stDoSlot;
                RollSptArray[i].spriteName = "ball" + stDoSlot.szNumber[i];
                RollingAnimationArray[i].SetActive(false);
                RollingAnimationArray[i].SetActive(true);
            }
            // The result, effects and treasure refresh all wait for StopRollAnimation five seconds
            // later.
            Invoke("StopRollAnimation", 5f);
        }

        private void StopRollAnimation()
        {
            if (Info == null || Info.stSlotData == null || Info.stSlotData.stDoSlot == null)
            {
                return;
            }

            if (SlotsMediator.PrizeNum > 0)
            {
                // With effects on, a super win plays the big-win sound and pre-effect, shows the
                // super effect at 1 s and the tip at 3.5 s, while an ordinary win shows coins and
                // the tip at 1.5 s. With effects off, the tip appears at once.
                bool Is_Super = CheckSuperEffect();

                if (Is_Super)
                {
                    if (EffectManager.Instance.ShowEffect())
                    {
                        GameSound.Instance.Play("Slot_Bigwin.ogg", 1.0f, false, SoundType.Type_Sound, false, false);
                        SuperPreGoldEffect.SetActive(true);
                        Invoke("PlaySuperGoldEffect", 1f);
                        Invoke("ShowPrizeTips", 3.5f);
                    }
                    else
                    {
                        ShowPrizeTips();
                    }
                }
                else
                {
                    if (EffectManager.Instance.ShowEffect())
                    {
                        GameSound.Instance.Play("Slots_Coins.ogg", 1.0f, false, SoundType.Type_Sound, false, false);
                        RollGoldEffect.SetActive(true);
                        Invoke("ShowPrizeTips", 1.5f);
                    }
                    else
                    {
                        ShowPrizeTips();
                    }
                }

                // The prize label counts up through the tween written by ChangeNumDynamic; a zero
                // prize skips it and shows the #90083 toast instead.
                TweemValue.enabled = true;
                G_TweenValue.Begin(PrizeLbl.gameObject, 1.0f, 0.0f, SlotsMediator.PrizeNum);
            }
            else
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#90083"));
            }
            // Coins and pool refresh whether or not anything was won, and clearing the flag
            // re-enables the lever and bet buttons.
            RefreshPlayerTreasure();
            RefreshPool();
            SlotsMediator.PlayRollAnimation = false;
        }

        private void PlaySuperGoldEffect()
        {
            SuperGoldEffect.SetActive(true);
        }

        private void ClosePrizeTips()
        {
            PrizeTipsNum.transform.parent.gameObject.SetActive(false);
            SuperPrizeTipsNum.transform.parent.gameObject.SetActive(false);
        }

        private void ShowPrizeTips()
        {

            // Super wins use their own tip label; either tip hides itself 3.5 s later through
            // ClosePrizeTips.
            bool Is_Super = CheckSuperEffect();

            if (Is_Super)
            {
                SuperPrizeTipsNum.text = SlotsMediator.PrizeNum.ToString();
                SuperPrizeTipsNum.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                PrizeTipsNum.text = SlotsMediator.PrizeNum.ToString();
                PrizeTipsNum.transform.parent.gameObject.SetActive(true);
            }

            Invoke("ClosePrizeTips", 3.5f);
        }
        private void RefreshPool()
        {
            if (Info != null && Info.stSlotData != null && Info.stSlotData.stDoSlot != null)
            {
                PoolLbl.text = Info.stSlotData.stDoSlot.dwPoolGoldNum.ToString();
                Instance.PoolLbl.fontSize = 34;
				// Ten-digit pools (1,000,000,000 and up) drop from font size 34 to 31, while
				// 999,999,999 stays at 34.
				if (Info.stSlotData.stDoSlot.dwPoolGoldNum >= 1000000000)
                {
                    Instance.PoolLbl.fontSize = 31;
                }
                if (BetListCtrl != null && BetListCtrl.PoolNumArray != null)
                {
                    // Writes the new pool back into the bet list's cache at the selected bet, so
                    // choosing that bet again shows the current amount.
                    BetListCtrl.PoolNumArray[BetListCtrl.Index] = Info.stSlotData.stDoSlot.dwPoolGoldNum;
                }
            }
        }

        private void RefreshBroadCast()
        {
            broadCastCache.Clear();
            // Config entry 1012 supplies the message template, whose {0}, {1} and {2} receive the
            // player name, the gold cost and the gold won. Without that config the cache stays
            // empty and BroadCast stops the ticker.
            global::com.tencent.branevik.happy28.TBroadCastCfg msg = ConfigManager.GetInstance().GetConfig<global::com.tencent.branevik.happy28.TBroadCastCfg>(1012);
            if (msg != null)
            {
                CSlotBroadInfo info = Info.stSlotData.stSlotInfo.stSlotBroadInfo;
                if (info != null)
                {
                    // Only the first bBroadCount items are read; null items are skipped.
                    for (int i = 0; i < info.bBroadCount; i++)
                    {
                        CSlotBroadItem item = info.astBroadItem[i];
                        if (item != null)
                        {
                            string name = PlayerDataUtil.GetPlayerName(item.szNick);
                            String temp = String.Format(msg.Content, name, item.dwGoldCost.ToString(), item.dwGoldNum.ToString());
                            broadCastCache.Add(temp);
                        }
                    }
                }
            }
        }

        private void BroadCast()
        {
            int count = broadCastCache.Count;
            if (count > 0)
            {
                // Wraps when the cache shrank or the end was passed, so with three messages the
                // order is 0, 1, 2, 0.
                if (broadCastIndex > count - 1)
                {
                    broadCastIndex = 0;
                }
                string content = broadCastCache[broadCastIndex];
                broadCastIndex++;
                // Each tick adds a new clone of the template at local (400, 205, 0) under
                // BroadCastRoot and activates only that clone.
                GameObject broadCastItem = UnityEngine.Object.Instantiate(BroadCastItem.gameObject) as GameObject;
                broadCastItem.transform.parent = BroadCastRoot.transform;
                broadCastItem.transform.localPosition = new Vector3(400, 205, 0);
                broadCastItem.transform.localRotation = Quaternion.identity;
                broadCastItem.transform.localScale = Vector3.one;
                broadCastItem.GetComponent<UILabel>().text = content;
                broadCastItem.SetActive(true);
            }
            else
            {
                broadCastIndex = 0;
                CancelInvoke("BroadCast");
            }
        }

        private void OnCloseBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f, false, SoundType.Type_Sound, false, false);
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // The window closes once the shrink clip has finished playing.
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        public void CloseUI()
        {
            // Destroys this window, the SlotsUI object and both super effects, and stops the
            // rolling and coin sounds; OnDestroy also routes here.
            if (this.gameObject != null)
            {
                Destroy(gameObject);
            }
            if (SlotsUI.Instance != null)
            {
                Destroy(SlotsUI.Instance.gameObject);
            }

            GameSound.Instance.StopSound("Slots_Rolling.mp3", false);
            GameSound.Instance.StopSound("Slots_Coins.mp3", false);

            Destroy(SuperGoldEffect);
            Destroy(SuperPreGoldEffect);

        }

        private void OnRuleBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);
            RulePanel.SetActive(true);
        }

        private void OnCloseRuleBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f, false, SoundType.Type_Sound, false, false);
            RulePanel.SetActive(false);
        }

        public void OnBetBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);
            if (SlotsMediator.PlayRollAnimation)
            {
                return;
            }
            // BetUpBtn opens the list and swaps to BetDownBtn; any other sender, such as
            // BetDownBtn passed from the list, closes it. The click sound plays even while a roll
            // blocks the change.
            bool flag = (obj == BetUpBtn);
            BetUpBtn.SetActive(!flag);
            BetDownBtn.SetActive(flag);
            BetListCtrl.ListRoot.SetActive(flag);
        }

        private void OnRollBtnDrag(GameObject obj, Vector2 delta)
        {
            // Only a downward drag of more than 5 units in one event pulls the lever.
            if (delta.y < -5f)
            {
                if (SlotsMediator.PlayRollAnimation || PlayBetBtnAnim)
                {
                    return;
                }
				GameSound.Instance.Play("Slots_Roll.mp3", 1.0f, false, SoundType.Type_Sound, false,false);
                // Resets the prize and locks the lever for one second. Pending tip timers from the
                // last roll are cancelled so an old tip cannot pop up during the new one.
                PrizeLbl.text = defaultNum;
                PlayBetBtnAnim = true;
                PlayRollBtnAnimation();
                Invoke("ResetDrag", 1f);
                CancelInvoke("ShowPrizeTips");
                CancelInvoke("ClosePrizeTips");
                ClosePrizeTips();
            }
        }

        private void ResetDrag()
        {
            PlayBetBtnAnim = false;
        }

        private void PlayRollBtnAnimation()
        {
            RollBtnSpt.SetActive(false);
            FrameAnimation.Reset();
            FrameAnimation.gameObject.SetActive(true);
            // RequestRollEvent runs when the lever's frame animation ends.
            FrameAnimation.OnEndAnimation = RequestRollEvent;
        }

        private void RequestRollEvent()
        {
            FrameAnimation.gameObject.SetActive(false);
            RollBtnSpt.SetActive(true);
            // The bet is read back from BetLbl, which SlotsDropListCtrl fills with the selected
            // cost, so the label must hold a plain integer.
            long Bet = int.Parse(BetLbl.text);
            // Coins below the bet open the exchange prompt; otherwise the roll request is
            // dispatched and reported with the scene type and bet.
            if (DataReader.GetInstance().GetPocketPlayerInfo().llCoin64 < Bet)
            {
                ConfirmPanel panel = new ConfirmPanel();
                panel.ShowPanel(this.OnExchangeGold, SHOW_TYPE.Tip, PAY_TYPE.GOLD);
            }
            else
            {
                SlotsUI.Instance.OpsSignal.Dispatch("Roll");
                ReportProtocol.ReportSlots((int)SlotsMediator.SceneType, Bet);
            }
        }

        private void OnAddGoldBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false,false);
            OnExchangeGold();

        }

        public void RefreshPlayerTreasure()
        {
            // Ten-digit balances drop both labels from font size 26 to 22; only MyTreasureLbl gets
            // the text.
            MyTreasureLbl.fontSize = 26;
            MyTreasureGrayLbl.fontSize = 26;
			if (DataReader.GetInstance().GetPocketPlayerInfo().llCoin64 >= 1000000000)
            {
                MyTreasureLbl.fontSize = 22;
                MyTreasureGrayLbl.fontSize = 22;
            }
            
            MyTreasureLbl.text = DataReader.GetInstance().GetPocketPlayerInfo().llCoin64.ToString();
        }

        public void OnEffectChange(bool show)
        {
            for (int i = 0; i < BGEffectArray.Length; i++)
            {
                BGEffectArray[i].SetActive(show);
            }
        }

        void OnDestroy()
        {
            CloseUI();
        }


        /// <summary>
        /// Fractional tween values are truncated, so 149.7 shows 149.
        /// </summary>
        public void ChangeNumDynamic(float value)
        {
            PrizeLbl.text = ((int)value).ToString();
        }

        private void OnExchangeGold()
        {
			// The market object is created once under GlobalObject and reused on later exchanges.
			AddMarketUI();
            SlotsUI.Instance.OpsSignal.Dispatch("Exchange Gold");
        }

		private void AddMarketUI() {
			Transform parent = GameObject.Find ("GlobalObject").transform;
			// A child already named MarketUI means no second one is added.
			if (parent.Find ("MarketUI") == null) {
				GameObject o = new GameObject();
				o.name = "MarketUI";
				o.transform.parent = parent;
				o.AddComponent<MarketUI>();
			}
		}


        private bool CheckSuperEffect()
        {
            bool Is_Super = false;
            // Returns true for the first config entry whose three numbers match the reel results,
            // where -1 matches any value. Example: entry (5, -1, 5) matches results 5, 2, 5 but
            // not 5, 2, 4. Without roll data or with an empty config the result is false.
            if (Info != null && Info.stSlotData != null && Info.stSlotData.stDoSlot != null)
            {
                for (int i = 0; i < SlotsMediator.SlotsEffectCfg.Count; i++)
                {
                    global::com.tencent.branevik.happy28.ResActivitySlotMachine temp = SlotsMediator.SlotsEffectCfg[i];
                    if (temp.Num1 != -1)
                    {
                        Is_Super = temp.Num1 == Info.stSlotData.stDoSlot.szNumber[0];
                    }
                    else
                    {
                        Is_Super = true;
                    }
                    // Each later field is checked only while the earlier ones matched.
                    if (Is_Super)
                    {
                        if (temp.Num2 != -1)
                        {
                            Is_Super = temp.Num2 == Info.stSlotData.stDoSlot.szNumber[1];
                        }
                        else
                        {
                            Is_Super = true;
                        }
                    }
                    if (Is_Super)
                    {
                        if (temp.Num3 != -1)
                        {
                            Is_Super = temp.Num3 == Info.stSlotData.stDoSlot.szNumber[2];
                        }
                        else
                        {
                            Is_Super = true;
                        }
                    }
                    if (Is_Super)
                    {
                        break;
                    }
                }
            }

            return Is_Super;
        }
    }
}
