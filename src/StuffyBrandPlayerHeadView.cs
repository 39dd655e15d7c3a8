/*
 * Drives one seat's head widget at a card table: it shows the seated player's name, avatar, coins,
 * dealt cards, point label, status badge, countdown ring and the see, show and compare buttons.
 * ShowPlayerHead binds a player uin, registers listeners, resets the view and calls
 * RefreshPlayerInfo. RefreshPlayerInfo picks a refresh path from the controller's game state, and
 * those paths rebuild cards, points and status from the model. Cards are created through LoadPoker
 * into pokersList, which many methods index directly. Profile lookups are broadcast as Event_204,
 * which every registered head view receives and filters by seat index and uin. ClosePlyaerHead and
 * OnDestroy remove the listeners and stop the countdown timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using UnityEngine;

public class StuffyBrandPlayerHeadView : MonoBehaviour
{
	/// <summary>
	/// Badge states shown over the head. SetPlayerStatus picks a sprite for GIVEUP, SEECARD and
	/// COMPARECARD_LOSE, while NORMAL sets no sprite.
	/// </summary>
	public enum enumPlayerStatus
	{
		ENUM_PS_NORMAL,
		ENUM_PS_GIVEUP,
		ENUM_PS_SEECARD,
		ENUM_PS_COMPARECARD_LOSE
	}

	private const int TIMER_WARNING_TIME = 6;

	/// <summary>
	/// Card views in deal order. Several methods read entries 0 and 1 directly once the list is
	/// non-empty, so they rely on two cards being present.
	/// </summary>
	public List<StuffyBrandPokersView> pokersList = new List<StuffyBrandPokersView>();

	public Signal<string> HandleSignal = new Signal<string>();

	public GameObject playerHeadObj;

	public GameObject GoldAniObj;

	public UITexture playerHeadTex;

	public UILabel playerNameLab;

	public UILabel playerMoneyLab;

	public UILabel playerXPLab;

	public UISprite playerBg;

	public GameObject pokersRoot;

	public GameObject pokersObj;

	public GameObject pokerNowPointObj;

	public UISprite pokerNowPointBg;

	public UILabel pokerNowPointLab;

	public GameObject pokerWinPointObj;

	public UILabel pokerWinPointLab;

	public UILabel pokersResultPointLab;

	public GameObject winMoneyObj;

	public GameObject winMoneyLab;

	public GameObject CountDownEffect;

	public UISprite countDonwNewTimeSpr;

	public GameObject xianPosition;

	public GameObject mask;

	public GameObject PlayerStatusRoot;

	public UISprite PlayerStatusSpri;

	public GameObject KanPaiBtn;

	public GameObject LiangPaiBtn;

	public GameObject CompareChooseFrame;

	public GameObject XPStartFlag;

	public int playerIndex;

	/// <summary>
	/// Uin shown by this seat, set to 0 by ClosePlyaerHead. It is compared with
	/// GameInfo.Instance().Uin to decide whether this seat is the local player.
	/// </summary>
	public uint _playerUin;

	/// <summary>
	/// Uin of the last profile request. RefreshHeadAndName skips the request while this matches
	/// _playerUin, unless it is forced.
	/// </summary>
	private uint _lastPlayerUin;

	public GameObject WinGlodEffect;

	/// <summary>
	/// Keeps InitEvnetListener and RemoveEventListener from registering or removing the listeners
	/// twice.
	/// </summary>
	private bool _InitEvent;

	private StuffyBrandModel _stuffyBrandModel;

	/// <summary>
	/// Makes the low-time vibration, sound and card scale animation fire once per countdown.
	/// StartReqCardCountDown clears it each time it starts.
	/// </summary>
	private bool IsWarninged;

	private UIGrid _pokerGrid;

	private Animator _countdownAnimator;

	/// <summary>
	/// Callback from the most recent DispatchPoker. If two deals overlap, both swing coroutines
	/// call the later callback.
	/// </summary>
	private Action<int> _dispatchEnd;

	private DealPoker _curDealPoker;

	private bool _isDispatchPoker;

	/// <summary>
	/// Set once a face-up card is shown or ShowHiddenCard runs, and cleared by ResetPokers.
	/// RefreshNowPoint does nothing while it is false.
	/// </summary>
	private bool _haveShowCard;

	/// <summary>
	/// Amount held for StartShowCoinChange, because Invoke by name cannot pass arguments. A second
	/// ShowCoinChange before the first fires overwrites it, so both invocations show the latest
	/// value.
	/// </summary>
	private long CoinNum;

	private string Gender = "famale";

	/// <summary>
	/// Last badge state applied. It starts as ENUM_PS_NORMAL, so a reset with NORMAL on a fresh
	/// view returns early in SetPlayerStatus. Awake hides PlayerStatusRoot itself for that reason.
	/// </summary>
	public StuffyBrandPlayerHeadView.enumPlayerStatus Status
	{
		get;
		set;
	}

	/// <summary>
	/// Caches the countdown Animator from a fixed child path, which stays null if that path is
	/// absent. It also caches the card grid and the model, then hides the status root and the
	/// win-point label.
	/// </summary>
	private void Awake()
	{
		Transform transform = CountDownEffect.transform.Find("Effect_time_left/anim");
		if (transform != null)
		{
			this._countdownAnimator = transform.GetComponent<Animator>();
		}
		this._pokerGrid = this.pokersObj.GetComponent<UIGrid>();
		if (this._stuffyBrandModel == null)
		{
			this._stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
		}
		this.Gender = ((this._stuffyBrandModel.GetGender() != 1) ? "famale" : "male");
		this.PlayerStatusRoot.SetActive(false);
		this.pokerWinPointObj.SetActive(false);
	}

	/// <summary>
	/// Invoke resolves the method by name, so the string must match HideWinGlodEffect exactly. The
	/// effect hides 3 seconds later.
	/// </summary>
	public void HideWinGoldLater()
	{
		base.Invoke("HideWinGlodEffect", 3f);
	}

	private void HideWinGlodEffect()
	{
		this.SetWinGlodShow(false);
	}

	/// <summary>
	/// Registers the global Messenger events and NGUI click handlers only once per registration
	/// cycle. Assigning onClick replaces any handler already on that button.
	/// </summary>
	private void InitEvnetListener()
	{
		if (!this._InitEvent)
		{
			Messenger<int, uint, Pocket.CPlayerBaseState>.AddListener("Event_204", new Callback<int, uint, Pocket.CPlayerBaseState>(this.OnRefreshPlayerInfo));
			Messenger.AddListener("Event_4502", new Callback(this.OnRefreshTitle));
			if (this.KanPaiBtn != null)
			{
				UIEventListener.Get(this.KanPaiBtn).onClick = new UIEventListener.VoidDelegate(this.OnSeeCardClick);
			}
			if (this.LiangPaiBtn != null)
			{
				UIEventListener.Get(this.LiangPaiBtn).onClick = new UIEventListener.VoidDelegate(this.OnShowCardClick);
			}
			if (this.CompareChooseFrame != null)
			{
				UIEventListener.Get(this.CompareChooseFrame).onClick = new UIEventListener.VoidDelegate(this.OnCompareCardClick);
			}
			this._InitEvent = true;
		}
	}

	/// <summary>
	/// Removal passes new delegates built on the same method and target, and these compare equal to
	/// the registered ones. The method also stops this seat's countdown timer and the hurry sound,
	/// resets the scale animation of the first two cards, and cancels a pending HidPlayerWinMoney
	/// invoke.
	/// </summary>
	private void RemoveEventListener()
	{
		if (this._InitEvent)
		{
			Messenger<int, uint, Pocket.CPlayerBaseState>.RemoveListener("Event_204", new Callback<int, uint, Pocket.CPlayerBaseState>(this.OnRefreshPlayerInfo));
			Messenger.RemoveListener("Event_4502", new Callback(this.OnRefreshTitle));
			this._InitEvent = false;
			// The timer name is keyed by playerIndex so seats do not cancel each other. It must
			// match the format in StartReqCardCountDown and ResetReqCardCountDown.
			string timeTickName = string.Format("BJack_User_CountDownTime_{0}", this.playerIndex);
			GameTimer.GetInstance().UnRegister(timeTickName);
			GameSound.Instance.StopSound("Luck25Hurry.ogg", false);
			if (this.pokersList.Count > 0)
			{
				Animation component = this.pokersList[0].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
				component = this.pokersList[1].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
			}
			if (base.IsInvoking("HidPlayerWinMoney"))
			{
				base.CancelInvoke("HidPlayerWinMoney");
			}
		}
	}

	/// <summary>
	/// Looks up the title stored for this seat's uin and redraws it against the head texture and
	/// countdown sprite.
	/// </summary>
	private void OnRefreshTitle()
	{
		TitleStoreModel titleStoreModel = DataReader.GetInstance().GetTitleStoreModel();
		int title = titleStoreModel.GetTitle(this._playerUin);
		TitleControl.GetInstance().RefreshTitle(this.playerIndex, title, this.playerHeadTex.gameObject, this.countDonwNewTimeSpr.gameObject);
	}

	private void OnDestroy()
	{
		this.RemoveEventListener();
		this.ResetReqCardCountDown();
	}

	/// <summary>
	/// Order matters here: Reset destroys old cards before the new uin is stored, and cellWidth is
	/// set before any card is laid out. The spacing matches GetNextPokerLocalPos: 83 for the local
	/// player, -88 for seats 1 and 2 so their cards run leftward, and 88 for the other seats.
	/// </summary>
	public void ShowPlayerHead(CFBPlayerInfo playerInfo)
	{
		if (this._stuffyBrandModel == null)
		{
			this._stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
		}
		this.InitEvnetListener();
		this.Reset();
		this._playerUin = playerInfo.dwUin;
		base.gameObject.SetActive(true);
		if (this._playerUin == GameInfo.Instance().Uin)
		{
			this._pokerGrid.cellWidth = 83f;
		}
		else if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			this._pokerGrid.cellWidth = -88f;
		}
		else
		{
			this._pokerGrid.cellWidth = 88f;
		}
		this.RefreshPlayerInfo();
	}

	/// <summary>
	/// For the local player a repeat reveal is ignored unless ignoreHasShow is set; other seats
	/// always reveal. Nothing happens until cards are loaded, and the flag is set before the
	/// coroutine starts so a second call is already blocked.
	/// </summary>
	public void ShowHiddenCard(StuffyBrandCardBase[] poker, bool ignoreHasShow = false)
	{
		if (this._playerUin == GameInfo.Instance().Uin)
		{
			Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard _playerUin == myUin", new object[0]);
			if (this._haveShowCard && !ignoreHasShow)
			{
				return;
			}
		}
		if (this.pokersList == null || this.pokersList.Count == 0)
		{
			Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard pokersList == null || pokersList.Count == 0", new object[0]);
			return;
		}
		this._haveShowCard = true;
		base.StartCoroutine(this.HandleShowHiddenCard(poker, ignoreHasShow));
	}

	/// <summary>
	/// Seats 1 and 2 reveal card 1 first and the others reveal card 0 first, with 0.1 s between the
	/// two. A card whose CardIndex is 0 only gets its data refreshed, with no flip. The poker array
	/// needs at least two entries.
	/// </summary>
	private IEnumerator HandleShowHiddenCard(StuffyBrandCardBase[] poker, bool ignoreHasShow)
	{
		if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			this.pokersList[1].cardData = poker[1];
			this.pokersList[1].RefreshCard();
			if (poker[1].CardIndex != 0)
			{
				this.pokersList[1].SwingPoke(POKER_STATE.POKER_FRONT, true, 0.5f);
				Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard execute!!", new object[0]);
			}
			yield return new WaitForSeconds(0.1f);
			this.pokersList[0].cardData = poker[0];
			this.pokersList[0].RefreshCard();
			if (poker[0].CardIndex != 0)
			{
				this.pokersList[0].SwingPoke(POKER_STATE.POKER_FRONT, true, 0.5f);
				Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard execute!!", new object[0]);
			}
		}
		else
		{
			this.pokersList[0].cardData = poker[0];
			this.pokersList[0].RefreshCard();
			if (poker[0].CardIndex != 0)
			{
				this.pokersList[0].SwingPoke(POKER_STATE.POKER_FRONT, true, 0.5f);
				Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard execute!!", new object[0]);
			}
			yield return new WaitForSeconds(0.1f);
			this.pokersList[1].cardData = poker[1];
			this.pokersList[1].RefreshCard();
			if (poker[1].CardIndex != 0)
			{
				this.pokersList[1].SwingPoke(POKER_STATE.POKER_FRONT, true, 0.5f);
				Log.I(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView ShowHiddenCard execute!!", new object[0]);
			}
		}
		yield break;
	}

	/// <summary>
	/// StopAllCoroutines halts every coroutine on this component, including any give-up or deal
	/// swing, and not just the reveal. Both cards then jump straight to their final face.
	/// </summary>
	public void StopHiddenCardAnimDirectRefresh()
	{
		base.StopAllCoroutines();
		this.pokersList[0].StopSwingAnimDirectRefresh();
		this.pokersList[1].StopSwingAnimDirectRefresh();
	}

	/// <summary>
	/// Aces count 11, card numbers of 10 and above count 10, and the rest count their number. Then
	/// 10 is taken off once per ace while the total is over 21. Example: A, K, A gives 11+10+11 =
	/// 32, then 22, then 12, so the result is 12.
	/// </summary>
	public int GetTotalPoint()
	{
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < this.pokersList.Count; i++)
		{
			if (this.pokersList[i].cardData.CardNum == 1)
			{
				num2++;
				num += 11;
			}
			else if (this.pokersList[i].cardData.CardNum >= 10)
			{
				num += 10;
			}
			else
			{
				num += this.pokersList[i].cardData.CardNum;
			}
		}
		for (int j = 0; j < num2; j++)
		{
			if (num <= 21)
			{
				break;
			}
			num -= 10;
		}
		return num;
	}

	public void ShowTotalPoint(bool isWin, UIFont numFont)
	{
	}

	/// <summary>
	/// Shows the change after a delay of time seconds, which is 0 by default.
	/// </summary>
	public void ShowCoinChange(long num, float time = 0f)
	{
		this.CoinNum = num;
		base.Invoke("StartShowCoinChange", time);
	}

	/// <summary>
	/// A positive value gets a "+" and the add font, and a negative value gets a "-" and the reduce
	/// font, both taken from the main view. Zero hides the label and returns. The magnitude goes
	/// through MoneyToString with 4, so -1500 becomes "-" plus MoneyToString(1500, 4). The label
	/// hides itself 2 seconds later.
	/// </summary>
	private void StartShowCoinChange()
	{
		Log.I(ELogTag.StuffyBrand, "StartShowCoinChange tempNum = {0},uin = {1}", new object[]
		{
			this.CoinNum,
			this._playerUin
		});
		this.winMoneyObj.SetActive(true);
		UILabel component = this.winMoneyLab.GetComponent<UILabel>();
		string text = string.Empty;
		if (this.CoinNum > 0L)
		{
			text = "+";
			component.bitmapFont = StuffyBrandController.GetInstance().GameMainView.AddCoinFont;
		}
		else if (this.CoinNum < 0L)
		{
			text = "-";
			component.bitmapFont = StuffyBrandController.GetInstance().GameMainView.ReduceCoinFont;
		}
		else
		{
			this.winMoneyObj.SetActive(false);
			return;
		}
		if (this.CoinNum < 0L)
		{
			text += PlayerDataUtil.MoneyToString(-this.CoinNum, 4);
		}
		else
		{
			text += PlayerDataUtil.MoneyToString(this.CoinNum, 4);
		}
		component.text = text;
		float time = 2f;
		base.Invoke("HideCoinChange", time);
	}

	public void HideCoinChange()
	{
		this.winMoneyObj.SetActive(false);
	}

	/// <summary>
	/// The implicit Unity bool check skips a DealPoker that is unset or already destroyed.
	/// </summary>
	public void StopDispatchPoker()
	{
		if (this._curDealPoker)
		{
			this._curDealPoker.Stop();
		}
	}

	public void GiveupPoker()
	{
		base.StartCoroutine(this.DelayGiveupPoker());
	}

	/// <summary>
	/// Timeline: depth is raised above the chips, card 0 flies, then card 1 flies 0.1 s later.
	/// After 1.3 s depth is restored and both cards rise back from an offset chosen by seat: 0
	/// comes from below, 1 and 2 from +500, 3 and 4 from -500, and any other seat from zero. The
	/// GIVEUP badge shows after 0.4 s more. Count is checked after every wait because ResetPokers
	/// or ClosePlyaerHead can clear the list in between.
	/// </summary>
	private IEnumerator DelayGiveupPoker()
	{
		if (this.pokersList.Count == 0)
		{
			yield break;
		}
		this.SortDepthForGiveUp();
		this.pokersList[0].GiveupPokerForFly(1f);
		yield return new WaitForSeconds(0.1f);
		if (this.pokersList.Count == 0)
		{
			yield break;
		}
		this.pokersList[1].GiveupPokerForFly(1f);
		yield return new WaitForSeconds(1.3f);
		if (this.pokersList.Count == 0)
		{
			yield break;
		}
		this.SortDepth();
		Vector3 fromLocalPos = Vector3.zero;
		if (this.playerIndex == 0)
		{
			fromLocalPos = new Vector3(0f, -300f, 0f);
		}
		else if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			fromLocalPos = new Vector3(500f, 0f, 0f);
		}
		else if (this.playerIndex == 3 || this.playerIndex == 4)
		{
			fromLocalPos = new Vector3(-500f, 0f, 0f);
		}
		this.pokersList[0].GiveupPokerForArise(fromLocalPos, 0.4f);
		this.pokersList[1].GiveupPokerForArise(fromLocalPos, 0.4f);
		yield return new WaitForSeconds(0.4f);
		if (this.pokersList.Count == 0)
		{
			yield break;
		}
		this.SetPlayerStatus(true, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP);
		yield break;
	}

	/// <summary>
	/// If the prefab fails to load, the method logs and returns, and dispatchEnd is never called.
	/// Otherwise the card is activated, its deal animation starts, the callback is stored and depth
	/// is re-sorted before the swing coroutine runs.
	/// </summary>
	public void DispatchPoker(StuffyBrandCardBase poker, Action<int> dispatchEnd)
	{
		StuffyBrandPokersView stuffyBrandPokersView = this.LoadPoker(poker);
		if (stuffyBrandPokersView == null)
		{
			Log.E(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView DispatchPoker pokerView == null", new object[0]);
			return;
		}
		GameSound.Instance.Play("21_Deal.mp3", 1f, false, SoundType.Type_Sound, false, false);
		this._isDispatchPoker = true;
		stuffyBrandPokersView.gameObject.SetActive(true);
		this.DealOnePoker(stuffyBrandPokersView, Vector3.one);
		this._dispatchEnd = dispatchEnd;
		this.SortDepth();
		base.StartCoroutine(this.DelaySwingPoker(stuffyBrandPokersView));
	}

	/// <summary>
	/// The null check uses Unity's destroyed-object test, so a card destroyed during the first wait
	/// ends the coroutine quietly. Roughly 0.3 s after dealing, the point label refreshes and
	/// _dispatchEnd receives 1.
	/// </summary>
	private IEnumerator DelaySwingPoker(StuffyBrandPokersView pokerView)
	{
		yield return new WaitForSeconds(0.1f);
		if (pokerView == null)
		{
			yield break;
		}
		if (pokerView.cardData.CardIndex != 0)
		{
			pokerView.SwingPoke(POKER_STATE.POKER_FRONT, true, 0.3f);
		}
		yield return new WaitForSeconds(0.2f);
		this.RefreshNowPoint();
		this._isDispatchPoker = false;
		if (this._dispatchEnd != null)
		{
			this._dispatchEnd(1);
		}
		yield break;
	}

	/// <summary>
	/// Deals only while the main view exists. The DealPoker is cached so that StopDispatchPoker can
	/// halt it; the deal lasts 0.4 s.
	/// </summary>
	public void DealOnePoker(StuffyBrandPokersView pokersView, Vector3 scale)
	{
		StuffyBrandGameMainView gameMainView = StuffyBrandController.GetInstance().GameMainView;
		if (gameMainView != null)
		{
			this._curDealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
			this._curDealPoker.DealOnePoker(pokersView.transform, false, scale, 0.4f);
		}
	}

	/// <summary>
	/// x = existing card count × spacing. It is called before the new card is added, so the first
	/// card sits at 0. Example: seat 2, not local, with one card already dealt gives x = -88.
	/// </summary>
	private Vector3 GetNextPokerLocalPos()
	{
		int num = 88;
		if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			num = -88;
		}
		if (this._playerUin == GameInfo.Instance().Uin)
		{
			num = 83;
		}
		return new Vector3((float)(this.pokersList.Count * num), 0f, 0f);
	}

	/// <summary>
	/// Returns null when the prefab asset is missing. The card is parented under pokersObj, named
	/// with its list position, and left inactive; it is added to pokersList before it returns, so
	/// the caller must activate it.
	/// </summary>
	public StuffyBrandPokersView LoadPoker(StuffyBrandCardBase poker)
	{
		Asset asset = AssetManager.GetInstance().LoadAsset("StuffyBrandGamePokers", eAssetType.UIPrefab, null);
		if (asset == null || asset.Value == null)
		{
			return null;
		}
		GameObject gameObject = asset.Instantiate() as GameObject;
		gameObject.transform.parent = this.pokersObj.transform;
		gameObject.name = "StuffyBrandGamePokers" + this.pokersList.Count;
		gameObject.transform.localPosition = this.GetNextPokerLocalPos();
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(false);
		StuffyBrandPokersView component = gameObject.GetComponent<StuffyBrandPokersView>();
		component.cardData = poker;
		this.pokersList.Add(component);
		component.RefreshCard();
		return component;
	}

	/// <summary>
	/// Seats 1 and 2 get depths 10, 6, 2… in descending order, passing true to SetDepth. Other
	/// seats get 6, 10, 14… in ascending order, passing false.
	/// </summary>
	private void SortDepth()
	{
		if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			int num = 10;
			for (int i = 0; i < this.pokersList.Count; i++)
			{
				this.pokersList[i].SetDepth(num, true);
				num -= 4;
			}
		}
		else
		{
			int num2 = 6;
			for (int j = 0; j < this.pokersList.Count; j++)
			{
				this.pokersList[j].SetDepth(num2, false);
				num2 += 4;
			}
		}
	}

	/// <summary>
	/// Same layout as SortDepth but based on StuffyBrandJettonMgr.JettonSpriDepth, so the flying
	/// cards draw above the chips. For seats 1 and 2 the first card gets JettonSpriDepth + 10 and
	/// the next JettonSpriDepth + 6.
	/// </summary>
	private void SortDepthForGiveUp()
	{
		if (this.playerIndex == 1 || this.playerIndex == 2)
		{
			int num = StuffyBrandJettonMgr.JettonSpriDepth + 10;
			for (int i = 0; i < this.pokersList.Count; i++)
			{
				this.pokersList[i].SetDepth(num, true);
				num -= 4;
			}
		}
		else
		{
			int num2 = StuffyBrandJettonMgr.JettonSpriDepth;
			for (int j = 0; j < this.pokersList.Count; j++)
			{
				this.pokersList[j].SetDepth(num2, false);
				num2 += 4;
			}
		}
	}

	/// <summary>
	/// Rebuilds every card from the model's szCardCharArray. Each entry becomes a card: a nonzero
	/// CardIndex is shown face up with no animation and sets _haveShowCard, and zero is shown face
	/// down. If a load fails, the loop stops with a partial list and SortDepth is skipped. The log
	/// line reads array entries 0 and 1.
	/// </summary>
	public void RefreshPokers()
	{
		CFBPlayerInfo playerByUin = this._stuffyBrandModel.GetPlayerByUin(this._playerUin);
		if (playerByUin == null)
		{
			return;
		}
		Log.D(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView RefreshPoker _playerUin:{0} bHasSeeCard:{1} szCardCharArray:{2}|{3}", new object[]
		{
			this._playerUin,
			playerByUin.bHasSeeCard,
			playerByUin.szCardCharArray[0],
			playerByUin.szCardCharArray[1]
		});
		for (int i = 0; i < this.pokersList.Count; i++)
		{
			if (this.pokersList[i] != null)
			{
				UnityEngine.Object.Destroy(this.pokersList[i].gameObject);
			}
		}
		this.pokersList.Clear();
		for (int j = 0; j < playerByUin.szCardCharArray.Length; j++)
		{
			StuffyBrandCardBase stuffyBrandCardBase = new StuffyBrandCardBase((int)playerByUin.szCardCharArray[j]);
			StuffyBrandPokersView stuffyBrandPokersView = this.LoadPoker(stuffyBrandCardBase);
			if (stuffyBrandPokersView == null)
			{
				Log.E(ELogTag.StuffyBrand, "StuffyBrandPlayerHeadView RefreshPoker pokerView==null!!", new object[0]);
				return;
			}
			if (stuffyBrandCardBase.CardIndex != 0)
			{
				stuffyBrandPokersView.SwingPoke(POKER_STATE.POKER_FRONT, false, 0.3f);
				this._haveShowCard = true;
			}
			else
			{
				stuffyBrandPokersView.SwingPoke(POKER_STATE.POKER_BACK, false, 0.3f);
			}
			stuffyBrandPokersView.gameObject.SetActive(true);
		}
		this.SortDepth();
	}

	/// <summary>
	/// Destroy is deferred by Unity to the end of the frame, but the list is emptied at once, so
	/// later calls see no cards.
	/// </summary>
	public void ResetPokers()
	{
		for (int i = 0; i < this.pokersList.Count; i++)
		{
			if (this.pokersList[i] != null)
			{
				UnityEngine.Object.Destroy(this.pokersList[i].gameObject);
			}
		}
		this.pokersList.Clear();
		this._haveShowCard = false;
	}

	/// <summary>
	/// Returns every part of the seat to its idle look: countdown, point label, badge, cards,
	/// buttons and the win label.
	/// </summary>
	public void Reset()
	{
		this.CountDownEffect.SetActive(false);
		this.SetNowPointVisable(false);
		this.ResetPlayerHeadStatus();
		this.ResetPokers();
		this.ResetReqCardCountDown();
		this.SetKanPaiVisable(false);
		this.SetLiangPaiVisable(false);
		this.SetCompareCardVisable(false);
		this.pokerWinPointObj.SetActive(false);
	}

	public void RefreshBanker()
	{
	}

	public void RefreshNeedDontCard()
	{
	}

	/// <summary>
	/// The mask shows when the model's bStatus is 0 and hides for any other value. An unknown uin
	/// leaves the mask unchanged.
	/// </summary>
	public void RefreshMask()
	{
		CFBPlayerInfo playerByUin = this._stuffyBrandModel.GetPlayerByUin(this._playerUin);
		if (playerByUin != null)
		{
			if (playerByUin.bStatus == 0)
			{
				this.mask.SetActive(true);
			}
			else
			{
				this.mask.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Computes the world position half a grid cell below the grid origin. It returns false and
	/// leaves pos unchanged when the grid or list is missing.
	/// </summary>
	private bool CalcPokerCenterPos(ref Vector3 pos)
	{
		if (this._pokerGrid == null || this.pokersList == null)
		{
			return false;
		}
		Vector3 localPosition = Vector3.zero;
		float y = -this._pokerGrid.cellHeight / 2f;
		localPosition.y = y;
		pos = this._pokerGrid.transform.TransformPoint(localPosition);
		return true;
	}

	/// <summary>
	/// Does nothing until a card has been shown, and hides the label while TableStatus is 0 or 1.
	/// The label is shown only if the player has not given up or lost a compare. The text is
	/// updated in every case past those early returns.
	/// </summary>
	public void RefreshNowPoint()
	{
		Log.D(ELogTag.StuffyBrand, "RefreshNowPoint _playerUin:{0} _haveShowCard:{1} TableStatus:{2}", new object[]
		{
			this._playerUin,
			this._haveShowCard,
			this._stuffyBrandModel.TableStatus
		});
		if (!this._haveShowCard)
		{
			return;
		}
		Vector3 vector = new Vector3(0f, -48f);
		this.CalcPokerCenterPos(ref vector);
		this.pokerNowPointBg = this.pokerNowPointObj.GetComponent<UISprite>();
		string text = this._stuffyBrandModel.Points2ShowResult(this._playerUin);
		Log.D(ELogTag.StuffyBrand, "RefreshNowPoint _playerUin:{0} pointStr:{1} TableStatus:{2}", new object[]
		{
			this._playerUin,
			text,
			this._stuffyBrandModel.TableStatus
		});
		if (this._stuffyBrandModel.TableStatus == 0 || this._stuffyBrandModel.TableStatus == 1)
		{
			this.SetNowPointVisable(false);
			return;
		}
		if (this.Status != StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP && this.Status != StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE)
		{
			this.SetNowPointVisable(true);
		}
		// These two result strings are shown as they are; every other result gets " 点" appended.
		if (text == "28杠" || text == "豹子")
		{
			this.pokerNowPointLab.text = text;
		}
		else
		{
			this.pokerNowPointLab.text = text + " 点";
		}
	}

	/// <summary>
	/// Same suffix rule as RefreshNowPoint, with "赢" for the two special results and " 点赢" for all
	/// others. The object is shown without checking status.
	/// </summary>
	public void RefreshWinPoint()
	{
		this.pokerWinPointObj.SetActive(true);
		string text = this._stuffyBrandModel.Points2ShowResult(this._playerUin);
		if (text == "28杠")
		{
			this.pokerWinPointLab.text = text + "赢";
		}
		else if (text == "豹子")
		{
			this.pokerWinPointLab.text = text + "赢";
		}
		else
		{
			this.pokerWinPointLab.text = text + " 点赢";
		}
	}

	/// <summary>
	/// Hides the win amount when the player's bStatus is 0 or the game is not in settle. Otherwise
	/// it leaves the current visibility as it is.
	/// </summary>
	public void RefreshResult()
	{
		CFBPlayerInfo playerByUin = this._stuffyBrandModel.GetPlayerByUin(this._playerUin);
		if (playerByUin == null)
		{
			return;
		}
		Log.D(ELogTag.StuffyBrand, "RefreshResult StuffyBrandController.GetInstance().GameState = " + StuffyBrandController.GetInstance().GameState + " playerInfo.bStatus :" + playerByUin.bStatus, new object[0]);
		if (playerByUin.bStatus == 0 || StuffyBrandController.GetInstance().GameState != FB_GAME_STATE.FB_GAME_SETTLE)
		{
			this.winMoneyObj.SetActive(false);
		}
	}

	/// <summary>
	/// Card objects are destroyed without a null check. RemoveEventListener runs after the list is
	/// cleared, so its card-animation reset is skipped here, although the timer and sound still
	/// stop.
	/// </summary>
	public void ClosePlyaerHead()
	{
		this._playerUin = 0u;
		for (int i = 0; i < this.pokersList.Count; i++)
		{
			UnityEngine.Object.Destroy(this.pokersList[i].gameObject);
		}
		this.pokersList.Clear();
		base.gameObject.SetActive(false);
		this.RemoveEventListener();
		base.StopAllCoroutines();
	}

	/// <summary>
	/// Only rebinds the uin; nothing is redrawn until a refresh method is called.
	/// </summary>
	public void SyncPlayerInfo(CFBPlayerInfo playerInfo)
	{
		this._playerUin = playerInfo.dwUin;
	}

	public void RefreshHeadMask()
	{
		CFBPlayerInfo playerByUin = this._stuffyBrandModel.GetPlayerByUin(this._playerUin);
		if (playerByUin == null)
		{
			return;
		}
		if (playerByUin.bStatus == 0)
		{
			this.SetPlayerHeadMask(true, false);
		}
		else
		{
			this.SetPlayerHeadMask(false, false);
		}
	}

	/// <summary>
	/// _lastPlayerUin is updated before the asynchronous reply arrives, so a failed lookup is not
	/// retried unless force is true. The reply is broadcast as Event_204, and OnRefreshPlayerInfo
	/// on every registered head view filters it by index and uin.
	/// </summary>
	public void RefreshHeadAndName(bool force = false)
	{
		if (this._playerUin != this._lastPlayerUin || force)
		{
			this._lastPlayerUin = this._playerUin;
			DataReader.GetInstance().GetPlayerProfile(this._playerUin, delegate(CPlayerBaseState getPlayer)
			{
				if (getPlayer != null)
				{
					Messenger<int, uint, CPlayerBaseState>.Broadcast("Event_204", this.playerIndex, (uint)getPlayer.ullUin, getPlayer);
				}
				else
				{
					Log.D(ELogTag.StuffyBrand, "getUserInfo getPlayer is null _leftUin:" + this._playerUin, new object[0]);
				}
			}, false);
		}
	}

	/// <summary>
	/// Game states other than the four listed skip the state-specific refresh. Head, name and money
	/// are refreshed for every state.
	/// </summary>
	public void RefreshPlayerInfo()
	{
		CFBPlayerInfo playerByUin = this._stuffyBrandModel.GetPlayerByUin(this._playerUin);
		if (playerByUin == null)
		{
			return;
		}
		FB_GAME_STATE gameState = StuffyBrandController.GetInstance().GameState;
		switch (gameState)
		{
		case FB_GAME_STATE.FB_GAME_WAIT:
			this.RefreshWaitState(playerByUin);
			break;
		case FB_GAME_STATE.FB_GAME_COUNTDOWN:
			this.RefreshStartCountDownState(playerByUin);
			break;
		case FB_GAME_STATE.FB_GAME_XIAZHU:
			this.RefreshXiaZhuState(playerByUin);
			break;
		case FB_GAME_STATE.FB_GAME_SETTLE:
			this.RefreshSettleState(playerByUin);
			break;
		}
		this.RefreshHeadAndName(false);
		this.RefreshPlayerMoney(playerByUin.llCoinNum);
	}

	/// <summary>
	/// Only applies the mask for FB_PLAYER_NOT_IN_GAME; it never clears it.
	/// </summary>
	private void RefreshWaitState(CFBPlayerInfo playerInfo)
	{
		FB_PLAYER_STATE bStatus = (FB_PLAYER_STATE)playerInfo.bStatus;
		if (bStatus == FB_PLAYER_STATE.FB_PLAYER_NOT_IN_GAME)
		{
			this.SetPlayerHeadMask(true, false);
		}
	}

	private void RefreshStartCountDownState(CFBPlayerInfo playerInfo)
	{
		this.RefreshWaitState(playerInfo);
	}

	/// <summary>
	/// FB_PLAYER_NOT_IN_GAME masks the head and returns early. The three in-game states rebuild the
	/// cards, and any other state skips the rebuild but still refreshes the point label and badges.
	/// The see-card badge shows only for other players. bOutType 1 and 2 come later, so their badge
	/// replaces it.
	/// </summary>
	private void RefreshXiaZhuState(CFBPlayerInfo playerInfo)
	{
		FB_PLAYER_STATE bStatus = (FB_PLAYER_STATE)playerInfo.bStatus;
		switch (bStatus)
		{
		case FB_PLAYER_STATE.FB_PLAYER_NOT_IN_GAME:
			this.SetPlayerHeadMask(true, false);
			return;
		case FB_PLAYER_STATE.FB_PLAYER_IN_GAME_OUT:
		case FB_PLAYER_STATE.FB_PLAYER_IN_GAME_NORMAL:
		case FB_PLAYER_STATE.FB_PLAYER_IN_GAME_XZ:
			this.RefreshPokers();
			break;
		}
		this.RefreshNowPoint();
		this.RefreshFirstBetSign();
		this.RefreshNeedDontCard();
		if (playerInfo.bHasSeeCard > 0 && this._playerUin != GameInfo.Instance().Uin)
		{
			this.SetPlayerStatus(true, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_SEECARD);
		}
		if (playerInfo.bOutType == 1)
		{
			this.SetPlayerStatus(true, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE);
		}
		if (playerInfo.bOutType == 2)
		{
			this.SetPlayerStatus(true, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP);
		}
	}

	private void RefreshGiveCardState(CFBPlayerInfo playerInfo)
	{
		this.RefreshXiaZhuState(playerInfo);
	}

	/// <summary>
	/// Players outside the game are only masked. Everyone else has cards, point label and result
	/// rebuilt from the model.
	/// </summary>
	private void RefreshSettleState(CFBPlayerInfo playerInfo)
	{
		FB_PLAYER_STATE bStatus = (FB_PLAYER_STATE)playerInfo.bStatus;
		if (bStatus == FB_PLAYER_STATE.FB_PLAYER_NOT_IN_GAME)
		{
			this.SetPlayerHeadMask(true, false);
			return;
		}
		this.RefreshBanker();
		this.RefreshPokers();
		this.RefreshNowPoint();
		this.RefreshFirstBetSign();
		this.RefreshNeedDontCard();
		this.RefreshResult();
	}

	/// <summary>
	/// Ignores broadcasts meant for another seat or a stale uin. An empty name or "-" shows "-".
	/// The name and head URL are cached before the avatar loads.
	/// </summary>
	private void OnRefreshPlayerInfo(int Index, uint uin, CPlayerBaseState getPlayer)
	{
		if (Index != this.playerIndex)
		{
			return;
		}
		if (uin != this._playerUin)
		{
			return;
		}
		if (TutorialSystem.GetInstance().IsTutorial)
		{
			this.OnRefreshTutorialPlayerInfo(Index, uin, getPlayer);
			return;
		}
		if (getPlayer != null)
		{
			string playerName = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true, false);
			string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
			InfoCache.Instance().AddCache(getPlayer.ullUin, playerName, headUrl);
			if (string.IsNullOrEmpty(playerName) || playerName == "-")
			{
				this.playerNameLab.text = "-";
			}
			else
			{
				this.playerNameLab.text = playerName;
			}
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, this.playerHeadTex, null);
		}
	}

	/// <summary>
	/// The local player uses the real profile. The other seats show robots from the current
	/// tutorial game index, falling back to entry 1 of the map. The uin one above the local uin
	/// gets robot 0, and any other uin gets robot 1.
	/// </summary>
	private void OnRefreshTutorialPlayerInfo(int Index, uint uin, CPlayerBaseState getPlayer)
	{
		if (uin == GameInfo.Instance().Uin)
		{
			if (getPlayer != null)
			{
				string playerName = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true, false);
				string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
				InfoCache.Instance().AddCache(getPlayer.ullUin, playerName, headUrl);
				if (string.IsNullOrEmpty(playerName) || playerName == "-")
				{
					this.playerNameLab.text = "-";
				}
				else
				{
					this.playerNameLab.text = playerName;
				}
				CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, this.playerHeadTex, null);
			}
		}
		else
		{
			int curGameIdx = TutorialSystem.GetInstance().CurGameIdx;
			TutorialSystem.RobotData[] array = null;
			if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curGameIdx))
			{
				array = TutorialSystem.GetInstance().robotDataMap[curGameIdx];
			}
			else
			{
				array = TutorialSystem.GetInstance().robotDataMap[1];
			}
			if (uin == GameInfo.Instance().Uin + 1u)
			{
				this.playerNameLab.text = array[0].Nick;
				IconUtil.SetTexture(this.playerHeadTex, array[0].HeadImage, false);
			}
			else
			{
				this.playerNameLab.text = array[1].Nick;
				IconUtil.SetTexture(this.playerHeadTex, array[1].HeadImage, false);
			}
		}
	}

	/// <summary>
	/// Only plays the victory sound, and only for seat 0 when bShow is true; false does nothing.
	/// </summary>
	public void SetWinSigShow(bool bShow)
	{
		if (bShow && this.playerIndex == 0)
		{
			GameSound.Instance.Play("Luck25Victory", 1f, false, SoundType.Type_Sound, false, false);
		}
	}

	public void SetWinGlodShow(bool bShow)
	{
		this.WinGlodEffect.SetActive(bShow);
	}

	public void SetFirstBetShow(bool bShow)
	{
	}

	public void RefreshFirstBetSign()
	{
	}

	public void RefreshPlayerXP(int count)
	{
		this.playerXPLab.text = count.ToString();
	}

	public void RefreshPlayerMoney(long money)
	{
		string text = PlayerDataUtil.MoneyToString(money, 4);
		this.playerMoneyLab.text = text;
	}

	/// <summary>
	/// Remaining time is durTime minus the seconds elapsed since the server start time, and
	/// dDurTime freezes that value at the call. fAmount therefore starts near 1 and falls to 0, and
	/// the Animator speed is scaled by 14 / dDurTime. Example: durTime 15 with 5 s already elapsed
	/// gives dDurTime 10 and speed 1.4. At 7 s elapsed, fAmount is 8/10 = 0.8.
	/// </summary>
	public void StartReqCardCountDown(uint startTime, int durTime, Action finished = null)
	{
		this.CountDownEffect.SetActive(true);
		if (this._playerUin == GameInfo.Instance().Uin)
		{
			GameSound.Instance.Play("Luck25Myturn", 1f, false, SoundType.Type_Sound, false, false);
		}
		DateTime startTimeDate = TimeHelper.ConvertUtcToDateTime(startTime);
		DateTime t = TimeHelper.ServerTime();
		TimeSpan timeSpan = t - startTimeDate;
		float dDurTime = (float)durTime - (float)timeSpan.TotalSeconds;
		float fstartCountTime = (float)((double)durTime - timeSpan.TotalSeconds);
		float fAmount = fstartCountTime / dDurTime;
		float speed = 14f / dDurTime;
		this._countdownAnimator.speed = speed;
		string timeTickName = string.Format("BJack_User_CountDownTime_{0}", this.playerIndex);
		// Any earlier timer for this seat is removed first, so restarting the countdown replaces
		// it instead of running two.
		GameTimer.GetInstance().UnRegister(timeTickName);
		int tickCount = 50;
		this.IsWarninged = false;
		GameTimer.GetInstance().Register(timeTickName, tickCount, 0, delegate(int count, float millisecond)
		{
			t = TimeHelper.ServerTime();
			timeSpan = t - startTimeDate;
			fstartCountTime = (float)((double)durTime - timeSpan.TotalSeconds);
			fAmount = fstartCountTime / dDurTime;
			int num = (int)fstartCountTime;
			this.countDonwNewTimeSpr.fillAmount = fAmount;
			// On expiry the timer is removed, the sound and card animations are reset, the effect
			// is hidden and finished runs once.
			if (fstartCountTime <= 0f)
			{
				GameTimer.GetInstance().UnRegister(timeTickName);
				GameSound.Instance.StopSound("Luck25Hurry.ogg", false);
				Animation component = this.pokersList[0].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
				component = this.pokersList[1].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
				if (this.CountDownEffect != null)
				{
					this.CountDownEffect.SetActive(false);
				}
				if (finished != null)
				{
					finished();
				}
			}
			// Fires once, for the local player only, when the whole seconds left drop below 6. The
			// card scale animation reads entries 0 and 1.
			if (num < 6 && this._playerUin == GameInfo.Instance().Uin && !this.IsWarninged)
			{
				this.IsWarninged = true;
				GameUtil.Vibrate();
				GameSound.Instance.Play("Luck25Hurry.ogg", 1f, true, SoundType.Type_Sound, false, false);
				Animation component2 = this.pokersList[0].transform.FindChild("AnimRoot").animation;
				component2.Play("StuffyBrandGamePokers_scale");
				component2 = this.pokersList[1].transform.FindChild("AnimRoot").animation;
				component2.Play("StuffyBrandGamePokers_scale");
			}
		});
	}

	/// <summary>
	/// The sound and card animation reset runs only for seat 0. Every seat removes its own timer
	/// and hides the effect.
	/// </summary>
	public void ResetReqCardCountDown()
	{
		string timeTickName = string.Format("BJack_User_CountDownTime_{0}", this.playerIndex);
		GameTimer.GetInstance().UnRegister(timeTickName);
		if (this.playerIndex == 0)
		{
			GameSound.Instance.StopSound("Luck25Hurry.ogg", false);
			if (this.pokersList.Count > 0)
			{
				Animation component = this.pokersList[0].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
				component = this.pokersList[1].transform.FindChild("AnimRoot").animation;
				component.Stop();
				component.transform.localScale = Vector3.one;
			}
		}
		this.CountDownEffect.SetActive(false);
	}

	public void StartPlayerBallsInit()
	{
	}

	public void SetPlayerHeadMask(bool bShow, bool bBigMask = false)
	{
		this.mask.SetActive(bShow);
	}

	public void RefreshPlayerFrameBg()
	{
	}

	/// <summary>
	/// Seats other than 0 shrink the background to height 103. The head is then masked, and the
	/// countdown and compare frame are closed.
	/// </summary>
	public void PlayerOut()
	{
		if (this.playerIndex != 0)
		{
			this.playerBg.height = 103;
		}
		this.SetPlayerHeadMask(true, false);
		this.ResetReqCardCountDown();
		this.SetCompareCardVisable(false);
	}

	/// <summary>
	/// Hides the mask, win effects, coin change and badge. The badge reset only applies if Status
	/// is not already NORMAL.
	/// </summary>
	public void ResetPlayerHeadStatus()
	{
		this.SetPlayerHeadMask(false, false);
		this.SetWinSigShow(false);
		this.SetWinGlodShow(false);
		this.HideCoinChange();
		this.SetPlayerStatus(false, StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_NORMAL);
	}

	public Transform GetHeadTrans()
	{
		return this.playerHeadTex.transform;
	}

	public void RefreshExp(int exp)
	{
	}

	/// <summary>
	/// Sends the see-card request for the current room and hides the button. The state change
	/// itself comes back from the server.
	/// </summary>
	private void OnSeeCardClick(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
		GameSvrLogic.Instance().ReqFBUserSeeCard(this._stuffyBrandModel.RoomId, 0);
		this.SetKanPaiVisable(false);
	}

	/// <summary>
	/// Sends the show-card request for the current room and hides the button.
	/// </summary>
	private void OnShowCardClick(GameObject go)
	{
		Log.I(ELogTag.StuffyBrand, "OnShowCardClick", new object[0]);
		GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
		GameSvrLogic.Instance().ReqFBShowCard(this._stuffyBrandModel.RoomId);
		this.SetLiangPaiVisable(false);
	}

	/// <summary>
	/// Returns early when the status is unchanged, even if bShow differs. GIVEUP and
	/// COMPARECARD_LOSE also hide the point label and turn on the mask of both cards.
	/// </summary>
	public void SetPlayerStatus(bool bShow, StuffyBrandPlayerHeadView.enumPlayerStatus ps)
	{
		if (this.Status == ps)
		{
			return;
		}
		Log.D(ELogTag.StuffyBrand, "SetPlayerStatus bShow:{0}, Status:{1}, ps:{2} playerUin:{3}", new object[]
		{
			bShow,
			this.Status,
			ps,
			this._playerUin
		});
		this.Status = ps;
		if (this.PlayerStatusRoot != null)
		{
			this.PlayerStatusRoot.SetActive(bShow);
			switch (ps)
			{
			case StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP:
				this.PlayerStatusSpri.spriteName = "MP_qip";
				this.PlayerStatusSpri.MakePixelPerfect();
				this.SetNowPointVisable(false);
				break;
			case StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_SEECARD:
				this.PlayerStatusSpri.spriteName = "MP_kanp";
				this.PlayerStatusSpri.MakePixelPerfect();
				break;
			case StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE:
				this.PlayerStatusSpri.spriteName = "MP_bipais";
				this.PlayerStatusSpri.MakePixelPerfect();
				this.SetNowPointVisable(false);
				this.SetKanPaiVisable(false);
				break;
			}
		}
		if (this.pokersList.Count > 0)
		{
			if (ps == StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_GIVEUP || ps == StuffyBrandPlayerHeadView.enumPlayerStatus.ENUM_PS_COMPARECARD_LOSE)
			{
				this.pokersList[0].SetMaskSpActive(true);
				this.pokersList[1].SetMaskSpActive(true);
			}
		}
	}

	public void SetKanPaiVisable(bool bShow)
	{
		if (this.KanPaiBtn != null)
		{
			this.KanPaiBtn.SetActive(bShow);
		}
	}

	public void SetLiangPaiVisable(bool bShow)
	{
		if (this.LiangPaiBtn != null)
		{
			this.LiangPaiBtn.SetActive(bShow);
		}
	}

	public bool GetKanPaiVisable()
	{
		return this.KanPaiBtn != null && this.KanPaiBtn.active;
	}

	public bool GetLiangPaiVisable()
	{
		return this.LiangPaiBtn != null && this.LiangPaiBtn.active;
	}

	public void SetNowPointVisable(bool bShow)
	{
		if (this.pokerNowPointObj)
		{
			this.pokerNowPointObj.SetActive(bShow);
		}
	}

	public bool GetNowPointVisable()
	{
		return this.pokerNowPointObj && this.pokerNowPointObj.active;
	}

	/// <summary>
	/// Toggles the parent of the compare frame. On each real change, every UIWidget under this head
	/// moves 18 depth up when shown and down when hidden. The early return on no change keeps
	/// repeated calls from stacking the shift.
	/// </summary>
	public void SetCompareCardVisable(bool bShow)
	{
		if (this.CompareChooseFrame != null)
		{
			if (this.CompareChooseFrame.transform.parent.gameObject.active == bShow)
			{
				return;
			}
			this.CompareChooseFrame.transform.parent.gameObject.SetActive(bShow);
			int num = 18;
			UIWidget[] componentsInChildren = base.gameObject.GetComponentsInChildren<UIWidget>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (bShow)
				{
					componentsInChildren[i].depth += num;
				}
				else
				{
					componentsInChildren[i].depth -= num;
				}
			}
		}
	}

	/// <summary>
	/// Broadcasts Event_4430 with this seat's uin as the chosen compare target.
	/// </summary>
	private void OnCompareCardClick(GameObject go)
	{
		GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
		Messenger<uint>.Broadcast("Event_4430", this._playerUin);
	}

	/// <summary>
	/// Shows or hides xianPosition when it is assigned.
	/// </summary>
	public void SetXianFlagVisable(bool bShow)
	{
		if (this.xianPosition != null)
		{
			this.xianPosition.SetActive(bShow);
		}
	}
}
