using System.Collections;
using UnityEngine;
using Pocket;
using pocket.tencent.com;

/// <summary>
/// The Hundred table's main view (on the HundredGameMainView prefab, loaded by HundredController).
/// Holds the table's parts for the state machine (heads, gold pools, mahjong, result, labels) and
/// turns the player's taps into requests: a tap on a bet area ("index{n}_big"/"_small" under
/// GoldPool) bets the chosen chip (HP 106; the chips' amounts are the table config's XiaZhuArray),
/// the auto-bet button sets or cancels auto betting (HP 111), and back/switch leave or change the
/// table. It shows the bets as they are made, and goes home when the room is left. Its side buttons
/// open the trend (HP 110, HistoryView), the wealth rank (world rank HundredWealth, HundredRankUI),
/// the prize pool's info (HundredJackPotInfoView), the players at the table
/// (ScenePlayersDisplayCtrl) and the chat bar (HundredChatSideBarUI).
/// </summary>
public class HundredGameMainView : MonoBehaviour
{
    public static HundredGameMainView Instance;

    public HundredPlayerHeadView[] playerHeadView;
    public HundredGameGoldMgr GoldMgr;
    public GameObject GoldPool;
    public HundredMahjongLogic MahjongLogicView;
    public HundredResultView ResultView;

    public UIFont betVictoryFont;
    public UIFont betFailureFont;
    public UIFont headVictoryBigFont;
    public UIFont headFailureBigFont;
    public Texture defaultHeadPic;

    public GameObject GameStart;
    public GameObject GameStartOpenCard;
    public GameObject changeTabBtn;
    public GameObject btnOnlineReward;
    public GameObject peopleBtn;
    public Transform peopleViewParent;
    public GameObject backBtn;
    public GameObject autoBetBtn;
    public GameObject taskBtn;
    public GameObject taskRedDot;
    public GameObject prizePoolEffect;
    /// <summary>
    /// Panels that close when the result shows (rank, trend, player list ...).
    /// </summary>
    public GameObject[] otherPanels;

    public UILabel startCountDownTipsLab;
    public UILabel lblPrizePool;
    public UILabel lblPrizePoolUnit;
    public UILabel pingLabel;

    /// <summary>
    /// Chip buttons, one per amount of the table config's XiaZhuArray; the chosen one is used by the
    /// bet areas.
    /// </summary>
    public GameObject[] betChipBtns;

    public GameObject trendBtn;
    public HundredHistoryView historyView;
    public GameObject rankBtn;
    public HundredRankUI rankUI;
    public GameObject prizePoolBtn;
    public GameObject chatBtn;

    [Inject]
    public IItemModel ItemModel { get; set; }

    [Inject]
    public UpdateListUISignal UpdateListUiSignal { get; set; }

    private bool _rankInited;

    private int _chipIndex;
    private bool _canBet;

    public void Initialize()
    {
        Instance = this;
        if (backBtn != null)
        {
            UIEventListener.Get(backBtn).onClick = OnBackClick;
        }
        if (changeTabBtn != null)
        {
            UIEventListener.Get(changeTabBtn).onClick = OnChangeTableClick;
        }
        if (autoBetBtn != null)
        {
            UIEventListener.Get(autoBetBtn).onClick = OnAutoBetClick;
        }
        if (betChipBtns != null)
        {
            for (int i = 0; i < betChipBtns.Length; i++)
            {
                if (betChipBtns[i] != null)
                {
                    UIEventListener.Get(betChipBtns[i]).onClick = OnChipClick;
                }
            }
        }
        // One big and one small pool for each of the three hands played against the banker.
        for (int i = 0; i < BetAreaCount; i++)
        {
            UIEventListener.Get(GoldPool.transform.Find(GoldMgr.GetPoolName(i, 0)).gameObject).onClick = OnBetAreaClick;
            UIEventListener.Get(GoldPool.transform.Find(GoldMgr.GetPoolName(i, 1)).gameObject).onClick = OnBetAreaClick;
        }
        UIEventListener.Get(trendBtn).onClick = OnTrendClick;
        UIEventListener.Get(rankBtn).onClick = OnRankClick;
        UIEventListener.Get(prizePoolBtn).onClick = OnPrizePoolClick;
        UIEventListener.Get(peopleBtn).onClick = OnPeopleClick;
        UIEventListener.Get(chatBtn).onClick = OnChatClick;
        GameObject chatObj = new GameObject("ChatSideBarUI");
        chatObj.transform.parent = transform;
        chatObj.AddComponent<HundredChatSideBarUI>().Initialize(ItemModel, GameObject.Find("UI Root"));
        UpdateListUiSignal.AddListener(OnRankList);
        Messenger<CRspHPGetXianJiaTrend>.AddListener("Event_4119", OnTrend);
        Messenger<CRspHPOperAutoXZ>.AddListener("Event_4303", OnAutoBetNotify);
        Messenger.AddListener("Event_UpdateAutoBet", RefreshAutoBet);
        Messenger.AddListener("Event_4101", OnChangeTable);
        Messenger.AddListener("Event_4102", OnLeaveRoom);
        Messenger<CHPPlayerXiaZhuNotify>.AddListener("Event_4112", OnXiaZhuNotify);
        Messenger<CRspHPUserXiaZhuMsgPara, int>.AddListener("Event_4307", OnXiaZhuRsp);
        ResetGameInfo();
        RefreshBetButton();
        UpdateTaskState();
        RefreshMyHead();
        RefreshAutoBet();

        // The table is shown: the round state the table is in, then the notices that came meanwhile.
        HundredModel model = DataReader.GetInstance().GetHundredModel();
        HundredController.GetInstance().SwitchGameState((HP_GAME_STATE)model.TableStatus, true);
        HundredController.GetInstance()._notifyList.AddRange(model.GameNotifyList);
        model.GameNotifyList.Clear();
        model.HundredInitFinish = true;
    }

    void OnDestroy()
    {
        UpdateListUiSignal.RemoveListener(OnRankList);
        Messenger<CRspHPGetXianJiaTrend>.RemoveListener("Event_4119", OnTrend);
        Messenger<CRspHPOperAutoXZ>.RemoveListener("Event_4303", OnAutoBetNotify);
        Messenger.RemoveListener("Event_UpdateAutoBet", RefreshAutoBet);
        Messenger<int>.Broadcast("Event_501", 0);
        Messenger.RemoveListener("Event_4101", OnChangeTable);
        Messenger.RemoveListener("Event_4102", OnLeaveRoom);
        Messenger<CHPPlayerXiaZhuNotify>.RemoveListener("Event_4112", OnXiaZhuNotify);
        Messenger<CRspHPUserXiaZhuMsgPara, int>.RemoveListener("Event_4307", OnXiaZhuRsp);
        if (Instance == this)
        {
            Instance = null;
            HundredController.GetInstance().Destroy();
        }
    }

    private const int BetAreaCount = 3;

    /// <summary>
    /// Seated at another table (HP 103): the table shows from its round state, the last one cleared.
    /// </summary>
    private void OnChangeTable()
    {
        ResetGameInfo();
        RefreshMyHead();
        HundredController.GetInstance().SwitchGameState((HP_GAME_STATE)DataReader.GetInstance().GetHundredModel().TableStatus, true);
    }

    private void OnLeaveRoom()
    {
        if (Application.loadedLevelName == "HundredScene")
        {
            SceneManager.GetInstance().LoadLevel("HomeScene", false);
        }
    }

    /// <summary>
    /// A bet made at the table (own or another's): the pool's total, and the player's own stake and
    /// gold when it is the player's.
    /// </summary>
    private void OnXiaZhuNotify(CHPPlayerXiaZhuNotify notify)
    {
        HundredModel model = DataReader.GetInstance().GetHundredModel();
        CResponseHPGetXZInfo all = model.GetHpXzInfo();
        for (int i = 0; i < notify.nXZCount; i++)
        {
            CXZPara bet = notify.astXZDataArray[i];
            Transform pool = GoldPool.transform.Find(GoldMgr.GetPoolName(bet.nXZPlayerIndex, bet.nXZBigOrSmall));
            for (int j = 0; j < all.nAllXZCount; j++)
            {
                if (all.astAllXZArray[j].nXZPlayerIndex == bet.nXZPlayerIndex && all.astAllXZArray[j].nXZBigOrSmall == bet.nXZBigOrSmall)
                {
                    pool.Find("TotalCount").gameObject.SetActive(true);
                    pool.Find("TotalCount").GetComponent<UILabel>().text = PlayerDataUtil.GetHundredCountString((ulong)all.astAllXZArray[j].llXZNum);
                }
            }
            if (notify.dwUin == GameInfo.Instance().Uin)
            {
                pool.Find("bet").gameObject.SetActive(true);
                pool.Find("bet/Label").GetComponent<UILabel>().text = PlayerDataUtil.GetHundredCountString((ulong)model.GetXiaZhuNum(notify.dwUin, bet.nXZPlayerIndex, bet.nXZBigOrSmall));
            }
        }
        if (notify.dwUin == GameInfo.Instance().Uin)
        {
            RefreshMyHead();
            RefreshBetButton();
        }
    }

    /// <summary>
    /// A refused bet (not betting time, not enough gold ...) shows the server's code.
    /// </summary>
    private void OnXiaZhuRsp(CRspHPUserXiaZhuMsgPara para, int result)
    {
        if (result != 0)
        {
            MessageManager.GetInstance().Toast("#" + result);
        }
    }

    private void RefreshMyHead()
    {
        CHPPlayerInfo me = DataReader.GetInstance().GetHundredModel().GetPlayerByUin(GameInfo.Instance().Uin);
        if (me != null && playerHeadView.Length > 0)
        {
            playerHeadView[0].RefreshPlayerMoney(me.llCoinNum);
        }
    }

    #region 按钮

    private void OnBackClick(GameObject go)
    {
        GameSvrLogic.Instance().ReqHPUserLeaveRoom(RoomId());
    }

    private void OnChangeTableClick(GameObject go)
    {
        GameSvrLogic.Instance().ReqHPUserSwitchTable(RoomId());
    }

    /// <summary>
    /// Sets auto betting, or cancels it when the table has it set (the server's word, HundredModel.IsAutoXz).
    /// </summary>
    private void OnAutoBetClick(GameObject go)
    {
        bool auto = DataReader.GetInstance().GetHundredModel().IsAutoXz;
        GameSvrLogic.Instance().ReqHPUserReqAutoXiaZhu(RoomId(), auto ? HPEnumOperAutoXZ.HP_ENUM_CANCAL_AUTO_XZ : HPEnumOperAutoXZ.HP_ENUM_SET_AUTO_XZ);
    }

    /// <summary>
    /// The auto-bet button's mark ("on") shows whether auto betting is set.
    /// </summary>
    private void OnAutoBetNotify(CRspHPOperAutoXZ para)
    {
        RefreshAutoBet();
    }

    private void RefreshAutoBet()
    {
        autoBetBtn.transform.Find("on").gameObject.SetActive(DataReader.GetInstance().GetHundredModel().IsAutoXz);
    }

    private void OnTrendClick(GameObject go)
    {
        historyView.Show();
        GameSvrLogic.Instance().ReqHPTrend(RoomId());
    }

    private void OnTrend(CRspHPGetXianJiaTrend para)
    {
        historyView.Refresh(para);
    }

    private void OnRankClick(GameObject go)
    {
        GameSvrLogic.Instance().RequestWorldRank((int)RankType.HundredWealth);
    }

    /// <summary>
    /// The wealth rank came (WorldRankHandler): the rank panel shows it.
    /// </summary>
    private void OnRankList(ListType type, int rankId)
    {
        if (type != ListType.RankList || rankId != (int)RankType.HundredWealth)
        {
            return;
        }
        if (!_rankInited)
        {
            rankUI.Initialize();
            _rankInited = true;
        }
        rankUI.Show();
    }

    private void OnChatClick(GameObject go)
    {
        Messenger<int>.Broadcast("Event_501", 1);
    }

    private void OnPeopleClick(GameObject go)
    {
        ScenePlayersDisplayCtrl.ShowView();
    }

    private void OnPrizePoolClick(GameObject go)
    {
        HundredController.GetInstance().ShowPotInfoView();
    }

    private void OnChipClick(GameObject go)
    {
        for (int i = 0; i < betChipBtns.Length; i++)
        {
            if (betChipBtns[i] == go)
            {
                _chipIndex = i;
            }
        }
    }

    /// <summary>
    /// "index2_small" bets on player index 2, small; only while betting is open and the chip is
    /// affordable.
    /// </summary>
    private void OnBetAreaClick(GameObject go)
    {
        int chip = ChipValue(_chipIndex);
        if (!_canBet || chip <= 0)
        {
            return;
        }
        if (chip > MyCoin())
        {
            return;
        }
        string[] parts = go.name.Substring("index".Length).Split('_');
        int playerIndex;
        if (parts.Length != 2 || !int.TryParse(parts[0], out playerIndex))
        {
            return;
        }
        HPEnumXZBORS bigOrSmall = parts[1] == "big" ? HPEnumXZBORS.HP_ENUM_XZ_BIG : HPEnumXZBORS.HP_ENUM_XZ_SMALL;
        GameSvrLogic.Instance().ReqHPUserReqXiaZhu(RoomId(), playerIndex, bigOrSmall, chip);
    }

    #endregion

    #region 状态机调用

    public void RefreshOptBtnStatus(int status)
    {
        _canBet = status == (int)ControlType.XIAZHU;
        RefreshBetButton();
    }

    /// <summary>
    /// A chip button is usable while betting is open and the player has that much gold.
    /// </summary>
    public void RefreshBetButton()
    {
        long coin = MyCoin();
        for (int i = 0; i < betChipBtns.Length; i++)
        {
            BoxCollider box = betChipBtns[i].GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = _canBet && ChipValue(i) > 0 && ChipValue(i) <= coin;
            }
        }
    }

    /// <summary>
    /// The amount chip i bets (the table config's XiaZhuArray), 0 when there is none.
    /// </summary>
    private int ChipValue(int i)
    {
        CHPGameConfig config = DataReader.GetInstance().GetHundredModel().GetGameConfigData();
        if (config == null || i < 0 || i >= config.bXiaZhuCount)
        {
            return 0;
        }
        return config.XiaZhuArray[i];
    }

    public void HideBetPoolLigth()
    {
        if (GoldPool == null)
        {
            return;
        }
        for (int i = 0; i < GoldPool.transform.childCount; i++)
        {
            Transform light = GoldPool.transform.GetChild(i).Find("light");
            if (light != null)
            {
                light.gameObject.SetActive(false);
            }
        }
    }

    public void SetResultSpHighLight(UISprite resultSp)
    {
        if (resultSp != null)
        {
            resultSp.gameObject.SetActive(true);
            resultSp.color = Color.white;
        }
    }

    public void ResetResultSp(UISprite resultSp)
    {
        if (resultSp != null)
        {
            resultSp.gameObject.SetActive(false);
        }
    }

    public void RefreshPrizePool()
    {
        CHPTableData tableData = DataReader.GetInstance().GetHundredModel().GetTableData();
        if (tableData == null)
        {
            return;
        }
        string text = PlayerDataUtil.GetHundredCountString((ulong)tableData.llPrizePool);
        if (lblPrizePoolUnit != null)
        {
            lblPrizePoolUnit.text = text;
        }
        else if (lblPrizePool != null)
        {
            lblPrizePool.text = text;
        }
    }

    public void ToastBetPoolEffect()
    {
        if (prizePoolEffect != null)
        {
            prizePoolEffect.SetActive(false);
            prizePoolEffect.SetActive(true);
        }
    }

    /// <summary>
    /// The player's own result of the round (won, lost or even).
    /// </summary>
    public void ShowResult(long winCoin)
    {
        if (ResultView != null)
        {
            ResultView.gameObject.SetActive(true);
            ResultView.ShowResult(winCoin);
        }
    }

    public void HideOtherPanel()
    {
        if (otherPanels == null)
        {
            return;
        }
        for (int i = 0; i < otherPanels.Length; i++)
        {
            if (otherPanels[i] != null)
            {
                otherPanels[i].SetActive(false);
            }
        }
    }

    public void OpenCountDownTips()
    {
        if (startCountDownTipsLab != null)
        {
            startCountDownTipsLab.gameObject.SetActive(true);
        }
    }

    public void CloseCountDownTips()
    {
        if (startCountDownTipsLab != null)
        {
            startCountDownTipsLab.gameObject.SetActive(false);
        }
    }

    public void StartCountDown()
    {
        if (startCountDownTipsLab != null)
        {
            startCountDownTipsLab.text = string.Empty;
        }
    }

    /// <summary>
    /// Clears the last round from the table: pool lights and bets, start marks, result.
    /// </summary>
    public void ResetGameInfo()
    {
        HideBetPoolLigth();
        for (int i = 0; i < BetAreaCount; i++)
        {
            for (int k = 0; k < 2; k++)
            {
                Transform pool = GoldPool.transform.Find(GoldMgr.GetPoolName(i, k));
                pool.Find("bet").gameObject.SetActive(false);
                pool.Find("TotalCount").gameObject.SetActive(false);
            }
        }
        if (GameStart != null)
        {
            GameStart.SetActive(false);
        }
        if (GameStartOpenCard != null)
        {
            GameStartOpenCard.SetActive(false);
        }
        if (ResultView != null)
        {
            ResultView.Reset();
        }
        _canBet = false;
        RefreshBetButton();
    }

    public IEnumerator DelayResetGameInfo(float delay)
    {
        yield return new WaitForSeconds(delay);
        ResetGameInfo();
    }

    public void UpdateTaskState()
    {
        if (taskRedDot != null)
        {
            taskRedDot.SetActive(DataReader.GetInstance().HasQuestToReward());
        }
    }

    public void OnHPHeartBeat(int ping)
    {
        if (pingLabel != null)
        {
            pingLabel.text = ping + "ms";
        }
    }

    #endregion

    #region 位置

    public Vector3 GetHeadPicPos(int seat)
    {
        HundredPlayerHeadView head = GetHead(seat);
        if (head == null || head.playerHeadTex == null)
        {
            return Vector3.zero;
        }
        return head.playerHeadTex.transform.position;
    }

    public Vector3 GetBubbleBindPos(int seat)
    {
        HundredPlayerHeadView head = GetHead(seat);
        return head != null ? head.transform.position : Vector3.zero;
    }

    public Vector3 GetEmotionBindPos(int seat)
    {
        return GetHeadPicPos(seat);
    }

    private HundredPlayerHeadView GetHead(int seat)
    {
        if (playerHeadView == null || seat < 0 || seat >= playerHeadView.Length)
        {
            return null;
        }
        return playerHeadView[seat];
    }

    #endregion

    private int RoomId()
    {
        return DataReader.GetInstance().GetHundredModel().RoomId;
    }

    /// <summary>
    /// The player's gold at the table (what is left after this round's bets).
    /// </summary>
    private long MyCoin()
    {
        CHPPlayerInfo me = DataReader.GetInstance().GetHundredModel().GetPlayerByUin(GameInfo.Instance().Uin);
        return me != null ? me.llCoinNum : DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64;
    }
}
