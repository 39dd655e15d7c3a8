using System.Collections;
using UnityEngine;
using Pocket;
using pocket.tencent.com;

/// <summary>
/// The Hundred table's main view (on the HundredGameMainView prefab, loaded by HundredController).
/// Holds the table's parts for the state machine (heads, gold pools, mahjong, result, labels) and
/// turns the player's taps into requests: a tap on a bet area ("index{n}_big"/"_small" under
/// GoldPool) bets the chosen chip (HP 106), the auto-bet button sets or cancels auto betting
/// (HP 111), and back/switch leave or change the table.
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
    /// Chip buttons and the amount each bets; the chosen one is used by the bet areas.
    /// </summary>
    public GameObject[] betChipBtns;
    public int[] betChipValues;

    private int _chipIndex;
    private bool _canBet;
    private bool _autoBet;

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
        if (GoldPool != null)
        {
            Transform pools = GoldPool.transform;
            for (int i = 0; i < pools.childCount; i++)
            {
                Transform pool = pools.GetChild(i);
                if (pool.name.StartsWith("index"))
                {
                    UIEventListener.Get(pool.gameObject).onClick = OnBetAreaClick;
                }
            }
        }
        ResetGameInfo();
        RefreshBetButton();
        UpdateTaskState();
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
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

    private void OnAutoBetClick(GameObject go)
    {
        _autoBet = !_autoBet;
        GameSvrLogic.Instance().ReqHPUserReqAutoXiaZhu(RoomId(), _autoBet ? HPEnumOperAutoXZ.HP_ENUM_SET_AUTO_XZ : HPEnumOperAutoXZ.HP_ENUM_CANCAL_AUTO_XZ);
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
        if (!_canBet || betChipValues == null || _chipIndex >= betChipValues.Length)
        {
            return;
        }
        int chip = betChipValues[_chipIndex];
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
        if (betChipBtns == null || betChipValues == null)
        {
            return;
        }
        long coin = MyCoin();
        for (int i = 0; i < betChipBtns.Length && i < betChipValues.Length; i++)
        {
            if (betChipBtns[i] == null)
            {
                continue;
            }
            BoxCollider box = betChipBtns[i].GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = _canBet && betChipValues[i] <= coin;
            }
        }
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
    /// Clears the last round from the table: pool lights, start marks, result.
    /// </summary>
    public void ResetGameInfo()
    {
        HideBetPoolLigth();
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

    private long MyCoin()
    {
        return DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64;
    }
}
