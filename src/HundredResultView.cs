/*
 * Shows the end-of-round result popup. ShowResult picks the victory, failure or deuce panel from
 * the sign of the player's result and fills it from the hundred model's game-end data. The panel
 * hides again after four seconds, or when its confirm button is pressed. Before showing, it
 * broadcasts HundredNeedCloseOtherPanel so listening panels close, and Reset blanks the heads and
 * labels of all three panels. Head pictures start as DefaultHeadPic and are swapped once the
 * asynchronous profile lookup returns.
 */
using UnityEngine;
using pocket.tencent.com;

public class HundredResultView : MonoBehaviour
{
    public Texture2D DefaultHeadPic;
    public GameObject MaskObj;
    public GameObject VictoryObj;
    public GameObject FailureObj;
    public GameObject DeuceObj;

    /// <summary>
    /// Confirm buttons, found in Start under each panel's "Sp/Button_1"; all three only hide the
    /// popup through OnBack.
    /// </summary>
    GameObject OkWin;
    GameObject OkFailure;
    GameObject OkDeuce;

    /// <summary>
    /// Own instantiated copy of the "HeadPortrait" texture, used by ResetUI to blank heads;
    /// OnDestroy destroys this copy.
    /// </summary>
    Texture2D _emptyHeadPic = null;

    #region MonoBehaviour
    void Start()
    {
        OkWin = VictoryObj.transform.Find("Sp/Button_1").gameObject;
        OkFailure = FailureObj.transform.Find("Sp/Button_1").gameObject;
        OkDeuce = DeuceObj.transform.Find("Sp/Button_1").gameObject;
        UIEventListener.Get(OkWin).onClick = OnBack;
        UIEventListener.Get(OkFailure).onClick = OnBack;
        UIEventListener.Get(OkDeuce).onClick = OnBack;

        if (_emptyHeadPic == null)
        {
            Asset asset = AssetManager.GetInstance().LoadAsset(
                "HeadPortrait", eAssetType.BigTexture);
            if (asset == null || asset.Value == null)
            {
                // With no asset, _emptyHeadPic stays null and ResetUI leaves heads with no
                // texture.
                return;
            }
            _emptyHeadPic = GameObject.Instantiate(asset.Value) as Texture2D;
        }
    }

    void OnDestroy()
    {
        GameObject.Destroy(_emptyHeadPic);
    }

    void OnRefreshPlayerInfo(uint uin, UITexture playerHeadTex, Pocket.CPlayerBaseState getPlayer)
    {
        if (getPlayer != null)
        {
            // Caches nick and head url per uin in InfoCache, then loads the head image into the
            // texture under a key derived from the url.
            string nick = PlayerDataUtil.GetPlayerName(getPlayer.szNick, true);
            string url = PlayerDataUtil.GetHeadUrl(getPlayer.szHeadUrl);
            InfoCache.Instance().AddCache(getPlayer.ullUin, nick, url);

            string key = PlayerDataUtil.GetKeyFromHeadUrl(url);
            CacheImageLoader.LoadCacheImage(key, url, playerHeadTex);
        }
    }
    #endregion

    void OnBack(GameObject go)
    {
        // Initialize is also the method that Invoke calls by name after four seconds, so renaming
        // it silently breaks the auto-hide.
        Initialize();
    }

    public void Initialize()
    {
        MaskObj.SetActive(false);
        VictoryObj.SetActive(false);
        FailureObj.SetActive(false);
        DeuceObj.SetActive(false);
    }
    #region Results

    public void ShowResult(long result)
    {
        // Sent with DONT_REQUIRE_LISTENER, so it does not fail when nothing listens; panels such
        // as the players display close on it.
        Messenger.Broadcast("HundredNeedCloseOtherPanel", MessengerMode.DONT_REQUIRE_LISTENER);
        // Reset cancels any hide that is still pending from an earlier result, so the new panel
        // gets its full four seconds.
        Reset();
        // The sign picks the panel: 500 shows victory, -200 shows failure and 0 shows deuce.
        if (result > 0)
        {
            ShowVictory();
        }
        else if (result < 0)
        {
            ShowFailure();
        }
        else
        {
            ShowDeuce();
        }
    }
    public void ShowVictory()
    {
        MaskObj.SetActive(true);
        VictoryObj.SetActive(true);
        FailureObj.SetActive(false);
        DeuceObj.SetActive(false);

        Transform info = VictoryObj.transform.Find("Sp");
        refreshData(info);

        Invoke("Initialize", 4f);
    }
    public void ShowFailure()
    {
        MaskObj.SetActive(true);
        FailureObj.SetActive(true);
        VictoryObj.SetActive(false);
        DeuceObj.SetActive(false);

        Transform info = FailureObj.transform.Find("Sp");
        refreshData(info);

        Invoke("Initialize", 4f);
    }
    public void ShowDeuce()
    {
        MaskObj.SetActive(true);
        VictoryObj.SetActive(false);
        FailureObj.SetActive(false);
        DeuceObj.SetActive(true);

        Transform info = DeuceObj.transform.Find("Sp");
        refreshData(info);

        Invoke("Initialize", 4f);
    }

    void refreshData(Transform root)
    {
        HundredModel model = DataReader.GetInstance().GetHundredModel();
        if (model == null)
        {
            Log.E(ELogTag.Hundred, "HundredResultView::refreshData hundredModel == null");
            return;
        }

        Transform myHead = root.Find("MyHead");
        Pocket.CHPGameEndNotify endData = model.GameEndData;
        // The own row uses the local uin with stPlayerResInfo.llWinCoinNum. Top rows
        // TopHead0..TopHead2 show at most 3 of iResTopNCount entries; rows without an entry keep
        // the blank head and empty label from ResetUI.
        refreshHead(myHead, GameInfo.Instance().Uin, endData.stPlayerResInfo.llWinCoinNum);
        for (int i = 0; i < 3 && i < endData.iResTopNCount; i++)
        {
            Transform topHead = root.Find("TopHead"+i);
            topHead.gameObject.SetActive(true);
            refreshHead(topHead, (uint)endData.astResTopNData[i].dwUin, endData.astResTopNData[i].llPrizeNum);
        }
        
    }

    void refreshHead(Transform head, uint uin, long num)
    {
        // The absolute value is formatted so the sign is added once: -1500 becomes "-" followed by
        // MoneyToString(1500, 4), and 0 gets "+".
        string numStr = PlayerDataUtil.MoneyToString((long)Mathf.Abs(num), 4);
        UITexture icon = head.Find("Icon").GetComponent<UITexture>();
        string sign = num >= 0 ? "+" : "-";
        string finalNum = sign + numStr;
        head.Find("Label").GetComponent<UILabel>().text = finalNum;

        // The default picture stays until the profile callback supplies the real head; a null
        // profile is only logged.
        icon.mainTexture = DefaultHeadPic;
        DataReader.GetInstance().GetPlayerProfile(uin, delegate(Pocket.CPlayerBaseState getPlayer)
        {
            if (getPlayer != null)
            {
                OnRefreshPlayerInfo((uint)getPlayer.ullUin, icon, getPlayer);
            }
            else
            {
                Log.D(ELogTag.Hundred, "getUserInfo getPlayer is null _leftUin:" + uin);
            }
        }, false);
    }
    

    /// <summary>
    /// Activates every top head and empties its texture and label, so rows beyond the round's top
    /// count stay visible but blank.
    /// </summary>
    void ResetUI(Transform root)
    {
        Transform myHead = root.Find("MyHead");
        UITexture icon = myHead.Find("Icon").GetComponent<UITexture>();
        icon.mainTexture = _emptyHeadPic;
        myHead.Find("Label").GetComponent<UILabel>().text = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            Transform topHead = root.Find("TopHead" + i);
            topHead.gameObject.SetActive(true);
            UITexture topIcon = topHead.Find("Icon").GetComponent<UITexture>();
            topIcon.mainTexture = _emptyHeadPic;
            topHead.Find("Label").GetComponent<UILabel>().text = string.Empty;
        }
    }

    public void Reset()
    {
        Transform info = VictoryObj.transform.Find("Sp");
        ResetUI(info);
        info = FailureObj.transform.Find("Sp");
        ResetUI(info);
        info = DeuceObj.transform.Find("Sp");
        ResetUI(info);

        // Cancelled before Initialize, so a stale timer cannot hide a result that is about to be
        // shown.
        this.CancelInvoke("Initialize");
        Initialize();
    }
    #endregion
}
