/*
 * Shows a ranking popup for the hundred scene. Initialize finds child objects by path, wires the
 * click handlers and builds a reusable grid view fed by a RankUIRankHandler; it must run before
 * Show or Refresh, which rely on the fields it sets. Refresh picks a rank type, reads that type's
 * nodes and the player's rank from the shared rank model, and hands them to the grid. If the popup
 * was inactive, the fill is delayed by the length of its opening animation clip. Closing plays a
 * closing clip, then clears all rank data in the model and deactivates the object. Head clicks on
 * rows arrive through the static HeadClickedSignal and create a profile popup.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using Pocket;

namespace pocket.tencent.com
{
    public class HundredRankUI : MonoBehaviour
    {
        /// <summary>
        /// Same object as gameObject; its activeSelf decides whether Refresh fills the list at once
        /// or waits for the opening clip.
        /// </summary>
        private GameObject uiRoot;
        private GameObject closeBtn;
        private UIScrollView rankScrollView;
        private UIPanel myPanel;
        private Animation uiAnimation;
        private TweenAlpha bgAlpha;
        private GameObject blackMask;
        private GameObject accountSwitchUI;

        private UILabel myRankLbl;
        private UILabel weekTipLabel;

        private UIToggle wSubTotalWealth;
        private UIToggle wSubWeekWealth;

        private Asset asset;
        private HundredModel _hundredModel;
        private GameObject selectTog;
        /// <summary>
        /// Default type, replaced by every Refresh call; Show always passes HundredWealth.
        /// </summary>
        private RankType rankType = RankType.HundredWealth;

        /// <summary>
        /// The grid draws and recycles cells, and m_RankUIRankHandler holds the node list and sort
        /// order it draws from.
        /// </summary>
        private ReusableGridView m_rankGridView;
        private RankUIRankHandler m_RankUIRankHandler;

        /// <summary>
        /// Clip height captured once in Initialize and used as the fixed baseline in RefreshNodes,
        /// so repeated refreshes never add up height changes.
        /// </summary>
        private int _scrollViewHeight;

        public Signal showAccountSwitchUI = new Signal();

        private IRankModel RankModel { get; set; }

        /// <summary>
        /// Assigned in the inspector rather than found by path; RegisterEvent reads rulerBtn and
        /// rulerMask, so both must be set.
        /// </summary>
        public GameObject rulerMask;
        public GameObject rulerBtn;
        public GameObject rulerPanel;
        
        public Signal<RankType> TabChangedSignal = new Signal<RankType>();

        public void Initialize()
        {
            // Returning here skips every lookup and the event registration below, leaving the
            // popup unwired.
            RankModel = DataReader.GetInstance().GetRankModel();
            if (RankModel == null)
            {
                Log.E(ELogTag.Hundred, "RankModel == null");
                return;
            }
            if (_hundredModel == null)
            {
                _hundredModel = DataReader.GetInstance().GetHundredModel();
            }

            uiRoot = this.gameObject;
            Transform transform = this.transform;
            blackMask = transform.Find("Mask").gameObject;
            // The legacy Animation on Root supplies the clip lengths used as Invoke delays when
            // opening and closing.
            uiAnimation = transform.Find("Root").animation;

            closeBtn = transform.Find("Root/CloseBtn").gameObject;
            rankScrollView = transform.Find("Root/IndexPanel").GetComponent<UIScrollView>();
            myPanel = transform.Find("Root/IndexPanel").GetComponent<UIPanel>();
            myRankLbl = transform.Find("Root/Bg/MyRankLbl").GetComponent<UILabel>();
            weekTipLabel  = transform.Find("Root/Bg/WeekTipLabel").GetComponent<UILabel>();
            accountSwitchUI = transform.Find("Root/Bg/AccountSwitchUI").gameObject;
            var switchBtn = accountSwitchUI.transform.Find("SwitchBtn").gameObject;
            // The switch button first runs the normal close (sound, closing clip, delayed CloseUI)
            // and then raises showAccountSwitchUI.
            UIEventListener.Get(switchBtn).onClick = (GameObject go) =>
            {
                this.CloseBtnOnClick(go);
                this.showAccountSwitchUI.Dispatch();
            };

            wSubTotalWealth = transform.Find("Root/WSubTab/WSubTotalWealth").GetComponent<UIToggle>();
            wSubWeekWealth = transform.Find("Root/WSubTab/WSubWeekWealth").GetComponent<UIToggle>();

            m_RankUIRankHandler = new RankUIRankHandler(rankType);
            m_rankGridView = ReusableGridView.CreateReusableGridView(rankScrollView, m_RankUIRankHandler, UIWidget.Pivot.Center);
            // baseClipRegion is (centerX, centerY, width, height), so w is the visible height of
            // the list.
            _scrollViewHeight = (int)rankScrollView.panel.baseClipRegion.w;

            RegisterEvent();
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(closeBtn).onClick = new UIEventListener.VoidDelegate(CloseBtnOnClick);
            UIEventListener.Get(blackMask).onClick = new UIEventListener.VoidDelegate(CloseBtnOnClick);

            UIEventListener.Get(wSubWeekWealth.gameObject).onClick = new UIEventListener.VoidDelegate(OnTogClick);
            UIEventListener.Get(wSubTotalWealth.gameObject).onClick = new UIEventListener.VoidDelegate(OnTogClick);

            UIEventListener.Get(rulerBtn).onClick = new UIEventListener.VoidDelegate(OpenRuler);
            UIEventListener.Get(rulerMask).onClick = new UIEventListener.VoidDelegate(CloseRulerPanel);

            // The signal is static and outlives this instance, which is why OnDestroy removes this
            // listener.
            HeadClickedSignal.AddListener(HeadClicked);
        }

        private void OpenRuler(GameObject go)
        {
            rulerPanel.SetActive(true);
        }

        private void CloseRulerPanel(GameObject go)
        {
            rulerPanel.SetActive(false);
        }

        /// <summary>
        /// Static so rows can raise it without holding a reference to this popup; RankItemInfo
        /// raises it only when the loaded level is HundredScene.
        /// </summary>
        public static Signal<uint> HeadClickedSignal = new Signal<uint>();
        void HeadClicked(uint uin)
        {
            ShowUserProfileClick(uin);
        }
        /// <summary>
        /// 触发显示个人详细信息控件
        /// </summary>
        private void ShowUserProfileClick(uint uin)
        {

            // The profile object is created at the scene root, initialized with the room config ID
            // from the hundred model, and then parented under the object named GlobalObject.
            GameObject goGlobalObject = GameObject.Find("GlobalObject");
            GameObject profileUI = new GameObject();
            profileUI.name = "GameProfileUI";
            GameProfileUI gmeProfileUI = profileUI.AddComponent<GameProfileUI>();
            gmeProfileUI.Uin = uin;
            gmeProfileUI.IsShowAddGameFriendBtn = true;
            gmeProfileUI.Initialize(DataReader.GetInstance().GetHundredModel().RoomCfg.ID);
            profileUI.transform.parent = goGlobalObject.transform;
        }
        public void Clear()
        {
            // Only the player's rank text is blanked; the grid keeps its cells until the next
            // RefreshNodes.
            myRankLbl.text = string.Empty;
        }

        public void Refresh(RankType type)
        {
            rankType = type;
            Clear();
            InitTog();
            // An already visible popup refreshes at once; otherwise it is activated and
            // RefreshNodes is delayed by the opening clip's length. Invoke looks the method up by
            // name, so renaming RefreshNodes silently breaks this delay.
            if (uiRoot.activeSelf)
            {
                RefreshNodes();
            }
            else
            {
                uiRoot.SetActive(true);
                Invoke("RefreshNodes", uiAnimation.GetClip("tongyongfangda").length);
            }

        }

        private void InitTog()
        {
            // Only the two world wealth types select a toggle; any other type, including
            // HundredWealth, leaves both toggles unchanged.
            switch(rankType)
            {
                case RankType.WRankWealth:
                    wSubTotalWealth.value = true;
                    break;
                case RankType.WRankWeekEarn:
                    wSubWeekWealth.value = true;
                    break;
                default:
                    break;
            }
        }

        void RefreshNodes()
        {
            // A null dictionary means no data is stored for this type yet, and the whole refresh
            // is skipped.
            Dictionary<int, TRankNode> rankDict = RankModel.GetRankNodes((int)rankType);
            if (rankDict != null)
            {
                int totalCount = rankDict.Count;
                int myRank = RankModel.GetMyRank((int)rankType);
                // GetMyRank returns 9999 for an unknown or non-positive rank, so such a player
                // counts as off the list. With 50 nodes, rank 9999 gives true and rank 12 gives
                // false.
                bool isOutlook = (myRank > totalCount);
                ShowTips(isOutlook);

                // Type, list and sort order reach the handler before the grid is reset, and the
                // grid is only redrawn by UpdateGridView(true) at the end, after the clip height
                // and scroll position are settled.
                m_RankUIRankHandler.RankType = rankType;
                m_RankUIRankHandler.SetList(rankDict);
                m_RankUIRankHandler.SortNodes();
                m_rankGridView.IgnoreUpdate = true;
                m_rankGridView.ResetUI();

                ///调整ClipRegion的高度
                var panel = rankScrollView.panel;
                var clipRegion = panel.baseClipRegion;
                int currentHeight = (int)clipRegion.w;
                // A ranked player gets a clip 5 units taller than the baseline, and an unranked
                // one gets the baseline itself.
                int newHeight = _scrollViewHeight + (isOutlook ? 0 : 5);
                if (newHeight != currentHeight)
                {
                    clipRegion.w = newHeight;
                    panel.baseClipRegion = clipRegion;

                    Vector2 co = panel.clipOffset;
                    // The offset moves by half the height change through an arithmetic shift: 400
                    // to 405 gives +2, while 405 to 400 gives -5 >> 1 = -3.
                    co.y += (newHeight - currentHeight) >> 1;
                    panel.clipOffset = co;
                    rankScrollView.ResetPosition();
                }

                ///强制更新位置，显示完整数据
                var scrollViewGo = panel.gameObject;
                // Turning the panel object off and on makes its components run their disable and
                // enable callbacks again.
                scrollViewGo.SetActive(false);
                scrollViewGo.SetActive(true);

                // Ranks are 1-based and grid rows 0-based, so rank 6 scrolls to row 5.
                if(!isOutlook)
                  showMyPos(myRank - 1, rankScrollView);

                m_rankGridView.UpdateGridView(true);


            }
        }

        void showMyPos(int myIndex, UIScrollView scrollView)
        {
            // Finds the bottom edge of the row and scrolls only when that edge lies below the clip
            // height minus softness. With cellSize 100, softness 10, index 5 and height 400, the
            // bottom is 610 and deltaY is -220, so the panel moves up 220 while the clip offset
            // moves down 220. Moving both by opposite amounts keeps the visible window in place
            // while the content slides.
            int cellSize = m_RankUIRankHandler.GetCellSize();
            float clipSoftnessY = scrollView.panel.clipSoftness.y;
            int dpanelY = (int)((int)myIndex * cellSize + clipSoftnessY);
            int maxPanelY = dpanelY + cellSize;

            var panel = scrollView.panel;
            Vector4 clipRegion = panel.baseClipRegion;

            float deltaY = clipRegion.w - clipSoftnessY - maxPanelY;

            if (deltaY >= 0)
            {
                return;
            }
            float deltaYInParentSpace = deltaY;
            Vector3 pos = panel.transform.localPosition;
            pos.y -= deltaYInParentSpace;
            panel.transform.localPosition = pos;

            Vector2 co = panel.clipOffset;
            co.y += deltaY;
            panel.clipOffset = co;
        }

        private void OnTogClick(GameObject obj)
        {
        }

        private void CloseBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1f, false, SoundType.Type_Sound);
            Clear();
            // PlayQueued starts the closing clip once the current one ends, and CloseUI is delayed
            // by its length, again through an Invoke by name.
            uiAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("CloseUI", uiAnimation.GetClip("tongyongsuoxiao").length);
        }

        public void CloseUI()
        {
            // Clears the stored ranks of every type in the shared model, not only this popup's, so
            // any list opened later needs fresh data.
            RankModel.ClearAllRankNodes();
            Hide();

        }

        /// <summary>
        /// The rank is read again from the model. At or above the sentinel the label shows the
        /// fixed not-ranked text; otherwise it wraps the number, so rank 7 becomes 第7名.
        /// </summary>
        private void ShowTips(bool isOutlook)
        {
            CPocketPlayerInfo playerInfo = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo;
            long totalMoney = 0;
            if (playerInfo != null)
            {
                totalMoney = playerInfo.llCoin64;
            }
            int myRank = RankModel.GetMyRank((int)rankType);

            if (isOutlook)
            {
                myRankLbl.text = "未上榜";
            }
            else
            {
                myRankLbl.text = "第" + myRank.ToString() + "名";
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            // Opening always resets to the HundredWealth list.
            Refresh(RankType.HundredWealth);
        }

        private void OnDestroy()
        {
            // Without this, the static signal would keep calling into a destroyed popup.
            HeadClickedSignal.RemoveListener(HeadClicked);
        }
    }
}
