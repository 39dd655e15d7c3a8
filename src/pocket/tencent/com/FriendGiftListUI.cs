/*
 * Shows the friend gifts the player has received as a scrollable popup list and turns taps into
 * signals for outside code. SetRecvInInfos copies the received items into a private list sorted by
 * send time. The grid then asks GetCellCount and CellForIndex for each row, and each row is a
 * FriendGiftItemUI built from a lazily loaded prefab. A row button reports its stored uin and send
 * time through AcceptButtonClick, which dispatches code 1 with a key; the accept-all button
 * dispatches code 0 with an empty key. UpdateData drops removed items, then refreshes the grid and
 * the empty-list tip.
 */
namespace pocket.tencent.com
{
    using System;
    using System.Collections.Generic;
    using Pocket;
    using strange.extensions.signal.impl;
    using UnityEngine;

    public class FriendGiftListUI : PopupTableUI
    {
        /// <summary>
        /// Listeners receive 0 with an empty key for accept-all, or 1 with the sender's uin and
        /// send time for a single gift.
        /// </summary>
        public Signal<int, CFriendInteractGiftKey> buttonSignal = new Signal<int, CFriendInteractGiftKey>();
        /// <summary>
        /// Row prefab, loaded when the first new row is built and loaded again if its Value has
        /// become null.
        /// </summary>
        private Asset prefab;
        /// <summary>
        /// Rows in display order; cell index n shows list[n].
        /// </summary>
        private List<Pocket.CFriendInteractRecvInItem> list = new List<Pocket.CFriendInteractRecvInItem>();
        private UISprite Bg1;
        private UIPanel scrollPanel;

        private void AcceptAllButtonClicked()
        {
            // Nothing is dispatched when there are no gifts.
            if (this.list.Count != 0)
            {
                this.buttonSignal.Dispatch(0, new CFriendInteractGiftKey());
            }
        }

        private void AcceptButtonClick(ulong uin, uint sendTime)
        {
            // The uin and send time together identify one gift, so the key carries both.
            CFriendInteractGiftKey giftKey = new CFriendInteractGiftKey();
            giftKey.ullUin = uin;
            giftKey.dwTimeStamp = sendTime;
            this.buttonSignal.Dispatch(1, giftKey);
        }

        protected override void BackButtonClick()
        {
            base.BackButtonClick();
        }

        public override int GetCellCount()
        {
            return this.list.Count;
        }

        public override int GetCellSize()
        {
            return 0x67;
        }

        protected override PopupTableUI.BgType GetBgType()
        {
            return PopupTableUI.BgType.TypeButton;
        }

        public CFriendInteractRecvInItem GetItem(int index)
        {
            // Out-of-range indexes return null instead of throwing.
            if ((index < 0) || (index >= this.list.Count))
            {
                return null;
            }
            return this.list[index];
        }

        protected override string GetTitleSpriteName()
        {
            return "Friends_gift_Icon";
        }

        protected override void hideAnimEnd()
        {
            base.hideAnimEnd();
            // The popup destroys its own GameObject once the hide animation ends, so it is not
            // kept after closing.
            UnityEngine.Object.Destroy(base.gameObject);
        }

        public override void Init()
        {
            base.Init();
            this.contentTipsLabel.text = ConfigManager.GetInstance().GetLanguage("#1518511", new object[0]);
            UIButton acceptAllButton = base.AddActionButton("全部领取", UiUtil.LabelButtonBG.BUTTON_YELLOW);
            // The accept-all button is wired only if the base class actually created it.
            if (acceptAllButton != null)
            {
                EventDelegate.Add(acceptAllButton.onClick, new EventDelegate.Callback(this.AcceptAllButtonClicked));
            }
            GameObject tabContainer = base.gameObject.transform.Find("root/TabContainer").gameObject;
            // The tab strip is hidden because this popup has a single list.
            tabContainer.SetActive(false);
            this.scrollView = base.gameObject.transform.Find("root/Scroll View").GetComponent<UIScrollView>();
            // Clip offset and position are reset so the list starts with no leftover scroll.
            this.scrollView.panel.clipOffset = Vector2.zero;
            this.scrollView.transform.localPosition = Vector3.zero;
            this.scrollPanel = base.gameObject.transform.Find("root/Scroll View").GetComponent<UIPanel>();
            this.scrollPanel.baseClipRegion = new Vector4(0f, 5f, 864f, 430f);
            this.Bg1 = base.transform.Find("root/BgSprite2/bg3").GetComponent<UISprite>();
            this.Bg1.spriteName = "bottom panel_under_bg01";
            this.Bg1.MakePixelPerfect();
            this.Bg1.transform.localPosition = new Vector3(-3f, -260f, 0f);
        }

        public override GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            FriendGiftItemUI itemUI = null;
            // A null reusable means a new row is built, and its callback is wired once; a reused
            // row keeps the component and callback it got when it was built.
            if (reusable == null)
            {
                if ((this.prefab == null) || (this.prefab.Value == null))
                {
                    this.prefab = AssetManager.GetInstance().LoadAsset("FriendGiftItemUI", eAssetType.UIPrefab, null);
                }
                reusable = this.prefab.Instantiate() as GameObject;
                if (reusable != null)
                {
                    itemUI = reusable.AddComponent<FriendGiftItemUI>();
                    itemUI.Callback = new Action<ulong, uint>(this.AcceptButtonClick);
                }
            }
            else
            {
                itemUI = reusable.GetComponent<FriendGiftItemUI>();
            }
            if (itemUI != null)
            {
                // Runs on both paths, so a reused row shows the item now at this index.
                itemUI.UpdateUI(this.GetItem(index));
            }
            return reusable;
        }

        public void SetRecvInInfos(Dictionary<string, CFriendInteractRecvInItem> infos)
        {
            if (infos != null)
            {
                // The list is rebuilt from scratch; a null dictionary leaves the current rows and
                // the view untouched.
                this.list.Clear();
                this.list.AddRange(infos.Values);
                // Sorts ascending by send time through a uint difference cast to int: for times
                // 100 and 250, 100 - 250 wraps to 4294967146, which as an int is -150, so the item
                // sent at 100 comes first.
                this.list.Sort(delegate (CFriendInteractRecvInItem item, CFriendInteractRecvInItem inItem) {
                    return (int) (item.dwSendTime - inItem.dwSendTime);
                });
                this.UpdateView();
            }
        }

        public void UpdateData(OP op, List<CFriendInteractRecvInItem> removeList)
        {
            // Only REMOVE is handled; other ops and a null list do nothing.
            if ((removeList != null) && (op == OP.REMOVE))
            {
                int count = removeList.Count;
                for (int i = 0; i < count; i++)
                {
                    // IndexOf matches with the item type's Equals; entries not found are skipped,
                    // and each entry removes at most one row.
                    int position = this.list.IndexOf(removeList[i]);
                    if (position != -1)
                    {
                        this.list.RemoveAt(position);
                    }
                }
                this.gridView.UpdateGridView(true);
                this.updateContentTipsLabel();
            }
        }

        public void UpdateView()
        {
            // Before the grid exists nothing is redrawn, but the list keeps its data.
            if (this.gridView != null)
            {
                this.gridView.UpdateGridView(true);
                this.updateContentTipsLabel();
            }
        }

        private void updateContentTipsLabel()
        {
            this.contentTipsObj.SetActive(this.GetCellCount() == 0);
        }

        /// <summary>
        /// Row view for one gift. It stores the gift's uin and send time so the button can report
        /// them and UpdateUI can skip redrawing the same gift.
        /// </summary>
        public class FriendGiftItemUI : MonoBehaviour
        {
            private UILabel _userNameLabel;
            private UITexture _headTexture;
            private Texture _defaultTexture;
            private UILabel _infoLabel;
            private UILabel _goldLabel;
            private ulong uin;
            private uint sendTime;
            private GameObject _HeadRoundObj;

            public void Awake()
            {
                Transform userHead = base.transform.Find("UserHead");
                this._headTexture = userHead.GetComponent<UITexture>();
                // The prefab's starting texture is kept so it can be put back while a new head
                // image loads.
                this._defaultTexture = this._headTexture.mainTexture;
                this._HeadRoundObj = userHead.Find("HeadRoundSprite").gameObject;
                this._userNameLabel = userHead.Find("UserName").GetComponent<UILabel>();
                this._infoLabel = userHead.Find("InfoLabel").GetComponent<UILabel>();
                this._goldLabel = userHead.Find("UserGold").GetComponent<UILabel>();
                // The receive button is added in code at a fixed position, and its clicks go to
                // ButtonCallback.
                UIButton receiveButton = UiUtil.AddLabelButton(base.gameObject, "领取", UiUtil.LabelButtonBG.BUTTON_PURPLE_Mini, new Vector3(341.4f, -3f), 0x18);
                if (receiveButton != null)
                {
                    EventDelegate.Add(receiveButton.onClick, new EventDelegate.Callback(this.ButtonCallback));
                }
            }

            private void ButtonCallback()
            {
                if (this.Callback != null)
                {
                    this.Callback(this.uin, this.sendTime);
                }
            }

            public Action<ulong, uint> Callback { get; set; }

            public void UpdateUI(CFriendInteractRecvInItem item)
            {
                // The gold amount shown is fixed at 0x3e8 (1000) and is not read from the item.
                int goldCount = 0x3e8;
                // A reused row that already shows this gift is left unchanged.
                if ((item.ullUin != this.uin) || (item.dwSendTime != this.sendTime))
                {
                    // The head image is reset and reloaded only when the sender changes; a new
                    // send time from the same sender keeps the current image.
                    if (item.ullUin != this.uin)
                    {
                        this._headTexture.mainTexture = this._defaultTexture;
                        this._HeadRoundObj.SetActive(true);
                        // A cached head URL is preferred, and the item's own URL is used only when
                        // the cache returns null.
                        string headUrl = InfoCache.Instance().GetCacheHeadUrl(item.ullUin) ?? PlayerDataUtil.GetHeadUrl(item.szHeadUrl);
                        string cacheKey = PlayerDataUtil.GetKeyFromHeadUrl(headUrl);
                        CacheImageLoader.LoadCacheImage(cacheKey, headUrl, this._headTexture, delegate (bool b) {
                        });
                    }
                    this.uin = item.ullUin;
                    this.sendTime = item.dwSendTime;
                    string nickName = InfoCache.Instance().GetCacheNickName(item.ullUin);
                    // An empty or missing cached nickname falls back to the nick carried in the
                    // item.
                    if (string.IsNullOrEmpty(nickName))
                    {
                        nickName = PlayerDataUtil.GetPlayerName(item.szNick, true, false);
                    }
                    this._userNameLabel.text = nickName;
                    string goldText = PlayerDataUtil.GetItemCountString(goldCount, false);
                    this._goldLabel.text = goldText;
                    // Colour markup is wrapped around the amount before it is put into the
                    // localized sentence.
                    goldText = string.Format("[-][ffe222]{0}[-][ffe222]", goldText);
                    this._infoLabel.text = "[ffffff]" + ConfigManager.GetInstance().GetLanguage("#1518804", new object[] { goldText });
                }
            }
        }
    }
}
