/*
 * Shows one row of a ranking list, or an invite slot when the row has no player. Awake finds the
 * child widgets by hierarchy path and wires the head, background, gift and invite buttons to
 * private handlers. UpdateDetails fills the row from a TRankNode, stores it in currentNode, and
 * then calls UpdateButtonIcon, which sets the gift button from FriendModel's send-out record and
 * the current Unix time. Clicks are reported through the two callbacks set by SetActionCallback
 * and setHeadClickCallback. The gift callback receives the row's dwUin and the invite callback
 * receives 0. _actionButtonClicked holds a pending-gift state from a click until a cooldown is
 * seen or the row is updated again.
 */
using System;
using strange.extensions.mediation.impl;
using DG.Tweening;
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
    /// <summary>
    /// 排行榜标签类 Item_talo
    /// </summary>
    public class RankPlayerDetailUI : View
    {
        /// <summary>
        /// FriendModel is read in ActionButtonClicked and UpdateButtonIcon but never assigned in
        /// this class, so it must be set before a gift click or a button refresh happens.
        /// </summary>
        public IFriendModel FriendModel { get; set; }

        //头像Texture贴图
        private UITexture _headTex;

        private UISprite _rankNumSprite;

        private UILabel _rankNumLabel;

        private Transform _bgTransform;

        //自己
        private GameObject _ownerBgFrame;

        //名称
        private UILabel _rankNameLabel;

        //财富值
        private UILabel _goldLabel;

        //积分Lab
        private UILabel _valueLabel;

        //节点按钮
        private UIButton _actionButton;

        //冷却时间
        private UILabel _cooldownLabel;

        /// <summary>
        /// UpdateButtonIcon hides this for every row that is not the local player's, and nothing
        /// here turns it back on.
        /// </summary>
        private GameObject _onSprite;

        //赠送图标
        private GameObject _sendSprite;

        //已赠送图标
        private GameObject _sendedSprite;

        //赠送货币图标
        private UISprite _sendCoinSprite;

        //排名root
        private Transform _numRoot;

        //头像root(只赠送按钮的按钮部分)
        private Transform _headRoot;

        //头像区域按钮
        private UIButton _headFream;

        //玩家信息root
        private Transform _userInfoRoot;

        private UIButton _inviteButton;

        //邀请人数
        private UILabel _inviteInfoLabel;

        //QQ会员标志
        private UISprite _qqvipSprite;

        //微信启程标志
        private UISprite _weixinStartSprite;

        //QQ启程标志
        private UISprite _qqStartSprite;

        /// <summary>
        /// UpdateDetails rewrites this collider's center and size so the clickable area matches
        /// whichever of the two invite button layouts is in use.
        /// </summary>
        private BoxCollider _inviteButtonCollider;

        //点击赠送时改变状态
        public bool _actionButtonClicked;

        //回调
        private Action<uint> _headClickCallback;

        /// <summary>
        /// Indexed by rank minus one for ranks 1 to 3. For example, rank 2 uses entry 1. All other
        /// ranks show the number in _rankNumLabel instead.
        /// </summary>
        private static readonly string[] TOP_3_IMAGE_NAMES = { "Ranking_1st_mini", "Ranking_2nd_mini", "Ranking_3rd" };

        //当前节点
        private TRankNode currentNode;

        //赠送活力礼物个数上限
        public const int GIFT_SEND_MAX_COUNT = 4;

        //回调
        private Action<ulong> _actionCallback;

        private UISprite _goldSignSprite;

        /// <summary>
        /// The head texture that is already in the prefab at Awake. It is put back as a placeholder
        /// each time a different player's head image starts loading.
        /// </summary>
        private Texture texture;

        /// <summary>
        /// Every path looked up here must exist in the prefab, because each Find result is used
        /// without a null check. A click on the head frame and a click on the background frame both
        /// go to OnClickHead.
        /// </summary>
        protected override void Awake()
        {
            var trans = base.transform;

            _headRoot = trans.Find("RankHead");
            _headTex = _headRoot.GetComponent<UITexture>();
            _headFream = _headRoot.Find("HeadRound").GetComponent<UIButton>();
            // Captured before any head image load replaces mainTexture, so it keeps the prefab's
            // original image.
            texture = _headTex.mainTexture;
            _qqvipSprite = trans.Find("RankHead/QQVIP").GetComponent<UISprite>();
            _weixinStartSprite = trans.Find("RankHead/WeixinStart").GetComponent<UISprite>();
            _qqStartSprite = trans.Find("RankHead/QQStart").GetComponent<UISprite>();

            EventDelegate.Add(_headFream.onClick, () => { OnClickHead(); });

            _numRoot = trans.Find("Num");
            _rankNumSprite = _numRoot.Find("RankNum").GetComponent<UISprite>();
            _rankNumLabel = _numRoot.Find("RankNumLabel").GetComponent<UILabel>();

            _bgTransform = trans.Find("FramedI");

            UIEventListener.Get(_bgTransform.gameObject).onClick = t => {
                OnClickHead();
            };
            _userInfoRoot = _bgTransform.Find("UserInfo");
            _ownerBgFrame = _userInfoRoot.Find("FrameOwner").gameObject;
            _rankNameLabel = _userInfoRoot.Find("RankName").GetComponent<UILabel>();
            _goldLabel = _userInfoRoot.Find("RankGold").GetComponent<UILabel>();
            _goldSignSprite = _goldLabel.transform.Find("RankSign").GetComponent<UISprite>();
            _valueLabel = _userInfoRoot.Find("RankValue").GetComponent<UILabel>();
            _actionButton = _userInfoRoot.Find("DonateVitCountBtn").GetComponent<UIButton>();

            EventDelegate.Add(_actionButton.onClick, delegate
            {
                ActionButtonClicked();
            });
            _onSprite = _actionButton.transform.Find("OnSprite").gameObject;
            _sendSprite = _actionButton.transform.Find("SendSprite").gameObject;
            _sendedSprite = _actionButton.transform.Find("SendedSprite").gameObject;
            _sendCoinSprite = _actionButton.transform.Find("Sprite").GetComponent<UISprite>();
            _cooldownLabel = _actionButton.transform.Find("TimeLabel").GetComponent<UILabel>();

            var inviteTs = trans.Find("InviteButton");
            _inviteButtonCollider = inviteTs.GetComponent<BoxCollider>();
            _inviteButton = inviteTs.GetComponent<UIButton>();
            EventDelegate.Add(_inviteButton.onClick, delegate
            {
                InviteButtonClicked();
            });
            _inviteInfoLabel = trans.Find("InviteLabel").GetComponent<UILabel>();
            // The invite text is set once here from a localized key; UpdateDetails only toggles
            // its visibility.
            _inviteInfoLabel.text = ConfigManager.GetInstance().GetLanguage("#1518507");
        }

        private void OnClickHead()
        {
            // The sound plays even when no callback is set or no node has been shown yet; in those
            // cases nothing is reported.
            GameSound.Instance.Play("CommonConfirm.wav");
            if (_headClickCallback != null && currentNode != null)
            {
                _headClickCallback(currentNode.dwUin);
            }
        }

        //邀请点击
        private void InviteButtonClicked()
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            if (_actionCallback != null)
            {
                // 0 is passed in place of a player uin, so the same callback that handles gifts
                // also receives invite clicks.
                _actionCallback(0);
            }
        }

        //赠送按钮点击
        private void ActionButtonClicked()
        {
            //先判断是否已经赠送过了
            var sendOutInfo = FriendModel.GetSendOutInfo(currentNode.dwUin);
            // A missing record means nothing has been sent to this player, so the limit check is
            // skipped.
            if (sendOutInfo != null)
            {
                // With the limit at 4, a count of 4 or more shows the toast with the limit as its
                // argument and returns without calling the callback.
                if (sendOutInfo.nSendCount >= GIFT_SEND_MAX_COUNT)
                {
                    MessageManager.GetInstance().Toast("#1518503", GIFT_SEND_MAX_COUNT);
                    return;
                }
            }

            if (_actionCallback != null)
            { 
                // The flag is set and the button disabled before the callback runs. If the
                // callback refreshes this row synchronously, UpdateButtonIcon therefore still sees
                // the pending click. The uint uin widens to the callback's ulong.
                _actionButtonClicked = true;
                _actionButton.isEnabled = false;
                _actionCallback(currentNode.dwUin);
            }
        }

        //更新排行榜
        public void UpdateDetails(TRankNode rankNode, bool showDetails, RankType rankType = RankType.FRankWeekEarn)
        {
            // Rows are refilled with new nodes, so a pending gift state from an earlier player
            // must not carry over.
            _actionButtonClicked = false;

            _bgTransform.gameObject.SetActive(showDetails);
            if (rankNode == null)
            {
                _userInfoRoot.gameObject.SetActive(false);
                _headRoot.gameObject.SetActive(false);
                _numRoot.gameObject.SetActive(false);
                _inviteInfoLabel.gameObject.SetActive(showDetails);
                _inviteButton.gameObject.SetActive(true);
                // Both branches below overwrite this position again.
                _inviteButton.transform.localPosition = new Vector3(50f, 0f);

                Vector3 center = _inviteButtonCollider.center;
                Vector3 size = _inviteButtonCollider.size;
                Transform ts = _inviteButton.transform;
                if (showDetails)
                {
                    // The detailed layout shrinks the button to 0.8 scale but widens the collider
                    // to 424×95, centered at x=97, so most of the row's width can be clicked.
                    ts.localPosition = new Vector3(86f, 0f);
                    ts.localScale = new Vector3(0.8f, 0.8f);
                    center.x = 97f;
                    size.x = 424f;
                    size.y = 95f;
                }
                else
                {
                    ts.localPosition = new Vector3(50f, 0f);
                    ts.localScale = Vector3.one;
                    center.x = 0f;
                    size.x = 77f;
                    size.y = 79f;
                }

                // Vector3 is a value type, so center and size are copies. They must be assigned
                // back, or the collider keeps its old shape.
                _inviteButtonCollider.center = center;
                _inviteButtonCollider.size = size;
            }
            else
            {
                _userInfoRoot.gameObject.SetActive(true);
                _headRoot.gameObject.SetActive(true);
                _numRoot.gameObject.SetActive(true);
                _inviteButton.gameObject.SetActive(false);
                _inviteInfoLabel.gameObject.SetActive(false);

                var buttonTs = _inviteButton.transform;
                if(showDetails)
                {
                    _headRoot.localPosition = new Vector3(86f, 0f);
                    _headRoot.localScale = new Vector3(0.8f, 0.8f);
                    _numRoot.localPosition = new Vector3(38f, 0f);
                    _numRoot.localScale = Vector3.one;
                }
                else
                {
                    _headRoot.localPosition = new Vector3(50f, 0f);
                    _headRoot.localScale = Vector3.one;
                    _numRoot.localPosition = new Vector3(25f, 25f);
                    _numRoot.localScale = new Vector3(1.2f, 1.2f);
                }

                //排名数字
                int rankIndex = rankNode.iRankIndex;
                // Only ranks 1 to 3 get a medal sprite. Rank 0, negative ranks and ranks of 4 or
                // more are printed as text.
                if (rankIndex < 4 && rankIndex > 0)
                {
                    _rankNumLabel.gameObject.SetActive(false);
                    _rankNumSprite.gameObject.SetActive(true);
                    _rankNumSprite.spriteName = TOP_3_IMAGE_NAMES[rankIndex - 1];
                    // Resizes the sprite to the native size of the chosen medal image, since the
                    // three images differ.
                    _rankNumSprite.MakePixelPerfect();
                }
                else
                {
                    _rankNumLabel.gameObject.SetActive(true);
                    _rankNumSprite.gameObject.SetActive(false);
                    _rankNumLabel.text = rankIndex.ToString();
                }

                uint uin = rankNode.dwUin;

                //判断是不是自己
                bool isOwner = uin == GameInfo.Instance().Uin;

                //名称
                _ownerBgFrame.SetActive(isOwner);
                // The local player's own row gets the highlight frame and no gift button.
                _actionButton.gameObject.SetActive(!isOwner);

                //会员标志
                _qqvipSprite.gameObject.SetActive(false);
                _qqStartSprite.gameObject.SetActive(false);
                _weixinStartSprite.gameObject.SetActive(false);

                // A cached nickname takes priority. The name derived from szNick is used only when
                // the cache returns null or empty.
                string nickName = InfoCache.Instance().GetCacheNickName(rankNode.dwUin);
                if (string.IsNullOrEmpty(nickName))
                {
                    // 获取名字
                    nickName = PlayerDataUtil.GetPlayerName(rankNode.szNick);
                }
                _rankNameLabel.text = nickName;

                // The head image reloads only for the first node or for a different player.
                // Refreshing the same player keeps the loaded image instead of flashing the
                // placeholder.
                if (currentNode == null || currentNode.dwUin != uin)
                {

                    // 获取头像
                    _headTex.mainTexture = texture;
                    string headUrl = PlayerDataUtil.GetHeadUrl(rankNode.szAlbumURL);
                    string cacheKey = PlayerDataUtil.GetKeyFromHeadUrl(headUrl);

                    CacheImageLoader.LoadCacheImage(cacheKey, headUrl, _headTex);
                }

                var configManager = ConfigManager.GetInstance();

                // Wealth and week-earn ranks show llRankKeyVal in the gold label. Point ranks do
                // the same but also resize the sign sprite.
                if (rankType == RankType.FRankWealth || rankType == RankType.FRankWeekEarn)
                {
                    _goldLabel.gameObject.SetActive(true);
                    _valueLabel.gameObject.SetActive(false);
                    _goldLabel.text = PlayerDataUtil.GetItemCountString(rankNode.llRankKeyVal);
                }
                else if (rankType == RankType.FRankTotalPoint || rankType == RankType.FRankWeekPoint)
                {
                    _goldLabel.gameObject.SetActive(true);
                    _goldSignSprite.MakePixelPerfect();
                    _valueLabel.gameObject.SetActive(false);
                    _goldLabel.text = PlayerDataUtil.GetItemCountString(rankNode.llRankKeyVal);
                }
                else
                {

                    //局数
                    _goldLabel.gameObject.SetActive(false);
                    _valueLabel.gameObject.SetActive(true);
                    long keyValue = rankNode.llRankKeyVal;
                    // Requires RankParamList to have at least two entries. Integer percent
                    // example: key 37 and param 120 give 3700/120 = 30. A zero or negative param
                    // gives 0%.
                    int paramValue = rankNode.RankParamList[1];
                    long percent = 0;
                    if (paramValue > 0)
                    {
                        percent = keyValue * 100 / paramValue;
                    }
                    // NGUI color tags wrap the value and the percent before they are inserted into
                    // the localized format string.
                    var keyValueStr = "[FAD255]" + PlayerDataUtil.GetItemCountString(keyValue) + "[-]";
                    var percentStr = "[FAD255]" + percent + "%[-]";
                    _valueLabel.text = configManager.GetLanguage("#00028", keyValueStr, percentStr);
                }

                // Assigned only after the head check above, because that check compares against
                // the previous node.
                currentNode = rankNode;

                // Button state is derived from currentNode, so it can only be set after the
                // assignment above.
                UpdateButtonIcon();
            }
        }

        /// <summary>
        /// Does nothing before the first non-null node. It is public, so callers can refresh the
        /// gift state and cooldown text without refilling the whole row.
        /// </summary>
        public void UpdateButtonIcon()
        {
            if (currentNode == null)
            {
                return;
            }

            uint uin = currentNode.dwUin;
            if (uin == GameInfo.Instance().Uin)
            { 
                _actionButton.gameObject.SetActive(false);
                _sendedSprite.SetActive(false);
                _sendSprite.SetActive(false);
                return;
            }
            _onSprite.SetActive(false);

            //检查是否已经赠送过了
            var sendOutInfo = FriendModel.GetSendOutInfo(uin);
            long currentTime = UnixTimeUtils.ConvertNow2Long();
            // dwLastSendTime is treated as the moment the cooldown ends. While it lies after now,
            // the button is disabled and the remaining difference is shown. For example, now+90
            // gives formatTimeStr(90).
            if (sendOutInfo != null && sendOutInfo.dwLastSendTime > currentTime)
            {
                // A recorded cooldown replaces the pending click, so the flag is cleared here.
                _actionButtonClicked = false;
                //计算冷却时间
                long time = sendOutInfo.dwLastSendTime - currentTime;
                _actionButton.isEnabled = false;
                _cooldownLabel.gameObject.SetActive(true);
                _cooldownLabel.text = UnixTimeUtils.formatTimeStr((int)time);
                _sendedSprite.SetActive(true);
                _sendSprite.SetActive(false);
            }
            else
            {
                _cooldownLabel.gameObject.SetActive(false);
                // There is no cooldown yet, but a click is still pending, so the button stays
                // disabled. It is re-enabled only after UpdateDetails resets the flag.
                if (_actionButtonClicked)
                {
                    _actionButton.isEnabled = false;
                }
                else { 
                _actionButton.isEnabled = true;
                }
                _sendedSprite.SetActive(false);
                _sendSprite.SetActive(true);

            }

            //设置图集
            if (ThemeUtils.ThemeAtlas != null && !string.IsNullOrEmpty(ThemeUtils.RankSendCoinName))
            {
                _actionButton.normalSprite = ThemeUtils.RankSendCoinName;
                _sendCoinSprite.atlas = ThemeUtils.ThemeAtlas;
                _sendCoinSprite.spriteName = ThemeUtils.RankSendCoinName;
                _sendCoinSprite.MakePixelPerfect();
            }
        }

        //设置赠送回调
        public void SetActionCallback(Action<ulong> actionCallback)
        {
            // Replaces any earlier callback; a null value makes both gift and invite clicks do
            // nothing beyond their own checks.
            _actionCallback = actionCallback;
        }

        public void setHeadClickCallback(Action<uint> headClickCallback)
        {
            // Replaces any earlier callback; with null, head clicks only play the sound.
            _headClickCallback = headClickCallback;
        }
    }
}
