/*
 * Drives one seat's head panel in a table game built on NGUI widgets and DOTween. The panel shows
 * the name, avatar, coins, ball sprites with point-sum labels, bet-action badges, chip animations
 * and a turn countdown. The table calls ShowPlayerHead with a CTFPlayerInfo to fill and activate
 * the seat, which also subscribes to profile and title messages, and ClosePlyaerHead to clear and
 * unsubscribe it. Later calls swap or read the _playerInfo snapshot and redraw parts of the panel,
 * and ResetPlayerHeadStatus returns it to an empty round state. Seat 0 is laid out and labelled
 * differently from other seats throughout, and the game mode switches between the LUCK28_RELAX
 * rules and the normal rules, where other seats' first ball stays face down.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Pocket;
using pocket.tencent.com;
using strange.extensions.signal.impl;

/// <summary>
/// One instance per seat; playerIndex tells the seats apart in every message, timer name and layout
/// rule, with index 0 handled as the local-view seat.
/// </summary>
public class Luck25PlayerHeadView : MonoBehaviour
{
    /// <summary>
    /// Outgoing notifications for whoever listens; the only message sent here is "WarningTime",
    /// dispatched at most once per countdown when the local player's turn is nearly out.
    /// </summary>
    public Signal<string> HandleSignal = new Signal<string>();

    /// <summary>
    /// Fonts swapped onto the total-point labels in ShowPrivateBall: red when the reveal is a win,
    /// black otherwise.
    /// </summary>
    public UIFont fontAllPointRed;
    public UIFont fontAllPointBlack;
    public UITexture playerHeadTex;
    public UILabel playerNameLab;
    public UILabel playerMoneyLab;
    public UILabel playerExpLabel;
    public UILabel playerStatusLab;
    public GameObject winStatusSig;
    public GameObject giveUpStatusSig;
    /// <summary>
    /// Bet-action badges indexed by SetBetAndPassBallStatus, which leaves at most one of them
    /// active.
    /// </summary>
    public GameObject[] betStatusList;
    public GameObject showBallBtnRoot;
    public UISprite playerBg;
    public GameObject playerMask;
    /// <summary>
    /// Seven-ball layout roots, used by other seats once more than five balls are dealt.
    /// </summary>
    public GameObject playerBallRoot7;
    public GameObject playerBallInfoRoot7;
    public GameObject playerBallRoot5;
    public GameObject playerBallInfoRoot5;
    public GameObject allinSigSpr;
    public GameObject roundBetGoldBg;
    public UILabel roundBetGoldLab;
    public UILabel playerPublicPointLab7;
    public UILabel playerPublicPointLab5;
    public UILabel playerAllPointLab7;
    public UILabel playerAllPointLab5;
    public UISprite maxPublicBall;
    public UILabel totalBallCount;
    public UIWidget moreInfo;
    public UILabel playerHandMoneys;
    public UISprite playerGameStatusSpr;
    /// <summary>
    /// Ball sprite slots for each layout; RefreshPlayerBall fills both arrays from the same szBall
    /// values.
    /// </summary>
    public UISprite[] playerBallsSpr5;
    public UISprite[] playerBallsSpr7;
    public UILabel playerWinMoneyLab;
    public GameObject bombPointSignSpr;
    public UISprite countDownTimeSpr;
    public Animation userTimeAni;
    public UILabel countDownTimeLab;
    public UISprite countDonwNewTimeSpr;
    public GameObject winEffect;
    /// <summary>
    /// Template cloned for every chip; the clones end up parented under goldTransRoot.
    /// </summary>
    public GameObject baseGoldPrefab;
    public Transform goldTransRoot;
    public Transform goldDstTrans;
    public GameObject handBetGold;
    public UILabel returnBetLab;
    public GameObject returnBetGold;
    public GameObject showPrivateBallEff;
    public GameObject groundL;
    public GameObject groundR;
    public GameObject fireEffect;
    /// <summary>
    /// Makes the first follow action of a round play voice variant 1; SetBetAndPassBallStatus
    /// clears it after that use and ResetPlayerHeadStatus sets it back.
    /// </summary>
    private bool m_bFirstFollowSound = true;
    
    //don't delete ,gameRuleMaxPoint for luck28
    public static int gameRuleMaxPoint = 28;

    //your position in the view
    public int playerIndex = 0;

    /// <summary>
    /// The uin whose profile was last requested. 0 means none, which forces the next
    /// RefreshPlayerInfo to request again, and OnRefreshPlayerInfo drops replies whose uin no
    /// longer matches.
    /// </summary>
    public uint _playerUin = 0;
    
    /// <summary>
    /// Snapshot of the seat's state; many methods read it without a null check, so ShowPlayerHead
    /// or SyncPlayerInfo must run first.
    /// </summary>
    private CTFPlayerInfo _playerInfo;

    /// <summary>
    /// Fetched lazily from DataReader by each public entry point that needs the game mode or the
    /// bet config.
    /// </summary>
    private Luck25Model luck25Model;

    /// <summary>
    /// Prevents adding the Messenger listeners twice when ShowPlayerHead runs repeatedly, and lets
    /// RemoveEventListener do its cleanup only once.
    /// </summary>
    private bool _InitEvent = false;

    private int _totalWinNum = 0;
    private int _reduceNum = 0;
    public GameObject WinGlodEffect;

    /// <summary>
    /// Value JettonSpriDepth returns to at each round reset.
    /// </summary>
    private const int JettonSpriDefaultDepth = 30;

    /// <summary>
    /// Threshold in whole seconds; because the countdown truncates to int, the warning fires as
    /// soon as fewer than 5.0 seconds remain.
    /// </summary>
    private const int TIMER_WARNING_TIME = 5;

    /// <summary>
    /// Set once the warning has fired, so it fires at most once per StartBetCountDown call.
    /// </summary>
    private bool IsWarninged = false;

    /// <summary>
    /// Static, so every seat's chips draw from one increasing counter and later chips render above
    /// earlier ones at any seat. It starts at 9 and is set to 30 by ResetPlayerHeadStatus.
    /// </summary>
    public static int JettonSpriDepth = 9;

    void Start()
    {       
    }

    /// <summary>
    /// Subscribes to Event_204 (profile loaded) and Event_4502 (title change). Messenger is called
    /// statically, so every seat receives every broadcast and each handler filters for itself.
    /// </summary>
    void InitEvnetListener()
    {
        if (!_InitEvent)
        {
            // Event_204 carries seat index, uin and profile; Event_4502 carries nothing, so each
            // seat re-reads its own title.
            Messenger<int, uint, CPlayerBaseState>.AddListener("Event_204",
                                                               OnRefreshPlayerInfo);
            Messenger.AddListener("Event_4502", OnRefreshTitle);
            _InitEvent = true;
        }
    }

    /// <summary>
    /// Undoes InitEvnetListener. It also stops this seat's countdown timer, the hurry sound and any
    /// pending win-money hide, so a closed or destroyed seat leaves no callbacks running against
    /// it. Does nothing if the listeners were never added.
    /// </summary>
    void RemoveEventListener()
    {
        if (_InitEvent)
        {
            Messenger<int, uint, CPlayerBaseState>.RemoveListener("Event_204",
                                                                  OnRefreshPlayerInfo);
            Messenger.RemoveListener("Event_4502", OnRefreshTitle);
            _InitEvent = false;

            // Must match the name StartBetCountDown registered under, which embeds playerIndex so
            // the seats' timers do not clash.
            string timeTickName = string.Format("Luck25_User_CountDownTime_{0}", playerIndex);
            GameTimer.GetInstance().UnRegister(timeTickName);

            GameSound.Instance.StopSound("Luck25Hurry.ogg", false);

            // Cancels only a win-money hide that is still pending.
            if (IsInvoking("HidPlayerWinMoney"))
            {
                CancelInvoke("HidPlayerWinMoney");
            }
        }
    }

    /// <summary>
    /// Looks up the title for the seat's current uin and hands it, with the head texture and
    /// countdown sprite objects, to TitleControl keyed by playerIndex.
    /// </summary>
    void OnRefreshTitle()
    {
        TitleStoreModel titleModel = DataReader.GetInstance().GetTitleStoreModel();
        int titleId = titleModel.GetTitle(_playerUin);
        TitleControl.GetInstance().RefreshTitle(playerIndex, titleId, playerHeadTex.gameObject, countDonwNewTimeSpr.gameObject);
    }

    /// <summary>
    /// Unity calls this when the object is destroyed; removing the static Messenger subscriptions
    /// stops them calling into a dead component.
    /// </summary>
    void OnDestroy()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// Fills and activates the seat from a fresh snapshot. Waiting status hides both ball layouts,
    /// while bet, draw and result pick the five- or seven-ball layout by ball count. All signs,
    /// badges, mask and effects are then cleared, the frame height set, listeners added, and the
    /// profile, money, balls and status refreshed.
    /// </summary>
    public void ShowPlayerHead(CTFPlayerInfo playerInfo)
    {
        if (luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        _playerInfo = playerInfo;
        handBetGold.SetActive(false);
        playerExpLabel.gameObject.SetActive(false);
        // bStatus is compared against LUCK25_PLAYERSTATUS values cast to byte; any other value
        // leaves both layouts as they were.
        if (_playerInfo.bStatus == (byte) LUCK25_PLAYERSTATUS.LUCK25_STATE_WAIT)
        {
            //idle status
            playerBallRoot5.SetActive(false);
            playerBallInfoRoot5.SetActive(false);

            playerBallRoot7.SetActive(false);
            playerBallInfoRoot7.SetActive(false);
        }
        else if (_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_BET)
        {
            RefreshPlayerBallRoot();           
        }
        else if (_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_DRAW)
        {
            RefreshPlayerBallRoot();
        }
        else if (_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_RESULT)
        {
            RefreshPlayerBallRoot();
        }
        
        gameObject.SetActive(true);
        ShowBombPointSign(false);
        SetGiveUpSigShow(false);
        SetWinSigShow(false);
        SetWinGlodShow(false);
        SetAllInSigShow(false);        
        SetBetAndPassBallStatus(BetStatus.STATUS_NONE, false);
        
        SetPlayerHeadMask(false);

        returnBetLab.gameObject.SetActive(false);

        showPrivateBallEff.SetActive(false);

        // Seat 0 keeps only the seven-ball total label visible; other seats show neither total
        // label until ShowPrivateBall reveals them.
        if (playerIndex != 0)
        {
            playerAllPointLab5.gameObject.SetActive(false);
            playerAllPointLab7.gameObject.SetActive(false);
        }
        else
        {
            playerAllPointLab5.gameObject.SetActive(false);
            playerAllPointLab7.gameObject.SetActive(true);
        }

        // Frame height follows the same bStatus as the layout choice above, so frame and layouts
        // agree.
        RefreshPlayerFrameBg();

        // Listeners are added before RefreshPlayerInfo so that the Event_204 broadcast from the
        // profile callback, even one that runs at once, finds OnRefreshPlayerInfo subscribed.
        InitEvnetListener();
        RefreshPlayerInfo();
        RefreshPlayerBall();
        RefreshPlayerStatus(LUCK25_PLAYERSTATUS.LUCK25_STATE_BET,_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_DRAW);      

        ResetCtrlPosition();
    }

    /// <summary>
    /// Resets _playerUin to 0 so a later ShowPlayerHead requests the profile again, then hides the
    /// seat and removes its listeners and timers.
    /// </summary>
    public void ClosePlyaerHead()
    {
        _playerUin = 0;
        gameObject.SetActive(false);
        RemoveEventListener();
    }

    /// <summary>
    /// Swaps in a new snapshot without redrawing; callers follow with whichever Refresh methods
    /// they need.
    /// </summary>
    public void SyncPlayerInfo(CTFPlayerInfo playerInfo)
    {
        _playerInfo = playerInfo;
    }

    ///手中筹码刷新
    public void RefreshPlayerHandGold(int nGold = 0)
    {
        // 0 clears the round-bet display and skips the animation. Any other value sets the label,
        // then flies handBetGold from its local origin to the hand-money label, and the background
        // appears only when the flight ends.
        if (nGold == 0)
        {
            roundBetGoldBg.gameObject.SetActive(false);
            roundBetGoldLab.text = string.Empty;
            return;
        }

        roundBetGoldLab.text = nGold.ToString();

        handBetGold.transform.localPosition = Vector3.zero;
        handBetGold.SetActive(true);
        // DOMove targets a world position while the start was set in local space, so the chip
        // flies from its parent's origin to wherever the label sits on screen, in 0.3 s.
        handBetGold.transform.DOMove(playerHandMoneys.transform.position, 0.3f).OnComplete(OnHandGoldMoveComplete).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Shows the background only if the label still has text, so a RefreshPlayerHandGold(0) that
    /// arrives mid-flight keeps it hidden.
    /// </summary>
    void OnHandGoldMoveComplete()
    {
        handBetGold.SetActive(false);
        if (!string.IsNullOrEmpty(roundBetGoldLab.text))
        {
            roundBetGoldBg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reverse of the hand-gold flight: a chip starts at the hand-money label and moves back to its
    /// local origin in 0.5 s, after which OnReturnBetComplete floats the amount.
    /// </summary>
    public void ReturnBetAni(int retBet)
    {
        returnBetLab.text = retBet.ToString();
        returnBetGold.transform.position = playerHandMoneys.transform.position;
        returnBetGold.SetActive(true);

        returnBetGold.transform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(OnReturnBetComplete).SetEase(Ease.Linear);
    }

    /// <summary>
    /// The returned amount starts at its local origin, rises 30 units over 1 s with InQuint easing
    /// (slow start, fast finish), then hides.
    /// </summary>
    void OnReturnBetComplete()
    {
        returnBetGold.SetActive(false);

        returnBetLab.gameObject.transform.localPosition = Vector3.zero;
        returnBetLab.gameObject.SetActive(true);
        returnBetLab.gameObject.transform.DOLocalMoveY(30, 1).OnComplete(OnReturnBetLabFlyComplete).SetEase(Ease.InQuint);
    }

    void OnReturnBetLabFlyComplete()
    {
        returnBetLab.gameObject.SetActive(false);
    }

    //加注筹码动画
    public void StartAddBaseBet()
    {
        if (luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        // LUCK28_RELAX mode shows no chips. Otherwise one chip labelled with the first configured
        // bet is spawned, the betting sound plays and the chip tweens to a random spot in the pot.
        if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
        {
            return;
        }

        GameObject goldPrefab = Instantiate(baseGoldPrefab) as GameObject;
        goldPrefab.SetActive(true);
        // The chip is first parented to the round-bet background and zeroed there, then reparented
        // to goldTransRoot. Unity keeps world position when transform.parent is set, so it starts
        // at this seat's bet background but moves in goldTransRoot's space.
        goldPrefab.transform.parent = roundBetGoldBg.transform;
        goldPrefab.transform.name = "Gold_"+playerIndex;
        goldPrefab.transform.localScale = new Vector3(0.8f, 0.8f);
        goldPrefab.transform.localPosition = Vector3.zero;
        goldPrefab.transform.parent = goldTransRoot;

        UISprite uiSprite = goldPrefab.GetComponent<UISprite>();
        // Post-increment: with the counter at 30, the sprite gets 30 and the label below gets 31,
        // leaving 32 for the next chip from any seat.
        uiSprite.depth = JettonSpriDepth++;

        // The prefab must hold a child named GoldPrefabTextLab; its label shows BetList[0]
        // formatted like the coin label.
        UILabel goldTextLabel = goldPrefab.transform.FindChild("GoldPrefabTextLab").GetComponent<UILabel>();
        if (goldTextLabel != null)
        {
            goldTextLabel.depth = JettonSpriDepth++;
            goldTextLabel.text = PlayerDataUtil.MoneyToString(luck25Model.GetTFGameConfigData().BetList[0], 4);
        }

        // Integer Random.Range excludes its upper bound, so the offset lies in x -80..79 and y
        // -60..59. In the guide game y narrows to -60..-51, and the rotation ranges over -35..34
        // degrees.
        int nRandXV = UnityEngine.Random.Range(-80, 80);
        int nRandYV = UnityEngine.Random.Range(-60, 60);
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            nRandYV = UnityEngine.Random.Range(-60, -50);
        }
        int nRotV = UnityEngine.Random.Range(-35, 35);
        Vector3 endPos = new Vector3(nRandXV, nRandYV, 0);

        // Append then Join runs the move and the rotation together over 0.4 s; the chip stays in
        // place under goldTransRoot once the sequence ends.
        Sequence baseBetSeq = DOTween.Sequence();
        baseBetSeq.Append(goldPrefab.transform.DOLocalMove(endPos, 0.4f).SetEase(Ease.Linear));
        baseBetSeq.Join(goldPrefab.transform.DOLocalRotate(new Vector3(0, 0, nRotV), 0.4f).SetEase(Ease.Linear));

        GameSound.Instance.Play("Luck25Betting", 1f, false, SoundType.Type_Sound, false, false);
        Log.D(ELogTag.Luck25, "StartAddBaseBet");
    }

    private void OnAddBaseBetComplete()
    {

    }

    ///玩家状态改变  iside : bool False 表示状态结束 True
    public void RefreshPlayerStatus(LUCK25_PLAYERSTATUS stauts,bool bTure)
    {
        moreInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// A nonzero amount shows "+" and the formatted amount, slides the label from y -50 to 0 over
    /// 1.5 s and schedules HidPlayerWinMoney in 3 s. Cancelling a pending hide first means a second
    /// win restarts the 3 s from its own arrival. Zero clears the text at once.
    /// </summary>
    public void RefreshPlayerWinMoney(int nMoney)
    {
        if(nMoney != 0)
        {
            playerWinMoneyLab.text = "+"+ PlayerDataUtil.MoneyToString(nMoney, 4);

            playerWinMoneyLab.gameObject.transform.localPosition = new Vector3(0, -50);
            playerWinMoneyLab.gameObject.transform.DOLocalMoveY(0, 1.5f).SetEase(Ease.OutQuint);

            if (IsInvoking("HidPlayerWinMoney"))
            {
                CancelInvoke("HidPlayerWinMoney");
            }
            Invoke("HidPlayerWinMoney",3);
        }
        else
        {
            playerWinMoneyLab.text = string.Empty;
        }
    }

    ///刷新界面信息
    public void RefreshPlayerInfo()
    {
        // A new uin triggers an async profile request whose callback rebroadcasts through
        // Event_204 with this seat's index, leaving the drawing to OnRefreshPlayerInfo. The same
        // uin skips the request, and money is refreshed either way.
        if (_playerUin != _playerInfo.dwUin)
        {
            _playerUin = _playerInfo.dwUin;
            DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    // The reply goes through the message bus rather than being drawn here, so it
                    // passes OnRefreshPlayerInfo's index and uin checks first.
                    Messenger<int, uint, CPlayerBaseState>.Broadcast("Event_204", playerIndex, (uint)getPlayer.ullUin, getPlayer);
                }
                else
                {
                    Log.D(ELogTag.Luck25,"getUserInfo getPlayer is null _leftUin:" + _playerUin);
                }
            });
        }

        RefreshPlayerMoney(_playerInfo.llCoinNum);
    }

    /// <summary>
    /// Receives every seat's Event_204 and acts only when both index and uin match, so a reply for
    /// a player who has since left this seat is ignored. During tutorials the tutorial variant
    /// draws instead.
    /// </summary>
    void OnRefreshPlayerInfo(int Index,uint uin, CPlayerBaseState getPlayer)
    {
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
            OnRefreshTutorialPlayerInfo(Index, uin, getPlayer);
        }
        else if (getPlayer != null)
        {

            string szNickName = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
            string szHeadUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
            // Stores the resolved name and head url in InfoCache under the player's uin.
            InfoCache.Instance().AddCache(getPlayer.ullUin, szNickName, szHeadUrl);

            // An empty name and "-" both display as "-".
            if (string.IsNullOrEmpty(szNickName) || szNickName == "-")
            {
                playerNameLab.text = "-";
            }
            else
            {
                playerNameLab.text = szNickName;
            }

            // With no head url the avatar uses a bundled texture; otherwise the image loads
            // through the cache under a key derived from the url.
            if (szHeadUrl.Length == 0)
            {
                IconUtil.SetTexture(playerHeadTex, "tutorial_sisterHeadImage");
            }
            else
            {
                string _headKey = PlayerDataUtil.GetKeyFromHeadUrl(szHeadUrl);
                CacheImageLoader.LoadCacheImage(_headKey, szHeadUrl, playerHeadTex);
            }
        }
    }

    /// <summary>
    /// The local player, whose uin equals GameInfo's, is drawn from the real profile. Any other
    /// seat is a tutorial robot: uin local+1 takes robot 0 and any other uin takes robot 1.
    /// </summary>
    void OnRefreshTutorialPlayerInfo(int Index, uint uin, CPlayerBaseState getPlayer)
    {
        //主角
        if (uin == GameInfo.Instance().Uin)
        {
            if (getPlayer != null)
            {
                string szNickName = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
                string szHeadUrl = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
                InfoCache.Instance().AddCache(getPlayer.ullUin, szNickName, szHeadUrl);

                if (string.IsNullOrEmpty(szNickName) || szNickName == "-")
                {
                    playerNameLab.text = "-";
                }
                else
                {
                    playerNameLab.text = szNickName;
                }

                string _headKey = PlayerDataUtil.GetKeyFromHeadUrl(szHeadUrl);
                CacheImageLoader.LoadCacheImage(_headKey, szHeadUrl, playerHeadTex);
            }
        }
        else
        {
            int curGameIdx = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData[] robotDatas = null;
            if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curGameIdx))
            {
                robotDatas = TutorialSystem.GetInstance().robotDataMap[curGameIdx];
            }
            else
            {
                // Game indexes without their own robot set reuse entry 1.
                robotDatas = TutorialSystem.GetInstance().robotDataMap[1];
            }

            if (uin == GameInfo.Instance().Uin + 1)
            {
                playerNameLab.text = robotDatas[0].Nick;
                IconUtil.SetTexture(playerHeadTex, robotDatas[0].HeadImage);
            }
            else
            {
                playerNameLab.text = robotDatas[1].Nick;
                IconUtil.SetTexture(playerHeadTex, robotDatas[1].HeadImage);
            }
        }
    }

    ///刷新牌堆
    public void RefreshPlayerBallRoot()
    {
        // Seat 0's layout is left alone. Other seats show the five-ball layout for up to five
        // balls and the seven-ball layout beyond; six balls, for example, picks the seven-ball
        // roots.
        if (playerIndex != 0)
        {
            //玩家
            playerBallRoot5.SetActive(_playerInfo.bBallCount <= 5);
            playerBallInfoRoot5.SetActive(_playerInfo.bBallCount <= 5);

            playerBallRoot7.SetActive(_playerInfo.bBallCount > 5);
            playerBallInfoRoot7.SetActive(_playerInfo.bBallCount > 5); 
            
        }
    }

    /// <summary>
    /// Redraws ball sprites and point labels from _playerInfo. It sums the first bBallCount entries
    /// of szBall, shows that many sprites in both layouts and hides the rest, then fills the labels
    /// by seat and game mode against gameRuleMaxPoint.
    /// </summary>
    public void RefreshPlayerBall()
    {
        if (luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        int allPoint = 0;
        // With no snapshot or ball array it returns before drawing, leaving the previous sprites
        // and labels on screen.
        if (_playerInfo == null)
        {
            return;
        }
        if (_playerInfo.szBall == null)
        {
            return;
        }
        for (int i = 0; i < _playerInfo.bBallCount; ++i)
        {
            allPoint += _playerInfo.szBall[i];
        }

        // Both layouts are filled every time, whichever is visible, so a later switch between
        // layouts already shows the current balls.
        for (int i = 0; i < playerBallsSpr5.Length; ++i)
        {
            if (i < _playerInfo.bBallCount)
            {
                playerBallsSpr5[i].gameObject.SetActive(true);
                // LUCK28_RELAX mode shows every ball face up; other seats use the small sprite set
                // and seat 0 the Big set.
                if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
                {
                    if (playerIndex != 0)
                    {
                        playerBallsSpr5[i].spriteName = string.Format("Ball_{0}", _playerInfo.szBall[i]);
                    }
                    else
                    {
                        playerBallsSpr5[i].spriteName = string.Format("Ball_{0}Big", _playerInfo.szBall[i]);
                    }
                }
                else
                {
                    // Outside LUCK28_RELAX mode another seat's first ball shows the face-down
                    // sprite, while seat 0 sees its own first ball.
                    if (i == 0 && playerIndex != 0)
                    {
                        playerBallsSpr5[i].spriteName = "Ball_unknowBig";
                    }
                    else
                    {
                        playerBallsSpr5[i].spriteName = string.Format("Ball_{0}Big", _playerInfo.szBall[i]);
                    }
                }                
            }
            else
            {
                playerBallsSpr5[i].gameObject.SetActive(false);
            }                       
        }

        for (int i = 0; i < playerBallsSpr7.Length; ++i)
        {
            if (i < _playerInfo.bBallCount)
            {
                playerBallsSpr7[i].gameObject.SetActive(true);
                if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
                {
                    if (playerIndex != 0)
                    {
                        playerBallsSpr7[i].spriteName = string.Format("Ball_{0}", _playerInfo.szBall[i]);
                    }
                    else
                    {
                        playerBallsSpr7[i].spriteName = string.Format("Ball_{0}Big", _playerInfo.szBall[i]);
                    }
                }
                else
                {
                    if (i == 0 && playerIndex != 0)
                    {
                        playerBallsSpr7[i].spriteName = "Ball_unknowBig";
                    }
                    else
                    {
                        playerBallsSpr7[i].spriteName = string.Format("Ball_{0}Big", _playerInfo.szBall[i]);
                    }
                }  
            }
            else
            {
                playerBallsSpr7[i].gameObject.SetActive(false);
            }
        }

        if (playerIndex != 0)
        {
            // Other seats: LUCK28_RELAX mode clears both total labels, while the normal mode
            // passes "?" to the total-label format so no total number appears.
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
            {
                playerAllPointLab5.text = string.Empty;
                playerAllPointLab7.text = string.Empty;
                // LUCK28_RELAX mode counts a bust only above the limit, so a sum of exactly 28
                // gets the non-bust key.
                if (allPoint > gameRuleMaxPoint)
                {
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91033", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
                else
                {
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91030", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
            }
            else
            {
                // 大于上限，爆牌
                if (allPoint >= gameRuleMaxPoint)
                {
                    // In the normal mode a sum of exactly 28 already takes the bust keys.
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91032", "?");
                    playerAllPointLab5.text = langStr;
                    playerAllPointLab7.text = langStr;

                    langStr = ConfigManager.GetInstance().GetLanguage("#91033", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
                // 没爆
                else
                {
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91029", "?");
                    playerAllPointLab5.text = langStr;
                    playerAllPointLab7.text = langStr;

                    langStr = ConfigManager.GetInstance().GetLanguage("#91030", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
            }
        }
        else
        {
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
            {
                playerAllPointLab5.text = string.Empty;
                playerAllPointLab7.text = string.Empty;
                if (allPoint > gameRuleMaxPoint)
                {
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91033", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
                else
                {
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91030", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
            }
            else
            {
                // Seat 0 in the normal mode tests the bust limit on the sum without its private
                // first ball. For balls 9, 8, 7, 6 the sum is 30 and 30 minus 9 is 21, below 28,
                // so the total labels get 30 and the public labels 21. The add and subtract around
                // each label keep allPoint on the right value.
                allPoint -= _playerInfo.szBall[0];
                // 大于上限，爆牌
                if (allPoint >= gameRuleMaxPoint)
                {
                    allPoint += _playerInfo.szBall[0];
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91032", allPoint);
                    playerAllPointLab5.text = langStr;
                    playerAllPointLab7.text = langStr;

                    allPoint -= _playerInfo.szBall[0];
                    langStr = ConfigManager.GetInstance().GetLanguage("#91033", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
                // 没爆
                else
                {
                    allPoint += _playerInfo.szBall[0];
                    string langStr = ConfigManager.GetInstance().GetLanguage("#91029", allPoint);
                    playerAllPointLab5.text = langStr;
                    playerAllPointLab7.text = langStr;

                    allPoint -= _playerInfo.szBall[0];
                    langStr = ConfigManager.GetInstance().GetLanguage("#91030", allPoint);
                    playerPublicPointLab7.text = langStr;
                    playerPublicPointLab5.text = langStr;
                }
            }            
        }
    }

    /// <summary>
    /// Target of the delayed Invoke in RefreshPlayerWinMoney, called by its name string.
    /// </summary>
    void HidPlayerWinMoney()
    {
        playerWinMoneyLab.text = string.Empty;
    }

    /// <summary>
    /// Giving up and the all-in sign exclude each other: showing give-up hides all-in, while hiding
    /// give-up leaves all-in as it is.
    /// </summary>
    public void SetGiveUpSigShow(bool bShow)
    {
        giveUpStatusSig.SetActive(bShow);
        if (bShow)
        {
            SetAllInSigShow(false);
        }
    }

    /// <summary>
    /// Showing the bust sign also applies the tall mask on other seats, hides all-in and plays the
    /// bomb sound each time.
    /// </summary>
    public void ShowBombPointSign(bool bBomb)
    {
        bombPointSignSpr.gameObject.SetActive(bBomb);

        if (bBomb)
        {
            SetPlayerHeadMask(true, true);
            SetAllInSigShow(false);
            GameSound.Instance.Play("Luck25BombPoint");
        }
    }

    /// <summary>
    /// The victory sound plays only for seat 0. winStatusSig and winEffect may be unassigned, and
    /// showBallBtnRoot is set active whether bShow is true or false.
    /// </summary>
    public void SetWinSigShow(bool bShow)
    {
        if (bShow && playerIndex == 0)
        {
            GameSound.Instance.Play("Luck25Victory");
        }

        if (winStatusSig!= null)
        {
            winStatusSig.SetActive(bShow);
        }

        if (winEffect != null)
        {
            winEffect.SetActive(bShow);
        }

        if (bShow)
        {
            SetAllInSigShow(false);
        }

        if (showBallBtnRoot)
        {
            showBallBtnRoot.SetActive(true);
        }
    }

    public void SetWinGlodShow(bool bShow)
    {
        WinGlodEffect.SetActive(bShow);
    }

    public void SetAllInSigShow(bool bShow)
    {
        allinSigSpr.SetActive(bShow);
    }

    /// <summary>
    /// Reveals the private first ball at round end. ballVal is written into szBall[0] of the
    /// snapshot, the sum is recomputed and both total labels are made visible. A value of 0, or a
    /// missing snapshot or ball array, leaves everything unchanged.
    /// </summary>
    public void ShowPrivateBall(int ballVal,bool bWin ,eLuck25GameEndState showState)
    {
        if (luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        if (_playerInfo == null)
        {
            return;
        }
        if (_playerInfo.szBall == null)
        {
            return;
        }
        if (ballVal == 0)
        {
            return;
        }
        if (playerIndex != 0)
        {
            // Other seats play a reveal effect; seat 0 already sees its own first ball.
            showPrivateBallEff.SetActive(true);
        }

        // Writing into the snapshot means later sums computed from it include the revealed value.
        _playerInfo.szBall[0] = (byte)ballVal;
        // Sums every dealt ball including the revealed one. With ballVal 9 and public balls 8, 7,
        // 6 the sum is 30, above 28, so the bust branch runs.
        int allPoint = 0;
        int maxValue = 0;
        for (int i = 0; i < _playerInfo.bBallCount; ++i)
        {
            allPoint += _playerInfo.szBall[i];
            if (i > 0 && _playerInfo.szBall[i] > maxValue)
            {
                maxValue = _playerInfo.szBall[i];
            }
        }

        playerAllPointLab5.gameObject.SetActive(true);
        playerAllPointLab7.gameObject.SetActive(true);

        string langKey = string.Empty;
        // 大于上限，爆牌
        if (allPoint > gameRuleMaxPoint)
        {
            // In LUCK25 mode seat 0's seven-ball and five-ball total labels get different keys,
            // and a win picks the red font with a win key; other seats set both labels from one
            // key. The private ball is then subtracted and the public labels get the rest, with a
            // win key when bWin.
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                string langStr = string.Empty;
                if (playerIndex == 0)
                {
                    if (bWin)
                    {
                        langKey = "#91034";
                    }
                    else
                    {
                        langKey = "#91032";
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab7.text = langStr;
                    if (bWin)
                    {
                        langKey = "#91055";
                        playerAllPointLab5.bitmapFont = fontAllPointRed;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointRed;
                        }
                    }
                    else
                    {
                        langKey = "#91033";
                        playerAllPointLab5.bitmapFont = fontAllPointBlack;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointBlack;
                        }
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab5.text = langStr;
                }
                else
                {
                    if (bWin)
                    {
                        langKey = "#91055";
                        playerAllPointLab5.bitmapFont = fontAllPointRed;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointRed;
                        }
                    }
                    else
                    {
                        langKey = "#91033";
                        playerAllPointLab5.bitmapFont = fontAllPointBlack;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointBlack;
                        }
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab7.text = langStr;
                    playerAllPointLab5.text = langStr;
                }
                // The public sum leaves out the private ball: in the example 30 minus 9 shows 21.
                allPoint -= _playerInfo.szBall[0];

                if (bWin)
                {
                    langKey = "#91035";
                }
                else
                {
                    langKey = "#91033";
                }
                langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                playerPublicPointLab7.text = langStr;
                playerPublicPointLab5.text = langStr;
            }
            else
            {
                // Modes other than LUCK25 clear both totals and show the full sum on the public
                // labels.
                playerAllPointLab5.text = string.Empty;
                playerAllPointLab7.text = string.Empty;
                string langStr = ConfigManager.GetInstance().GetLanguage("#91033", allPoint);
                playerPublicPointLab7.text = langStr;
                playerPublicPointLab5.text = langStr;
            }            
            // A bust that is not a win raises the bust sign, which also masks the head and plays
            // its sound.
            if (bWin == false)
            {
                ShowBombPointSign(true);
            }
        }
        // 没爆
        else
        {
            if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                string langStr = string.Empty;
                if (playerIndex == 0)
                {
                    if (bWin)
                    {
                        langKey = "#91034";
                    }
                    else
                    {
                        langKey = "#91029";
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab7.text = langStr;
                    if (bWin)
                    {
                        langKey = "#91055";
                        playerAllPointLab5.bitmapFont = fontAllPointRed;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointRed;
                        }
                    }
                    else
                    {
                        langKey = "#91030";
                        playerAllPointLab5.bitmapFont = fontAllPointBlack;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointBlack;
                        }
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab5.text = langStr;
                }
                else
                {
                    if (bWin)
                    {
                        langKey = "#91055";
                        playerAllPointLab5.bitmapFont = fontAllPointRed;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointRed;
                        }
                    }
                    else
                    {
                        langKey = "#91030";
                        playerAllPointLab5.bitmapFont = fontAllPointBlack;
                        if (playerIndex != 0)
                        {
                            playerAllPointLab7.bitmapFont = fontAllPointBlack;
                        }
                    }
                    langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                    playerAllPointLab7.text = langStr;
                    playerAllPointLab5.text = langStr;
                }
                // Same subtraction as the bust branch, so the public labels never count the
                // private ball.
                allPoint -= _playerInfo.szBall[0];

                if (bWin)
                {
                    langKey = "#91035";
                }
                else
                {
                    langKey = "#91030";
                }
                langStr = ConfigManager.GetInstance().GetLanguage(langKey, allPoint);
                playerPublicPointLab7.text = langStr;
                playerPublicPointLab5.text = langStr;
            }
            else
            {
                // Modes other than LUCK25 without a bust clear only the five-ball total and format
                // the public labels with 0.
                playerAllPointLab5.text = string.Empty;
                string langStr = ConfigManager.GetInstance().GetLanguage("#91030", 0);
                playerPublicPointLab7.text = langStr;
                playerPublicPointLab5.text = langStr;
            }            
        }

        moreInfo.gameObject.SetActive(false);

        // Both layouts' first slots switch to the revealed ball's face.
        playerBallsSpr5[0].spriteName = string.Format("Ball_{0}Big", ballVal);
        playerBallsSpr7[0].spriteName = string.Format("Ball_{0}Big", ballVal);
    }

    public void RefreshPlayerMoney(long money)
    {
        string szMoneyString = PlayerDataUtil.MoneyToString(money,4);
        playerMoneyLab.text = szMoneyString;
    }

    ///开始倒计时
    public void StartBetCountDown(uint startTime , int durTime)
    {
        // The turn sound plays only when the seat holds the local player.
        if (_playerInfo != null && _playerInfo.dwUin == GameInfo.Instance().Uin)
        {
            GameSound.Instance.Play("Luck25Myturn");
        }
        // startTime is a UTC timestamp compared with server time, so the remaining time accounts
        // for seconds spent before this call. Example: durTime 15 started 3 s ago gives dDurTime
        // 12, fAmount 1 and fSpeed 15/12 = 1.25.
        DateTime startTimeDate = TimeHelper.ConvertUtcToDateTime(startTime);
        DateTime nowTime = TimeHelper.ServerTime();
        TimeSpan difTime = nowTime - startTimeDate;
        float dDurTime = durTime - (float)difTime.TotalSeconds;
        float fstartCountTime = (float) (durTime - difTime.TotalSeconds);
        // At this point fstartCountTime equals dDurTime, so the fill starts full and drains from
        // there.
        float fAmount = fstartCountTime / dDurTime;
        float fSpeed = (float) durTime / dDurTime;

        countDonwNewTimeSpr.fillAmount = fAmount;
        countDownTimeSpr.gameObject.SetActive(true);
        playerBg.gameObject.SetActive(false);
        userTimeAni.gameObject.SetActive(true);

        // Seat 0 plays clip "playtime" and other seats "playtime 2"; each starts (1 -
        // countDownTimeSpr.fillAmount) * 10 seconds into its clip at speed fSpeed.
        if (playerIndex == 0)
        {
            userTimeAni["playtime"].speed = fSpeed;
            userTimeAni["playtime"].time = (1 - countDownTimeSpr.fillAmount)*10.0f;
            userTimeAni.Play("playtime");
        }
        else
        {
            userTimeAni["playtime 2"].speed = fSpeed;
            userTimeAni["playtime 2"].time = (1 - countDownTimeSpr.fillAmount)*10.0f;
            userTimeAni.Play("playtime 2");
        }

        countDownTimeLab.text = string.Format("{0:00}", dDurTime);
        
        // Unregistering first replaces any countdown still running for this seat, so two
        // countdowns never tick together.
        string timeTickName = string.Format("Luck25_User_CountDownTime_{0}", playerIndex);
        GameTimer.GetInstance().UnRegister(timeTickName);
        int nDurTimesRate = 50;

        // Cleared so each new countdown can warn once.
        IsWarninged = false;

        // Each tick recomputes the remaining time from server time instead of counting ticks, so
        // fill and label stay right after frame stalls. Continuing the example, 6 s after the call
        // there are 6 s left, and 6 over dDurTime 12 gives fill 0.5.
        GameTimer.GetInstance().Register(timeTickName, nDurTimesRate, 0, delegate(int count,float millisecond)
        {
            nowTime = TimeHelper.ServerTime();
            difTime = nowTime - startTimeDate;
            fstartCountTime = (float)(durTime - difTime.TotalSeconds);
            fAmount = fstartCountTime / dDurTime;
            int nShowTime = (int)fstartCountTime;
            countDonwNewTimeSpr.fillAmount = fAmount;

            countDownTimeLab.text = string.Format("{0:00}", nShowTime);
            // At zero or below, the label pins to 00, the timer unregisters itself and the hurry
            // sound stops.
            if (fstartCountTime <= 0)
            {
                countDownTimeLab.text = string.Format("{0:00}", 0);
                GameTimer.GetInstance().UnRegister(timeTickName);
                GameSound.Instance.StopSound("Luck25Hurry.ogg", false);
            }
            // Only the local player's seat warns, once per countdown: the signal is dispatched and
            // the hurry sound starts.
            if (nShowTime < TIMER_WARNING_TIME && _playerInfo != null && _playerInfo.dwUin == GameInfo.Instance().Uin && !IsWarninged)
            {
                IsWarninged = true;
                HandleSignal.Dispatch("WarningTime");
                GameSound.Instance.Play("Luck25Hurry.ogg", 1f, true, SoundType.Type_Sound, false, false);
            }
        });
    }

    /// <summary>
    /// Stops this seat's countdown and restores the normal frame; the hurry sound is stopped here
    /// only on seat 0.
    /// </summary>
    public void ResetBetCountDown()
    {
        string timeTickName = string.Format("Luck25_User_CountDownTime_{0}",playerIndex);
        GameTimer.GetInstance().UnRegister(timeTickName);
        if (playerIndex == 0)
        {
            GameSound.Instance.StopSound("Luck25Hurry.ogg", false);
        }

        countDownTimeSpr.gameObject.SetActive(false);
        playerBg.gameObject.SetActive(true);
        countDownTimeSpr.fillAmount = 1;
        userTimeAni.gameObject.SetActive(false);

        countDownTimeLab.text = "00";
    }

    /// <summary>
    /// Prepares an empty five-ball layout at deal start: both layouts' sprites are hidden, other
    /// seats' frames expand to 190, and the public labels are formatted with 0.
    /// </summary>
    public void StartPlayerBallsInit()
    {
        playerBallRoot5.SetActive(true);
        playerBallInfoRoot5.SetActive(true);
        if (playerIndex != 0)
        {
            playerBg.height = 190;
        }
     
        for (int i = 0; i < playerBallsSpr5.Length; ++i)
        {
            playerBallsSpr5[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < playerBallsSpr7.Length; ++i)
        {
            playerBallsSpr7[i].gameObject.SetActive(false);
        }

        string langstr = ConfigManager.GetInstance().GetLanguage("#91030", 0);
        playerPublicPointLab7.text = langstr;
        playerPublicPointLab5.text = langstr;
    }

    public void StartMoveHandGold()
    {
        if(luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }

        // Animates the player's last bet as a chip in the pot. It skips LUCK28_RELAX mode and
        // missing references, and the betting sound still plays when iLastBetNum is 0 and no chip
        // is made.
        if (luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX)
        {
            return;
        }

        if (_playerInfo == null || goldTransRoot == null)
        {
            return;
        }

        if(roundBetGoldLab == null)
        {
            return;
        }

        if (_playerInfo.iLastBetNum != 0)
        {
            int nStepIndex = 0;
            int[] configList = luck25Model.GetTFGameConfigData().BetList;

            //把收到加注的积分，放入最近的积分堆中
            if (configList != null)
            {
                // Walks BetList from the top down to choose the chip image: an exact match, or the
                // first step whose lower neighbour the bet exceeds. With BetList 10, 20, 50, 100,
                // a bet of 60 stops at index 3 since 60 > 50, 20 stops at index 1 by exact match,
                // and 5 never stops and keeps index 0.
                for (int i = luck25Model.GetTFGameConfigData().bBetCount - 1; i > 0; --i)
                {
                    if (luck25Model.GetTFGameConfigData().BetList == null)
                    {
                        break;
                    }
                    if (_playerInfo.iLastBetNum == luck25Model.GetTFGameConfigData().BetList[i])
                    {
                        nStepIndex = i;
                        break;
                    }

                    if (_playerInfo.iLastBetNum > luck25Model.GetTFGameConfigData().BetList[i-1])
                    {
                        nStepIndex = i;
                        break;
                    }
                }
            }

            GameObject goldPrefab = Instantiate(baseGoldPrefab) as GameObject;
            goldPrefab.SetActive(true);
            goldPrefab.transform.parent = roundBetGoldBg.transform;
            goldPrefab.transform.name = "Gold_" + playerIndex;
            goldPrefab.transform.localScale = new Vector3(0.8f, 0.8f);
            goldPrefab.transform.localPosition = Vector3.zero;

            Log.D(ELogTag.Luck25,"StartMoveHandGold index:" + nStepIndex);
            Log.D(ELogTag.Luck25,"StartMoveHandGold _playerInfo.iLastBetNum:" + _playerInfo.iLastBetNum);
            Log.D(ELogTag.Luck25,"StartMoveHandGold playerIndex:" + playerIndex);

            UISprite uiSprite = goldPrefab.GetComponent<UISprite>();
            if (uiSprite != null)
            {
                // Chip sprites are numbered from 1, so step index 3 uses ChipPond_4.
                int nImgIndex = nStepIndex + 1;
                uiSprite.spriteName = "ChipPond_" + nImgIndex;

                // Same shared depth counter as StartAddBaseBet, two values per chip.
                uiSprite.depth = JettonSpriDepth++;
            }

            UILabel goldTextLabel = goldPrefab.transform.FindChild("GoldPrefabTextLab").GetComponent<UILabel>();
            if (goldTextLabel != null)
            {
                goldTextLabel.depth = JettonSpriDepth++;
                goldTextLabel.text = PlayerDataUtil.MoneyToString(_playerInfo.iLastBetNum, 4);
            }
            // Reparented only after being zeroed under the bet background, so the chip starts
            // there in world space, as in StartAddBaseBet.
            goldPrefab.transform.parent = goldTransRoot;

            int nRandXV = UnityEngine.Random.Range(-80, 80);
            int nRandYV = UnityEngine.Random.Range(-60, 60);
            if (TutorialSystem.GetInstance().IsGuideGame)
            {
                nRandYV = UnityEngine.Random.Range(-60, -50);
            }
            int nRotV = UnityEngine.Random.Range(-35, 35);
            Vector3 endPos = new Vector3(nRandXV, nRandYV, 0);

            Sequence baseBetSeq = DOTween.Sequence();
            baseBetSeq.Append(goldPrefab.transform.DOLocalMove(endPos, 0.4f).SetEase(Ease.Linear));
            baseBetSeq.Join(goldPrefab.transform.DOLocalRotate(new Vector3(0, 0, nRotV), 0.4f).SetEase(Ease.Linear));
        }

        GameSound.Instance.Play("Luck25Betting", 1f, false, SoundType.Type_Sound, false, false);
    }

    /// <summary>
    /// Shows one bet-action badge and plays a matching voice line. Badge index: first bet 0; follow
    /// 1 or 2, add bet 3 or 4, all-in 5 or 6, with bPassBall picking the lower; after all-in 8 with
    /// bPassBall, else 7. STATUS_NONE hides every badge and plays nothing.
    /// </summary>
    public void SetBetAndPassBallStatus(BetStatus betStatus,bool bPassBall,bool bBiggestBet = false)
    {
        int nStatus = 0;

        if (betStatus == BetStatus.STATUS_NONE)
        {
            for (int i = 0; i < this.betStatusList.Length; ++i)
            {
                this.betStatusList[i].SetActive(false);
            }
            
            return;
            
        }

        if (betStatus == BetStatus.STATUS_FOLLOW)
        {
            if (bPassBall)
            {
                nStatus = 1;
            }
            else
            {
                nStatus = 2;
            }
            
            int nMin = 1;//闭区间 [1,4]
            int nMax = 4;//开区间 [1,4)
            // Integer Random.Range excludes nMax, so follow lines draw variants 1 to 3, and the
            // first follow of a round always uses 1.
            int nRandom = UnityEngine.Random.Range(nMin, nMax);
            if (nRandom == nMax)
            {
                nRandom = nMin;
                Log.E(ELogTag.Luck25, "random == nMax");
            }
            if (m_bFirstFollowSound)
            {
                nRandom = 1;
                m_bFirstFollowSound = false;
            }
            
            // The voice gender comes from an async profile lookup, so the sound can lag the badge,
            // and no sound plays without a profile. nRandom is captured by the closure.
            DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    if (getPlayer.iGender == (int)Sex.Boy)
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_follow0{0}_male", nRandom));
                    }
                    else
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_follow0{0}_famale", nRandom));
                    }
                }
            });
        }
        else if (betStatus == BetStatus.STATUS_ADD_BET)
        {
            if (bPassBall)
            {
                nStatus = 3;
            }
            else
            {
                nStatus = 4;
            }
            
            int nMin = 1;//闭区间 [1,3]
            int nMax = 3;//开区间 [1,3)
            // Add-bet lines draw variant 1 or 2; bBiggestBet forces variant 3.
            int nRandom = UnityEngine.Random.Range(nMin, nMax);
            if (nRandom == nMax)
            {
                nRandom = nMin;
                Log.E(ELogTag.Luck25, "random == nMax");
            }
            if (bBiggestBet)
            {
                nRandom = 3;
            }
            
            DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    if (getPlayer.iGender == (int)Sex.Boy)
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_fill0{0}_male", nRandom));
                    }
                    else
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_fill0{0}_famale", nRandom));
                    }
                }
            });
        }
        else if (betStatus == BetStatus.STATUS_ALLIN)
        {
            if (bPassBall)
            {
                nStatus = 5;
            }
            else
            {
                nStatus = 6;
            }

            int nMin = 1;//闭区间 [1,3]
            int nMax = 3;//开区间 [1,3)
            // All-in lines draw only variants 1 or 2.
            int nRandom = UnityEngine.Random.Range(nMin, nMax);
            if (nRandom == nMax)
            {
                nRandom = nMin;
                Log.E(ELogTag.Luck25, "random == nMax");
            }
            
            DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    if (getPlayer.iGender == (int)Sex.Boy)
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_allin0{0}_male", nRandom));
                    }
                    else
                    {
                        GameSound.Instance.Play(string.Format("Luck28_Game_allin0{0}_famale", nRandom));
                    }
                }
            });
        }
        else if (betStatus == BetStatus.STATUS_AFTER_ALLIN)
        {
            // After all-in, bPassBall selects the noball line and badge 8; otherwise the yesball
            // line and badge 7.
            if (bPassBall)
            {
                DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
                {
                    if (getPlayer != null)
                    {
                        if (getPlayer.iGender == (int)Sex.Boy)
                        {
                            GameSound.Instance.Play("Luck28_Game_noball_male");
                        }
                        else
                        {
                            GameSound.Instance.Play("Luck28_Game_noball_famale");
                        }
                    }
                });
                nStatus = 8;
            }
            else
            {
                DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
                {
                    if (getPlayer != null)
                    {
                        if (getPlayer.iGender == (int)Sex.Boy)
                        {
                            GameSound.Instance.Play("Luck28_Game_yesball_male");
                        }
                        else
                        {
                            GameSound.Instance.Play("Luck28_Game_yesball_famale");
                        }
                    }
                });
                nStatus = 7;
            }
        }
        else if (betStatus == BetStatus.STATUS_FIRST)
        {
            nStatus = 0;
            DataReader.GetInstance().GetPlayerProfile(_playerUin, delegate(CPlayerBaseState getPlayer)
            {
                if (getPlayer != null)
                {
                    if (getPlayer.iGender == (int)Sex.Boy)
                    {
                        GameSound.Instance.Play("Luck28_Game_bet_male");
                    }
                    else
                    {
                        GameSound.Instance.Play("Luck28_Game_bet_famale");
                    }
                }
            });
        }
        
        // Activates only the badge at nStatus and hides the rest.
        for (int i = 0; i < this.betStatusList.Length; ++i)
        {
            if (i == nStatus)
            {
                this.betStatusList[i].SetActive(true);
            }
            else
            {
                this.betStatusList[i].SetActive(false);
            }
        }
    }
   
    /// <summary>
    /// Only other seats resize the mask: 190 tall for the big mask, matching the expanded frame,
    /// and 103 otherwise. Seat 0 keeps its mask size.
    /// </summary>
    public void SetPlayerHeadMask(bool bShow,bool bBigMask = false)
    {
        playerMask.SetActive(bShow);
        if (bBigMask == true)
        {
            if (playerIndex != 0)
            {
                playerMask.GetComponent<UISprite>().height = 190;
            }
        }
        else
        {
            if (playerIndex != 0)
            {
                playerMask.GetComponent<UISprite>().height = 103;
            }
        }
    }

    /// <summary>
    /// Other seats collapse to 103 while waiting or showing results and expand to 190 during bet
    /// and draw; seat 0's frame is untouched.
    /// </summary>
    public void RefreshPlayerFrameBg()
    {
        if (_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_WAIT ||_playerInfo.bStatus == (byte)LUCK25_PLAYERSTATUS.LUCK25_STATE_RESULT)
        {
            if (playerIndex != 0)
            {
                playerBg.height = 103;
            }         
        }
        else
        {
            if (playerIndex != 0)
            {
                playerBg.height = 190;
            }
        }
    }

    /// <summary>
    /// Marks the player as out of the round: collapses the frame, hides both ball layouts, masks
    /// the head and stops the countdown.
    /// </summary>
    public void PlayerOut()
    {
        if (playerIndex != 0)
        {
            playerBg.height = 103;
        }
        playerBallRoot5.SetActive(false);
        playerBallInfoRoot5.SetActive(false);

        playerBallRoot7.SetActive(false);
        playerBallInfoRoot7.SetActive(false);
        // Plain mask, so other seats get the 103-tall mask that fits the collapsed frame.
        SetPlayerHeadMask(true);
        ResetBetCountDown();
    }

    /// <summary>
    /// Returns the seat to its empty round state. It also resets the shared chip depth counter and
    /// sets the first-follow sound flag back.
    /// </summary>
    public void ResetPlayerHeadStatus()
    {
        if (luck25Model == null)
        {
            luck25Model = DataReader.GetInstance().GetLuck25Model();
        }
        moreInfo.gameObject.SetActive(false);
        handBetGold.SetActive(false);
        winStatusSig.SetActive(false);
        // Hides every badge without playing a sound.
        SetBetAndPassBallStatus(BetStatus.STATUS_NONE, false);
        playerBallRoot5.SetActive(false);
        playerBallInfoRoot5.SetActive(false);
        playerBallRoot7.SetActive(false);
        playerBallInfoRoot7.SetActive(false);
        
        if (playerIndex != 0)
        {
            playerAllPointLab5.gameObject.SetActive(false);
            playerAllPointLab7.gameObject.SetActive(false);
        }
        else
        {
            playerAllPointLab5.gameObject.SetActive(false);
            playerAllPointLab7.gameObject.SetActive(true);
        }

        returnBetLab.gameObject.SetActive(false);

        showPrivateBallEff.SetActive(false);

        SetPlayerHeadMask(false);
        if (playerIndex != 0)
        {
            playerBg.height = 103;
        }
      
        for (int i = 0; i < playerBallsSpr5.Length; ++i)
        {
            playerBallsSpr5[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < playerBallsSpr7.Length; ++i)
        {
            playerBallsSpr7[i].gameObject.SetActive(false);
        }

        // Static reset: calling this for any one seat changes depth for chips later spawned by all
        // seats.
        JettonSpriDepth = JettonSpriDefaultDepth;

        ShowBombPointSign(false);
        SetGiveUpSigShow(false);
        SetWinSigShow(false);
        SetWinGlodShow(false);
        SetAllInSigShow(false);
        // Passing 0 hides the round-bet background and clears its label.
        RefreshPlayerHandGold(0);

        // LUCK25 mode, or no model, shows zeroed totals and public sums; other modes clear the
        // totals and zero the public labels.
        if (luck25Model == null || luck25Model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
        {
            string langStr = ConfigManager.GetInstance().GetLanguage("#91029", 0);
            playerAllPointLab5.text = langStr;
            playerAllPointLab7.text = langStr;
            langStr = ConfigManager.GetInstance().GetLanguage("#91030", 0);
            playerPublicPointLab7.text = langStr;
            playerPublicPointLab5.text = langStr;
        }
        else
        {
            playerAllPointLab5.text = string.Empty;
            playerAllPointLab7.text = string.Empty;
            string langStr = ConfigManager.GetInstance().GetLanguage("#91030", 0);
            playerPublicPointLab7.text = langStr;
            playerPublicPointLab5.text = langStr;
        }

        m_bFirstFollowSound = true;
    }

    /// <summary>
    /// Returns the transform of the last dealt ball slot. Up to five balls use the five-ball array,
    /// more use the seven-ball array. An out-of-range index, such as -1 when no balls are dealt,
    /// falls back to slot 1, and null means no snapshot or array.
    /// </summary>
    public Transform GetValidBallPos()
    {
        if (_playerInfo == null)
        {
            return null;
        }
        int nResultBall = _playerInfo.bBallCount - 1;
        if (nResultBall < 5)
        {
            if (playerBallsSpr5 == null)
            {
                return null;
            }
            // Unity's implicit bool on the sprite also skips destroyed or unassigned slots.
            if (nResultBall >= 0 && nResultBall < playerBallsSpr5.Length && playerBallsSpr5[nResultBall])
            {
                return playerBallsSpr5[nResultBall].transform;
            }
            else
            {
                return playerBallsSpr5[1].transform;
            }        
        }
        else
        {
            if (playerBallsSpr7 == null)
            {
                return null;
            }
            if (nResultBall >= 0 && nResultBall < playerBallsSpr7.Length && playerBallsSpr7[nResultBall])
            {
                return playerBallsSpr7[nResultBall].transform;
            }
            else
            {
                return playerBallsSpr7[1].transform;
            }
        }
    }

    /// <summary>
    /// Always the five-ball layout's first slot, whichever layout is visible.
    /// </summary>
    public Transform GetFirstBallPos()
    {
        return playerBallsSpr5[0].transform;
    }

    public Transform GetHeadTrans()
    {
        return playerHeadTex.transform;
    }

    /// <summary>
    /// Only the local player's seat shows the gain.
    /// </summary>
    public void RefreshExp(int exp)
    {
        if (playerExpLabel != null && _playerInfo != null )
        {
            playerExpLabel.gameObject.SetActive(false);
            if (_playerInfo.dwUin == GameInfo.Instance().Uin)
            {
                playerExpLabel.gameObject.SetActive(true);
                TweenAlpha tweenAlpha = playerExpLabel.gameObject.GetComponent<TweenAlpha>();
                TweenPosition tweenPositon = playerExpLabel.gameObject.GetComponent<TweenPosition>();
                // Both tweens restart from the beginning, so repeated gains replay the float; the
                // label's object must carry TweenAlpha and TweenPosition components.
                tweenAlpha.ResetToBeginning();
                tweenPositon.ResetToBeginning();
                tweenAlpha.PlayForward();
                tweenPositon.PlayForward();

                playerExpLabel.text = "exp+"+exp;
            }
        }
    }

    public void ResetCtrlPosition()
    {
    }

    public void StartBallAniEnd()
    {
    }

    /// <summary>
    /// Each of these tutorial hooks opens one tutorial step pointing at one of this seat's widgets;
    /// step 5 points at the seven-ball layout's second ball.
    /// </summary>
    public void NeedBallEnd()
    {
        TutorialManager.GetInstance().ShowTutorialMainView(TutorialNewStep.TutorialNewStep_5, null
            , playerBallsSpr7[1].gameObject, -1);
    }

    /// <summary>
    /// Step 6 points at the seven-ball public sum label.
    /// </summary>
    public void PlayerPublicTotalBomb()
    {
        TutorialManager.GetInstance().ShowTutorialMainView(TutorialNewStep.TutorialNewStep_6, null
            , playerPublicPointLab7.gameObject, -1);
    }
    /// <summary>
    /// Step 7 points at the whole seven-ball root.
    /// </summary>
    public void PlayerAllTotalBomb()
    {
        TutorialManager.GetInstance().ShowTutorialMainView(TutorialNewStep.TutorialNewStep_7, null
            , playerBallRoot7.gameObject, -1);
    }
    /// <summary>
    /// Step 8 here and step 9 below both point at the seven-ball public sum label.
    /// </summary>
    public void PlayerGameEndNoBombTutorial()
    {
        TutorialManager.GetInstance().ShowTutorialMainView(TutorialNewStep.TutorialNewStep_8, null
            , playerPublicPointLab7.gameObject, -1);
    }
    public void PlayerGameEndBombTutorial()
    {
        TutorialManager.GetInstance().ShowTutorialMainView(TutorialNewStep.TutorialNewStep_9, null
            , playerPublicPointLab7.gameObject, -1);
    }

    // 显示/隐藏火焰特效
    public void ToggleFireEffect(bool flag)
    {
        // fireEffect may be unassigned; a null reference is ignored.
        if (fireEffect != null)
            fireEffect.SetActive(flag);
    }
}
