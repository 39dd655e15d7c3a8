/*
 * Shows the jackpot popup for one prize region. Show reads the hundred model's game-end data and
 * fills up to three top winners plus the local player's prize for that region. Update hides the
 * popup after Duration seconds, and Hide then calls the finish callback. _startTime also acts as
 * the visible flag: it is nonzero while shown and reset to 0 by Hide. Names and heads fill
 * asynchronously through profile lookups, starting from DefaultHeadPic.
 */
using UnityEngine;
using Pocket;
using pocket.tencent.com;

public class HunredJackPotOpenView : MonoBehaviour
{
    /// <summary>
    /// Widgets of one top-winner slot, filled in Awake from TotalInfo's children info0..info2.
    /// </summary>
    private struct TopNDataCtrl
    {
        public UITexture HeadPic;
        public UILabel NickLabel;
        public UILabel CountlLabel;
        public UILabel UnitLabel;
    }


    public Transform MyInfo;
    public Transform TotalInfo;
    public GameObject mask;
    public GameObject root;
    public Texture2D DefaultHeadPic;
    /// <summary>
    /// Seconds the popup stays visible before Update hides it.
    /// </summary>
    public float Duration = 3;
    private TopNDataCtrl[] TopCtrl = new TopNDataCtrl[3];
    private HundredModel _hundredModel;
    private float _startTime = 0;
    private HPHitPrizeRegion _regionType;
    private System.Action _onFinish;

    private Texture2D _emptyHeadPic = null;
    private UITexture _headPic;
    private UILabel _nickLabel;
    private UILabel _countlLabel;
    private UILabel _unitLabel;

    void Awake()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset(
            "HeadPortrait", eAssetType.BigTexture);
        if (asset == null || asset.Value == null)
        {
            // With no "HeadPortrait" asset, Awake stops here, before the widget lookups and Reset
            // run.
            return;
        }
        _emptyHeadPic = GameObject.Instantiate(asset.Value) as Texture2D;

        _headPic = MyInfo.Find("frame/Icon").GetComponent<UITexture>();
        _nickLabel = MyInfo.Find("Name").GetComponent<UILabel>();
        _countlLabel = MyInfo.Find("Count").GetComponent<UILabel>();
        _unitLabel = MyInfo.Find("Unit").GetComponent<UILabel>();

        // Exactly 3 slots, matching TopCtrl's length and the info0..info2 children.
        for (int i = 0; i < 3; i++)
        {
            Transform info = TotalInfo.Find("info" + i.ToString());
            TopCtrl[i].HeadPic = info.Find("Icon").GetComponent<UITexture>();
            TopCtrl[i].CountlLabel = info.Find("Count").GetComponent<UILabel>();
            TopCtrl[i].UnitLabel = info.Find("Unit").GetComponent<UILabel>();
        }

        Reset();
    }

    void OnDestroy()
    {
    }

    void Reset()
    {
        _headPic.mainTexture = _emptyHeadPic;
        _nickLabel.text = string.Empty;
        _countlLabel.text = string.Empty;
        _unitLabel.text = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            TopCtrl[i].HeadPic.mainTexture = _emptyHeadPic;
            TopCtrl[i].CountlLabel.text = string.Empty;
            TopCtrl[i].UnitLabel.text = string.Empty;
        }
    }

    public void Show(HPHitPrizeRegion regionType, System.Action onFinish)
    {
        _regionType = regionType;
        _onFinish = onFinish;
        // Clears the previous region's leftovers before new data is written.
        Reset();
        // Set before the model check, so the popup still hides itself after Duration even when
        // there is no data.
        _startTime = Time.time;
        mask.SetActive(true);
        root.SetActive(true);

        _hundredModel = DataReader.GetInstance().GetHundredModel();
        if (_hundredModel == null)
        {
            Log.E(ELogTag.Hundred, "_hundredModel == null");
            return;
        }
        CHPGameEndNotify endData = _hundredModel.GameEndData;

        // Only the first entry matching the region is used; later matches are ignored.
        for (int i = 0; i < endData.nHitPrizeRegionCount; i++)
        {
            if (endData.astHitPrizeDataArray[i].nHitPrizeRegion == (short)regionType)
            {
                HitPrizeTopNData topData = endData.astHitPrizeDataArray[i];
                RefreshTotalInfo(topData);
                break;
            }
        }

        // There is no break here, so when several entries match, the last match's prize is what
        // remains shown.
        for (int i = 0; i < endData.stPlayerResInfo.nHitPrizeRegionCount; i++)
        {
            if (endData.stPlayerResInfo.astMyPrizeDataArray[i].nHitPrizeRegion == (short)regionType)
            {
                RefreshMyInfo(endData.stPlayerResInfo.astMyPrizeDataArray[i].llPrizeNum);
            }
        }
    }

    public void Hide()
    {
        // Resetting to 0 stops Update from calling Hide again on every frame.
        _startTime = 0;
        mask.SetActive(false);
        root.SetActive(false);

        if (_onFinish != null)
        {
            _onFinish();
        }
    }

    void Update()
    {
        // Shown at time 10 with Duration 3, the popup hides on the first frame after time 13.
        if (_startTime > 0 && Time.time - _startTime > Duration)
        {
            Hide();
        }
    }

    public void RefreshTotalInfo(HitPrizeTopNData topData)
    {
        // At most 3 winners are shown. Prizes appear as plain integer strings and the unit label
        // is hidden.
        for (int i = 0; i < 3 && i < topData.iTopNCount; i++)
        {
            // The name label is passed through as is; OnRefreshPlayerInfo writes a name only when
            // a label is present.
            RefreshHeadAndName((uint)(topData.astTopNData[i].dwUin), TopCtrl[i].NickLabel, TopCtrl[i].HeadPic);
            TopCtrl[i].CountlLabel.text = topData.astTopNData[i].llPrizeNum.ToString();
            TopCtrl[i].UnitLabel.gameObject.SetActive(false);
        }
    }

    public void RefreshMyInfo(long prizeCount)
    {
        RefreshHeadAndName(GameInfo.Instance().Uin, _nickLabel, _headPic);
        _countlLabel.text = prizeCount.ToString();
        _unitLabel.gameObject.SetActive(false);
    }

    public void RefreshHeadAndName( uint playerUin, UILabel playerNameLab, UITexture playerHeadTex)
    {
        playerHeadTex.mainTexture = DefaultHeadPic;
        DataReader.GetInstance().GetPlayerProfile(playerUin, delegate(Pocket.CPlayerBaseState getPlayer)
        {
            if (getPlayer != null)
            {
                OnRefreshPlayerInfo((uint)getPlayer.ullUin, playerNameLab, playerHeadTex, getPlayer);
            }
            else
            {
                Log.D(ELogTag.Hundred,"getUserInfo getPlayer is null _leftUin:" + playerUin);
            }
        }, false);
    }

    void OnRefreshPlayerInfo(uint uin, UILabel playerNameLab, UITexture playerHeadTex, Pocket.CPlayerBaseState getPlayer)
    {
        if (getPlayer != null)
        {
            string nick = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true);
            string url = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
            InfoCache.Instance().AddCache(getPlayer.ullUin, nick, url);
            // UnityEngine.Object's bool conversion is false for a null or destroyed label, so such
            // a label gets no name.
            if (playerNameLab)
            {
                // An empty nick and "-" both display as "-".
                if (string.IsNullOrEmpty(nick) || nick == "-")
                {
                    playerNameLab.text = "-";
                }
                else
                {
                    playerNameLab.text = nick;
                }
            }
            string key = PlayerDataUtil.GetKeyFromHeadUrl(url);
            CacheImageLoader.LoadCacheImage(key, url, playerHeadTex);
        }
    }

    public void UpdateHeadAndNick(UITexture playerHeadTex, UILabel playerNameLab, uint uin)
    {

        // In a tutorial, other players come from the robot data for the current game index,
        // falling back to index 1 when that index has no entry.
        if (uin != GameInfo.Instance().Uin && TutorialSystem.GetInstance().IsTutorial)
        {
            int gameIdx = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData[] roboDatas = null;
            if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(gameIdx))
            {
                roboDatas = TutorialSystem.GetInstance().robotDataMap[gameIdx];
            }
            else
            {
                roboDatas = TutorialSystem.GetInstance().robotDataMap[1];
            }
            if (playerNameLab)
            {
                // The uin one above the local player's gets robot 0; any other uin gets robot 1.
                if (uin == GameInfo.Instance().Uin + 1)
                {
                    playerNameLab.text = roboDatas[0].Nick;
                    IconUtil.SetTexture(playerHeadTex, roboDatas[0].HeadImage);
                }
                else
                {
                    playerNameLab.text = roboDatas[1].Nick;
                    IconUtil.SetTexture(playerHeadTex, roboDatas[1].HeadImage);
                }
            }
        }
        else
        {
            InfoCache info = InfoCache.Instance();

            // Outside the tutorial only cached data is read and nothing is requested; a uin with
            // no cached url keeps its current texture.
            string url = info.GetCacheHeadUrl(uin);
            if (!string.IsNullOrEmpty(url))
            {
                // A failed load is only logged as an error.
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, playerHeadTex, (isLoaded) =>
                {
                    if (!isLoaded)
                    {
                        Log.E(ELogTag.Avatar, "头像拉取失败");
                    }
                });
            }

            bool isty = uin == GameInfo.Instance().Uin;
            string name = info.GetCacheNickName(uin);
            if (playerNameLab)
            {
                // The second argument is true for every uin except the local player's.
                playerNameLab.text = PlayerDataUtil.GetPlayerName(name, !isty);
            }
        }



    }

}
