/*
 * Drives the player's action bar at a card table: give-up, xuePing, compare, bet, add-bet and an
 * auto-bet toggle. Show(status) stores the round state, seeds the selected add-bet index from the
 * table data, plays the fade-in and swaps between the bet button and the toggle; RefreshViewData
 * then recomputes cost labels and gray states from the model's table, config and local player
 * data. Clicks do not act on the game directly: they broadcast Event_4428 with a control type and
 * an argument, and the add-bet panel offers level buttons above the current level. While auto-bet
 * is on, a named GameTimer entry keeps broadcasting Call until CloseAutoBetTime or OnDestroy
 * unregisters it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;
using UnityEngine;
using UnityEngine.UI;

public class StuffyBrandUserControlBtn : MonoBehaviour
{
	public GameObject btn_GiveUp;
	public GameObject btn_xuePing;
	public GameObject btn_compare;
	public GameObject btn_bet;
	public GameObject btn_addBet;
	private UISprite sp_GiveUp;
	private UISprite sp_xuePing;
	private UISprite sp_compare;
	private UISprite sp_bet;
	private UISprite sp_addBet;
	private UISprite sp_autoBet;
	public GameObject btn_addBetGroup;
	public UIGrid addBetGrid;
	public CustomUIButton[] addBetLvBtn;

	public GameObject addBetBackBtnBox;
	public UIToggle toggle_autoBet;

	public UISprite addBetPic;
	public UILabel lb_xuePingTicket;

	public GameObject betEffect;
	public GameObject compareEffect;
	public GameObject bloodCompareEffect;
	/// <summary>
	/// Alpha 0.3 tint for a grayed button's text, count and all-in children; normal_color restores
	/// full opacity.
	/// </summary>
	private Color graw_color = new Color(1f, 1f, 1f, 0.3f);
	private Color normal_color = new Color(1f, 1f, 1f, 1.0f);

	public Animation ControlAni;
	private enum PlayAniType
	{
		Fade_in_1,
		Fade_out_1,
	}

	private IStuffyBrandModel _stuffyBrandModel;
	/// <summary>
	/// Bet-level index sent with compare, call and auto-call broadcasts and used to price the
	/// compare and bet labels. Show resets it to the table's chCurXZIndex, and OnClickOneAddBet
	/// overwrites it with the chosen level.
	/// </summary>
	private int _buff_currentAddBetIndex = 0;

	/// <summary>
	/// Round state passed to Show. Values 1 to 4 decide which buttons stay usable, and 3 also makes
	/// OnBtnClick ignore every click.
	/// </summary>
	private int _stateMyRound = 0;

	private void Awake()
	{
		// Show repeats this lookup if the field is still null.
		_stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();

		// Auto-bet starts off, so status 1 in Show takes the manual layout until the player ticks
		// the toggle.
		toggle_autoBet.value = false;
		ControlAni = transform.GetComponent<Animation>();
		sp_GiveUp = btn_GiveUp.GetComponent<UISprite>();
		sp_xuePing = btn_xuePing.GetComponent<UISprite>();
		sp_compare = btn_compare.GetComponent<UISprite>();
		sp_bet = btn_bet.GetComponent<UISprite>();
		sp_addBet = btn_addBet.GetComponent<UISprite>();
		sp_autoBet = toggle_autoBet.gameObject.GetComponent<UISprite>();
	}

	private void Start () 
	{
		this.InitEvnetListener();
		UIEventListener.Get(btn_GiveUp).onClick = this.OnBtnClick;
		UIEventListener.Get(btn_xuePing).onClick = this.OnBtnClick;
		UIEventListener.Get(btn_compare).onClick = this.OnBtnClick;
		UIEventListener.Get(btn_bet).onClick = this.OnBtnClick;
		UIEventListener.Get(btn_addBet).onClick = this.OnBtnClick;
		// Uses += unlike the other buttons, so any handler already on the toggle object stays
		// attached alongside OnBtnClick.
		UIEventListener.Get(toggle_autoBet.gameObject).onClick += this.OnBtnClick;
		for (int i = 0; i < addBetLvBtn.Length; i++)
		{
			// All level buttons share one handler, which finds the clicked button's position in
			// addBetLvBtn to pick the level.
			UIEventListener.Get(addBetLvBtn[i].gameObject).onClick = this.OnClickOneAddBet;
		}
		UIEventListener.Get(addBetBackBtnBox).onClick = this.OnClickAddBetBack;

	}

	/// <summary>
	/// Switches the background sprite between its normal and gray variant, disables the collider,
	/// and dims whichever text, count or all-in children exist. Calling it with false is how
	/// RefreshViewData clears earlier graying before applying the current state.
	/// </summary>
	private void SetBtnGrayState(GameObject btn,bool isGray)
	{
		if (btn == btn_GiveUp)
		{
			sp_GiveUp.spriteName = isGray ? "Bbtn_red_02" : "Bbtn_red_01";
		}
		else if (btn == btn_xuePing)
		{
			sp_xuePing.spriteName = isGray ? "Bbtn_yel_02" : "Bbtn_yel_01";
		}
		else if (btn == btn_compare)
		{
			sp_compare.spriteName = isGray ? "Bbtn_green_02" : "Bbtn_green_01";
		}
		else if (btn == btn_bet)
		{
			sp_bet.spriteName = isGray ? "Bbtn_green_02" : "Bbtn_green_01";
		}
		else if (btn == btn_addBet)
		{
			sp_addBet.spriteName = isGray ? "Bbtn_green_02" : "Bbtn_green_01";
		}
		else if (btn == toggle_autoBet)
		{
			sp_autoBet.spriteName = isGray ? "Bbtn_green_02" : "Bbtn_green_01";
		}

		// With the collider off, the UI event system cannot hit the button, so a grayed button
		// stops reacting to clicks.
		btn.collider.enabled = !isGray;
		// Each child is optional and tinted only if found, so buttons with different layouts can
		// share this method.
		if (btn.transform.Find("TextSprite"))
		{
			btn.transform.Find("TextSprite").GetComponent<UISprite>().color = isGray ? graw_color : normal_color;
		}
		if (btn.transform.Find("Count"))
		{
			btn.transform.Find("Count").GetComponent<UILabel>().color = isGray ? graw_color : normal_color;
		}
		if (btn.transform.Find("Sp_Allin"))
		{
			btn.transform.Find("Sp_Allin").GetComponent<UISprite>().color = isGray ? graw_color : normal_color;
		}
		if (btn.transform.Find("Normal/TextSprite"))
		{
			btn.transform.Find("Normal/TextSprite").GetComponent<UISprite>().color = isGray ? graw_color : normal_color;
		}
		if (btn.transform.Find("Normal/Count"))
		{
			btn.transform.Find("Normal/Count").GetComponent<UILabel>().color = isGray ? graw_color : normal_color;
		}
	}

	/// <summary>
	/// Closes the level panel and restores the add-bet picture. go is not read, so ShowAddBetGroup
	/// and Hide pass null.
	/// </summary>
	private void OnClickAddBetBack(GameObject go)
	{
		btn_addBetGroup.SetActive(false);
		addBetPic.spriteName = "MP_Btn_jiazhu";
		addBetPic.MakePixelPerfect();
	}

	private void OnDestroy()
	{
		// Stops the auto-bet timer so its callback cannot run after this component is destroyed.
		GameTimer.GetInstance().UnRegister("StuffyBrandUserControlBtnToggleAutoBet");
		RemoveEventListener ();
	}

	#region event

	private void InitEvnetListener()
	{
		// Added in Start and removed in OnDestroy, so the handlers live exactly as long as the
		// component.
		Messenger<uint>.AddListener("Event_4431", OnPlayerInfoUpdate);
		Messenger<bool>.AddListener("Event_4438", ShowAddBetGroup);
	}

	private void RemoveEventListener()
	{
		Messenger<uint>.RemoveListener("Event_4431", OnPlayerInfoUpdate);
		Messenger<bool>.RemoveListener("Event_4438", ShowAddBetGroup);
	}

	/// <summary>
	/// Reacts only to updates about the local player and only while the bar is active; it relabels
	/// the level buttons, then refreshes the view with the price-change effect allowed.
	/// </summary>
	private void OnPlayerInfoUpdate(uint uin)
	{
		if (uin == GameInfo.Instance().Uin && gameObject.activeSelf)
		{
			RefreshBetBtnInfo();
			RefreshViewData(true);
		}
	}

	/// <summary>
	/// Lets other code open or close the add-bet level panel through Event_4438.
	/// </summary>
	private void ShowAddBetGroup(bool bShow)
	{
		if (bShow)
		{
			this.AddBetClick();
		}
		else
		{
			this.OnClickAddBetBack(null);
		}
	}

	/// <summary>
	/// Turns a click into an Event_4428 broadcast of a control type plus argument: 0 for give-up
	/// and xuePing, the selected bet level for compare and call, and 1 or 0 for the toggle's state.
	/// Add-bet only opens the local panel.
	/// </summary>
	private void OnBtnClick(GameObject go)
	{
		if (_stateMyRound == 3) 
		{
			return;
		}
		GameSound.Instance.Play("CommonConfirm.wav");
		if (go == btn_GiveUp)
		{
			Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_GiveUp, 0);
		}
		else if (go == btn_xuePing)
		{
			ClickXPBtn();
		}
		else if (go == btn_compare)
		{
			Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_CompareCard, _buff_currentAddBetIndex);
		}
		else if (go == btn_bet)
		{
			Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_Call, _buff_currentAddBetIndex);
		}
		else if (go == btn_addBet)
		{
			this.AddBetClick();
		}
		else if (go == toggle_autoBet.gameObject)
		{
			bool value = toggle_autoBet.value;
			Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_Auto_Call, value ? 1 : 0);
		}
	}

	/// <summary>
	/// Outside tutorials, the player must hold enough tickets. A shortfall sends a quick-buy
	/// request for the missing amount and stops; for example, cost 3 with 1 held requests 2.
	/// Otherwise the cost is deducted from the local player record and Event_4437 is raised before
	/// the action. In tutorials, the action is sent with no ticket check.
	/// </summary>
	private void ClickXPBtn()
	{
		CFBPlayerInfo _playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		if (_playerInfo == null)
		{
			return;
		}

		if (!TutorialSystem.GetInstance().IsTutorial)
		{
			if (_playerInfo.iXuePinTicket < _stuffyBrandModel.GetCurrentXuePingTicketCost())
			{
				QuickBuyXPTicket(_stuffyBrandModel.GetCurrentXuePingTicketCost() - _playerInfo.iXuePinTicket);
				return;
			}

			_playerInfo.iXuePinTicket -= _stuffyBrandModel.GetCurrentXuePingTicketCost();
			Messenger.Broadcast("Event_4437");
		}
		Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_XuePing, 0);
	}

	private void QuickBuyXPTicket(int nums)
	{
		Messenger<int>.Broadcast("Event_4436", nums);
	}

	/// <summary>
	/// Returns without changes if the table, config or local player is missing. astBetListArray
	/// entries 0, 1 and 2 are checked against chCurXZIndex or chCurXPIndex. Each label updates only
	/// while that index is below the list's bMultiCount; otherwise an error is logged and the old
	/// text stays.
	/// </summary>
	private void RefreshViewData(bool needAnim)
	{
		CFBTableData _tableData = _stuffyBrandModel.GetTableData();
		CFBGameConfig _gameConfig = _stuffyBrandModel.GetGameConfigData();
		CFBPlayerInfo _playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		if (_tableData == null || _gameConfig == null || _playerInfo == null)
		{
			return;
		}

		int totalXuePingCost = _stuffyBrandModel.GetCurrentXuePingCost();
		int totalXuePingTicketCost = _stuffyBrandModel.GetCurrentXuePingTicketCost();
		int curCost = _stuffyBrandModel.GetCurrentGengPaiCost(_buff_currentAddBetIndex);

		if (_tableData.chCurXPIndex < _gameConfig.astBetListArray[1].bMultiCount)
		{
			UILabel lb = btn_xuePing.transform.Find("Normal/Count").GetComponent<UILabel>();
			lb.text = PlayerDataUtil.MoneyToString(totalXuePingCost, 4);
		}
		else
		{
			Log.E(ELogTag.StuffyBrand, "StuffyBrandUserControlBtn->RefreshViewData() xueping FB_XP_COIN_INDEX index error,index={0} configCount={1}", _tableData.chCurXPIndex, _gameConfig.astBetListArray[1].bMultiCount);
		}

		if (_tableData.chCurXPIndex < _gameConfig.astBetListArray[2].bMultiCount)
		{
			lb_xuePingTicket.text = "x" + totalXuePingTicketCost.ToString();
		}
		else
		{
			Log.E(ELogTag.StuffyBrand, "StuffyBrandUserControlBtn->RefreshViewData() xueping FB_XP_TICKET_INDEX index error,index={0} configCount={1}", _tableData.chCurXPIndex, _gameConfig.astBetListArray[2].bMultiCount);
		}

		if (_tableData.chCurXZIndex < _gameConfig.astBetListArray[0].bMultiCount)
		{
			UILabel b_compare = btn_compare.transform.Find("Normal/Count").GetComponent<UILabel>();
			UILabel b_bet = btn_bet.transform.Find("Normal/Count").GetComponent<UILabel>();
			// The old compare text is kept so the flash effect plays only when the shown price
			// really changes and needAnim is true. Show passes false and player updates pass true.
			string str_b_compare_old = string.Copy(b_compare.text);
			b_compare.text = PlayerDataUtil.MoneyToString(curCost, 4);
			b_bet.text = PlayerDataUtil.MoneyToString(curCost, 4);
			if (!str_b_compare_old.Equals(b_compare.text) && needAnim)
			{
				this.StartBtnEffect();
			}
			// When coins do not exceed the call price, the bet button shows its all-in face
			// instead of the price; for example, 500 coins against a cost of 500 shows all-in.
			if (_playerInfo.llCoinNum <= curCost)
			{
				btn_bet.transform.Find("Normal").gameObject.SetActive(false);
				btn_bet.transform.Find("Sp_Allin").gameObject.SetActive(true);
			}
			else
			{
				btn_bet.transform.Find("Normal").gameObject.SetActive(true);
				btn_bet.transform.Find("Sp_Allin").gameObject.SetActive(false);
			}
		}
		else
		{
			Log.E(ELogTag.StuffyBrand, "StuffyBrandUserControlBtn->RefreshViewData() geng index error,index={0} configCount={1}", _tableData.chCurXZIndex, _gameConfig.astBetListArray[0].bMultiCount);
		}

		// All five buttons are ungrayed first, and the state branches below gray what does not
		// apply. A state outside 1 to 4 leaves all of them usable.
		SetBtnGrayState(btn_GiveUp, false);
		SetBtnGrayState(btn_xuePing, false);
		SetBtnGrayState(btn_compare, false);
		SetBtnGrayState(btn_bet, false);
		SetBtnGrayState(btn_addBet, false);

		// State 3 grays every button; states 2 and 4 leave only give-up usable.
		if (_stateMyRound == 3) 
		{
			SetBtnGrayState(btn_GiveUp, true);
			SetBtnGrayState(btn_xuePing, true);
			SetBtnGrayState(btn_compare, true);
			SetBtnGrayState(btn_bet, true);
			SetBtnGrayState(btn_addBet, true);
		}
		else if (_stateMyRound == 2) 
		{
			SetBtnGrayState(btn_xuePing, true);
			SetBtnGrayState(btn_compare, true);
			SetBtnGrayState(btn_bet, true);
			SetBtnGrayState(btn_addBet, true);
		}
		else if (_stateMyRound == 4) 
		{
			SetBtnGrayState(btn_xuePing, true);
			SetBtnGrayState(btn_compare, true);
			SetBtnGrayState(btn_bet, true);
			SetBtnGrayState(btn_addBet, true);
		}
		else if (_stateMyRound == 1)
		{
			// In state 1, xuePing stays usable in guide games. Otherwise it is grayed when coins
			// fall below its cost or IsLastPlayerBet is set.
			if (TutorialSystem.GetInstance().IsGuideGame)
			{
				SetBtnGrayState(btn_xuePing, false);
			}
			else
			{
				if (_playerInfo.llCoinNum < totalXuePingCost)
				{
					SetBtnGrayState(btn_xuePing, true);
				}
				else
				{
					if (_stuffyBrandModel.IsLastPlayerBet)
					{
						SetBtnGrayState(btn_xuePing, true);
					}
					else
					{
						SetBtnGrayState(btn_xuePing, false);
					}
				}
			}

			// Compare needs coins of at least the current price, a round index of at least
			// iMinCanCompareRound, and at least one other player in seats 0 to 4 whose bStatus is
			// not 0, 3 or 4.
			if (_playerInfo.llCoinNum < curCost || _tableData.bRoundIdx < _gameConfig.iMinCanCompareRound)
			{
				SetBtnGrayState(btn_compare, true);
			}
			else
			{
				int bStatusPlayerCount = 0;
				for (int i = 0; i < 5; i++)
				{
					CFBPlayerInfo tmp = _stuffyBrandModel.GetPlayerBySeat(i);
					if (tmp == null || 
						tmp.bStatus == 0 || 
						tmp.bStatus == 4 || 
						tmp.bStatus == 3 || 
						tmp.dwUin == GameInfo.Instance().Uin)
					{
						continue;
					}
					else
					{
						bStatusPlayerCount++;
					}
				}

				if (bStatusPlayerCount > 0)
				{
					SetBtnGrayState(btn_compare, false);
				}
				else
				{
					SetBtnGrayState(btn_compare, true);
				}

			}

			// Bet grays only at zero coins, because the all-in face already covers a stack below
			// the price.
			SetBtnGrayState(btn_bet, (_playerInfo.llCoinNum <= 0));
			// True when the current level is the last configured one, for example index 4 with
			// bMultiCount 5, leaving no higher level.
			bool maxLv = _tableData.chCurXZIndex >= _gameConfig.astBetListArray[0].bMultiCount - 1;
			bool lastXP = _tableData.chLastXPSeat >= 0;
			// Add-bet also grays when coins do not exceed the current price, when IsLastPlayerBet
			// is set, or when chLastXPSeat is non-negative.
			SetBtnGrayState(btn_addBet, (_playerInfo.llCoinNum <= curCost) || maxLv || _stuffyBrandModel.IsLastPlayerBet || lastXP);
		}
	}

	/// <summary>
	/// Refreshes the level labels and opens the panel, then enables each level button only if its
	/// level is above the table's current one and the player can pay it. Button i maps to level
	/// i+1, clamped to the last level, and the price doubles when bHasSeeCard is non-zero; for
	/// example, MultiArray[2]=20 with seen cards needs 40 coins.
	/// </summary>
	private void AddBetClick()
	{
		GameSound.Instance.Play("CommonConfirm.wav");
		RefreshBetBtnInfo();
		btn_addBetGroup.SetActive(true);
		addBetPic.spriteName = "MP_Btn_shouqi";
		addBetPic.MakePixelPerfect();

		CFBGameConfig config = _stuffyBrandModel.GetGameConfigData();

		CFBPlayerInfo bPlayerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
		int rate = 1;
		if (bPlayerInfo != null)
		{
			rate = bPlayerInfo.bHasSeeCard != 0 ? 2 : 1;
		}

		if (config != null)
		{
			for (int i = 0; i < addBetLvBtn.Length; i++)
			{
				int index = i + 1;
				// Because of the clamp, surplus buttons repeat the top level and are disabled once
				// the table reaches it.
				if (index >= config.astBetListArray[0].bMultiCount)
				{
					index = config.astBetListArray[0].bMultiCount - 1;
				}

				if (index <= _stuffyBrandModel.GetTableData().chCurXZIndex)
				{
					addBetLvBtn[i].SetButtonEnable(false);
					continue;
				}
				if (bPlayerInfo != null)
				{
					int tmpBet = (config.astBetListArray[0].MultiArray[index] * rate);
					if (tmpBet <= bPlayerInfo.llCoinNum)
					{
						addBetLvBtn[i].SetButtonEnable(true);
					}
					else
					{
						addBetLvBtn[i].SetButtonEnable(false);
					}
				}
				else
				{
					addBetLvBtn[i].SetButtonEnable(false);
				}
			}
		}
		addBetGrid.Reposition();
	}

	/// <summary>
	/// Maps the clicked button to level i+1 with the same clamp as the panel, stores it as the
	/// selected index and broadcasts Call with it. The panel closes even when no button or config
	/// matched.
	/// </summary>
	private void OnClickOneAddBet(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm.wav");
		int index = -1;
		for (int i = 0; i < addBetLvBtn.Length; i++)
		{
			if (go == addBetLvBtn[i].gameObject)
			{
				index = i + 1;
				CFBGameConfig config = _stuffyBrandModel.GetGameConfigData();
				if (config != null)
				{
					if (index >= config.astBetListArray[0].bMultiCount)
					{
						index = config.astBetListArray[0].bMultiCount - 1;
					}

					if (config.astBetListArray[0].MultiArray != null)
					{
						_buff_currentAddBetIndex = index;
						Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_Call, _buff_currentAddBetIndex);
					}
				}
				break;
			}
		}
		btn_addBetGroup.SetActive(false);
		addBetPic.spriteName = "MP_Btn_jiazhu";
		addBetPic.MakePixelPerfect();
	}

	/// <summary>
	/// Turns the three highlight effects on and schedules them off after one second.
	/// </summary>
	public void StartBtnEffect()
	{
		betEffect.SetActive(true);
		compareEffect.SetActive(true);
		bloodCompareEffect.SetActive(true);
		// Started by name, so the coroutine method must keep the name CloseBenEffect. A second
		// start within that second runs another coroutine alongside the first.
		StartCoroutine("CloseBenEffect");
	}

	private IEnumerator CloseBenEffect()
	{
		yield return new WaitForSeconds(1f);
		betEffect.SetActive(false);
		compareEffect.SetActive(false);
		bloodCompareEffect.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Labels each level button with the bet for level i+1, clamped to the last level and doubled
	/// when the local player has seen cards. It then assigns sprites chip_1, chip_2 and so on by
	/// button position.
	/// </summary>
	public void RefreshBetBtnInfo()
	{
		CFBGameConfig config = _stuffyBrandModel.GetGameConfigData();
		if (config != null)
		{
			for (int i = 0; i < addBetLvBtn.Length; i++)
			{
				UILabel text = addBetLvBtn[i].transform.Find("TextLab").GetComponent<UILabel>();
				CFBPlayerInfo bPlayerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
				int rate = 1;
				if (bPlayerInfo != null)
				{
					rate = bPlayerInfo.bHasSeeCard != 0 ? 2 : 1;
				}

				int index = i + 1;
				if (index >= config.astBetListArray[0].bMultiCount)
				{
					index = config.astBetListArray[0].bMultiCount - 1;
				}

				text.text = string.Format("[b]{0}[-]", PlayerDataUtil.MoneyToString(rate * config.astBetListArray[0].MultiArray[index], 4));
			}
			for (int i = 0; i < addBetLvBtn.Length; i++)
			{
				addBetLvBtn[i].SetSpriteName(string.Format("chip_{0}", (i + 1)));
			}
		}
	}

	/// <summary>
	/// Deactivates the bar, resets auto-bet only when asked, and always closes the level panel.
	/// </summary>
	public void Hide(bool bResetAuto = true)
	{
		gameObject.SetActive(false);
		if (bResetAuto)
		{
			this.ResetAutoBet();
		}
		OnClickAddBetBack(null);
	}

	/// <summary>
	/// Besides unticking the toggle, forces its check sprite transparent and sets the tween's start
	/// alpha to 0, so a later fade begins from invisible.
	/// </summary>
	public void ResetAutoBet()
	{
		this.toggle_autoBet.value = false;
		this.toggle_autoBet.activeSprite.alpha = 0;
		TweenAlpha tween = this.toggle_autoBet.activeSprite.GetComponent<TweenAlpha>();
		if (tween != null)
		{
			tween.from = 0;
		}
	}

	/// <summary>
	/// Status 1 with auto-bet on shows the toggle and starts the auto-call timer; otherwise status
	/// 1 shows the bet button. Status 2 shows the toggle, and statuses 3 and 4 show the bet button.
	/// The fade-in plays on every call for 1 and 4, but for 2 only when the bar was hidden.
	/// </summary>
	public void Show(int status)
	{
		_stateMyRound = status;

		if (_stuffyBrandModel == null)
		{
			_stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
		}
		CFBTableData tableData = _stuffyBrandModel.GetTableData();
		if (tableData == null)
		{
			_buff_currentAddBetIndex = 0;
		}
		else 
		{
			// Every Show discards any earlier add-bet choice and starts from the table's current
			// level.
			_buff_currentAddBetIndex = tableData.chCurXZIndex;
		}

		if (gameObject.activeSelf == false)
		{
			gameObject.SetActive(true);
			if (status == 2)
			{
				PlayAnimation(PlayAniType.Fade_in_1);
			}
		}
		
		if (status == 1)
		{
			PlayAnimation(PlayAniType.Fade_in_1);
		}
		if (status == 4)
		{
			PlayAnimation(PlayAniType.Fade_in_1);
		}

		if (status == 1)
		{
			if (toggle_autoBet.value)
			{
				this.BtnStateChangeToOtherRound();
				this.ToggleAutoBet();
			}
			else
			{
				this.BtnStateChangeToMyRound();
			}
		}
		else if (status == 2)
		{
			this.BtnStateChangeToOtherRound();
		}
		else if (status == 3)
		{
			this.BtnStateChangeToMyRound();
		}
		else if (status == 4)
		{
			this.BtnStateChangeToOtherRoundFirstRount();
		}

		// Passes false so opening the bar never triggers the price-change effect.
		RefreshViewData(false);
	}

	/// <summary>
	/// Registers a named GameTimer entry with interval argument 1000. Its callback broadcasts Call
	/// at the selected level while the local player exists. Registering again uses the same name
	/// that CloseAutoBetTime and OnDestroy remove.
	/// </summary>
	private void ToggleAutoBet()
	{
		GameTimer.GetInstance().Register("StuffyBrandUserControlBtnToggleAutoBet", 1000, 0, (count, ms) => 
			{
				CFBPlayerInfo _playerInfo = _stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
				if (_playerInfo == null)
				{
					return;
				}
				Messenger<StuffyBrandUserControlType, int>.Broadcast("Event_4428", StuffyBrandUserControlType.enum_SBUCT_Call, _buff_currentAddBetIndex);
			});
	}

	public void CloseAutoBetTime()
	{
		GameTimer.GetInstance().UnRegister("StuffyBrandUserControlBtnToggleAutoBet");
	}

	private void BtnStateChangeToMyRound()
	{
		toggle_autoBet.gameObject.SetActive(false);
		btn_bet.SetActive(true);
	}

	private void BtnStateChangeToOtherRound()
	{
		toggle_autoBet.gameObject.SetActive(true);
		btn_bet.SetActive(false);
	}

	private void BtnStateChangeToOtherRoundFirstRount()
	{
		toggle_autoBet.gameObject.SetActive(false);
		btn_bet.SetActive(true);
	}

	/// <summary>
	/// Fade-in rewinds the clip to 0 and plays it forward. Fade-out starts at the clip's length
	/// with speed -1, so the same clip runs backwards.
	/// </summary>
	private void PlayAnimation(PlayAniType type)
	{
		switch (type)
		{
		case PlayAniType.Fade_in_1:
			ControlAni["StuffyBrandUserControlBtn_on"].time = 0;
			ControlAni["StuffyBrandUserControlBtn_on"].speed = 1;
			ControlAni.Play("StuffyBrandUserControlBtn_on");
			break;
		case PlayAniType.Fade_out_1:
			ControlAni["StuffyBrandUserControlBtn_on"].time = ControlAni["StuffyBrandUserControlBtn_on"].clip.length;
			ControlAni["StuffyBrandUserControlBtn_on"].speed = -1;
			ControlAni.Play("StuffyBrandUserControlBtn_on");
			break;
		default:
			break;
		}
	}
}
