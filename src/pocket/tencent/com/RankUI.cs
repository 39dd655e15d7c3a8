/*
 * Builds and drives the ranking window. Initialize loads the "RankUI" prefab under the scene's "UI
 * Root", looks up its tabs and panels, creates a ReusableGridView fed by a RankUIRankHandler,
 * shows the default rank and registers listeners. Tab clicks do not load data themselves; they
 * dispatch TabChangedSignal with a RankType. Refresh(type) stores the type, syncs the toggles and
 * runs RefreshNodes, which takes nodes from RankModel, sorts them in the handler, adjusts the
 * panel clip, scrolls to the player's row and requests titles for the listed players. The
 * "Event_4502" message redraws the grid, and closing plays a shrink animation before CloseUI
 * destroys the view.
 */
using System;
using DG.Tweening;
using pocket.tencent.com;
using Pocket;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace pocket.tencent.com
{
	public class RankUI : View
	{
		GameObject uiRoot;

		GameObject closeBtn;

		UIScrollView rankScrollView;

		UIPanel myPanel;

		Animation uiAnimation;
		TweenAlpha bgAlpha;

		GameObject blackMask;

		GameObject fSubTab;	//财富经验
		GameObject wSubTab;	//财富经验

		GameObject accountSwitchUI;

        UILabel myRankLbl;
        UILabel weekTipLabel;
		UIToggle	fTog;
		UIToggle	wTog;

		GameObject fTogBG;
		GameObject wTogBG;
        GameObject labelBG;

		UIToggle	fSubTotalWealth;
		UIToggle	fSubWeekWealth;
		UIToggle	wSubTotalWealth;
		UIToggle	wSubWeekWealth;

		Asset asset;

		/// <summary>
		/// The rank currently shown. RefreshNodes and ShowTips both read it, so Refresh sets it
		/// before either of them runs.
		/// </summary>
		RankType rankType = RankType.WRankWealth;

		/// <summary>
		/// The toggle object currently selected. Clicking the same object again is ignored in
		/// OnTogClick.
		/// </summary>
		GameObject selectTog;

		ReusableGridView m_rankGridView;
		RankUIRankHandler m_RankUIRankHandler;

		int _scrollViewHeight;
		/// <summary>
		/// 1 or 2. It selects the slide direction used when the grid animates between tabs.
		/// </summary>
		int direct = 1;
		
		public static strange.extensions.signal.impl.Signal<uint> HeadClickedSignal = new strange.extensions.signal.impl.Signal<uint>();
		/// <summary>
		/// Dispatched after the window starts closing from the account switch button.
		/// </summary>
		public strange.extensions.signal.impl.Signal showAccountSwitchUI = new strange.extensions.signal.impl.Signal();
		public strange.extensions.signal.impl.Signal<RankType> TabChangedSignal = new strange.extensions.signal.impl.Signal<RankType>();

		[Inject]
		public IRankModel RankModel { get; set; }

		/// <summary>
		/// Must run before Refresh or any click handler, because it fills every widget field. If
		/// the asset fails to load, it returns early and leaves those fields null.
		/// </summary>
		public void Initialize()
		{
			// This local is the scene's root object. The uiRoot field is set further down to the
			// new prefab instance.
			var uiRoot = GameObject.Find("UI Root");
			asset = AssetManager.GetInstance().LoadAsset("RankUI", eAssetType.UIPrefab, null);
			
			if (asset == null || asset.Value == null)
			{
				return;
			}
			var prefab = Instantiate(asset.Value) as GameObject;
			prefab.name = "RankUI";
			Transform prefabTransform = prefab.transform;
			prefabTransform.parent = uiRoot.transform;
			prefabTransform.localPosition = Vector3.zero;
			prefabTransform.localRotation = Quaternion.identity;
			prefabTransform.localScale = Vector3.one;

			this.uiRoot = prefab;

			blackMask = prefabTransform.Find("BlackMask").gameObject;
			// Added disabled and only enabled by the close fade. Refresh resets it to full
			// opacity.
			bgAlpha = blackMask.AddComponent<TweenAlpha>();
			bgAlpha.enabled = false;
			uiAnimation = prefabTransform.Find("Root").animation;
			closeBtn = prefabTransform.Find("Root/CloseBtn").gameObject;
			rankScrollView = prefabTransform.Find("Root/IndexPanel").GetComponent<UIScrollView>();
			myPanel = prefabTransform.Find("Root/IndexPanel").GetComponent<UIPanel>();
			fTog = prefabTransform.Find("Root/Tab/FTog").GetComponent<UIToggle>();
			wTog = prefabTransform.Find("Root/Tab/WTog").GetComponent<UIToggle>();
			fTogBG = prefabTransform.Find("Root/Tab/FTog/TitleBG").gameObject;
			wTogBG = prefabTransform.Find("Root/Tab/WTog/TitleBG").gameObject;
            myRankLbl = prefabTransform.Find("Root/LabelBg/MyRankLbl").GetComponent<UILabel>();
            weekTipLabel = prefabTransform.Find("Root/LabelBg/WeekTipLabel").GetComponent<UILabel>();
            weekTipLabel.gameObject.SetActive(false);

            labelBG = prefabTransform.Find("Root/LabelBg").gameObject;
            labelBG.SetActive(false);
			fSubTab = prefabTransform.Find("Root/FSubTab").gameObject;
			wSubTab = prefabTransform.Find("Root/WSubTab").gameObject;

			accountSwitchUI = prefabTransform.Find("Root/Bg/AccountSwitchUI").gameObject;
			var switchBtn = accountSwitchUI.transform.Find("SwitchBtn").gameObject;
			// The switch button closes the window first and then asks for the account switch view.
			UIEventListener.Get(switchBtn).onClick = delegate(GameObject go) {
				CloseBtnOnClick(go);
				showAccountSwitchUI.Dispatch();
			};

			fSubTotalWealth = prefabTransform.Find("Root/FSubTab/FSubTotalWealth").GetComponent<UIToggle>();
			fSubWeekWealth = prefabTransform.Find("Root/FSubTab/FSubWeekWealth").GetComponent<UIToggle>();
			wSubTotalWealth = prefabTransform.Find("Root/WSubTab/WSubTotalWealth").GetComponent<UIToggle>();
			wSubWeekWealth = prefabTransform.Find("Root/WSubTab/WSubWeekWealth").GetComponent<UIToggle>();

			m_RankUIRankHandler = new RankUIRankHandler(rankType);
			m_rankGridView = ReusableGridView.CreateReusableGridView(rankScrollView, m_RankUIRankHandler, UIWidget.Pivot.Center);
			// Original clip height. RefreshNodes measures against this value, so its +5 adjustment
			// is never applied twice.
			_scrollViewHeight = (int)rankScrollView.panel.baseClipRegion.w;

			// 默认财富
			Refresh(RankType.WRankWealth);

			RegisterEvent();
		}

		private void RegisterEvent()
		{
			UIEventListener.Get(closeBtn).onClick = CloseBtnOnClick;
			UIEventListener.Get(blackMask).onClick = CloseBtnOnClick;
			UIEventListener.Get(fTog.gameObject).onClick = OnTogClick;
			UIEventListener.Get(wTog.gameObject).onClick = OnTogClick;

			UIEventListener.Get(fSubTotalWealth.gameObject).onClick = OnTogClick;
			UIEventListener.Get(fSubWeekWealth.gameObject).onClick = OnTogClick;
			UIEventListener.Get(wSubWeekWealth.gameObject).onClick = OnTogClick;
			UIEventListener.Get(wSubTotalWealth.gameObject).onClick = OnTogClick;

			// OnDestroy removes this listener. The message redraws visible rows after titles
			// arrive.
			Messenger.AddListener("Event_4502", OnUpdateTitles);
		}
		
		private void UnRegisterEvent()
		{
			Messenger.RemoveListener("Event_4502", OnUpdateTitles);
		}

		void OnUpdateTitles()
		{
			m_rankGridView.UpdateGridView(true);
		}

		public void Clear()
		{
		}

		public void Refresh(RankType type)
		{
			rankType = type;
			Clear();
			
			// 面板未显示时，等放大动画播放完再刷新节点
			if (uiRoot.activeSelf)
			{
				RefreshNodes();
			}
			else
			{
				uiRoot.SetActive(true);
				Invoke("RefreshNodes", uiAnimation.GetClip("tongyongfangda").length);
			}

			// Puts the black mask back to full opacity and stops the fade that closing starts.
			bgAlpha.value = 1;
			bgAlpha.enabled = false;
			InitTog();
		}

		/// <summary>
		/// Maps the four wealth rank types to their main and sub toggles. Any other type leaves the
		/// toggles as they are.
		/// </summary>
		private void InitTog()
		{
			switch (rankType)
			{
				case RankType.FRankWealth:
					selectTog = fTog.gameObject;
					fTog.value = true;
					fSubTotalWealth.value = true;
					break;

				case RankType.FRankWeekEarn:
					selectTog = fTog.gameObject;
					fTog.value = true;
					fSubWeekWealth.value = true;
					break;

				case RankType.WRankWealth:
					selectTog = wTog.gameObject;
					wTog.value = true;
					wSubTotalWealth.value = true;
					break;

				case RankType.WRankWeekEarn:
					selectTog = wTog.gameObject;
					wTog.value = true;
					wSubWeekWealth.value = true;
					break;

				default:
					break;
			}
		}

		private void RefreshNodes()
		{
			Dictionary<int, TRankNode> rankNodes = RankModel.GetRankNodes((int)rankType);
			if (rankNodes != null)
			{
                labelBG.SetActive(true);
                int rankCount = rankNodes.Count;
				int myIndex = RankModel.GetMyRank((int)rankType);

                // True when the player's rank lies past the end of the list. For example, 50 nodes
                // and myIndex 51 give true, which shows the rank label and tips and skips
                // auto-scrolling.
                bool isInRank = myIndex > rankCount;
                myRankLbl.gameObject.SetActive(isInRank);
                weekTipLabel.transform.localPosition = new Vector3(isInRank ? -379 : -80, 0, 0);

                if (isInRank)
                {
                    ShowTips();
                }
                else if (rankType == RankType.WRankWealth || rankType == RankType.FRankWealth)
                {
                    // On wealth tabs where the player is listed, the whole label strip is hidden.
                    labelBG.SetActive(false);
                }

				m_RankUIRankHandler.RankType = rankType;
				m_RankUIRankHandler.SetList(rankNodes);
				m_RankUIRankHandler.SortNodes();

				// 重置ReusableGridView
				m_rankGridView.IgnoreUpdate = true;
				m_rankGridView.ResetUI();

				// 调整UIPanel的可见区域(加减5是为了让UIGrid第一行上端能完整显示)
				// 可见区域是和无尽滚动分不开的，Grid是正常的Grid,但是Panel本身可见区域小了，配合无尽滚动就能实现想要的效果
				UIPanel p = rankScrollView.panel;
				Vector4 clipRegion = p.baseClipRegion;
                int heigt = (int)clipRegion.w;
                // Example: baseline 600 and current 600 with the player listed give newH 605, and
                // clipOffset.y grows by 5>>1 = 2. Going back to 600 shifts it by -5>>1 = -3,
                // because arithmetic shift rounds down.
                int newH = _scrollViewHeight + (isInRank ? 0 : 5);
				if (newH!=heigt)
				{
					clipRegion.w = newH;
					p.baseClipRegion = clipRegion;
					Vector2 co = p.clipOffset;
					co.y += (newH - heigt)>>1;
					p.clipOffset = co;
					rankScrollView.ResetPosition();
				}

				// 必须在Panel处理完后再自动定位，不然位置会有问题
				if (!isInRank)
				{
					// Converts the 1-based rank into a 0-based row index.
					showMyPos(myIndex-1, rankScrollView);
				}

                m_rankGridView.UpdateGridView(true);

                var uinList = (from o in rankNodes select o.Value.dwUin).ToList();
                // Requests titles for every listed uin together with the local player's uin.
                GameSvrLogic.Instance().BatchGetPlayerTitle(GameInfo.Instance().Uin, uinList);
            }
		}

		//盖板将至玩家排名处
		void showMyPos(int myIndex, UIScrollView scrollView)
		{
			int cellSize = m_RankUIRankHandler.GetCellSize();
			float clipSoftnessY = scrollView.panel.clipSoftness.y;
			int lost = (int)(myIndex * cellSize + clipSoftnessY);
			int nextLost = lost + cellSize;
			UIPanel p = scrollView.panel;
			Vector4 vc = p.baseClipRegion;
			float endLost = vc.w - clipSoftnessY;
			if (nextLost < endLost)
			{
				return;
			}

			float move = endLost - nextLost;
			Vector3 pos = p.transform.localPosition;
			pos.y -= move;
			p.transform.localPosition = pos;
			Vector2 offset = p.clipOffset;
			offset.y += move;
			p.clipOffset = offset;
		}

		GameObject lastObj;

		void OnTogClick(GameObject obj)
		{
			GameSound.Instance.Play("CommonSelect.wav");
			if (selectTog != obj)
			{
				GameObject clone = null;
				// A snapshot of the current grid is taken only when the clicked toggle differs
				// from the last clicked one. It fades out while the refilled grid fades in.
				if (lastObj != obj)
				{
					clone = UiUtil.GetClone(m_rankGridView.Root);
				}
				lastObj = selectTog = obj;

				string objName = obj.name;
				switch (objName)
				{
					case "FTog":
						// Guests see the account switch panel instead of a list on the F tab, and
						// no rank is requested.
						if (GameInfo.Instance().LoginMode!=LoginMode.Guest)
						{
							wSubTotalWealth.value = true;
							fSubTab.SetActive(true);
							fSubTotalWealth.value = true;
							TabChangedSignal.Dispatch(RankType.FRankWealth);
							accountSwitchUI.SetActive(false);
							rankScrollView.gameObject.SetActive(true);
						}
						else
						{
	                        myRankLbl.gameObject.SetActive(false);
	                        weekTipLabel.transform.localPosition = new Vector3(0, -2, 0);
							fSubTab.SetActive(false);
							accountSwitchUI.SetActive(true);
							rankScrollView.gameObject.SetActive(false);
						}
						wSubTab.SetActive(false);
						direct = 2;
						break;
					
					case "WTog":
						fSubTotalWealth.value = true;
						accountSwitchUI.SetActive(false);
						rankScrollView.gameObject.SetActive(true);
						TabChangedSignal.Dispatch(RankType.WRankWealth);
						wSubTab.SetActive(true);
						fSubTab.SetActive(false);
						direct = 1;
						break;

					case "FSubTotalWealth":
						TabChangedSignal.Dispatch(RankType.FRankWealth);
						direct = 1;
						break;
					
					case "FSubWeekWealth":
						TabChangedSignal.Dispatch(RankType.FRankWeekEarn);
						direct = 2;
						break;
					
					case "WSubTotalWealth":
						TabChangedSignal.Dispatch(RankType.WRankWealth);
						direct = 1;
						break;
					
					case "WSubWeekWealth":
						TabChangedSignal.Dispatch(RankType.WRankWeekEarn);
						direct = 2;
						break;

					default:
						break;
				}

				// Only the two week sub-tabs show the week tip.
				bool isWeekRank = objName.EndsWith("SubWeekWealth");

				if (isWeekRank)
				{
                    weekTipLabel.gameObject.SetActive(true);
				}
                else
                {
                    weekTipLabel.gameObject.SetActive(false);
                }

				if (clone != null)
				{
                    // direct 1 maps to fade type 0 and any other value maps to 1, so both the old
                    // and the new grid slide the same way.
                    UiUtil.FadeInType _direct = (UiUtil.FadeInType)(direct == 1 ? 0 : 1);

                    UiUtil.FadeOut(clone, m_rankGridView.RootPos, _direct, 810, true);
                    m_rankGridView.PlayFadeIn(_direct, 800);
                }
            }
		}

		/// <summary>
		/// Fades the mask from 1 to 0 over 0.9, queues the shrink animation and calls CloseUI by
		/// name after that clip's length.
		/// </summary>
		private void CloseBtnOnClick(GameObject obj)
		{
			GameSound.Instance.Play("CommonSelect.wav");
			Clear();
			bgAlpha.from = 1.0f;
			bgAlpha.to = 0f;
			bgAlpha.duration = 0.9f;
			bgAlpha.enabled = true;
			uiAnimation.PlayQueued("tongyongsuoxiao");
			Invoke("CloseUI", uiAnimation.GetClip("tongyongsuoxiao").length);
		}

		public void CloseUI()
		{
			// Empties the model's rank data before the view is destroyed. Destroying the view then
			// triggers OnDestroy.
			RankModel.ClearAllRankNodes();
			Destroy(gameObject);
		}

		/// <summary>
		/// 显示Tips
		/// </summary>
		private void ShowTips()
		{
			// 自己个人信息
			CPocketPlayerInfo pInfo = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo;

            CPlayerGameInfo[] playerGameInfos = DataReader.GetInstance().GetPlayerModel().PlayerNormalGameInfo;
            
            CPlayerMatchInfo[] playerMatchInfos = DataReader.GetInstance().GetPlayerModel().PlayerMatchInfo;
            if (rankType == RankType.WRankWealth || rankType == RankType.FRankWealth)
            {
                long selfValue = 0;
                if (pInfo != null)
                {
                    selfValue = pInfo.llCoin64;
                }

                var myValueString = rankType == RankType.WRankWealth ? PlayerDataUtil.GetItemCountString(selfValue) : PlayerDataUtil.GetItemCountString((int)RankModel.GetMyScore((int)rankType));
            }
            else if (rankType == RankType.WRankTotalRecord || rankType == RankType.WRankWeekRecord || rankType == RankType.FRankTotalRecord)
            {
                int selfWin = 0;
                // Starts at 1 so that a missing game record gives a ratio of 0 instead of a
                // division by zero.
                int selfAll = 1;

                CPlayerGameInfo playerGameInfo = null;
                if (playerGameInfos != null && playerGameInfos.Length > 0)
                {
                    playerGameInfo = playerGameInfos[0];
                    if (playerGameInfo != null)
                    {
                        selfWin = playerGameInfo.iWinNum;
                        selfAll = playerGameInfo.iWinNum + playerGameInfo.iLossNum + playerGameInfo.iEqualNum + playerGameInfo.iEscNum;
                    }
                }

                bool isFloat = rankType == RankType.WRankWeekRecord || rankType == RankType.WRankTotalRecord;

                int myKeyValue = isFloat ? selfWin : (int)RankModel.GetMyScore((int)rankType);
                int myParamValue = isFloat ? selfAll : RankModel.GetMyParam((int)rankType);
                int myRatio = 0;
                if (myParamValue > 0)
                {
                    // Integer ratio: 30 wins out of 120 games give 25.
                    myRatio = myKeyValue * 100 / myParamValue;
                }
            }

            // The label receives this fixed text for every rank type.
            myRankLbl.text = "您暂未进入榜单！加油吧";
        }

        /// <summary>
        /// Destroys the prefab instance, releases the loaded asset and removes the message listener
        /// that RegisterEvent added.
        /// </summary>
        protected override void OnDestroy()
		{
			base.OnDestroy();
			Destroy(uiRoot);
			AssetManager.GetInstance().DisposeAsset(asset);
			UnRegisterEvent();
		}
	}
}
