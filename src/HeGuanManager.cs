/*
 * Drives the dealer avatar in blackjack, hundred and stuffy-brand rooms: a 5000 ms idle timer, a
 * hammer beat on Event_507, and the tipping flow. Awake caches the game mode and loads only that
 * mode's model, and every later mode branch compares against the cached value. A tip click checks
 * a cooldown and the coin rules, stores chat id 399 and sends a chat request. A success result on
 * Event_505, or a chat notification on Event_503, then starts HandleHeGuanRewardInfo: coin flight
 * and local coin deduction, a kiss with a speech bubble after 1 s, and the expression via
 * ExpressionManager 0.5 s later. OnDestroy removes the listeners and timers that Awake and the
 * coroutine register.
 */
using DG.Tweening;
using pocket.tencent.com;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;


public class HeGuanManager : MonoBehaviour
{
  public static HeGuanManager Instance = null;

	/// <summary>
	/// Keys under which GameTimer holds each timer; the same names are used to unregister before
	/// re-registering and in OnDestroy.
	/// </summary>
	private static string HeGuanKissChatTimeName = "HeGuanKissChatTimeName";
	private static string HeGuanKissAnimTimeName = "HeGuanKissAnimTimeName";
	private static string HeGuanCommonTimeName = "HeGuanCommonTimeName";

  void Awake()
  {
    Instance = this;

    // Read once here; the models for the other two modes stay null, so each branch below may only
    // touch its own model.
    gameMode = GameState.GetInstance().CurGameMode;
    if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
    {
      _jackModel = DataReader.GetInstance().GetBJackModel();
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      _hundredModel = DataReader.GetInstance().GetHundredModel();
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      _stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
    }

    // Event_505 delivers the result of this client's chat request, and Event_503 delivers chat
    // notifications with a root object and a location.
    Messenger.AddListener("Event_507", this.OnHeGuanBeat);

    Messenger<int>.AddListener("Event_505", OnChat);
    Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowExpressionInfo);

    UIEventListener.Get(goHeGuanRewardBtn).onClick = OnBtnHeGuanRewardClick;

		GameTimer.GetInstance().Register(HeGuanCommonTimeName, 5000.0f, 0, delegate(int count, float millisecond)
		{
			if(!goHeGuanAvatarRoot.animation.isPlaying)
			{
				int nMin = 0;
				int nMax = 2;
				// The integer overload of Random.Range excludes the upper bound, so random is 0 or
				// 1 and each idle clip is picked about half the time.
				int random = UnityEngine.Random.Range(nMin, nMax);
				
				string Animation_HeGuan_Cur = (random==0) ? Animation_HeGuan_Idle : Animation_HeGuan_Idle2 ;

				goHeGuanAvatarRoot.animation.CrossFade(Animation_HeGuan_Cur);
			}
	  });
  }


  void OnDestroy()
  {
    Messenger.RemoveListener("Event_507", this.OnHeGuanBeat);

    Messenger<int>.RemoveListener("Event_505", OnChat);
    Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowExpressionInfo);

		GameTimer.GetInstance().UnRegister(HeGuanKissChatTimeName);
		GameTimer.GetInstance().UnRegister(HeGuanKissAnimTimeName);
		GameTimer.GetInstance().UnRegister(HeGuanCommonTimeName);

    StopCoroutine("HandleHeGuanRewardInfo");
    Instance = null;
  }

  public void ShowHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin)
  {
    StartCoroutine(HandleHeGuanRewardInfo(chatCfg, iSrcUin, iDstUin));
  }

  /// <summary>
  /// Modes other than the three handled ones make the click do nothing.
  /// </summary>
  private void OnBtnHeGuanRewardClick(GameObject sender)
  {
    if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
    {
      OnHeGuanRewardClickBlackJack();
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      OnHeGuanRewardClickHundred();
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      OnHeGuanRewardClickStuffyBrand();
    }
  }

  //打赏荷官
  internal void OnHeGuanRewardClickBlackJack()
  {
    pocket.tencent.com.GameSound.Instance.Play("Luck28_Music_button.ogg");

    // The cooldown is measured in server time. A click less than 1000 ms after the last accepted
    // one only shows a toast; for example, a click 600 ms later is rejected. The timestamp is
    // stored before the coin checks, so a click later refused for coins still restarts the
    // cooldown. The field starts at construction time, so the first second after creation is also
    // blocked.
    DateTime timeNow = TimeHelper.ServerTime();
    TimeSpan deltaSecond = timeNow - mLastHeGuanClickTime;
    if (deltaSecond.TotalMilliseconds < 1000)
    {
      MessageManager.GetInstance().Toast("操作太频繁，请休息片刻再发送");
      return;
    }
    mLastHeGuanClickTime = timeNow;

    if (_jackModel.RoomCfg == null)
    {
      return;
    }

    uint iUin = (uint)GameInfo.Instance().Uin;
    Pocket.CTOPlayerInfo player = _jackModel.GetPlayerByUin(iUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_jackModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    // Two coin floors apply: the player must be able to pay ExpressionGoldCost and must hold at
    // least ten times TaxGold. With a TaxGold of 100, for example, any balance under 1000 is
    // refused.
    if (player.llCoinNum < matchcfg.ExpressionGoldCost)
    {
      MessageManager.GetInstance().Toast("你的金币不足，不能给荷官打赏哦");
      return;
    }

    if (player.llCoinNum < matchcfg.TaxGold * 10)
    {
      MessageManager.GetInstance().Toast("再给荷官打赏，就不够在本局中玩了哦");
      return;
    }

    // Only the blackjack path adds this fixed 4000-coin floor during the tutorial.
    if (TutorialSystem.GetInstance().IsTutorial && player.llCoinNum < 4000)
    {
      MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");

      return;
    }

    // 399 is the tip config id. It is kept in _chatCfgId so that ShowMyChatInfo can play it once
    // Event_505 reports success, and the target is the local player.
    _chatCfgId = 399;
    _destUin = (uint)GameInfo.Instance().Uin;
    GameSvrLogic.Instance().ReqTOUserChat(_jackModel.RoomId, 3, _chatCfgId, _destUin);
  }

  //打赏荷官
  internal void OnHeGuanRewardClickHundred()
  {
    pocket.tencent.com.GameSound.Instance.Play("Luck28_Music_button.ogg");

    DateTime timeNow = TimeHelper.ServerTime();
    TimeSpan deltaSecond = timeNow - mLastHeGuanClickTime;
    if (deltaSecond.TotalMilliseconds < 1000)
    {
      MessageManager.GetInstance().Toast("操作太频繁，请休息片刻再发送");
      return;
    }
    mLastHeGuanClickTime = timeNow;

    if (_hundredModel.RoomCfg == null)
    {
      return;
    }

    uint iUin = (uint)GameInfo.Instance().Uin;
    Pocket.CHPPlayerInfo player = _hundredModel.GetPlayerByUin(iUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_hundredModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    if (player.llCoinNum < matchcfg.ExpressionGoldCost)
    {
      MessageManager.GetInstance().Toast("你的金币不足，不能给荷官打赏哦");
      return;
    }

    if (player.llCoinNum < matchcfg.TaxGold * 10)
    {
      MessageManager.GetInstance().Toast("再给荷官打赏，就不够在本局中玩了哦");
      return;
    }

    _chatCfgId = 399;
    _destUin = (uint)GameInfo.Instance().Uin;
    GameSvrLogic.Instance().ReqHPUserChat(_hundredModel.RoomId, 3, _chatCfgId, _destUin);
  }

  //打赏荷官
  internal void OnHeGuanRewardClickStuffyBrand()
  {
    pocket.tencent.com.GameSound.Instance.Play("Luck28_Music_button.ogg");

    DateTime timeNow = TimeHelper.ServerTime();
    TimeSpan deltaSecond = timeNow - mLastHeGuanClickTime;
    if (deltaSecond.TotalMilliseconds < 1000)
    {
      MessageManager.GetInstance().Toast("操作太频繁，请休息片刻再发送");
      return;
    }
    mLastHeGuanClickTime = timeNow;

    if (_stuffyBrandModel.RoomCfg == null)
    {
      return;
    }

    uint iUin = (uint)GameInfo.Instance().Uin;
    Pocket.CFBPlayerInfo player = _stuffyBrandModel.GetPlayerByUin(iUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    if (player.llCoinNum < matchcfg.ExpressionGoldCost)
    {
      MessageManager.GetInstance().Toast("你的金币不足，不能给荷官打赏哦");
      return;
    }

    if (player.llCoinNum < matchcfg.TaxGold * 10)
    {
      MessageManager.GetInstance().Toast("再给荷官打赏，就不够在本局中玩了哦");
      return;
    }

    _chatCfgId = 399;
    _destUin = (uint)GameInfo.Instance().Uin;
    GameSvrLogic.Instance().ReqFBUserChat(_stuffyBrandModel.RoomId, 3, _chatCfgId, _destUin);
  }

  IEnumerator HandleHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin)
  {
    // Coin flight and the local deduction run at once; the kiss waits 1 s and the expression waits
    // 0.5 s more, 1.5 s after start.
    GoldBetFlyToHeGuan((uint)iSrcUin);
    if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
    {
      CostExpressionGoldBlackJack((uint)iSrcUin);
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      CostExpressionGoldHundredGame((uint)iSrcUin);
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      CostExpressionGoldStuffyBrand((uint)iSrcUin);
    }

    yield return new WaitForSeconds(1.0f);

    // A tip that arrives while the kiss clip is playing skips the avatar swap and bubble, but the
    // kiss sound below still plays.
    if (!goHeGuanAvatarRoot.animation.IsPlaying(Animation_HeGuan_Kiss))		//避免重复亲吻
		{
			goHeGuanAvatarKiss.SetActive(true);
			goHeGuanAvatarCommon.SetActive(false);

			goHeGuanAvatarRoot.animation.CrossFade(Animation_HeGuan_Kiss);
			
			//策划配置，赏人聊天信息
			int ChatCount = 5;
			int nMin = 0;
			int nMax = ChatCount;
			// Picks one of five language entries: a random value of 3 gives key "#142004", and the
			// range is "#142001" to "#142005".
			int random = UnityEngine.Random.Range(nMin, nMax);
			int languageStartIndex = 142001;
			languageStartIndex += random;
			var languageCfg = ConfigManager.GetInstance().GetConfig<TLanguageCfg>("#" + languageStartIndex.ToString());
			if (languageCfg != null)
			{
				goHeGuanRewardChat.SetActive(true);
				HeGuanRewardChatLabel.text = languageCfg.Content;

				// Unregistering first restarts the 3000 ms bubble-hide timer, so the bubble stays
				// up for 3 s after the newest tip.
				GameTimer.GetInstance().UnRegister(HeGuanKissChatTimeName);
				GameTimer.GetInstance().Register(HeGuanKissChatTimeName, 3000.0f, 1, delegate(int count, float millisecond)
				{
					goHeGuanRewardChat.SetActive(false);
            				});

				//荷官亲吻动画计时器
				GameTimer.GetInstance().UnRegister(HeGuanKissAnimTimeName);
				// Clip length is in seconds and the timer takes milliseconds, so a 2.5 s kiss
				// becomes 2500 ms before the avatar swaps back. Both timers are set only when the
				// language entry exists.
				float timeLength = goHeGuanAvatarRoot.animation.GetClip(Animation_HeGuan_Kiss).length * 1000;
				GameTimer.GetInstance().Register(HeGuanKissAnimTimeName, timeLength, 1, delegate(int count, float millisecond)
				{
					goHeGuanAvatarKiss.SetActive(false);
					goHeGuanAvatarCommon.SetActive(true);
				});
			}
		}
		pocket.tencent.com.GameSound.Instance.Play("Luck28_Music_kiss.ogg");

    yield return new WaitForSeconds(0.5f);
    DoPlayExpression(chatCfg, (uint)iSrcUin, (uint)iDstUin);
  }

  /// <summary>
  /// The coin is instantiated before the early returns, so on a missing config or seat it is
  /// destroyed before returning.
  /// </summary>
  private void GoldBetFlyToHeGuan(uint srcUin)
  {
    GameObject newGoldObj = (GameObject)UnityEngine.Object.Instantiate(goHeGuanBet);
    newGoldObj.SetActive(true);

	TPVPMatchCfg matchcfg = null;
	if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
	{
      matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_jackModel.RoomCfg.ID);
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_hundredModel.RoomCfg.ID);
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
    }
    if (matchcfg == null)
    {
      UnityEngine.Object.Destroy(newGoldObj);
      return;
    }

    // The flying coin's label shows the room's tip cost.
    newGoldObj.GetComponentInChildren<UILabel>().text = matchcfg.ExpressionGoldCost.ToString();

    Transform subTrans = newGoldObj.transform;
    subTrans.parent = goHeGuanAvatarRoot.transform;
    // The two-argument Vector3 constructor leaves z at 0.
    subTrans.localScale = new Vector3(0.7f, 0.7f);
    Vector3 exportTrans = goHeGuanBetExport.transform.position;
    Vector3 inportTrans = Vector3.zero;
    if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
    {
      if (!pocket.tencent.com.BJackController.GetInstance().GetPlayerPos(srcUin, ref inportTrans))
      {
        UnityEngine.Object.Destroy(newGoldObj);
        return;
      }
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      if (!pocket.tencent.com.HundredController.GetInstance().GetPlayerPos(srcUin, false, ref inportTrans))
      {
        UnityEngine.Object.Destroy(newGoldObj);
        return;
      }
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      if (!pocket.tencent.com.StuffyBrandController.GetInstance().GetPlayerPos(srcUin, ref inportTrans))
      {
        UnityEngine.Object.Destroy(newGoldObj);
        return;
      }
    }
    // The coin starts at the sender's seat and moves to goHeGuanBetExport over 1 s, then is
    // destroyed. The alpha fade begins at 0.5 s and lasts 0.5 s, so it reaches 0 just as the move
    // ends.
    subTrans.position = inportTrans;

    subTrans.DOMove(exportTrans, 1.0f).SetEase(Ease.OutSine).OnComplete(delegate()
    {
      UnityEngine.Object.Destroy(newGoldObj);
    });

    SubTransTweenAlpha(subTrans, 0.5f);
  }

  private void SubTransTweenAlpha(Transform subTrans, float delay)
  {
    // A fresh TweenAlpha is added each call; this stays single because each coin is a new
    // instance.
    var tweenAlpha = subTrans.gameObject.AddComponent<TweenAlpha>();
    tweenAlpha.to = 0.0f;
    tweenAlpha.delay = delay;
    tweenAlpha.duration = 0.5f;
    tweenAlpha.method = UITweener.Method.EaseOut;
    tweenAlpha.PlayForward();
  }

  private void CostExpressionGoldBlackJack(uint srcUin)
  {
    Pocket.CTOPlayerInfo player = _jackModel.GetPlayerByUin(srcUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_jackModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    // The cost is applied only to the cached player record and clamps at zero. For example, 300
    // coins against a cost of 500 leaves 0, and a balance equal to the cost also ends at 0.
    if (player.llCoinNum > matchcfg.ExpressionGoldCost)
    {
      player.llCoinNum -= matchcfg.ExpressionGoldCost;
    }
    else
    {
      player.llCoinNum = 0;
    }

    // The seat number is converted to a view index before the matching head view's money label is
    // refreshed.
    int posIndx = _jackModel.GetPlayerPosIndx(player.bSeatNum);
    _BlackJackGameMainView.playerHeadView[posIndx].RefreshPlayerMoney(player.llCoinNum);
  }

  private void CostExpressionGoldHundredGame(uint srcUin)
  {
    Pocket.CHPPlayerInfo player = _hundredModel.GetPlayerByUin(srcUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_hundredModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    if (player.llCoinNum > matchcfg.ExpressionGoldCost)
    {
      player.llCoinNum -= matchcfg.ExpressionGoldCost;
    }
    else
    {
      player.llCoinNum = 0;
    }

    // A seated position of -1 means no seat head to refresh.
    int posIndx = _hundredModel.GetSitPlayerPosByUin(srcUin);
    if (posIndx >= 0)
    {
      _HundredGameMainView.playerHeadView[posIndx].RefreshPlayerMoney(player.llCoinNum);
    }
    // The second refresh uses the local seat index and runs only for values above 0, so local seat
    // 0 is not refreshed here.
    posIndx = _hundredModel.GetLocalSeatByUin(player.dwUin);
    if (posIndx > 0)
    {
      _HundredGameMainView.playerHeadView[posIndx].RefreshPlayerMoney(player.llCoinNum);
    }
  }

  private void CostExpressionGoldStuffyBrand(uint srcUin)
  {
    Pocket.CFBPlayerInfo player = _stuffyBrandModel.GetPlayerByUin(srcUin);
    if (player == null)
    {
      return;
    }

    var matchcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
    if (matchcfg == null)
    {
      return;
    }

    if (player.llCoinNum > matchcfg.ExpressionGoldCost)
    {
      player.llCoinNum -= matchcfg.ExpressionGoldCost;
    }
    else
    {
      player.llCoinNum = 0;
    }

    int posIndx = _stuffyBrandModel.GetPlayerPosIndx(player.bSeatNum);
    _stuffyBrandGameMainView.playerHeadView[posIndx].RefreshPlayerMoney(player.llCoinNum);
  }

  internal void OnHeGuanBeat()
  {
    // A beat only starts when no clip is playing, so it never cuts into an idle or kiss animation.
    if (!goHeGuanAvatarRoot.animation.isPlaying)
    {
			pocket.tencent.com.GameSound.Instance.Play("Luck38_Music_knock.ogg");
      goHeGuanAvatarRoot.animation.CrossFade(Animation_HeGuan_Beat);
    }
  }
  //播放动画(表情（扔的过程、爆炸2帧）、敲锤子、亲吻)
  private void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin)
  {
    bool isKiss = chatCfg.Key == 399;

    Vector2 srcPos = Vector2.zero;
    // Assigning the world position to a Vector2 drops its z.
    srcPos = goHeGuanRewardExport.transform.position;
    Vector2 dstPos = Vector2.zero;
    // Blackjack looks up the target by dstUin, while the other two modes look it up by srcUin;
    // when no position is found, nothing is played.
    if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
    {
      if (!pocket.tencent.com.BJackController.GetInstance().GetPlayerPos(dstUin, ref dstPos))
      {
        return;
      }
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_HUNDREN)
    {
      if (!pocket.tencent.com.HundredController.GetInstance().GetPlayerPos(srcUin, false, ref dstPos))
      {
        return;
      }
    }
    else if (gameMode == pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
    {
      if (!pocket.tencent.com.StuffyBrandController.GetInstance().GetPlayerPos(srcUin, ref dstPos))
      {
        return;
      }
    }

    // Config 303 plays the two-direction variant; AddSrc keeps its default, so the effect is
    // indexed under both uins.
    bool twoDir = chatCfg.Key == 303;
    ExpressionManager.Instance.PlayExpression(chatCfg, srcUin, srcPos, dstUin, dstPos, twoDir);
  }

  internal void ShowExpressionInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
  {
    // Talk ids outside 0–999 are ignored before any config lookup.
    if (para.nTalkID < 0 || para.nTalkID >= 1000)
    {
      return;
    }

    TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>((int)para.nTalkID);	//敌方聊天ID
    if (chatCfg == null || chatCfg.TalkType != 3)
    {
      return;
    }

    // Only the tip id 399 leads to a visible effect on this path, and its source and target come
    // from the notification.
    if (para.nTalkID == 399)
    {
      ShowHeGuanRewardInfo(chatCfg, para.iSrcUin, para.iDstUin);
    }
  }

  private void OnChat(int result)
  {
    if (result != 0)
    {
      return;
    }

    ShowMyChatInfo();
  }

  internal void ShowMyChatInfo()
  {
    // A value of 0 or less means no request of this client is pending.
    if (_chatCfgId <= 0)
      return;

    // 魔法表情先播出来
    TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatCfgId);
    if (chatCfg == null || chatCfg.TalkType != 3)
    {
      return;
    }

    if (_chatCfgId == 399)
    {
      // The local player is the source and the stored _destUin is the target.
      ShowHeGuanRewardInfo(chatCfg, (int)GameInfo.Instance().Uin, (int)_destUin);
    }

    // Cleared only after a successful lookup, so a second success result does not replay the tip;
    // if the lookup fails, the pending id stays set.
    _chatCfgId = 0;
  }

    //专属类对象1
    private pocket.tencent.com.BJackModel _jackModel = null;
    public BlackJackGameMainView _BlackJackGameMainView;
    //专属类对象1
    private pocket.tencent.com.HundredModel _hundredModel = null;
    public HundredGameMainView _HundredGameMainView;
    //专属类对象1
    private pocket.tencent.com.StuffyBrandModel _stuffyBrandModel = null;
    public StuffyBrandGameMainView _stuffyBrandGameMainView;

    //荷官形象根节点
    public GameObject goHeGuanAvatarRoot;
    //荷官正常形象
    public GameObject goHeGuanAvatarCommon;
    //荷官亲吻形象
    public GameObject goHeGuanAvatarKiss;
    //打赏按钮
    public GameObject goHeGuanRewardBtn;

    //打赏预设点
    public GameObject goHeGuanRewardExport;
    //打赏聊天气泡
    public GameObject goHeGuanRewardChat;
    public UILabel HeGuanRewardChatLabel;

    //金币飞向荷官预设物
    public GameObject goHeGuanBet;
    //金币飞向的位置
    public GameObject goHeGuanBetExport;

  //游戏类型
  private pocket.tencent.com.HOME_GAME_MODE gameMode;


  //魔法表情Id
  private int _chatCfgId;

	//表情目标玩家
  private uint _destUin;

  //荷官打赏时间限制
  private DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();

  //荷官待机
  public static string Animation_HeGuan_Idle = "Animation_HeGuan_Idle";
  /// <summary>
  /// These strings must match clip names on goHeGuanAvatarRoot's Animation component for CrossFade,
  /// IsPlaying and GetClip to find them.
  /// </summary>
  public static string Animation_HeGuan_Idle2 = "Animation_HeGuan_Idle2";
  //敲锤子动画
  public static string Animation_HeGuan_Beat = "Animation_HeGuan_Beat";
  //亲吻动画
  public static string Animation_HeGuan_Kiss = "Animation_HeGuan_Kiss";
}
