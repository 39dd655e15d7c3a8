/*
 * Shows one seat of a blackjack table: the avatar, name and coins, the banker, grab and bet
 * multipliers, the hand of cards with its deal animation, point totals with bust and 21/20 marks,
 * the settlement coin change and a turn countdown. ShowPlayerHead binds the view to a player id:
 * it registers the profile and title listeners, resets every widget, sets the card spacing and
 * runs RefreshPlayerInfo. RefreshPlayerInfo reads the shared BJackModel and the controller's game
 * state, then calls the refresh methods that belong to that phase. pokersList, _playerUin and
 * _isDispatchPoker are shared by dealing, rebuilding and point display. ClosePlyaerHead or
 * OnDestroy undo the registration.
 */
using Pocket;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

public class BlackJackPlayerHeadView : MonoBehaviour
{
    /// <summary>
    /// Remaining whole seconds below which the local player's countdown vibrates once and starts
    /// the looping hurry sound.
    /// </summary>
    const int TIMER_WARNING_TIME = 5;
    public GameObject playerHeadObj;
    public GameObject GoldAniObj = null;
    public UITexture playerHeadTex;

    //用户昵称
    public UILabel playerNameLab;
    //用户金币
    public UILabel playerMoneyLab;

    public GameObject banker;             //庄家
    public UISprite bankerMulti;          //庄家倍数
    public UISprite playerBg;             //已去掉Head发光效果

    public GameObject pokersObj;          //扑克容器
    public GameObject pokerNeedDont;      //不要牌
    public UISprite pokerNeedDontSp;      //不要牌

    public GameObject pokersResultObj;    //结算牌型容器
    public GameObject pokersResultBombObj;        //崩牌
    public GameObject pokersOpenBombSp;   //撞牌标志

    public GameObject pokersResultPointObj;        //点数
    public GameObject pokersResultPointSwingObj;  //点数晃动标志
    public GameObject pokerNowPointObj;   //本局牌点

    public UISprite pokerNowPointBg;
    public UILabel pokerNowPointLab;      //本局点数文本显示

    // 21底倍
    public GameObject multiRewardRoot;
    public UISprite MultiRewardSprite;
    public GameObject FullPointEffect;

    public UILabel pokersResultPointLab;       //结算点数
    public GameObject winMoneyObj;             //输赢变化金币
    public GameObject winMoneyLab;             //输赢变化金币

    public GameObject dealPoker;               //发牌动画
    public GameObject dealPokerPos;            //发牌起始位置
    public GameObject xianObje;                //发牌起始位置标识
    public GameObject mask;

    public GameObject QZObj;
    public UISprite QZMultipleSp;              //枪庄倍数

    public GameObject QZhuangEffect;                       //强庄光特效
    public GameObject QZhuangRandomEffect;                 //快捷强庄光特效

    public GameObject XZObj;
    public UILabel XZLab;

    public GameObject CountDownEffect;         //用户倒计时
    public UISprite countDonwNewTimeSpr;        //倒计时条

    /// <summary>
    /// Seat index. Seats 1 and 2 lay cards out with negative spacing and descending depth, and
    /// index 0 gates the victory sound and the hurry-sound stop in ResetReqCardCountDown.
    /// </summary>
    public int playerIndex;
    /// <summary>
    /// Player id bound to this seat; every model lookup goes through it, and ClosePlyaerHead sets
    /// it to 0.
    /// </summary>
    public uint _playerUin = 0u;
    /// <summary>
    /// Id whose profile was last requested, so RefreshHeadAndName fetches again only when the seat
    /// changes hands or is forced.
    /// </summary>
    uint _lastPlayerUin;

    /// <summary>
    /// Card views in deal order; index 0 is the first card, which ShowHiddenCard replaces, and the
    /// count drives both the next card position and the centre of the hand.
    /// </summary>
    public System.Collections.Generic.List<BlackJackPokersView> pokersList = new System.Collections.Generic.List<BlackJackPokersView>();     // 玩家的牌

    public GameObject WinGlodEffect = null;

    public Signal<string> HandleSignal = new Signal<string>();

    /// <summary>
    /// Guards listener registration so repeated ShowPlayerHead calls never add Event_204 and
    /// Event_4502 handlers twice.
    /// </summary>
    bool _InitEvent = false;
    private BJackModel _jackModel;
    private string Gender = "famale";

    /// <summary>
    /// Set once the warning has fired for the current countdown, so the vibration and sound start
    /// only once per turn.
    /// </summary>
    bool    IsWarninged = false;  // 预警

    private UIGrid _pokerGrid = null;    //玩家扑克排列容器

    private UnityEngine.Animator _countdownAnimator;		//倒计时动画

    /// <summary>
    /// Caches the countdown animator (it stays null if the child path is not found), the card grid
    /// and the model, and picks the gender string from the model's value: 1 gives "male", any other
    /// value gives "famale".
    /// </summary>
    void Awake()
    {
        Transform timeLeftAnimatorTransform = CountDownEffect.transform.Find("Effect_time_left/anim");
        if (timeLeftAnimatorTransform != null)
            _countdownAnimator = timeLeftAnimatorTransform.GetComponent<Animator>();
        
        _pokerGrid = pokersObj.GetComponent<UIGrid>();
        if (_jackModel == null)
        {
            _jackModel = DataReader.GetInstance().GetBJackModel();
        }
        Gender = _jackModel.GetGender() == 1 ? "male" : "famale";
    }

    /// <summary>
    /// Schedules HideWinGlodEffect by name after 3 seconds; the name must match the private method
    /// for Invoke to find it.
    /// </summary>
    public	void HideWinGoldLater()
    {
        Invoke("HideWinGlodEffect", 3f);
    }

    private void HideWinGlodEffect()
    {
        SetWinGlodShow(false);
    }
    
    /// <summary>
    /// Subscribes to the profile broadcast (Event_204) and the title refresh (Event_4502) once;
    /// RemoveEventListener clears the flag so a later ShowPlayerHead can register again.
    /// </summary>
    private void InitEvnetListener()
    {
        if (!_InitEvent)
        {
            Messenger<int, uint,CPlayerBaseState>.AddListener("Event_204", OnRefreshPlayerInfo);
            Messenger.AddListener("Event_4502", OnRefreshTitle);
            _InitEvent = true;
        }
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    private void RemoveEventListener()
    {
        // Teardown runs only when listeners were registered, and it also unregisters this seat's
        // countdown timer, stops the hurry sound and cancels any pending HidPlayerWinMoney call.
        if (_InitEvent)
        {
            Messenger<int, uint,CPlayerBaseState>.RemoveListener("Event_204", OnRefreshPlayerInfo);
            Messenger.RemoveListener("Event_4502", OnRefreshTitle);
            _InitEvent = false;
            string timerTickName = string.Format("BJack_User_CountDownTime_{0}", playerIndex);
            GameTimer.GetInstance().UnRegister(timerTickName);
            GameSound.Instance.StopSound("Luck25Hurry.ogg");

            if (IsInvoking("HidPlayerWinMoney"))
            {
                CancelInvoke("HidPlayerWinMoney");
            }
        }
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// 根据用户的信息显示此用户的头像
    /// </summary>
    /// <param name="playerInfo">用户信息</param>
    public void ShowPlayerHead(CTOPlayerInfo playerInfo)
    {
        // The model is fetched here as well as in Awake, in case this is called before Awake has
        // run. Reset must come before the id is set, because it destroys the old cards and clears
        // the marks of the previous occupant.
        if (_jackModel == null)
        {
            _jackModel = DataReader.GetInstance().GetBJackModel();
        }
        InitEvnetListener();
        Reset();
        _playerUin = playerInfo.dwUin;
        gameObject.SetActive(true);

        // Grid spacing matches GetNextPokerLocalPos: 60 for the local player, -35 for seats 1 and
        // 2 so the hand grows leftward, and 35 for the other seats.
        if (_playerUin == GameInfo.Instance().Uin)
        {
            _pokerGrid.cellWidth = 60f;
        }
        else if(playerIndex ==1 || playerIndex==2)
        {
            _pokerGrid.cellWidth = -35f;
        }
        else
        {
            _pokerGrid.cellWidth = 35f;
        }
        RefreshPlayerInfo();
    }

    /// <summary>
    /// 显示庄家私牌
    /// </summary>
    public void ShowHiddenCard(BlackJackCardBase poker)
    {
        // Reveals the first card of another player's hand, such as the banker's face-down card. It
        // does nothing for the local player or when no cards are held yet, and it flips the card
        // only when the new code is not 0.
        Log.I(ELogTag.BlackJack,"BlackJackPlayerHeadView ShowHiddenCard Enter! poker.CardIndex = {0},uin = {1}",poker.CardIndex,_playerUin);
        if (_playerUin == GameInfo.Instance().Uin)
        {
            Log.I(ELogTag.BlackJack, "BlackJackPlayerHeadView ShowHiddenCard _playerUin == myUin");
            return;    
        }
        if (pokersList == null || pokersList.Count == 0)
        {
            Log.I(ELogTag.BlackJack, "BlackJackPlayerHeadView ShowHiddenCard pokersList == null || pokersList.Count == 0");
            return;
        }
        pokersList[0].cardData = poker;
        pokersList[0].RefreshCard();
        if (poker.CardIndex != 0)
        {
            pokersList[0].SwingPoke(POKER_STATE.POKER_FRONT, true, 0.5f);
            Log.I(ELogTag.BlackJack, "BlackJackPlayerHeadView ShowHiddenCard execute!!");
        }
    }

    //获得总牌点
    public int GetTotalPoint()
    {
        // Scores every ace as 11 at first and counts the aces, then converts aces to 1 point
        // (minus 10 each) while the sum stays above 21. Example: A, A, 9 gives 11+11+9 = 31 with
        // two aces; the first pass drops it to 21 and the loop stops, returning 21. Cards numbered
        // 10 or more count 10.
        int pointSum = 0;
        int aCount = 0;
        for (int i = 0; i < pokersList.Count; i++)
        {
            if (pokersList[i].cardData.CardNum == 1)
            {
                //A按11点计算    
                aCount++;
                pointSum += 11;
            }
            else if (pokersList[i].cardData.CardNum >= 10)
            {
                pointSum += 10;
            }
            else
            {
                pointSum += pokersList[i].cardData.CardNum;
            }
        }
        for (int i = 0; i < aCount; i++)
        {
            //有A,总分大于21 将该A变成1分计算
            if (pointSum <= 21)
                break;
            else
                pointSum -= 10;
        }
        return pointSum;
    }

    /// <summary>
    /// 显示最终牌点数(庄+闲 游戏结算 刷新
    /// </summary>
    /// <param name="isWin"></param>
    /// <param name="numFont"></param>
    public void ShowTotalPoint(bool isWin, UIFont numFont)
    {
        // When the open-cards bust sign is already showing for another player, the result display
        // is skipped entirely, including the win swing mark.
        if(pokersOpenBombSp.activeSelf && _playerUin != GameInfo.Instance().Uin)
        {
            Log.I(ELogTag.BlackJack, "BlackJackPlayerHeadView ShowTotalPont openPoint>21 ");
            return;
        }

        Vector3 bombPos = Vector3.zero;
        // Moves the result point and bust objects horizontally to the centre of the hand while
        // keeping each object's own height.
        if(CalcPokerCenterPos(ref bombPos))
        {
            bombPos.y = pokersResultPointObj.transform.position.y;
            pokersResultPointObj.transform.position = bombPos;

            bombPos.y = pokersResultBombObj.transform.position.y;
            pokersResultBombObj.transform.position = bombPos;
        }

        // Reads the total from the model rather than from GetTotalPoint. Above 21 shows the bust
        // result and hides the open-bust sign, 0 or less hides all result parts, and any other
        // value shows the number in the given font and hides the running point display.
        int pointSum = _jackModel.GetTotalPointByUin(_playerUin, false);

        Log.D(ELogTag.BlackJack, "ShowTotalPoint BJackController.GetInstance().GameState：{0}  total:{1}",Pocket.TO_GAME_STATE.TO_GAME_SETTLE, pointSum);
        if (pointSum > 21)
        {
            pokersResultObj.SetActive(true);
            pokersResultBombObj.SetActive(true);
            pokersResultPointObj.SetActive(false);

            ShowBombPointSign(false);	//不显示
            GameSound.Instance.Play("Luck25BombPoint");
        }
        else if(pointSum <= 0)
        {
            pokersResultObj.SetActive(false);
            pokersResultBombObj.SetActive(false);
            pokersResultPointObj.SetActive(false);
        }
        else
        {
            pokersResultPointLab.bitmapFont = numFont;
            pokersResultPointLab.text = pointSum.ToString();

            pokersResultObj.SetActive(true);
            pokersResultBombObj.SetActive(false);
            pokersResultPointObj.SetActive(true);
            
            pokerNowPointObj.SetActive(false);
            GameSound.Instance.Play("ShowPoint.ogg");
        }
        pokersResultPointSwingObj.SetActive(isWin);						
    }


    /// <summary>
    /// 显示最终将币数量
    /// </summary>
    int tempNum = 0;
    /// <summary>
    /// Only the latest amount is kept in tempNum, so if this is called twice before the delay ends,
    /// both scheduled runs show the second amount.
    /// </summary>
    public void ShowCoinChange(int num,float time = 0)
    {
        tempNum = num;
        Invoke("StartShowCoinChange", time);
    }

    void StartShowCoinChange()
    {
        Log.I(ELogTag.BlackJack, "StartShowCoinChange tempNum = {0},uin = {1}",tempNum,_playerUin);
        winMoneyObj.SetActive(true);
        UILabel number = winMoneyLab.GetComponent<UILabel>();
        string str = string.Empty;
        // The sign selects both the prefix and the font, and the magnitude is formatted without
        // its sign. Example: -1500 gives "-" plus the formatted 1500 in the reduce-coin font. Zero
        // hides the object and schedules no hide.
        if (tempNum > 0)
        {
            str = "+";
            number.bitmapFont = BJackController.GetInstance().GameMainView.AddCoinFont;
        }
        else if (tempNum < 0)
        {
            str = "-";
            number.bitmapFont = BJackController.GetInstance().GameMainView.ReduceCoinFont;
        }
        else
        {
            winMoneyObj.SetActive(false);
            return;
        }

        if (tempNum < 0)
            str += PlayerDataUtil.MoneyToString(-tempNum, 4);
        else
            str += PlayerDataUtil.MoneyToString(tempNum, 4);

        number.text = str;

        // The change stays visible for 2 seconds after it appears.
        float timeTemp = 2.0f;
        Invoke("HideCoinChange", timeTemp);
    }

    /// <summary>
    /// 隐藏最终钱币数量
    /// </summary>
    public void HideCoinChange()
    {
        winMoneyObj.SetActive(false);
    }

    //结算停止发牌

    public void StopDispatchPoker()
    {
        // Stops the deal animation of the most recently dealt card, if one was started.
        if (_curDealPoker)
        {
            _curDealPoker.Stop();
        }
    }

    /// <summary>
    /// 发牌给玩家
    /// </summary>
    /// <param name="poker"></param>
    public void DispatchPoker(BlackJackCardBase poker, System.Action<int> dispatchEnd = null)
    {
        // LoadPoker already adds the card to pokersList and places it at the next slot, so the
        // hand count includes this card before any animation runs.
        var pokerView = LoadPoker(poker);   //实例扑克
        if(pokerView == null)
        {
            Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView DispatchPoker pokerView == null");
            return;
        }
        
        GameSound.Instance.Play("21_Deal.mp3");

        // Marks a deal in progress so RefreshPokers does not rebuild the hand while the card is
        // still animating; DelaySwingPoker clears the flag when it finishes.
        _isDispatchPoker = true;
        //动画效果
        pokerView.gameObject.SetActive(true);

        if (_playerUin == GameInfo.Instance().Uin)
        {
            pokerView.gameObject.transform.localScale = BJackDefine.BigPokerScaleVec;
            DealOnePoker(pokerView, BJackDefine.BigPokerScaleVec);
        }
        else
        {
            pokerView.gameObject.transform.localScale = BJackDefine.MiniPokerScaleVec;
            DealOnePoker(pokerView, BJackDefine.MiniPokerScaleVec);
        }

        // Only one callback is held; a second dispatch before the coroutine ends replaces it, and
        // the earlier coroutine then calls the replacement.
        _dispatchEnd = dispatchEnd;
        SortDepth();
        StartCoroutine(DelaySwingPoker(pokerView));
    }

    /// <summary>
    /// Waits 0.1 seconds before flipping the card face up (code 0 stays as dealt), then 0.2 seconds
    /// more before updating the point display and repositioning the grid. It finally clears the
    /// dispatch flag and reports 1 to the stored callback.
    /// </summary>
    IEnumerator DelaySwingPoker(BlackJackPokersView pokerView)
    {
        //发牌动画延迟0.1翻牌
        yield return new WaitForSeconds(0.1f);
        // The card view may have been destroyed during the wait, for example by RefreshPokers or
        // ClosePlyaerHead.
        if (pokerView == null)
            yield break;
        if (pokerView.cardData.CardIndex != 0)
        {
            pokerView.SwingPoke(POKER_STATE.POKER_FRONT, true, 0.3f);
        }
        //刷新牌点数
        yield return new WaitForSeconds(0.2f);
        RefreshNowPoint();
        _pokerGrid.Reposition();

        if (playerIndex == 0)
        {
            int openCardPoint = _jackModel.GetTotalPointByUin(GameInfo.Instance().Uin, false);
        }

        _isDispatchPoker = false;
        if (_dispatchEnd != null)
            _dispatchEnd(1);
    }

    /// <summary>
    /// 牌发牌动画
    /// </summary>
    /// <param name="pokersView"></param>
    public void DealOnePoker(BlackJackPokersView pokersView , Vector3 scale)
    {
        // The animation runs only when the main view exists. The DealPoker component is kept so
        // that StopDispatchPoker can stop it at settlement.
        BlackJackGameMainView jackView = BJackController.GetInstance().GameMainView;
        if (jackView != null)
        {
            _curDealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
            _curDealPoker.DealOnePoker(pokersView.transform, false, scale, 0.4f);
        }
    }

    private Vector3 GetNextPokerLocalPos()
    {
        // Offset is multiplied by the count before the new card is added, so the first card sits
        // at x 0 and the third at 2 × offset. Example: the third card for the local player goes to
        // 120.
        int pokerOffer = 35;//牌的间距，更改为右端对齐
        if (playerIndex == 1 ||playerIndex ==2)
            pokerOffer = -35;
        if (_playerUin == GameInfo.Instance().Uin)
            pokerOffer = 60;

        return new Vector3(pokersList.Count * pokerOffer, 0, 0);
    }

    /// <summary>
    /// Instantiates a card prefab under the hand container, placed and scaled for this seat, and
    /// appends it to pokersList. It returns null without touching the list when the asset cannot be
    /// loaded. The card starts inactive, and callers activate it.
    /// </summary>
    public BlackJackPokersView LoadPoker(BlackJackCardBase poker)
    {
        //初始化扑克
        Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackGamePokers", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
            return null;

        GameObject obj = asset.Instantiate() as GameObject;

        obj.transform.parent = pokersObj.transform;
        obj.transform.localPosition = GetNextPokerLocalPos();

        if (_playerUin == GameInfo.Instance().Uin)
        {
            obj.transform.localScale = BJackDefine.BigPokerScaleVec;
        }
        else
        {
            obj.transform.localScale = BJackDefine.MiniPokerScaleVec;
        }
        obj.SetActive(false);
        //设置扑克信息
        BlackJackPokersView pokersView = obj.GetComponent<BlackJackPokersView>();
        pokersView.cardData = poker;
        pokersList.Add(pokersView);
        pokersView.RefreshCard();
        return pokersView;
    }

    public void SortDepth()
    {
        // Mirrored seats give earlier cards higher depth (29, 25, 21 …) and pass true to SetDepth,
        // while other seats count up from 6 (6, 10, 14 …). The step of 4 leaves room between
        // neighbouring cards.
        if (playerIndex == 1 || playerIndex == 2)
        {
            int depth = 29;
            for (int i = 0; i < pokersList.Count; ++i)
            {
                pokersList[i].SetDepth(depth,true);
                depth -= 4;
            }
        }
        else
        {
            int depth = 6;
            for (int i = 0; i < pokersList.Count; ++i)
            {
                pokersList[i].SetDepth(depth);
                depth += 4;
            }
        }
    }

    bool _isDispatchPoker = false;    //发牌状态
    private DealPoker _curDealPoker = null;

    private System.Action<int> _dispatchEnd;

    public void RefreshPokers()
    {
        // Rebuilds the hand from the model only when it differs: a different card count, or any
        // card code that does not match szCardCharArray at the same index. No comparison is made
        // while a deal is animating.
        var player = _jackModel.GetPlayerByUin(_playerUin);
        if (player == null)
            return;

        bool bRefresh = false;
        if (!_isDispatchPoker ) //没有发牌状态
        {
            if (player.bCardCount != pokersList.Count)
                bRefresh = true;
            else
            {
                for (int i = 0; i < pokersList.Count; ++i)
                {
                    if (pokersList[i].cardData.CardIndex != player.szCardCharArray[i])
                    {
                        bRefresh = true;
                        break;
                    }
                }
            }
        }
        
        // The flag is cleared even when a deal was in progress, so the next call compares
        // normally.
        _isDispatchPoker = false;	
        if (!bRefresh)
        {
            //不刷新
            return;
        }

        //刷新,清除原来的牌
        for (int i = 0; i < pokersList.Count; ++i)
        {
            if (pokersList[i] != null)
            {
                GameObject.Destroy(pokersList[i].gameObject);
            }
        }
        pokersList.Clear();
        for (int i = 0; i < player.bCardCount; ++i)
        {
            BlackJackCardBase poker = new BlackJackCardBase(player.szCardCharArray[i]);
            var pokerView = LoadPoker(poker);
            if (pokerView == null)
            {
                // A failed load stops the rebuild, leaving only the cards loaded so far in the
                // list.
                Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView RefreshPoker pokerView==null!!");
                return;
            }
            if (poker.CardIndex != 0)
            {
                pokerView.SwingPoke(POKER_STATE.POKER_FRONT, false, 0.3f);
            }
            pokerView.gameObject.SetActive(true);
        }
        SortDepth();
        // The grid is asked to reposition only when there is more than one card.
        if (player.bCardCount > 1)
        {
            _pokerGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Destroys all card objects and empties the list, skipping entries already destroyed.
    /// </summary>
    public void ResetPokers()
    {
        for (int i = 0; i < pokersList.Count; ++i)
        {
            if (pokersList[i] != null)
            {
                GameObject.Destroy(pokersList[i].gameObject);
            }
        }
        pokersList.Clear();
    }

    //重置玩家头像
    public void Reset()
    {
        // Hides every per-round marker and effect, then clears the head status, destroys the cards
        // and stops the countdown, returning the seat to a blank state for a new player or round.
        QZObj.SetActive(false);
        XZObj.SetActive(false);

        QZhuangEffect.SetActive(false);
        QZhuangRandomEffect.SetActive(false);

        CountDownEffect.SetActive(false);

        pokersResultPointObj.SetActive(false);
        pokersResultBombObj.SetActive(false);

        pokerNowPointObj.SetActive(false);

        // These two are checked first, so the view still works when they are not assigned.
        if(multiRewardRoot)
            multiRewardRoot.SetActive(false);
        if(FullPointEffect)
            FullPointEffect.SetActive(false);

        //重置玩家状态 如禁用 玩家金币...
        ResetPlayerHeadStatus();
        ResetPokers();
        ResetReqCardCountDown();
    }

    /// <summary>
    /// 刷新玩家的强庄倍数
    /// </summary>
    public void RefreshQZMultiple()
    {
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        var gameStatus = BJackController.GetInstance().GameState;
        // The grab multiplier is shown only in the grab phase itself, for a seated non-banker
        // whose multiple is 0 or more. It is hidden for a missing record, status 0, an earlier
        // phase or a later one.
        if (playerInfo == null || playerInfo.bStatus == 0 || (int)gameStatus < (int) TO_GAME_STATE.TO_GAME_QIANGZHUANG)
        {
            QZObj.SetActive(false);
            return;
        }

        if (_jackModel.IsBanker(_playerUin))
        {
            QZObj.SetActive(false);
            return;
        }

        int cateId = playerInfo.nQZMulti;
        if (cateId < 0 || gameStatus != TO_GAME_STATE.TO_GAME_QIANGZHUANG)
        {
            QZObj.SetActive(false);
            return;
        }

        QZObj.SetActive(true);
        // The sprite name is the base plus the multiple, for example 2 gives "grab_x2". Width is
        // 82 for multiple 0 and 96 for any other value, with a height of 40.
        var grabTextureName = "grab_x";
        grabTextureName += cateId;
        QZMultipleSp.spriteName = grabTextureName;
        QZMultipleSp.SetDimensions(cateId == 0 ? 82:96, 40);
    }

    public void PlayQZhuangEffect()
    {
        // The grab light turns itself off 2 seconds later through CloseQZhuangEffect.
        QZhuangEffect.SetActive(true);
        Invoke("CloseQZhuangEffect", 2);
    }

    void CloseQZhuangEffect()
    {
        QZhuangEffect.SetActive(false);
    }

    /// <summary>
    /// 刷新下注倍数
    /// </summary>
    public void RefreshXZMultiple()
    {
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null )
        {
            XZObj.SetActive(false);
            return;
        }

        var glodStatus = BJackController.GetInstance().GameState;

        // The bet multiple is hidden for the banker, for a player with status 0, before the
        // betting phase and when the multiple is 0. Otherwise the label reads the multiple
        // followed by "倍", for example "3倍".
        if (_jackModel.IsBanker(_playerUin) || playerInfo.bStatus == 0 || (int)glodStatus < (int)TO_GAME_STATE.TO_GAME_XIAZHU)
        {
            XZObj.SetActive(false);
            return;
        }

        XZObj.SetActive(true);
        XZLab.text = playerInfo.nXZMulti + "倍";
        if (playerInfo.nXZMulti == 0)
        {
            XZObj.SetActive(false);
        }
    }

    public void RefreshBanker()
    {
        // Hidden first, then shown only for the banker once the state is past the grab phase.
        banker.SetActive(false);
        if (_jackModel.IsBanker(_playerUin))
        {
            var gameStatus = BJackController.GetInstance().GameState;
            if (gameStatus > TO_GAME_STATE.TO_GAME_QIANGZHUANG)
            {
                byte bankerMultiValue = _jackModel.GetTableData().bBankerMulti;	//庄家倍数

                // A multiplier of 0 or above 4 is logged and treated as 1, so the sprite name is
                // always one of MakersFrame_x1 to MakersFrame_x4.
                if (bankerMultiValue == 0 || bankerMultiValue > 4)
                {
                    Log.E(ELogTag.BlackJack, "RefreshBanker bBankerMulti error {0}", bankerMultiValue);
                    bankerMultiValue = 1;
                }

                bankerMulti.spriteName = "MakersFrame_x"+bankerMultiValue;
                banker.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新不要牌标记
    /// </summary>
    public void RefreshNeedDontCard()
    {
        // The mark appears only in the give-card phase, for a player holding more than one card.
        if (BJackController.GetInstance().GameState != TO_GAME_STATE.TO_GAME_GIVECARD)
        {
            pokerNeedDont.SetActive(false);
        }
        else
        {
            var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
            if (playerInfo != null && playerInfo.bCardCount > 1 )
            {
                pokerNeedDont.SetActive(true);

                var jackPlayerInfo = _jackModel.GetPlayerByUin(_playerUin);
                if (jackPlayerInfo != null)
                {
                    // Cancels any pending hide from an earlier call so that it cannot remove the
                    // mark shown now.
                    CancelInvoke("HideNeedDontCard");
                    // When bNoNeedCard is 1 the wide "BZYP" mark stays up. Any other value shows
                    // the narrow "YP" mark, which hides itself after 2 seconds.
                    if (jackPlayerInfo.bNoNeedCard == 1)
                    {
                        pokerNeedDontSp.spriteName = "BZYP";
                        pokerNeedDontSp.SetDimensions(108,34);
                    }
                    else
                    {
                        pokerNeedDontSp.spriteName = "YP";
                        pokerNeedDontSp.SetDimensions(54,30);
                        Invoke("HideNeedDontCard",2f);
                    }

                    // The mark is placed on the xianObje marker, shifted 36 local units left for
                    // seat 1 and right for other seats when that marker is active.
                    if(xianObje.activeSelf)
                    {
                        var offerPos = new Vector3(0,0,0);
                        offerPos.x = playerIndex == 1 ? -36 : 36;
                        pokerNeedDontSp.transform.position = xianObje.transform.position;
                        pokerNeedDontSp.transform.localPosition += offerPos;
                    }
                    else
                    {
                        pokerNeedDontSp.transform.position = xianObje.transform.position;
                    }
                }
            }
            else
                pokerNeedDont.SetActive(false);
        }
    }

	/// <summary>
	/// 不要牌标记消失
	/// </summary>
    public void HideNeedDontCard()
    {
        pokerNeedDont.SetActive(false);
    }

    /// <summary>
    /// 刷新玩家遮罩
    /// </summary>
    public void RefreshMask()
    {
        // Masks the head when the player's status is 0; with no player record the mask is left as
        // it is.
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo != null)
        {
            mask.SetActive(playerInfo.bStatus == 0);
        }
    }

    /// <summary>
    /// Returns, in world space, the x of the middle of the hand: (count − 1) × cellWidth / 2 in
    /// grid space. Example: 3 cards at spacing 60 give 60, the centre of the second card. It
    /// returns false, leaving pos unchanged, only when the grid or list is missing.
    /// </summary>
    private bool CalcPokerCenterPos(ref Vector3 pos)
    {
        if(_pokerGrid == null || pokersList == null)
            return false;

        Vector3 localPosInPokerGrid = Vector3.zero;

        float centerOffer = pokersList.Count * (_pokerGrid.cellWidth/2) - _pokerGrid.cellWidth/2;

        localPosInPokerGrid.x = centerOffer;

        pos = _pokerGrid.transform.TransformPoint(localPosInPokerGrid);

        return true;
    }

    /// <summary>
    /// 刷新本局牌点数
    /// </summary>
    public void RefreshNowPoint()
    {
        // With two cards or fewer, the point display is anchored 48 units below its own origin;
        // with more cards it is centred on the hand. In both cases the height is taken from the
        // open-bust sign, and both objects share the resulting position.
        Vector3 PointBgPos = new Vector3(0, -48f);

        if(pokersList.Count > 2)
        {
            CalcPokerCenterPos(ref PointBgPos);
        }
        else
            PointBgPos = pokerNowPointObj.transform.TransformPoint(PointBgPos);

        PointBgPos.y = pokersOpenBombSp.transform.position.y;
        pokersOpenBombSp.transform.position = PointBgPos;
        
        pokerNowPointObj.transform.position = PointBgPos;
        pokerNowPointBg = pokerNowPointObj.GetComponent<UISprite>();
        
        // pointSum is read with false and drives the shown number. The bust check uses the value
        // read with true for other players and with false for the local player.
        int pointSum = _jackModel.GetTotalPointByUin(_playerUin, false);
        bool isPublicCard = true;
        if (_playerUin == GameInfo.Instance().Uin)
            isPublicCard = false;

        int total = _jackModel.GetTotalPointByUin(_playerUin, isPublicCard);
        // Outside settlement a total above 21 shows the bust sign, which also masks the head,
        // hides the point display and ends the refresh.
        if (_jackModel.TableStatus != (int)Pocket.TO_GAME_STATE.TO_GAME_SETTLE && total > 21)
        {
            ShowBombPointSign(true);
            pokerNowPointObj.SetActive(false);
            return;
        }

        if (pointSum <= 0)
        {
            pokerNowPointObj.SetActive(false);
        }
        else
        {
            pokerNowPointObj.SetActive(true);

            // Only the local player sees a running total. A total of exactly 21 shows the x3
            // sprite, and outside settlement also shows the full-point effect and plays its sound,
            // closing the effect after 2 seconds; exactly 20 shows the x2 sprite. Other players'
            // point objects are turned back off.
            if (_playerUin == GameInfo.Instance().Uin)
            {
                //这里显示点数
                multiRewardRoot.SetActive(false);
                pokerNowPointLab.text ="总数："+ pointSum;
                if (pointSum == 21)
                {
                    multiRewardRoot.SetActive(true);
                    MultiRewardSprite.spriteName = "doubled_x3";
                    if (_jackModel.TableStatus != (int)Pocket.TO_GAME_STATE.TO_GAME_SETTLE)
                    {
                        FullPointEffect.SetActive(true);
                        GameSound.Instance.Play("21Point.ogg", 1f, false, SoundType.Type_Sound, true);
                    }
                    Invoke("Close21Effect", 2);
                }
                else if (pointSum == 20)
                {
                    multiRewardRoot.SetActive(true);
                    MultiRewardSprite.spriteName = "doubled_x2";
                }
                
                pokerNowPointObj.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                pokerNowPointObj.SetActive(false);
            }
        }

        // At settlement an open total above 21 hides the running point display, because
        // ShowTotalPoint shows the bust result instead.
        if (_jackModel.TableStatus == (int)Pocket.TO_GAME_STATE.TO_GAME_SETTLE)
        {
            int openCardPoint = _jackModel.GetTotalPointByUin(_playerUin, false);
            if (openCardPoint > 21)
            {
                pokerNowPointObj.SetActive(false);
            }
        }
    }

    //21点特效关闭
    void Close21Effect()
    {
        if(FullPointEffect)
            FullPointEffect.SetActive(false);
    }

    /// <summary>
    /// 刷新结算牌数
    /// </summary>
    public void RefreshResult()
    {
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null)
            return;

        Log.D(ELogTag.BlackJack, "RefreshResult BJackController.GetInstance().GameState = " + BJackController.GetInstance().GameState + " playerInfo.bStatus :" + playerInfo.bStatus);

        // The result container is shown only during settlement, for players whose status is not 0;
        // otherwise both the result and the coin change are hidden.
        if (playerInfo.bStatus == 0 || BJackController.GetInstance().GameState != Pocket.TO_GAME_STATE.TO_GAME_SETTLE)
        {
            pokersResultObj.SetActive(false);
            winMoneyObj.SetActive(false);
        }
        else
        {
            pokersResultObj.SetActive(true);
            pokersResultObj.SetActive(true);

        }
    }

    /// <summary>
    /// 关闭玩家头像
    /// </summary>
    public void ClosePlyaerHead()
    {
        // Unbinds the seat, destroys the cards and hides the view. Removing the listeners also
        // stops the countdown timer, and stopping coroutines means no pending DelaySwingPoker will
        // call its deal callback.
        _playerUin = 0;

        for (int i = 0; i < pokersList.Count; ++i)
        {
            GameObject.Destroy(pokersList[i].gameObject);
        }
        pokersList.Clear();

        gameObject.SetActive(false);

        //注消所有监听
        RemoveEventListener();
        StopAllCoroutines();
    }

    /// <summary>
    /// 同步玩家信息
    /// </summary>
    public void SyncPlayerInfo(CTOPlayerInfo playerInfo)
    {
        // Updates only the bound id; no widget is refreshed until a refresh method runs.
        _playerUin = playerInfo.dwUin;
    }

    /// <summary>
    /// 刷新玩家头像Mask
    /// </summary>
    public void RefreshHeadMask()
    {
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null)
        {
            return;
        }
        // 站起
        if (playerInfo.bStatus == 0)
        {
            SetPlayerHeadMask(true);
        }
        else
        {
            SetPlayerHeadMask(false);
        }
    }


    // 刷新玩家头像和名字
    public void RefreshHeadAndName(bool force = false)
    {
        // The profile arrives through an Event_204 broadcast tagged with this seat index, so
        // OnRefreshPlayerInfo applies it only when listeners are registered and the seat still
        // holds that id.
        if (_playerUin != _lastPlayerUin || force)
        {
            _lastPlayerUin = _playerUin;
            DataReader.GetInstance().GetPlayerProfile(_playerUin, (getPlayer) =>
            {
                if (getPlayer != null)
                {
                    Messenger<int, uint, CPlayerBaseState>.Broadcast("Event_204", playerIndex, (uint)getPlayer.ullUin, getPlayer);
                }
                else
                {
                    Log.D(ELogTag.BlackJack, "getUserInfo getPlayer is null _leftUin:" + _playerUin);
                }
            });
        }
    }

    /// <summary>
    /// 刷新玩家信息
    /// </summary>
    public void RefreshPlayerInfo()
    {
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null)
            return;
        // Each phase runs a different set of refreshes. The card-prepare and give-card phases
        // share the betting refresh, and a phase not listed refreshes only the name, head and
        // coins below.
        var gameStatus = BJackController.GetInstance().GameState;

        switch (gameStatus)
        {
            case TO_GAME_STATE.TO_GAME_WAIT:
                {
                    //刷新界面
                    RefreshWaitState(playerInfo);
                    break;
                }
            case TO_GAME_STATE.TO_GAME_COUNTDOWN:
                {
                    //刷新界面
                    RefreshStartCountDownState(playerInfo);
                    break;
                }
            case TO_GAME_STATE.TO_GAME_QIANGZHUANG:
                {
                    //刷新界面
                    RefreshQiangZhuangState(playerInfo);
                    break;
                }
            case TO_GAME_STATE.TO_GAME_XIAZHU:
                {
                    //刷新界面
                    RefreshXiaZhuState(playerInfo);
                    break;
                }
            case TO_GAME_STATE.TO_GAME_CARD_PREPARE:
            case TO_GAME_STATE.TO_GAME_GIVECARD:
                {
                    //刷新界面
                    RefreshGiveCardState(playerInfo);
                    break;
                }
            case TO_GAME_STATE.TO_GAME_SETTLE:
                {
                    //刷新界面
                    RefreshSettleState(playerInfo);
                    break;
                }
        }
        
        RefreshHeadAndName();
        RefreshPlayerMoney(playerInfo.llCoinNum);
    }

    /// <summary>
    /// Only a player not in the game gets the head mask here; the other player states change
    /// nothing in the waiting phases.
    /// </summary>
    private void RefreshWaitState(CTOPlayerInfo playerInfo)
    {
        //刷新界面
        var playerState = (TO_PLAYER_STATE)playerInfo.bStatus;
        switch (playerState)
        {
            case TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME:
                {
                    SetPlayerHeadMask(true);
                }
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL:
                {
                }
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NEEDCARD:
                {
                }
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_EXPLOSION:
                {
                }
                break;
        }
    }
    private void RefreshStartCountDownState(CTOPlayerInfo playerInfo)
    {
        RefreshWaitState(playerInfo);
    }
    private void RefreshQiangZhuangState(CTOPlayerInfo playerInfo)
    {
        var playerState = (TO_PLAYER_STATE)playerInfo.bStatus;
        switch (playerState)
        {
            // A player not in the game is masked and none of the round markers are refreshed for
            // them.
            case TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME:
                {
                    SetPlayerHeadMask(true);
                    return;
                }
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NEEDCARD:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_EXPLOSION:
                break;
        }

        // The grab phase refreshes the banker mark but not the bet multiple or the no-more-cards
        // mark.
        RefreshQZMultiple();
        RefreshBanker();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
    }

    private void RefreshXiaZhuState(CTOPlayerInfo playerInfo)
    {
        var playerState = (TO_PLAYER_STATE)playerInfo.bStatus;
        switch (playerState)
        {
            case TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME:
                {
                    SetPlayerHeadMask(true);
                    return;
                }
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NEEDCARD:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_EXPLOSION:
                break;
        }
        // Betting and dealing phases refresh the bet multiple and the no-more-cards mark but not
        // the banker mark.
        RefreshQZMultiple();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
        RefreshXZMultiple();
        RefreshNeedDontCard();
    }
    private void RefreshGiveCardState(CTOPlayerInfo playerInfo)
    {
        RefreshXiaZhuState(playerInfo);
    }
    private void RefreshSettleState(CTOPlayerInfo playerInfo)
    {
        var playerState = (TO_PLAYER_STATE)playerInfo.bStatus;
        switch (playerState)
        {
            case TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME:
                {
                    SetPlayerHeadMask(true);
                    return;
                }
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NEEDCARD:
                break;
            case TO_PLAYER_STATE.TO_PLAYER_IN_GAME_EXPLOSION:
                break;
        }
        // Settlement runs every round refresh plus the result display.
        RefreshQZMultiple();
        RefreshBanker();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
        RefreshXZMultiple();
        RefreshNeedDontCard();
        RefreshResult();
    }

    /// <summary>
    /// 刷新玩家昵称和头像
    /// </summary>
    private void OnRefreshPlayerInfo(int Index, uint uin,CPlayerBaseState getPlayer)
    {

        // Event_204 reaches every head view, so a seat applies it only when both the seat index
        // and the player id match.
        if (Index != playerIndex)
        {
            return;
        }
        if (uin != _playerUin)
        {
            return;
        }
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            OnRefreshTutorialPlayerInfo(Index, uin,getPlayer );
            return;
        }
        if (getPlayer != null)
        {
            string nick = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
            string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
            InfoCache.Instance().AddCache(getPlayer.ullUin, nick, headUrl);
            // An empty nick or "-" is shown as "-". The name and head address are cached by player
            // id before the head image is loaded by the key taken from that address.
            if (string.IsNullOrEmpty(nick) || nick == "-")
            {
                playerNameLab.text = "-";
            }
            else
            {
                playerNameLab.text = nick;
            }
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex);
        }
    }

    private void OnRefreshTitle()
    {
        var titleModel = DataReader.GetInstance().GetTitleStoreModel();
        var titleModleData = titleModel.GetTitle(_playerUin);
        // Passes the head texture and countdown bar objects so the title display can be attached
        // to this seat.
        TitleControl.GetInstance().RefreshTitle(playerIndex, titleModleData, playerHeadTex.gameObject, countDonwNewTimeSpr.gameObject);
    }

    private void OnRefreshTutorialPlayerInfo(int Index, uint uin,CPlayerBaseState getPlayer)
    {
        // In the tutorial only the local player uses real profile data; the others use robot
        // entries for the current tutorial game.
        if (uin == GameInfo.Instance().Uin)
        {
            if (getPlayer != null)
            {
                string nick = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
                string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
                InfoCache.Instance().AddCache(getPlayer.ullUin, nick, headUrl);
                if (string.IsNullOrEmpty(nick) || nick == "-")
                {
                    playerNameLab.text = "-";
                }
                else
                {
                    playerNameLab.text = nick;
                }
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex);
            }
        }
        else
        {
            int tempIdx = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData[] robotData = null;
            // Falls back to the entry for game 1 when the current index has none, so the map must
            // hold key 1 or the lookup throws KeyNotFoundException.
            if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(tempIdx))
            {
                robotData = TutorialSystem.GetInstance().robotDataMap[tempIdx];
            }
            else
            {
                robotData = TutorialSystem.GetInstance().robotDataMap[1];
            }

            // The id one above the local id takes the first robot entry, and any other id takes
            // the second.
            if (uin == GameInfo.Instance().Uin + 1)
            {
                playerNameLab.text = robotData[0].Nick;
                IconUtil.SetTexture(playerHeadTex, robotData[0].HeadImage,false);
            }
            else
            {
                playerNameLab.text = robotData[1].Nick;
                IconUtil.SetTexture(playerHeadTex, robotData[1].HeadImage, false);
            }
        }
    }

    /// <summary>
    /// 设置庄家显示
    /// </summary>
    public void SetBankerSignShow(bool bShow)
    {
        banker.SetActive(bShow);
        if (bShow)
        {
            // Uses the same multiplier check as RefreshBanker (0 or above 4 becomes 1) and also
            // plays the 2-second grab light. Hiding turns off both grab effects.
            byte bankerMultiValue = _jackModel.GetTableData().bBankerMulti;

            if (bankerMultiValue == 0 || bankerMultiValue > 4)
            {
                Log.E(ELogTag.BlackJack, "RefreshBanker bBankerMulti error {0}", bankerMultiValue);
                bankerMultiValue = 1;
            }

            bankerMulti.spriteName = "MakersFrame_x" + bankerMultiValue;
            PlayQZhuangEffect();
        }
        else
        {
            QZhuangEffect.SetActive(false);
            QZhuangRandomEffect.SetActive(false);
        }
    }
    
    public void ShowBombPointSign(bool bBomb)
    {
        //撞牌 显示部分
        pokersOpenBombSp.SetActive(bBomb);
        // Showing the sign also masks the head and plays the bust sound; hiding removes only the
        // sign and leaves the mask as it is.
        if (bBomb)
        {
            SetPlayerHeadMask(true,true);		//撞牌 头像显示遮罩
            GameSound.Instance.Play("Luck25BombPoint");	//撞牌的声音
        }
    }

    /// <summary>
    /// 播放胜利音效
    /// </summary>
    public void SetWinSigShow(bool bShow)
    {
        // The victory sound plays only for seat index 0, and no visual changes here.
        if (bShow && playerIndex == 0)
        {
            GameSound.Instance.Play("Luck25Victory");
        }
    }
    
    public void SetWinGlodShow(bool bShow)
    {
        WinGlodEffect.SetActive(bShow);
    }

    /// <summary>
    /// 显示最先到达21点的玩家
    /// </summary>
    public void SetFirstBetShow(bool bShow)
    {
    }

    /// <summary>
    /// 刷新最先到达21点的玩家
    /// </summary>
    public void RefreshFirstBetSign()
    {
        SetFirstBetShow(false);
        var tableData = _jackModel.GetTableData();
        var playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (tableData == null || playerInfo == null)
        {
            return;
        }
        var gameStatus = BJackController.GetInstance().GameState;

        // Applies from the give-card phase on, to the seat whose number matches the table's
        // first-need-card seat.
        if (gameStatus >= TO_GAME_STATE.TO_GAME_GIVECARD &&
            tableData.bFirstNeedCardSeat == playerInfo.bSeatNum)
        {
            SetFirstBetShow(true);
        }
    }


    /// <summary>
    /// 刷新玩家金币数
    /// </summary>
    public void RefreshPlayerMoney(long money)
    {
        // The coin label uses the same formatter as the settlement change, with 4 as its second
        // argument.
        var str = PlayerDataUtil.MoneyToString(money, 4);
        playerMoneyLab.text = str;
    }

    /// <summary>
    /// 开始出牌倒计时
    /// </summary>
    /// <param name="startTime"></param>
    /// <param name="durTime"></param>
    /// <param name="finished"></param>
    public void StartReqCardCountDown(uint startTime,int durTime,System.Action finished)
    {
        CountDownEffect.SetActive(true);

        if (_playerUin == GameInfo.Instance().Uin)
        {
            GameSound.Instance.Play("Luck25Myturn");
        }

        // Elapsed time is server time minus the turn start, so a view opened mid-turn continues
        // the countdown. dDurTime is the time left at the moment of this call and stays fixed as
        // the denominator; the animator speed of 14 / dDurTime scales the countdown animation to
        // that span.
        System.DateTime startTimeDate = TimeHelper.ConvertUtcToDateTime(startTime);
        System.DateTime nowTime = TimeHelper.ServerTime();

        System.TimeSpan difTime = nowTime - startTimeDate;
        float dDurTime =(float) (durTime - difTime.TotalSeconds);

        float fstartCountTime =(float) (durTime - difTime.TotalSeconds);
        float fAmount = fstartCountTime / dDurTime;

        // Example: durTime 15 with 5 seconds already gone gives dDurTime 10 and speed 1.4; 8
        // seconds later 2 seconds remain and the bar fill is 0.2.
        float newFAmount = 14.0f/ dDurTime;
        _countdownAnimator.speed = newFAmount;

		string timeTickName = string.Format("BJack_User_CountDownTime_{0}", playerIndex);
        // Any earlier timer for this seat is removed first, because the name depends only on the
        // seat index and must stay unique.
        GameTimer.GetInstance().UnRegister(timeTickName);

        int uiFrame = 50;   // 定时器间隔帧数


        IsWarninged = false;
        // Each tick, every 50 frames, recomputes the remaining time from server time and sets the
        // bar fill. When it reaches 0 or below, the tick removes its timer, stops the hurry sound,
        // hides the effect and calls finished.
        GameTimer.GetInstance().Register(timeTickName, uiFrame, 0, (count, millisecond) =>
        {
            nowTime = TimeHelper.ServerTime();
            difTime = nowTime - startTimeDate;

            fstartCountTime = (float)(durTime - difTime.TotalSeconds);
            fAmount = fstartCountTime / dDurTime;
            int nTime = (int)fstartCountTime;

            countDonwNewTimeSpr.fillAmount = fAmount;

            if (fstartCountTime <= 0)
            {
                GameTimer.GetInstance().UnRegister(timeTickName);
                GameSound.Instance.StopSound("Luck25Hurry.ogg");
                if (CountDownEffect != null)
                {
                    CountDownEffect.SetActive(false);
                }

                if (finished != null)
                {
                    finished.Invoke();
                }
            }

            // The remaining time is truncated to whole seconds, so 4.9 seconds gives 4 and
            // triggers the warning. This applies only to the local player and only once per
            // countdown.
            if (nTime < TIMER_WARNING_TIME && _playerUin == GameInfo.Instance().Uin && !IsWarninged)
            {
                IsWarninged = true;
                GameUtil.Vibrate();
                GameSound.Instance.Play("Luck25Hurry.ogg", 1f, true);
            }

            return;
        });
    }

    /// <summary>
    /// 重置定时器
    /// </summary>
    public void ResetReqCardCountDown()
    {
        // Uses the same name format as StartReqCardCountDown so that it removes that seat's timer.
        string timerTickName = string.Format("BJack_User_CountDownTime_{0}", playerIndex);
        GameTimer.GetInstance().UnRegister(timerTickName);

        if (playerIndex == 0)
        {
            GameSound.Instance.StopSound("Luck25Hurry.ogg");
        }
        CountDownEffect.SetActive(false);
    }

    public void StartPlayerBallsInit()
    {
    }

    /// <summary>
    /// 设置玩家头像遮罩 Mask
    /// </summary>
    /// <param name="bShow"></param>
    public void SetPlayerHeadMask(bool bShow, bool bBigMask = false)
    {
        mask.SetActive(bShow);
    }

    /// <summary>
    /// 设置强庄标记
    /// </summary>
    /// <param name="bShow"></param>
    public void SetQiangZhuangSign(bool bShow)
    {
        QZObj.SetActive(bShow);
    }

    /// <summary>
    /// 刷新玩家Head Bg
    /// </summary>
    public void RefreshPlayerFrameBg()
    {
    }

    /// <summary>
    /// 玩家退出（逃跑离开...
    /// </summary>
    public void PlayerOut()
    {
        // A player leaving from any seat except index 0 gets a name background of height 103, then
        // the mask, and the countdown stops.
        if(playerIndex != 0)	//设置玩家名背景
            playerBg.height = 103;

        SetPlayerHeadMask(true);	//设置头像遮罩

        ResetReqCardCountDown();	//关闭定时器
    }

    /// <summary>
    /// 重置玩家状态
    /// </summary>
    public void ResetPlayerHeadStatus()
    {
        // Clears the per-round marks, including the bust sign, banker mark, win gold and coin
        // change, and removes the mask.
        xianObje.SetActive(false);

        pokersResultObj.SetActive(false);
        pokerNeedDont.SetActive(false);

        SetPlayerHeadMask(false);	//头像恢复正常
        ShowBombPointSign(false);		//撞牌标记
        SetBankerSignShow(false);		//庄家标记
        SetWinSigShow(false);
        SetWinGlodShow(false);
        HideCoinChange();
    }

    /// <summary>
    /// 获得头像头部坐标
    /// </summary>
    public Transform GetHeadTrans()
    {
        return playerHeadTex.transform;
    }

    /// <summary>
    /// 刷新经验
    /// </summary>
    /// <param name="exp"></param>
    public void RefreshExp(int exp)
    {

    }

    public void ShowPrivateCard()
    {
        // Builds a card from the local player's first card code, starting from code 1 when the
        // model has no record for that player.
        CTOPlayerInfo player = _jackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        BlackJackCardBase privatePoker = new BlackJackCardBase(1);
        if (player != null)
        {
            privatePoker = new BlackJackCardBase(player.szCardCharArray[0]);
        }
    }

}
