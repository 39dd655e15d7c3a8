/*
 * Fills one row of a ranking list from a TRankNode. Refresh highlights the row when its uin
 * matches the local player, shows a medal sprite for ranks 1 to 3 and a number otherwise, sets
 * level, name, title and head image, and then formats the value column by rank type. Awake
 * installs a single click handler for the row. The handler sends the row's uin on RankUI's static
 * head signal, and also on HundredRankUI's when the loaded level is HundredScene. Widgets and
 * fonts are public fields set in the inspector, and Awake keeps the head texture's starting image
 * so each Refresh can restore it.
 */
using UnityEngine;
using Pocket;

namespace pocket.tencent.com
{
    public class RankItemInfo : MonoBehaviour
    {
        // 名次数字的UIFont
        public UIFont font_mySelfNo;
        public UIFont font_otherNo;

        /// <summary>
        /// Shared by every row: a highlight color for the local player's row, with white or yellow
        /// for the others, and pink for charm values.
        /// </summary>
        private static Color32 MySelfNickColor = new Color32(99, 35, 0, 255);
        private static Color32 OtherNickColor = new Color32(255, 255, 255, 255);

        private static Color32 MySelfGoldColor = new Color32(99, 35, 0, 255);
        private static Color32 OtherGoldYellowColor = new Color32(255, 226, 34, 255);
        private static Color32 OtherGoldPinkColor = new Color32(229, 94, 255, 255);

        public UITexture HeadTexture;
        private Texture texture;
        public UISprite HeadSpt;
        public UILabel NoLabel;
        public UISprite NoSprite;
        public UILabel NameLabel;
        public UILabel LvLabel;
        public UILabel MoneyLabel;
        public UILabel ColorLabel;
        public UISprite BgSprite;
        public UISprite CoinSprite;
        public UISprite sp_title;

        public UISprite _qqvipSprite;
        public UISprite _weixinStartSprite;
        public UISprite _startPlatformSprite;

        /// <summary>
        /// Indexed by rank minus one, so only ranks 1 to 3 have a medal.
        /// </summary>
        static string[] TOP_3_IMAGE_NAMES = { "Ranking_1st", "Ranking_2nd", "Ranking_3rd" };
        /// <summary>
        /// Position1 is where the text value label goes for the points and record layouts.
        /// </summary>
        static Vector3 Position1 = new Vector3(155, 0, 0);
        static Vector3 Position2 = new Vector3(75, 0, 0);
        private ITitleStoreModel _titleStoreModel;

        [HideInInspector]
        public TRankNode RankNode { get; private set; }

        // 一个BoxCollider控制整个格子点击事件
        void Awake()
        {
            UIEventListener.Get(gameObject).onClick = (GameObject go) =>
                {
                    GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound);
                    // A row without a node dispatches uin 0.
                    uint uin = (RankNode != null) ? RankNode.dwUin : 0;
                    RankUI.HeadClickedSignal.Dispatch(uin);
                    if (UnityEngine.Application.loadedLevelName == "HundredScene")
                    {
                        HundredRankUI.HeadClickedSignal.Dispatch(uin);
                    }
                };
            // Keeps the image assigned in the editor so Refresh can reset the head before loading
            // a new one.
            texture = HeadTexture.mainTexture;
            _titleStoreModel = DataReader.GetInstance().GetTitleStoreModel();
        }

        public void Refresh(TRankNode node, RankType rankType)
        {
            var lastNode = RankNode;
            RankNode = node;
            // With a null node the row stays stored as empty and keeps the widgets from its
            // previous content.
            if (node == null)
            {
                return;
            }

            bool isMyself = GameInfo.Instance().Uin == this.RankNode.dwUin;

            BgSprite.spriteName = (isMyself) ? "Information-bg2" : "Information-bg";
            NameLabel.color = (isMyself) ? MySelfNickColor : OtherNickColor;
            LvLabel.color = (isMyself) ? MySelfNickColor : OtherNickColor;

            // Rows are refilled in place, so the default image replaces the previous player's head
            // before the new load call.
            HeadTexture.mainTexture = texture;



            HeadSpt.spriteName = "Ranking_AvatarFrame";

            int index = RankNode.iRankIndex;
            // Ranks 1 to 3 get a medal sprite. Zero, negative or 4 and above show a number, in the
            // player's own font when the row is theirs. Index 2 gives Ranking_2nd.
            if (index < 4 && index > 0)
            {
                NoLabel.gameObject.SetActive(false);
                NoSprite.gameObject.SetActive(true);
                NoSprite.spriteName = TOP_3_IMAGE_NAMES[index - 1];
                NoSprite.MakePixelPerfect();
            }
            else
            {
                NoLabel.gameObject.SetActive(true);
                NoSprite.gameObject.SetActive(false);
                NoLabel.text = index.ToString();
                NoLabel.bitmapFont = (isMyself) ? font_mySelfNo : font_otherNo;
            }

            // RankParamList[0] is converted to a level here, and RankParamList[1] is read further
            // down, so the list needs at least two entries.
            LvLabel.text = "Lv" + PlayerDataUtil.GetLvFromExp(RankNode.RankParamList[0]);
            NameLabel.text = PlayerDataUtil.GetPlayerName(RankNode.szNick, true);
            // When the name helper returns "-", the uin is shown as the name instead.
            if (NameLabel.text == "-")
            {
                NameLabel.text = RankNode.dwUin.ToString();
            }
            //判断称号
            int titleId = _titleStoreModel.GetTitle(RankNode.dwUin);

            UiUtil.SetPlayerTitle(sp_title, titleId);
            // The title sprite shows only for positive ids.
            sp_title.gameObject.SetActive(titleId > 0);

            //设置头像内容
            string headUrl = PlayerDataUtil.GetHeadUrl(node.szAlbumURL);
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, HeadTexture);

            // The three badges are hidden on every refresh so a reused row does not keep ones from
            // an earlier player.
            _qqvipSprite.gameObject.SetActive(false);
            _weixinStartSprite.gameObject.SetActive(false);
            _startPlatformSprite.gameObject.SetActive(false);

            int playerExtraIdent = node.RankParamList[1];
            Log.D(ELogTag.Home, "playerExtraIdent in rankItemInfo is " + playerExtraIdent + " uin " +node.dwUin + "0:" + node.RankParamList[0] );

            ConfigManager languageConfigManager = ConfigManager.GetInstance();
            //设置资产数字
            if (rankType == RankType.FRankWealth || rankType == RankType.FRankWeekEarn||
                rankType == RankType.WRankWealth || rankType == RankType.WRankWeekEarn || rankType == RankType.HundredWealth)
            {
                // Wealth and earnings types show the value as a count string in the money label
                // with the coin icon, and hide the text label.
                MoneyLabel.color = (isMyself) ? MySelfGoldColor : OtherGoldYellowColor;
                CoinSprite.MakePixelPerfect();
                MoneyLabel.gameObject.SetActive(true);
                ColorLabel.gameObject.SetActive(false);
                MoneyLabel.text = PlayerDataUtil.GetItemCountString(RankNode.llRankKeyVal);
            }
            else
            {
                MoneyLabel.gameObject.SetActive(false);
                ColorLabel.gameObject.SetActive(true);
                if (rankType == RankType.FRankTotalPoint || rankType == RankType.FRankWeekPoint ||
                    rankType == RankType.WRankTotalPoint || rankType == RankType.WRankWeekPoint)
                {
                    // [FAC83C] is an NGUI inline color tag, so the score is colored before being
                    // passed as the argument of the language entry.
                    string scoreString = string.Format("{0}{1}", "[FAC83C]",
                                     PlayerDataUtil.GetItemCountString(RankNode.llRankKeyVal));
                    string content = languageConfigManager.GetLanguage("#00027", scoreString);
                    ColorLabel.text = content;
                    ColorLabel.transform.localPosition = Position1;
                    ColorLabel.SetDimensions(210, 28);
                }
                else if (rankType == RankType.FRankWeekRecord || rankType == RankType.FRankTotalRecord ||
                    rankType == RankType.WRankTotalRecord || rankType == RankType.WRankWeekRecord)
                {
                    // The win count is the sort key, and RankParamList[1] serves as the game
                    // total; the > 0 check keeps the division from failing on zero.
                    long winCount = RankNode.llRankKeyVal;
                    int totalCount = RankNode.RankParamList[1];
                    long winRate = 0;
                    if (totalCount > 0)
                    {
                        winRate = ((winCount * 100) / totalCount);
                    }
                    string winCountString = string.Format("{0}{1}", "[FAC83C]",
                                    PlayerDataUtil.GetItemCountString(winCount));
                    ColorLabel.text = "胜场：" + winCountString + "场";
                    ColorLabel.transform.localPosition = Position1;
                    ColorLabel.SetDimensions(290, 28);
                }
                else if (rankType == RankType.WRankTotalCharimsa)
                {

                    // Charm goes back to the money label layout but swaps in a charm icon and
                    // colors other players' values pink.
                    CoinSprite.spriteName = "Charm_Icon_44x44";
                    CoinSprite.MakePixelPerfect();
                    MoneyLabel.gameObject.SetActive(true);
                    ColorLabel.gameObject.SetActive(false);
                    MoneyLabel.text = PlayerDataUtil.GetItemCountString(RankNode.llRankKeyVal);
                    MoneyLabel.color = (isMyself) ? MySelfGoldColor : OtherGoldPinkColor;
                }

            }
        }

    }
}
