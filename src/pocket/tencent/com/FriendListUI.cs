/*
 * Shows a three-tab friends popup whose tabs, at indexes 0, 1 and 2, are each backed by their own
 * list of CPlayerBaseState in _playerBaseStates. SetFriendModel has to run before anything reads
 * those lists, because it creates them and fills them from the model; AddPlayerStates,
 * RemoveGameFriendByUin and ClearPlayerStates then change them. The grid draws the current tab's
 * list through GetCellCount, GetItem and CellForIndex as UserInfoDetailUI rows. Those rows report
 * clicks through callbacks that are forwarded to the public signals, so outside code does the real
 * work. A named GameTimer refreshes the send-coin icons once a second while some friend's stored
 * send time lies in the future, and a gift button opens FriendGiftListUI.
 */
namespace pocket.tencent.com
{
    using System;
    using System.Collections.Generic;
    using Pocket;
    using strange.extensions.signal.impl;
    using UnityEngine;

    public class FriendListUI : PopupTableUI
    {
        /// <summary>
        /// Carries a uin and a button index from row buttons; the invite button sends uin 0 with
        /// index -1.
        /// </summary>
        public readonly Signal<ulong, int> ButtonOpSignal = new Signal<ulong, int>();
        public readonly Signal<uint> HeadClickSignal = new Signal<uint>();
        public readonly Signal<ulong> SendCoinSignal = new Signal<ulong>();
        public readonly Signal<uint, GameFriendOperType> GameFriendOperButtonClickSignal = new Signal<uint, GameFriendOperType>();
        public readonly Signal<int> TabChangedSignal = new Signal<int>();
        public readonly Signal<bool> PageButtonClickedSignal = new Signal<bool>();
        /// <summary>
        /// Cleared on the first SetTabIndex call.
        /// </summary>
        private bool firstTab = true;
        private Asset _prefab;
        private GameObject _giftButton;
        private UILabel _giftCountLabel;
        private IFriendModel _friendModel;
        /// <summary>
        /// One list per tab, sized from gTabNames, whose static initializer runs before this
        /// instance field. The entries stay null until SetFriendModel creates them.
        /// </summary>
        private List<Pocket.CPlayerBaseState>[] _playerBaseStates = new List<Pocket.CPlayerBaseState>[gTabNames.Length];
        /// <summary>
        /// Used both as the tab count and as the tab button image names.
        /// </summary>
        private static readonly string[] gTabNames = new string[] { "我的好友", "游戏好友", "好友申请" };
        private List<UserInfoDetailUI> _userInfoDetailUis = new List<UserInfoDetailUI>();
        private UIButton _accAllBtn;
        private UIButton _rejAllBtn;
        private UIButton _sendAllBtn;
        private UIButton _inviteBtn;
        private UILabel _friendNumLabel;
        private UISprite Bg1;
        private string lastObject;

        /// <summary>
        /// Merges incoming states into one tab's list by uin. Each existing entry is replaced by a
        /// matching incoming one, which is then removed from the caller's list, and whatever is
        /// left is appended. With [A, B] and incoming [B', C], the tab ends as [A, B', C] and the
        /// caller's list ends as [C]. Because the inner loop runs backwards, if the incoming list
        /// holds two states with the same uin, the earlier one wins.
        /// </summary>
        public void AddPlayerStates(int index, List<Pocket.CPlayerBaseState> list)
        {
            if ((index >= 0) && (index < this._playerBaseStates.Length))
            {
                if (list != null)
                {
                    List<Pocket.CPlayerBaseState> states = this._playerBaseStates[index];
                    for (int i = 0; i < states.Count; i++)
                    {
                        for (int j = list.Count - 1; j >= 0; j--)
                        {
                            if (states[i].ullUin == list[j].ullUin)
                            {
                                states[i] = list[j];
                                list.RemoveAt(j);
                            }
                        }
                    }
                    states.AddRange(list);
                }
                // The send-coin timer is rechecked even when the list is null, but an out-of-range
                // index skips everything.
                this.UpdateSendCoinIcon();
                // Only the visible tab's grid is redrawn; other tabs show their new data when they
                // are next selected.
                if (index == this.CurrentTabIndex)
                {
                    this.gridView.UpdateGridView();
                }
            }
        }

        /// <summary>
        /// Appends without checking uins, so it is only suited to lists that start empty, as in
        /// SetFriendModel.
        /// </summary>
        private void AddList(int index, List<Pocket.CPlayerBaseState> list)
        {
            if ((list != null) && ((index >= 0) && (index < this._playerBaseStates.Length)))
            {
                this._playerBaseStates[index].AddRange(list);
            }
        }

        private UIButton AddInviteButton()
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("FriendListInviteButton", eAssetType.UIPrefab, null);
            if ((asset != null) && (asset.Value != null))
            {
                GameObject buttonObject = asset.Instantiate() as GameObject;
                Transform parent = base.gameObject.transform.Find("root/BgSprite2");
                UiUtil.AddToParent(buttonObject, parent, null);
                // The button is parented under root/BgSprite2 and placed at y -900 in that
                // parent's space.
                buttonObject.transform.localPosition = new Vector3(0f, -900f);
                return buttonObject.GetComponent<UIButton>();
            }
            return null;
        }

        public void ClearPlayerStates(int index)
        {
            if ((index >= 0) && (index < this._playerBaseStates.Length))
            {
                this._playerBaseStates[index].Clear();
                // The grid is reset whatever tab is showing.
                this.gridView.ResetUI();
            }
        }

        public int ItemStartIndex { get; set; }

        public int ItemMaxCount { get; set; }

        public override GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            UserInfoDetailUI detailUI = null;
            if (reusable == null)
            {
                // The prefab is loaded lazily; if it still cannot be loaded or instantiated, no
                // cell is returned.
                if ((this._prefab == null) || (this._prefab.Value == null))
                {
                    this._prefab = AssetManager.GetInstance().LoadAsset("UserInfoDetail", eAssetType.UIPrefab, null);
                }
                if ((this._prefab == null) || (this._prefab.Value == null))
                {
                    return null;
                }
                GameObject cell = this._prefab.Instantiate() as GameObject;
                if (cell == null)
                {
                    return null;
                }
                cell.name = "UserInfoDetial";
                reusable = cell;
                detailUI = cell.AddComponent<UserInfoDetailUI>();
                // Callbacks are wired only when a row is created; reused rows keep theirs.
                detailUI.BtnCallback = new UserInfoDetailUI.ButtonCallback(this.OnDetailButtonClick);
                detailUI.HeadCallBack = new UserInfoDetailUI.HeadCallback(this.OnHeadClicked);
                detailUI.SendCoinCallBack = new UserInfoDetailUI.SendCoinCallback(this.OnSendCoinButtonClick);
                detailUI.GameFriendOperCallBack = new UserInfoDetailUI.GameFriendOperCallback(this.OnGameFriendOperButtonClick);
            }
            else
            {
                detailUI = reusable.GetComponent<UserInfoDetailUI>();
            }
            // Model, state and Index are set on every call so that a reused row reflects its new
            // position and tab.
            detailUI.FriendModel = this._friendModel;
            detailUI.UpdateUserState(this.GetItem(index), this.CurrentTabIndex);
            detailUI.Index = index;
            return reusable;
        }

        public bool CheckNeedUpdate()
        {
            // Returns true as soon as one player in the current tab has a send-out record whose
            // last send time is later than now; the tab index plays no part beyond picking the
            // list.
            long now = UnixTimeUtils.ConvertNow2Long();
            List<Pocket.CPlayerBaseState> states = this.getCurrentList();
            if (states != null)
            {
                for (int i = states.Count - 1; i >= 0; i--)
                {
                    Pocket.CPlayerBaseState state = states[i];
                    Pocket.CFriendInteractSendOutItem sendOutInfo = this._friendModel.GetSendOutInfo(state.ullUin);
                    if ((sendOutInfo != null) && (((long) sendOutInfo.dwLastSendTime) > now))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static int GetBaseStateIndex(List<Pocket.CPlayerBaseState> states, Pocket.CPlayerBaseState baseState)
        {
            for (int i = 0; i < states.Count; i++)
            {
                // Linear search by uin; returns -1 when no state matches.
                if (states[i].ullUin == baseState.ullUin)
                {
                    return i;
                }
            }
            return -1;
        }

        public override int GetCellCount()
        {
            List<Pocket.CPlayerBaseState> states = this.getCurrentList();
            int extraCount = 0;
            int count = 0;
            if (states != null)
            {
                count = states.Count;
            }
            // On tab 0, once the friend count reaches ItemMaxCount and sharing is enabled, one
            // extra cell is added. With ItemMaxCount 20 and 20 friends, there are 21 cells, and
            // GetItem(20) gives that cell a null state.
            if (((this.CurrentTabIndex == 0) && (count >= this.ItemMaxCount)) && GameInfo.Instance().ShareUIEnable)
            {
                extraCount = 1;
            }
            // With no current list, only the possible extra cell is counted.
            return ((states == null) ? extraCount : (count + extraCount));
        }

        public override int GetCellSize()
        {
            return 0x66;
        }

        protected override PopupTableUI.BgType GetBgType()
        {
            return PopupTableUI.BgType.TypeNormal;
        }

        public Pocket.CPlayerBaseState GetItem(int index)
        {
            List<Pocket.CPlayerBaseState> states = this.getCurrentList();
            if ((index < 0) || ((states == null) || (index >= states.Count)))
            {
                return null;
            }
            return states[index];
        }

        protected override UnityEngine.Vector2 GetTabButtonSize()
        {
            return new Vector2(207f, 51f);
        }

        protected override string[] GetTabButtonImageNames()
        {
            return gTabNames;
        }

        protected override string GetTitleSpriteName()
        {
            return "Friends_Icon";
        }

        private void giftButtonClicked()
        {
            // This popup is closed before the gift list popup is fetched and shown.
            BackButtonClick();
            FriendGiftListUI giftListUI = PopupTableUI.GetBasePopupUI<FriendGiftListUI>("FriendGiftListUI", null);
            giftListUI.SetVisible(true);
        }

        public void GameFriendOperAllInRecvTab(uint uin, GameFriendOperType type)
        {
            if (!(this.gridView == null))
            {
                // Acts only while the received-applications tab (index 2) is showing, and it
                // updates every active row under the grid root whatever uin is passed.
                if (this.CurrentTabIndex == 2)
                {
                    Transform root = this.gridView.Root.transform;
                    int childCount = root.childCount;
                    for (int i = 0; i < childCount; i++)
                    {
                        GameObject child = root.GetChild(i).gameObject;
                        if (child.activeSelf)
                        {
                            UserInfoDetailUI detailUI = child.GetComponent<UserInfoDetailUI>();
                            detailUI.UpdateGameFriendOperButtonState(type);
                        }
                    }
                }
            }
        }

        public void GameFriendOperByUinInRecvTab(uint uin, GameFriendOperType type)
        {
            if (!(this.gridView == null))
            {
                if (this.CurrentTabIndex == 2)
                {
                    Transform root = this.gridView.Root.transform;
                    int childCount = root.childCount;
                    for (int i = 0; i < childCount; i++)
                    {
                        GameObject child = root.GetChild(i).gameObject;
                        // Inactive children are skipped, and the loop stops at the first row whose
                        // uin matches.
                        if (child.activeSelf)
                        {
                            UserInfoDetailUI detailUI = child.GetComponent<UserInfoDetailUI>();
                            if (detailUI.PlayerBaseState.ullUin == uin)
                            {
                                detailUI.UpdateGameFriendOperButtonState(type);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void handleAcceptedAllButton()
        {
            // When the game friend list is full and there are no received applications, a toast is
            // shown instead; which message key it uses depends on whether the sent-application
            // list is empty.
            if (this._friendModel.IsGameFriendFull() && this._friendModel.IsRecvApplyListEmpty())
            {
                string tipKey = this._friendModel.IsSentApplyListEmpty() ? "#1517312" : "#1517311";
                MessageManager.GetInstance().Toast(tipKey, new object[0]);
            }
            else
            {
                // Accept-all goes out under the player's own uin with GRANT_ALL, through the same
                // signal rows use.
                this.OnGameFriendOperButtonClick(GameInfo.Instance().Uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL);
            }
        }

        private void handleRejectAllButton()
        {
            this.OnGameFriendOperButtonClick(GameInfo.Instance().Uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL);
        }

        private void handleSendCoinToAllButton()
        {
            // Presses the send-coin button on each active row under the grid root, so it reaches
            // only rows that currently exist, not every entry in the list.
            Transform root = this.gridView.Root.transform;
            int childCount = root.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject child = root.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    UserInfoDetailUI detailUI = child.GetComponent<UserInfoDetailUI>();
                    detailUI.ClickSendCoinButton();
                }
            }
        }

        public void HandleContentTips()
        {
            // An empty tab 0 still hides the tip; tabs 1 and 2 show a localized empty-list
            // message.
            if ((this.CurrentTabIndex == 0) && this._friendModel.IsFriendListEmpty())
            {
                this.contentTipsObj.gameObject.SetActive(false);
            }
            else if ((this.CurrentTabIndex == 1) && this._friendModel.IsGameFriendListEmpty())
            {
                this.contentTipsObj.gameObject.SetActive(true);
                this.contentTipsLabel.text = ConfigManager.GetInstance().GetLanguage("#1517304", new object[0]);
            }
            else if ((this.CurrentTabIndex == 2) && this._friendModel.IsRecvApplyListEmpty())
            {
                this.contentTipsObj.gameObject.SetActive(true);
                this.contentTipsLabel.text = ConfigManager.GetInstance().GetLanguage("#1517305", new object[0]);
            }
            else
            {
                this.contentTipsObj.gameObject.SetActive(false);
            }
        }

        public override void Init()
        {
            base.Init();
            UnityEngine.Transform root = base.transform.Find("root");
            Asset giftAsset = AssetManager.GetInstance().LoadAsset("GiftIconButton", eAssetType.UIPrefab, null);
            // If the gift button prefab fails to load, Init returns before the action buttons, the
            // clip-move hook and the message listener are set up.
            if ((giftAsset == null) || (giftAsset.Value == null))
            {
                return;
            }
            GameObject giftButton = giftAsset.Instantiate() as GameObject;
            giftButton.transform.parent = root;
            giftButton.transform.localScale = Vector3.one;
            giftButton.transform.localPosition = new Vector3(-378f, 183f);
            // Hidden until UpdateGiftButton finds received gifts.
            giftButton.SetActive(false);
            this._giftButton = giftButton;
            this._giftCountLabel = giftButton.transform.Find("Label").GetComponent<UILabel>();
            EventDelegate.Add(giftButton.GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.giftButtonClicked));
            // The action buttons are added in the order reject, accept, send-all, and
            // SetButtonActive decides which of them show.
            this._rejAllBtn = this.AddActionButton("全部拒绝", UiUtil.LabelButtonBG.BUTTON_RED);
            this._accAllBtn = this.AddActionButton("全部同意", UiUtil.LabelButtonBG.BUTTON_GREEN);
            this._sendAllBtn = this.AddActionButton("同意一个", UiUtil.LabelButtonBG.BUTTON_GREEN);
            this._inviteBtn = this.AddInviteButton();
            if (this._accAllBtn != null)
            {
                EventDelegate.Add(this._accAllBtn.onClick, new EventDelegate.Callback(this.handleAcceptedAllButton));
            }
            if (this._rejAllBtn != null)
            {
                EventDelegate.Add(this._rejAllBtn.onClick, new EventDelegate.Callback(this.handleRejectAllButton));
            }
            if (this._sendAllBtn != null)
            {
                EventDelegate.Add(this._sendAllBtn.onClick, new EventDelegate.Callback(this.handleSendCoinToAllButton));
            }
            if (this._inviteBtn != null)
            {
                EventDelegate.Add(this._inviteBtn.onClick, () => OnDetailButtonClick(0, -1));
            }
            this.actionButtonGrid.transform.localPosition = new Vector3(0, -254, 0);
            // Each scroll movement of the panel now calls OnClipMove; OnDestroy removes the hook.
            this.scrollView.panel.onClipMove = (UIPanel.OnClippingMoved)Delegate.Combine(this.scrollView.panel.onClipMove, new UIPanel.OnClippingMoved(this.OnClipMove));
            this.scrollView.panel.clipOffset = Vector2.zero;
            // The starting clip region, 864 by 434 centred at y -57; UpdateScrollView replaces it
            // per tab.
            this.scrollView.panel.baseClipRegion = new Vector4(0f, -57f, 864f, 434f);
            this.scrollView.transform.localPosition = new Vector3(6f, 0f, 0f);
            this.Bg1 = base.transform.Find("root/BgSprite2/bg3").GetComponent<UISprite>();
            // Each Event_4502 message redraws the grid; OnDestroy removes the listener.
            Messenger.AddListener("Event_4502", new Callback(this.OnUpdateTitles));
        }

        private void OnClipMove(UIPanel panel)
        {
            // Any clip movement is reported as a page-down through PageButtonClickedSignal.
            this.PageButtonClicked(false);
        }

        protected override void OnDestroy()
        {
            // Stops the named send-coin timer, whose callback reads gridView, before this object
            // goes away.
            GameTimer.GetInstance().UnRegister("UpdateSendCoinIcon");
            if (this.scrollView && this.scrollView.panel)
            {
                // Delegate.Remove with a newly made delegate works because delegate equality
                // compares target and method.
                this.scrollView.panel.onClipMove = (UIPanel.OnClippingMoved)Delegate.Remove(this.scrollView.panel.onClipMove, new UIPanel.OnClippingMoved(this.OnClipMove));
            }
            Messenger.RemoveListener("Event_4502", new Callback(this.OnUpdateTitles));
            base.OnDestroy();
        }

        private void OnDetailButtonClick(ulong uin, int buttonIndex)
        {
            ButtonOpSignal.Dispatch(uin, buttonIndex);
        }

        private void OnGameFriendOperButtonClick(uint uin, GameFriendOperType type)
        {
            GameFriendOperButtonClickSignal.Dispatch(uin, type);
        }

        private void OnHeadClicked(uint uin)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
            HeadClickSignal.Dispatch(uin);
        }

        private void OnSendCoinButtonClick(ulong uin)
        {
            SendCoinSignal.Dispatch(uin);
        }

        private void OnUpdateTitles()
        {
            this.gridView.UpdateGridView(true);
        }

        protected override void PageButtonClicked(bool pageUp)
        {
            PageButtonClickedSignal.Dispatch(pageUp);
        }

        public void RemoveGameFriendByUin(uint uin)
        {
            if (!(this.gridView == null))
            {
                // Acts only while the game friends tab (index 1) is showing; on other tabs nothing
                // changes.
                if (this.CurrentTabIndex == 1)
                {
                    List<Pocket.CPlayerBaseState> states = this._playerBaseStates[1];
                    int index = states.FindIndex(x => x.ullUin == uin);
                    if (index != -1)
                    {
                        // The state is removed from the data first, and then the matching active
                        // row is removed from the grid by its child index.
                        states.RemoveAt(index);
                        Transform root = this.gridView.Root.transform;
                        int childCount = root.childCount;
                        for (int i = 0; i < childCount; i++)
                        {
                            GameObject child = root.GetChild(i).gameObject;
                            if (child.activeSelf)
                            {
                                UserInfoDetailUI detailUI = child.GetComponent<UserInfoDetailUI>();
                                if (detailUI.PlayerBaseState.ullUin == uin)
                                {
                                    this.gridView.RemoveItemAt(i, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SetButtonActive()
        {
            if (!(this.actionButtonGrid == null))
            {
                if (this.CurrentTabIndex == 0)
                {
                    // Tab 0 shows only the invite button, and hides it too when IsIOSCheckVersion
                    // is set.
                    this.actionButtonGrid.pivot = UIWidget.Pivot.Center;
                    this._sendAllBtn.gameObject.SetActive(false);
                    this._accAllBtn.gameObject.SetActive(false);
                    this._rejAllBtn.gameObject.SetActive(false);
                    this._inviteBtn.gameObject.SetActive(!GameConfig.IsIOSCheckVersion);
                }
                else if (this.CurrentTabIndex == 1)
                {
                    this._sendAllBtn.gameObject.SetActive(false);
                    this._accAllBtn.gameObject.SetActive(false);
                    this._rejAllBtn.gameObject.SetActive(false);
                    this._inviteBtn.gameObject.SetActive(false);
                }
                else
                {
                    this.actionButtonGrid.pivot = UIWidget.Pivot.Center;
                    // Tab 2 shows accept-all and reject-all only while there are received
                    // applications, with cells 260 wide.
                    this.actionButtonGrid.cellWidth = 260f;
                    this._sendAllBtn.gameObject.SetActive(false);
                    this._accAllBtn.gameObject.SetActive(!this._friendModel.IsRecvApplyListEmpty());
                    this._rejAllBtn.gameObject.SetActive(!this._friendModel.IsRecvApplyListEmpty());
                    this._inviteBtn.gameObject.SetActive(false);
                }
                // Repositions the grid so that hidden buttons leave no gaps.
                this.actionButtonGrid.Reposition();
            }
        }

        public void SetFriendModel(IFriendModel model)
        {
            this._friendModel = model;
            // Creates a fresh list for every tab before copying, so any earlier data is dropped.
            for (int count = gTabNames.Length, i = 0; i < count; i++)
            {
                this._playerBaseStates[i] = new List<Pocket.CPlayerBaseState>();
            }
            // Tab order is friends, game friends, then received applications, and this matches the
            // indexes used throughout this class.
            this.AddList(0, model.FriendListPlayerBaseStates);
            this.AddList(1, model.GameFriendListPlayerBaseStates);
            this.AddList(2, model.RecvApplyListPlayerBaseStates);
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            if (visible)
            {
                this.UpdateGiftButton();
            }
        }

        protected override void SetTabIndex(int index, bool resetButtonState = true)
        {
            // Clears any tip before the base class switches tabs, then announces the new index.
            this.showTip(null);
            base.SetTabIndex(index, resetButtonState);
            this.TabChangedSignal.Dispatch(index);
            if (this.firstTab)
            {
                this.firstTab = false;
            }
        }

        public void SetRedSignActive(int index, bool isActive)
        {
            this.setRedIconActive(index, isActive);
        }

        public void UpdateGiftButton()
        {
            Dictionary<string, CFriendInteractRecvInItem> recvInList = this._friendModel.GetRecvInList();
            // The label shows how many received gifts the model holds; with none, or a null
            // dictionary, the button is hidden.
            if ((recvInList != null) && (recvInList.Count > 0))
            {
                this._giftButton.SetActive(true);
                this._giftCountLabel.text = recvInList.Count.ToString();
            }
            else
            {
                this._giftButton.SetActive(false);
            }
        }

        protected override void UpdateScrollView()
        {
            List<Pocket.CPlayerBaseState> states = this.getCurrentList();
            // Nothing changes until a tab is selected.
            if (states != null)
            {
                this.HandleContentTips();
                // Tab 2 uses bg01 placed higher and a 366-high clip region; the other tabs use
                // bg02 and a 436-high region.
                if(this.CurrentTabIndex == 2)
                {
                    Bg1.spriteName = "bottom panel_under_bg01";
                    Bg1.MakePixelPerfect();
                    Bg1.transform.localPosition = new Vector3(-3f, -260f, 0f);
                    scrollView.panel.baseClipRegion = new Vector4(0f, -27f, 864f, 366f);
                }
                else
                {
                    Bg1.spriteName = "bottom panel_under_bg02";
                    Bg1.MakePixelPerfect();
                    Bg1.transform.localPosition = new Vector3(-3f, -292.6f, 0f);
                    scrollView.panel.baseClipRegion = new Vector4(0f, -57f, 864f, 436f);
                }
            }
        }

        public void UpdateSendCoinIcon()
        {
            // Skipped on tab 2, and then neither the timer nor the grid is touched.
            if (this.CurrentTabIndex != 2)
            {
                GameTimer timer = GameTimer.GetInstance();
                // The existing timer is always removed first, so at most one timer under this name
                // runs.
                timer.UnRegister("UpdateSendCoinIcon");
                if (this.CheckNeedUpdate())
                {
                    // Registered under the same name that UnRegister here and in OnDestroy
                    // removes; each tick refreshes the send-coin icon of every active row.
                    timer.Register("UpdateSendCoinIcon", 1000f, 0, delegate (int count, float millisecond) {
                        if (!(this.gridView == null))
                        {
                            Transform root = this.gridView.Root.transform;
                            int childCount = root.childCount;
                            for (int i = childCount - 1; i >= 0; i--)
                            {
                                GameObject child = root.GetChild(i).gameObject;
                                if (child.activeSelf)
                                {
                                    UserInfoDetailUI detailUI = child.GetComponent<UserInfoDetailUI>();
                                    detailUI.UpdateSendCoinIcon();
                                }
                            }
                        }
                    });
                }
                // The grid is redrawn whether or not a timer was started.
                this.gridView.UpdateGridView(true);
            }
        }

        private List<Pocket.CPlayerBaseState> getCurrentList()
        {
            // -1 means no tab is selected; callers treat the null result as an empty tab.
            if (this.CurrentTabIndex == -1)
            {
                return null;
            }
            return this._playerBaseStates[this.CurrentTabIndex];
        }
    }
}
