/*
 * Creates the quest panel on demand and routes signal commands to it. Every command except the
 * icon setup is stored as the latest command and payload. If the panel is not loaded yet, the
 * prefab is requested once; on load it goes under "UI Root" and the stored command is replayed
 * through ShowUI, so only the last command before loading is shown. ShowUI picks animated, silent
 * or reward display, hides the panel and icon for a quest ID that is not positive, and remembers
 * the last ID to decide when a new quest should animate. Init must run to subscribe, and OnDestroy
 * unsubscribes and destroys the panel.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;
using com.tencent.branevik.happy28;


namespace pocket.tencent.com
{
    class RoundQuestUI : strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// Asset name of the prefab, also given to its instance.
        /// </summary>
        private const string UI_RES_NAME = "RoundQuestUI";

        // 既然Mediator 是一个MonoBehaviour 那么他本身就可以实现他自己的UI逻辑了，用不着UIManger，它是所有RoundQuest逻辑的起点
        private RoundQuestMono _UIMono;

        //数据
        private object _buffData;
        /// <summary>
        /// Only the latest command and payload are kept; a signal that arrives during loading
        /// replaces the earlier one.
        /// </summary>
        private string _buffCmd;

        [Inject]
        public RoundQuestSignal RoundQuestSignal { get; set; }

        [Inject]
        public ILuck25Model Luck25Model { get; set; }

        /// <summary>
        /// 由于在onBuilt函数中会得到该对象的引用,但是此时某些共用的UI根节点还并没有Awake,此时可以先用该函数做预处理
        /// </summary>
        public void Init()
        {
            this.RoundQuestSignal.AddListener(OnRoundQuestSignal);
        }

        /// <summary>
        /// The panel is parented under the UI root, not under this view, so it is destroyed here.
        /// </summary>
        protected override void OnDestroy()
        {
            this.RoundQuestSignal.RemoveListener(OnRoundQuestSignal);
            if (_UIMono != null)
            {
                GameObject.Destroy(_UIMono.gameObject);
                _UIMono = null;
            }
        }

        //缓存的 上一次任务ID
        private int _cacheLastQuestID = 0;
        private void OnRoundQuestSignal(string cmd, object parm)
        {

            //RoundQuestMono进入场景前先创建出来
            Log.D(ELogTag.RoundQuest, "RoundQuestUI->OnRoundQuestSignal cmd={0}, parm={1}", cmd, parm);

            // Icon setup is handled at once and not stored: the payload must be the icon
            // GameObject, which stays hidden until a valid quest arrives, and its clicks reach the
            // panel only once it exists.
            if(cmd == RoundQuestSignal.CMD_INIT_LUCK_VIEW_QUEST_ICON_BTN)
            {
                _go_luckGameQuestIcon = (GameObject)parm;
                _go_luckGameQuestIcon.SetActive(false);
                UIEventListener.Get(_go_luckGameQuestIcon).onClick = (GameObject go) => {
                    if (_UIMono)
                    {
                        _UIMono.ClickLuckGameQuestIconShowQuest();
                    }
                };
                return;
            }
            _buffCmd = cmd;
            _buffData = parm;
            // _isLoading keeps repeated signals during a load from starting further loads.
            if (_UIMono == null)
            {
                if (!_isLoading)
                {
                    _isLoading = true;
                    AssetManager.GetInstance().LoadAsset(UI_RES_NAME, eAssetType.UIPrefab, OnUIPrefabLoaded);
                }
            }
            else
            {
                ShowUI();
            }

        }
        private bool _isLoading = false;
        private void OnUIPrefabLoaded(Asset asset)
        {
            // Cleared before the checks so that after a failed load the next signal can try again.
            _isLoading = false;
            if (asset == null || asset.Value == null)
            {
                Log.E(ELogTag.RoundQuest, "RoundQuestUI->OnUIPrefabLoaded() asset invoid, asset is=" + asset);
                return;
            }
            // Without a UI root no panel is created, and the stored command waits until a later
            // signal starts another load.
            GameObject uiRoot = GameObject.Find("UI Root");
            // 如果UIRoot为空，不需要加载UI
            if (uiRoot == null)
            {
                return;
            }
            GameObject go = asset.Instantiate() as GameObject;
            if (go != null)
            {
                if (go.transform != null)
                {

                    // Placed under the UI root at unit scale and the origin.
                    go.transform.parent = uiRoot.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                }
                go.name = UI_RES_NAME;
                _UIMono = go.GetComponent<RoundQuestMono>();
            }
            // The model must be set before ShowUI, since refreshing the labels reads its room ID.
            _UIMono.SetLuck25Model(Luck25Model);
            ShowUI();

        }

        /// <summary>
        /// 展示UI
        /// </summary>
        private void ShowUI()
        {
            if (_buffCmd == RoundQuestSignal.CMD_ROUND_TIME_COUNT_QUEST
                || _buffCmd == RoundQuestSignal.CMD_GAME_START_QUEST)
            {
                // For both quest commands the payload is an int quest ID.
                int questId = (int)_buffData;
                if(questId <= 0)
                {
                    NoQuest();
                }
                else
                {
                    _go_luckGameQuestIcon.SetActive(true);
                    if (_buffCmd == RoundQuestSignal.CMD_ROUND_TIME_COUNT_QUEST)
                    {
                        // Countdown updates animate only when the ID differs from the previous
                        // one; game start refreshes silently.
                        bool needAnim = questId != _cacheLastQuestID;
                        _UIMono.ShowQuest(needAnim, questId);
                    }
                    else
                    {
                        _UIMono.UpdateQuest(questId);
                    }
                }
                // Stored even when zero, so a quest that follows a gap with no quest counts as
                // new.
                _cacheLastQuestID = questId;
            }
            else if(_buffCmd == RoundQuestSignal.CMD_GET_REWARD)
            {
                // A null reward payload is ignored and leaves the stored ID unchanged.
                CTFPlayerResInfo rspParam = (CTFPlayerResInfo)_buffData;
                if(rspParam != null)
                {
                    if (rspParam.iQuestID <= 0)
                    {
                        NoQuest();
                    }
                    else
                    {
                        _go_luckGameQuestIcon.SetActive(true);
                        _UIMono.ShowGameEndReward(rspParam);
                    }
                    _cacheLastQuestID = rspParam.iQuestID;
                }
            }
        }

        /// <summary>
        /// Silent refresh that hides everything for an ID that is not positive and skips the panel
        /// when it has not loaded.
        /// </summary>
        private void UpdateData(int questID)
        {
            if(questID <= 0)
            {
                NoQuest();
                return;
            }
            if(_UIMono != null)
            {
                _UIMono.UpdateQuest(questID);
            }
        }

        /// <summary>
        /// Both checks let this run before the panel has loaded or before the icon is set.
        /// </summary>
        private void NoQuest()
        {
            if (_UIMono != null)
            {
                _UIMono.Hide();
            }
            if (_go_luckGameQuestIcon)
            {
                _go_luckGameQuestIcon.SetActive(false);
            }
        }

        /// <summary>
        /// Set by the icon setup command and shown whenever a positive quest ID arrives.
        /// </summary>
        private GameObject _go_luckGameQuestIcon;



    }
}
