/*
 * Displays one friend rank row. refresh fills the name and head image, preferring InfoCache
 * entries over the rank node's own fields, hides the VIP sprite, and then calls UpdateRankInfo for
 * the level, rank and value. Uin exposes the uin last shown, which the grid handler's click action
 * reads.
 */
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
    public class FriendRankUI : MonoBehaviour
    {
        public UISprite BgSprite;
        public UILabel LvLabel;
        public UILabel NameLabel;
        public UILabel ColorLabel;
        public UITexture HeadTex;
        public UISprite HeadBgSprite;
        public UISprite NumSprite;
        public UILabel NumLabel;
        public UISprite VipSprite;

        /// <summary>
        /// Indexed directly by iRankIndex 0 to 3, so index 1 picks the second name and index 0 the
        /// first.
        /// </summary>
        private static string[] TOP_3_IMAGE_NAMES = new[] { "Not-on-the-list", "Ranking_1st_mini", "Ranking_2nd_mini", "Ranking_3rd_mini" };

        private uint _uin;
        public uint Uin
        {
            get
            {
                return _uin;
            }
        }

        Texture texture = null;

        private void Awake()
        {
            UIEventListener.Get(this.gameObject).onClick = delegate(GameObject go)
            {
                GameSound.Instance.Play("CommonConfirm.wav");
            };
            // Keeps the head texture set on the prefab so each refresh can restore it before
            // loading a new head.
            texture = HeadTex.mainTexture;
        }

        public void refresh(TRankNode rankNode)
        {
            uint Uin = rankNode.dwUin;
            this._uin = Uin;

            var selfInfo = GameInfo.Instance();
            var selfUin = selfInfo.Uin;
            var isSelf = Uin == selfUin;

            var cache = InfoCache.Instance();

            string newCacheName = cache.GetCacheNickName(Uin);
            // The cached nickname wins, and the rank node's nick is used only when the cache has
            // none; either way the name passes through GetPlayerName before display.
            if (string.IsNullOrEmpty(newCacheName))
            {
                newCacheName = PlayerDataUtil.GetPlayerName(rankNode.szNick);
            }
            string renderName = PlayerDataUtil.GetPlayerName(newCacheName);
            
            NameLabel.text = renderName;

            string headUrl = cache.GetCacheHeadUrl(Uin);
            if (string.IsNullOrEmpty(headUrl))
            {
                headUrl = PlayerDataUtil.GetHeadUrl(rankNode.szAlbumURL);
            }

            // Restores the texture captured in Awake before the load, so a reused row starts from
            // it rather than from the previous player's head.
            HeadTex.mainTexture = texture;
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, HeadTex,null);

            VipSprite.gameObject.SetActive(false);

            UpdateRankInfo(rankNode);
        }

        public void UpdateRankInfo(TRankNode rankNode)
        {
            this._uin = rankNode.dwUin;

            // The level is the first rank parameter converted by GetLvFromExp.
            LvLabel.text = PlayerDataUtil.GetLvFromExp(rankNode.RankParamList[0]).ToString();

            int index = rankNode.iRankIndex;
            // Indexes 0 to 3 show a sprite from TOP_3_IMAGE_NAMES; any other value, including a
            // negative one, is shown as a number label instead.
            if (index < 4 && index >= 0)
            {
                NumLabel.gameObject.SetActive(false);
                NumSprite.gameObject.SetActive(true);
                NumSprite.spriteName = TOP_3_IMAGE_NAMES[index];
                NumSprite.MakePixelPerfect();
            }
            else
            {
                NumLabel.gameObject.SetActive(true);
                NumSprite.gameObject.SetActive(false);
                NumLabel.text = index.ToString();
            }

            ColorLabel.text = PlayerDataUtil.GetItemCountString(rankNode.llRankKeyVal);
        }
    }
}
