/*
 * Shows one seated player: head picture, name, coin total, dark mask and the win/lose amount.
 * ShowPlayerHead binds the player's uin, clears the status visuals and calls RefreshPlayerInfo.
 * That method reads the player from HundredModel, sets the mask for the current table state,
 * starts an asynchronous profile request and writes the money. A profile reply is dropped if the
 * seat now shows a different uin, and tutorial mode takes other players' names and heads from
 * TutorialSystem robot data. ShowCoinChange shows a signed amount and hides it again with delayed
 * Invoke calls, and ClosePlayerHead clears the seat back to the empty head.
 */
using pocket.tencent.com;
using strange.extensions.signal.impl;
using UnityEngine;

//百家乐玩家头像显示
public class HundredPlayerHeadView : MonoBehaviour
{
    public GameObject playerHeadObj;

    public UITexture playerHeadTex;

    public UILabel playerNameLab;

    public UILabel playerMoneyLab;

    public UILabel playerMoneyLabUnit;
    
    public GameObject winMoneyObj;

    public GameObject winMoneyLab;

    public GameObject mask;
    
    public int playerIndex;

    public uint _playerUin;

    public GameObject WinGlodEffect;

    public Signal<string> HandleSignal = new Signal<string>();

    /// <summary>
    /// Fetched lazily in Awake and again in ShowPlayerHead, because RefreshPlayerInfo and the mask
    /// methods read it.
    /// </summary>
    HundredModel _hundredModel = null;

    /// <summary>
    /// Set by InitEvnetListener; RemoveEventListener only cleans up while it is set, so its cleanup
    /// runs once per ShowPlayerHead.
    /// </summary>
    bool _InitEvent = false;

    bool IsWarninged = false;

    const int TIMER_WARNING_TIME = 5;

    /// <summary>
    /// Set in Awake from the model, where gender 1 selects "male" and anything else keeps this
    /// value.
    /// </summary>
    private string Gender = "famale";

    private DealPoker _curDealPoker;

    private void Awake()
    {
        if (_hundredModel == null)
        {
            _hundredModel = DataReader.GetInstance().GetHundredModel();
        }

        // If the head asset is missing, Awake returns here and also skips the gender, money label
        // and win-object setup below.
        Asset tempAsset = AssetManager.GetInstance().LoadAsset("HeadPortrait", eAssetType.BigTexture);

        if (tempAsset == null || tempAsset.Value == null)
            return;
        // An instantiated copy of the loaded texture; ClosePlayerHead puts it back on the head
        // when the seat is cleared.
        _emptyHeadPic = Instantiate(tempAsset.Value) as Texture2D;
        Gender = _hundredModel.GetGender() == 1 ? "male" : "famale";
        playerMoneyLab.text = "0";
        winMoneyObj.SetActive(false);
    }

    public void HideWinGoldLater()
    {
        // Invoke is called by method name, so renaming HideWinGlodEffect stops the effect from
        // hiding.
        Invoke("HideWinGlodEffect", 3);
    }

    void HideWinGlodEffect()
    {
        SetWinGlodShow(false);
    }

    private Texture2D _emptyHeadPic;

    void InitEvnetListener()
    {
        if (!_InitEvent)
        {
            _InitEvent = true;
        }
    }

    void RemoveEventListener()
    {
        if (_InitEvent)
        {
            _InitEvent = false;
            // The timer key is built from playerIndex, so each seat unregisters only its own
            // countdown; the sound stop and the name-based CancelInvoke follow the same one-time
            // cleanup.
            string TimerKey = string.Format("Luck25_User_CountDownTime_{0}", playerIndex);
            GameTimer.GetInstance().UnRegister(TimerKey);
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

    //显示玩家
    public void ShowPlayerHead(Pocket.CHPPlayerInfo playerInfo)
    {
        if (_hundredModel == null)
        {
            _hundredModel = DataReader.GetInstance().GetHundredModel();
        }
        InitEvnetListener();
        // Reset runs first so the mask starts off and only the state check in RefreshPlayerInfo
        // can turn it back on.
        Reset();
        _playerUin = playerInfo.dwUin;
        this.gameObject.SetActive(true);
        RefreshPlayerInfo();
    }

    public void Reset()
    {
        ResetPlayerHeadStatus();
    }

    public void RefreshMask()
    {
        // Nothing changes when the uin is not in the model; status 0 shows the mask and any other
        // status hides it.
        Pocket.CHPPlayerInfo playerInfo = _hundredModel.GetPlayerByUin(_playerUin);

        if (playerInfo != null)
        {
            //如果是观察者 显示遮罩状态
            if (playerInfo.bStatus == 0)
            {
                mask.SetActive(true);
            }
            else
            {
                mask.SetActive(false);
            }
        }
    }

    public void ClosePlayerHead()
    {
        // With the uin at 0, any profile reply still pending for the old player fails the uin
        // check in OnRefreshPlayerInfo.
        _playerUin = 0;
        Reset();
        playerNameLab.text = string.Empty;
        playerHeadTex.mainTexture = _emptyHeadPic;
        playerMoneyLab.text = string.Empty;

        RemoveEventListener();
        StopAllCoroutines();
    }

    public void HidePlayerHead()
    {
        ClosePlayerHead();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 服务器推送刷新玩家列表信息,同步玩家信息
    /// </summary>
    /// <param name="playerInfo"></param>
    public void SyncPlayerInfo(Pocket.CHPPlayerInfo playerInfo)
    {
        // Only rebinds the uin; nothing is redrawn until one of the refresh methods is called.
        _playerUin = playerInfo.dwUin;
    }

    //刷新头像遮罩
    public void RefreshHeadMask()
    {
        Pocket.CHPPlayerInfo playerInfo = _hundredModel.GetPlayerByUin(_playerUin);

        if (playerInfo == null)
            return;

        if (playerInfo.bStatus == (int)Pocket.HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME)
        {
            SetPlayerHeadMask(true);
        }
        else
        {
            SetPlayerHeadMask(false);
        }
    }

    //刷新头像和名称
    public void RefreshHeadAndName()
    {
        if (HundredGameMainView.Instance == null)
            return;
        
        // The default picture goes on before the asynchronous request, so the previous player's
        // head does not stay visible while loading.
        playerHeadTex.mainTexture = HundredGameMainView.Instance.defaultHeadPic;
        DataReader.GetInstance()
                .GetPlayerProfile(_playerUin,delegate (Pocket.CPlayerBaseState getPlayer)
            { 
                if(getPlayer == null)
                {
                    Log.D(ELogTag.Hundred, "getUserInfo getPlayer is null _leftUin:"+_playerUin);
                    return;
                }

                // The reply's 64-bit uin is cast to uint and compared with _playerUin, which is
                // what rejects replies for a player who has since left the seat.
                OnRefreshPlayerInfo(playerIndex,(uint)getPlayer.ullUin,getPlayer);
            },false);
    }

    //刷新玩家信息
    public void RefreshPlayerInfo()
    {
        Pocket.CHPPlayerInfo playerInfo = _hundredModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null)
            return;

        // Only the wait, countdown, betting and settle states touch the mask; any other state
        // leaves it as Reset left it.
        Pocket.HP_GAME_STATE round = (Pocket.HP_GAME_STATE)_hundredModel.TableStatus;
        switch (round)
        {
            //等待
            case Pocket.HP_GAME_STATE.HP_GAME_WAIT:
                RefreshWaitState(playerInfo);
                break;
            //开始倒计时
            case Pocket.HP_GAME_STATE.HP_GAME_COUNTDOWN:
                RefreshStartCountDownState(playerInfo);
                break;
            //压注
            case Pocket.HP_GAME_STATE.HP_GAME_XZ:
                RefreshXiaZhuState(playerInfo);
                break;
            //结算
            case Pocket.HP_GAME_STATE.HP_GAME_SETTLE:
                RefreshSettleState(playerInfo);
                break;
            default:
                break;
        }

        RefreshHeadAndName();
        RefreshPlayerMoney(playerInfo.llCoinNum);

    }

    //等待开始状态
    private void RefreshWaitState(Pocket.CHPPlayerInfo playerInfo)
    {
        // Only the not-in-game status changes anything, turning the mask on; this never turns it
        // off.
        Pocket.HP_PLAYER_STATE playState = (Pocket.HP_PLAYER_STATE)playerInfo.bStatus;

        switch (playState)
        {
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME:
                SetPlayerHeadMask(true);
                break;
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_IN_GAME_NORMAL:
                break;
            default:
                break;
        }
    }

    //开始倒计时状态
    private void RefreshStartCountDownState(Pocket.CHPPlayerInfo playerInfo)
    {
        // The countdown state uses exactly the wait-state rules.
        RefreshWaitState(playerInfo);
    }

    //抢庄状态
    private void RefreshQiangZhuangState(Pocket.CHPPlayerInfo playerInfo)
    {

        Pocket.HP_PLAYER_STATE playState = (Pocket.HP_PLAYER_STATE)playerInfo.bStatus;

        switch (playState)
        {
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME:
                SetPlayerHeadMask(true);
                break;
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_IN_GAME_NORMAL:
                break;
            default:
                break;
        }
    }

    //下注状态
    private void RefreshXiaZhuState(Pocket.CHPPlayerInfo playerInfo)
    {
       
        Pocket.HP_PLAYER_STATE playState = (Pocket.HP_PLAYER_STATE)playerInfo.bStatus;

        switch (playState)
        {
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME:
                SetPlayerHeadMask(true);
                break;
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_IN_GAME_NORMAL:
                break;
            default:
                break;
        }
    }

    //结算状态
    private void RefreshSettleState(Pocket.CHPPlayerInfo playerInfo)
    {

        Pocket.HP_PLAYER_STATE playState = (Pocket.HP_PLAYER_STATE)playerInfo.bStatus;

        switch (playState)
        {
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_NOT_IN_GAME:
                SetPlayerHeadMask(true);
                break;
            case Pocket.HP_PLAYER_STATE.HP_PLAYER_IN_GAME_NORMAL:
                break;
            default:
                break;
        }
    }

    //从网络刷新头像和名称
    private void OnRefreshPlayerInfo(int Index, uint uin, Pocket.CPlayerBaseState getPlayer)
    {

        if (Index != playerIndex)
            return;

        if (uin != _playerUin)
            return;
        
        // In the tutorial, names and heads come from local data and not from the network result.
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            OnRefreshTutorialPlayerInfo(Index, uin, getPlayer);
        }
        else
        {
            if (getPlayer != null)
            {
                string name = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
                string url = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
                //缓存数据
                InfoCache.Instance().AddCache(getPlayer.ullUin, name, url);
                // An empty name and "-" both show as "-".
                if (string.IsNullOrEmpty(name) || name == "-")
                {
                    playerNameLab.text = "-";
                }
                else
                {
                    playerNameLab.text = name;
                }
                // The head is loaded through the image cache, keyed by a value derived from the
                // URL.
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, playerHeadTex);
            }
        }
    }
    /// <summary>
    /// 新手引导模式下的头像和昵称设置，没有网络请求
    /// </summary>
    /// <param name="Index"></param>
    /// <param name="uin"></param>
    /// <param name="getPlayer"></param>
    private void OnRefreshTutorialPlayerInfo(int Index, uint uin, Pocket.CPlayerBaseState getPlayer)
    {
        // Only the local player uses the real profile. Other seats use the robot set for the
        // current tutorial game, falling back to set 1, with uin + 1 getting robot 0 and any other
        // uin robot 1.
        if (uin == GameInfo.Instance().Uin)
        {
            if (getPlayer != null)
            {
                string name = PlayerDataUtil.GetPlayerName(getPlayer.szNick);
                string url = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
                //缓存数据
                InfoCache.Instance().AddCache(getPlayer.ullUin, name, url);
                if (string.IsNullOrEmpty(name) || name == "-")
                {
                    playerNameLab.text = "-";
                }
                else
                {
                    playerNameLab.text = name;
                }
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, playerHeadTex);
            }
           
        }
        else
        {

            int curIdx = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData[] robotDatas = null;
            if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curIdx))
            {
                robotDatas = TutorialSystem.GetInstance().robotDataMap[curIdx];
                
            }
            else
            {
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

    public void SetWinSigShow(bool bShow)
    {
        // Only seat 0 plays the victory sound, and hiding does nothing.
        if (bShow && playerIndex == 0)
            GameSound.Instance.Play("Luck25Victory");
    }

    public void SetWinGlodShow(bool bShow)
    {
        WinGlodEffect.SetActive(bShow);
    }

    private long _tempNum = 0;

    /// <summary>
    /// 显示庄家输赢
    /// </summary>
    /// <param name="num"></param>
    /// <param name="time"></param>
    public void ShowCoinChange(long num, float time = 0)
    {
        _tempNum = num;
        StartShowCoinChange();
    }

    private void StartShowCoinChange()
    {
        Log.I(ELogTag.BlackJack, "StartShowCoinChange tempNum = {0},uin = {1}", _tempNum, _playerUin);

        winMoneyObj.SetActive(true);

        UILabel label = winMoneyLab.GetComponent<UILabel>();

        string symbol = string.Empty;

        // Zero counts as a win and shows "+0" in the victory font.
        if (_tempNum >= 0)
        {
            symbol = "+";
            label.bitmapFont = HundredController.GetInstance().GameMainView.headVictoryBigFont;
            label.transform.Find("effect_WinMoneyLab_red").gameObject.SetActive(true);
        }
        else if(_tempNum < 0)
        {
            symbol = "-";
            label.bitmapFont = HundredController.GetInstance().GameMainView.headFailureBigFont;
            label.transform.Find("effect_WinMoneyLab_blue").gameObject.SetActive(true);
        }
        else
        {
            label.bitmapFont = HundredController.GetInstance().GameMainView.headVictoryBigFont;
        }

        // The sign is already in the text, so the magnitude is formatted, e.g. -1500 becomes "-"
        // followed by MoneyToString(1500).
        if(_tempNum < 0)
        {
            _tempNum = -_tempNum;
        }
        

        symbol += PlayerDataUtil.MoneyToString(_tempNum);

        label.text = symbol;

        float animTime = 5.5f;

        // The glow effects go off at 5 s and the whole amount hides at 5.5 s, both through
        // name-based Invoke.
        Invoke("HideCoinEffect", 5);
        Invoke("HideCoinChange", animTime);
    }

    public void HideCoinChange()
    {
        winMoneyObj.SetActive(false);
    }

    public void HideCoinEffect()
    {
        UILabel label = winMoneyLab.GetComponent<UILabel>();
        label.transform.Find("effect_WinMoneyLab_blue").gameObject.SetActive(false);
        label.transform.Find("effect_WinMoneyLab_red").gameObject.SetActive(false);
    }

    //刷新头像上金币数量显示
    public void RefreshPlayerMoney(long money)
    {
        // Negative values are logged and clamped to 0 because the cast to ulong below would
        // otherwise wrap to a huge number.
        if (money < 0)
        {
            Log.E(ELogTag.Hundred, "RefreshPlayerMoney uin = {0}, money = {1}", _playerUin, money);
            money = 0;
        }
        playerMoneyLab.text = PlayerDataUtil.GetHundredCountString((ulong)money);
    }

    //设置玩家头像是否显示变黑遮罩
    public void SetPlayerHeadMask(bool bShow, bool bBigMask = false)
    {
        mask.SetActive(bShow);

    }

    public void ResetPlayerHeadStatus()
    {
        // Clears the mask and the gold effect; SetWinSigShow(false) plays nothing.
        SetPlayerHeadMask(false);
        SetWinSigShow(false);
        SetWinGlodShow(false);
    }

    public Transform GetHeadTrans()
    {
        return playerHeadTex.transform;
    }
    
    //显示私牌
    public void ShowPrivateCard()
    {
    }
}
