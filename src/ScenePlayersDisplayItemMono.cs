/*
 * Binds a fixed set of player slots, one per child, to player records. Refresh shows or hides each
 * slot with its coin count at once. It then requests profiles for all distinct uins in one call
 * and fills names and heads when the reply arrives. Clicking a bound slot broadcasts Event_4301
 * with that player's uin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pocket.tencent.com;
using Pocket;

public class ScenePlayersDisplayItemMono : MonoBehaviour
{
    private Transform _trsm;

    /// <summary>
    /// One slot's widgets, found under RankHead, RankName, RankGold and BG; _refInfo holds the
    /// record currently shown.
    /// </summary>
    private class ScenePlayersDisplayItemOne
    {
        private UInt32 _uin;
        private CHPPlayerInfo _refInfo;
        private System.Action<UInt32> _OnClick;

        private Transform _root;
        private UITexture _headTex;
        private UILabel _rankNameLabel;
        private UILabel _goldLabel;

        public ScenePlayersDisplayItemOne(Transform root,
            System.Action<UInt32> OnClick)
        {
            _root = root;
            _OnClick = OnClick;
            _headTex = _root.Find("RankHead").GetComponent<UITexture>();
            _rankNameLabel = _root.Find("RankName").GetComponent<UILabel>();
            _goldLabel = _root.Find("RankGold").GetComponent<UILabel>();
            GameObject bgObj = _root.Find("BG").gameObject;

            UIEventListener.Get(bgObj).onClick =
                delegate(GameObject go)
                {
                    // Slots with no bound record ignore clicks.
                    if (_refInfo != null && _OnClick != null)
                    {
                        _OnClick(_refInfo.dwUin);
                    }
                };
        }

       

        public CHPPlayerInfo RefInfo
        {
            get { return _refInfo; }
        }

        public void RefreshHeadNick(CPlayerBaseState info)
        {
            string nick = PlayerDataUtil.GetPlayerName(info.szNick, true);
            string url = PlayerDataUtil.GetHeadUrl(info.szHeadUrl);
            InfoCache.Instance().AddCache(info.ullUin, nick, url);
            string key = PlayerDataUtil.GetKeyFromHeadUrl(url);
            CacheImageLoader.LoadCacheImage(key, url, _headTex);
            _rankNameLabel.text = nick;
        }

        public void RefreshBaseInfo(CHPPlayerInfo info)
        {
            _refInfo = info;
            // The slot is hidden and cleared first, so a null record leaves it hidden with no name
            // and no head.
            _root.gameObject.SetActive(false);
            _rankNameLabel.text = string.Empty;
            _headTex.mainTexture = null;

            if (_refInfo == null)
            {
                return;
            }
            _root.gameObject.SetActive(true);
            string nmeg = string.Empty;
            string nmwg = string.Empty;
            // GetCountString splits the coin count into two parts; when it returns true both parts
            // are joined, otherwise only the first is shown.
            bool en = PlayerDataUtil.GetCountString(info.llCoinNum, ref nmeg, ref nmwg);
            if (en)
            {
                _goldLabel.text = nmeg + nmwg;
            }
            else
            {
                _goldLabel.text = nmeg;
            }
        }

    }

    private ScenePlayersDisplayItemOne[] Items;

    #region MonoBehaviour

    void Awake()
    {
        _trsm = transform;
        int childCount = _trsm.childCount;
        Items = new ScenePlayersDisplayItemOne[childCount];
        for (int i = 0; i < childCount; i++)
        {
            // Children must be named "0", "1" and so on by index; their order in the hierarchy
            // does not matter.
            Transform root = _trsm.Find(i.ToString());
            Items[i] = new ScenePlayersDisplayItemOne(root, OnClickItemOne);
        }
    }

    #endregion

    private void OnClickItemOne(UInt32 uin)
    {
        Log.D(ELogTag.Hundred, "ScenePlayersDisplayItemMono->OnClickItemOne() uin={0}", uin);
        Messenger<uint>.Broadcast("Event_4301", uin, MessengerMode.DONT_REQUIRE_LISTENER);
    }

    public void Refresh(CHPPlayerInfo[] playerInfos)
    {

        List<UInt32> uids = new List<UInt32>();
        for (int i = 0; i < Items.Length; i++)
        {
            // Slots past the array's end, or with a null record, are hidden: 3 slots and 2 records
            // hide slot 2.
            if (i >= playerInfos.Length || playerInfos[i] == null)
            {
                Items[i].RefreshBaseInfo(null);
            }
            else
            {
                Items[i].RefreshBaseInfo(playerInfos[i]);
                // Duplicate uins are skipped, so each one is requested once.
                if (!uids.Contains(playerInfos[i].dwUin))
                {
                    uids.Add(playerInfos[i].dwUin);
                }
            }
        }

        if (uids.Count > 0)
        {
            DataReader.GetInstance().GetPlayerProfile(uids, OnRspHeadNickInfos, false);
        }
    }

    void OnRspHeadNickInfos(Dictionary<UInt32, CPlayerBaseState> infoMap)
    {
        // Unity's overloaded == makes this false after destruction, so a late reply leaves the
        // destroyed widgets alone.
        if (this != null)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                // Matching is by uin, so a reply only fills slots whose current record's uin
                // appears in it.
                if (Items[i].RefInfo != null && infoMap.ContainsKey(Items[i].RefInfo.dwUin))
                {
                    Items[i].RefreshHeadNick(infoMap[Items[i].RefInfo.dwUin]);
                }
            }
        }

    }
}
