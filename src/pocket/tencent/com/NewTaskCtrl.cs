/*
 * Drives the quest list panel. It fills a reusable grid with the unfinished quests of the selected
 * type and scene, shows a tip when the list is empty, lights a marker on each tab that has rewards
 * waiting, and plays the open and close animations. NewTaskUI creates the prefab and calls
 * Refresh, which marks the tab and delays RefreshList until the open clip ends; tab clicks and
 * server replies call RefreshList directly. TogArray, TaskTypeEnum and TogMaskArray must keep the
 * same order, because indexes and enum values are cast into each other.
 */
using System.Collections.Generic;
using UnityEngine;

using Pocket;

namespace pocket.tencent.com
{
    public class NewTaskCtrl : MonoBehaviour
    {
        public GameObject UIRoot;
        public GameObject CloseBtn;
        public UIToggle[] TogArray;
        public UIScrollView rankScrollView;
        public Animation UIAnimation;
        public GameObject Loading;
        public UILabel NoneTips;
        public GameObject[] TogMaskArray;
        public UIPanel ItemPanel;
        public GameObject BlurBG;
        public GameObject BlackBG;
        public UIButton btn_OneKeyGetReward;
        private ReusableGridView rankGridView;
        private NewTaskRankHandler taskRankHandler;
        private int scrollViewHeight;

        /// <summary>
        /// Set in Awake. Once the object is destroyed, Unity's null comparison makes this read as
        /// null, which is how NewTaskUI knows to load a new prefab.
        /// </summary>
        public static NewTaskCtrl Instance;

        [HideInInspector]
        public List<CQuestInfoDetail> DataCache;

        [HideInInspector]
        public TaskTypeEnum SelectType;
        [HideInInspector]
        public TaskSceneType SceneType;

        private void Awake()
        {
            // Awake runs during Instantiate for an active prefab, so NewTaskUI.OpenTaskUI can use
            // Instance right after it creates the object.
            Instance = this;
            RegisterEvent();
        }

        private void Start()
        {
            // In these three scenes the panel's render queue is fixed to start at 4000 instead of
            // using NGUI's automatic ordering.
            if(Application.loadedLevelName == "Luck25Scene" ||
               Application.loadedLevelName == "BlackJackScene" ||
               Application.loadedLevelName == "HundredScene")
            {
                gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                gameObject.GetComponent<UIPanel>().startingRenderQueue = 4000;
            }
            taskRankHandler = new NewTaskRankHandler();
            rankGridView = ReusableGridView.CreateReusableGridView(rankScrollView, taskRankHandler, UIWidget.Pivot.Center);
            scrollViewHeight = (int)rankScrollView.panel.baseClipRegion.w;
            // Luck25Scene gets the plain black backdrop. Every other scene gets the blurred one,
            // which also closes the panel when clicked.
            BlurBG.SetActive(Application.loadedLevelName != "Luck25Scene");
            BlackBG.SetActive(Application.loadedLevelName == "Luck25Scene");
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(BlurBG).onClick = OnCloseBtnClick;
            UIEventListener.Get(btn_OneKeyGetReward.gameObject).onClick = OnClickOneKeyGetReward;
            // All tabs share OnTogClick, which finds the clicked tab by its position in TogArray.
            for (int i = 0; i < TogArray.Length; i++)
            {
                UIEventListener.Get(TogArray[i].gameObject).onClick = OnTogClick;
            }
        }

        void OnClickOneKeyGetReward(GameObject go)
        {
            NewTaskUI.Instance.ViewSignal.Dispatch("OneKeyGetPrize", 0, 0);
        }

        public void Refresh(TaskTypeEnum type, TaskSceneType sceneType)
        {
            Loading.SetActive(false);
            SelectType = type;
            SceneType = sceneType;            
            TogArray[(int)SelectType].value = true;
            // The list is filled only after the zoom-in clip's length has passed. Invoke calls the
            // method by name, so renaming RefreshList would stop it from being called.
            Invoke("RefreshList", UIAnimation.GetClip("NewTaskUI_fangda_1").length);
        }

        public void RefreshList()
        {
            // A null result leaves the previous list, tip and tab markers as they were.
            DataCache = DataReader.GetInstance().GetUnFinishList(SelectType, SceneType);
            if(DataCache == null) return;
            if (SelectType == TaskTypeEnum.ACTIVITY)
            {
                // The activity light-up flag is cleared before RefreshTogMask reads
                // NeedLightUpActivity for the fourth tab, and the home scene's mission sign is
                // updated to match.
                DataReader.GetInstance().SetLightUpActivity(false);
                GameObject obj = GameObject.Find("GlobalObject/HomeSceneUI");
                if (obj != null)
                {
                    HomeSceneUI homeSceneUI = obj.GetComponent<HomeSceneUI>();
                    if (homeSceneUI != null)
                        homeSceneUI.UpdateMissionCompleteSign();
                }
            }
            RefreshTips();
            bool tipsShow = RefreshTogMask();
            // The one-key button is enabled only when some tab has a reward to collect. For
            // example, with only weekly rewards waiting, mask 1 is shown, this is true and the
            // label is opaque white; with none, the label drops to 30% alpha.
            btn_OneKeyGetReward.isEnabled = tipsShow;
            btn_OneKeyGetReward.transform.Find("Sprite").GetComponent<UILabel>().color = tipsShow ? Color.white : new Color(1, 1, 1, 0.3f);
            taskRankHandler.SetList(DataCache);
            if (rankGridView != null)
            {
                rankGridView.ResetUI();
            }
        }

        private void RefreshTips()
        {
            if(DataCache == null) return;
            // An empty list shows the tip. GROWN and ACTIVITY share one text, and any other type
            // keeps whatever text the label already had.
            if (DataCache.Count == 0)
            {
                NoneTips.gameObject.SetActive(true);
                switch(SelectType)
                {
                    case TaskTypeEnum.DAILY:
                        NoneTips.text = ConfigManager.GetInstance().GetLanguage("#00054");
                        break;
                    case TaskTypeEnum.WEEKLY:
                        NoneTips.text = ConfigManager.GetInstance().GetLanguage("#00055");
                        break;
                    case TaskTypeEnum.GROWN:
                    case TaskTypeEnum.ACTIVITY:
                        NoneTips.text = ConfigManager.GetInstance().GetLanguage("#00056");
                        break;
                }
            }
            else
            {
                NoneTips.gameObject.SetActive(false);
            }
        }

        private void OnCloseBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
            Close();
        }

        public void Close()
        {
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // CloseUIDelay is invoked by name after the shrink clip's length, so the clip plays
            // out before the prefab asset is released and the object is destroyed.
            Invoke("CloseUIDelay", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        private void CloseUIDelay()
        {
            AssetManager.GetInstance().DisposeAsset("NewTaskUI", eAssetType.UIPrefab);
            Destroy(gameObject);
        }

        private void OnTogClick(GameObject obj)
        {
            // If the clicked object matches no tab, index stays 0 and the first type is selected.
            int index = 0;
            for (int i = 0; i < TogArray.Length; i++)
            {
                if(TogArray[i].gameObject == obj)
                {
                    index = i;
                    break;
                }
            }
            // Relies on tab i matching TaskTypeEnum value i. SceneType keeps the value from the
            // last Refresh.
            SelectType = (TaskTypeEnum)index;

            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);

            RefreshList();
        }

        private int GetGridViewActiveChildCount()
        {
            int num = 0;
            int count = rankGridView.Root.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                if (rankGridView.Root.transform.GetChild(i).gameObject.activeSelf)
                    num++;
            }
            return num;
        }

        public void RefreshActivity(Pocket.CQuestActData stQuestActData)
        {

        }
        
        /// <summary>
        /// Shows each tab's marker from DataReader's pending-reward checks for the current scene,
        /// and returns true if any marker is shown. Tab 3 combines two quest large types with the
        /// activity light-up flag; masks past index 3 are always hidden.
        /// </summary>
        private bool RefreshTogMask()
        {
            bool hasLight = false;
            for(int i = 0; i < TogMaskArray.Length; i ++)
            {
                bool show = false;
                switch(i)
                {
                    case 0:
                        show = DataReader.GetInstance().HasQuestToReward(QuestLargeType.QUEST_LARGE_DAILY, SceneType);
                        break;
                    case 1:
                        show = DataReader.GetInstance().HasQuestToReward(QuestLargeType.QUEST_LARGE_WEEKLY, SceneType);
                        break;
                    case 2:
                        show = DataReader.GetInstance().HasQuestToReward(QuestLargeType.QUEST_LARGE_GROWN, SceneType);
                        break;
                    case 3:
                        show = DataReader.GetInstance().HasQuestToReward(QuestLargeType.QUEST_LARGE_ACHIEVE, SceneType) ||
                            DataReader.GetInstance().HasQuestToReward(QuestLargeType.QUEST_LARGE_JURE, SceneType) ||
                            DataReader.GetInstance().NeedLightUpActivity();
                        break;
                }
                TogMaskArray[i].SetActive(show);
                if (show)
                {
                    hasLight = true;
                }
            }

            return hasLight;
        }
    }
}
