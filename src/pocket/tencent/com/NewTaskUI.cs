/*
 * Holds the state and signals for the quest panel and creates its controller. The mediator sets
 * type, CurSceneType and IsNeedFresh and listens on ViewSignal and OpenSignIn. OpenTaskUI loads
 * the panel prefab under "UI Root" if none exists, then either refreshes it or shows Loading and
 * requests fresh quest data.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace pocket.tencent.com
{
    public class NewTaskUI : View
    {
        public Signal<string, int, int> ViewSignal = new Signal<string, int, int>();
        public Signal OpenSignIn = new Signal();

        public static NewTaskUI Instance;

        public TaskTypeEnum type;
        public TaskSceneType CurSceneType;
        public bool IsNeedFresh = false;

        public void Init()
        {
            Instance = this;
        }

        public void OpenTaskUI()
        {
            GameObject rootObj = GameObject.Find("UI Root");
            // The prefab is loaded only when no controller exists, so repeated opens reuse the
            // live panel.
            if (NewTaskCtrl.Instance == null)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("NewTaskUI", eAssetType.UIPrefab);
                if (asset != null && asset.Value != null)
                {
                    GameObject obj = asset.Instantiate() as GameObject;
                    obj.transform.parent = rootObj.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    obj.name = "NewTaskUI";
                }
            }

            if (NewTaskCtrl.Instance != null)
            {
                // When a reload is needed, the list waits for the quest data reply. The mediator
                // handles that reply by clearing IsNeedFresh and calling this method again.
                if (!IsNeedFresh)
                {
                    NewTaskCtrl.Instance.Refresh(type, CurSceneType);
                }
                else
                {
                    NewTaskCtrl.Instance.Loading.SetActive(true);
                    GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
                }
            }
        }

        /// <summary>
        /// This and RefreshActivity do nothing while no panel is open.
        /// </summary>
        public void RefreshList()
        {
            if (NewTaskCtrl.Instance != null)
            {
                NewTaskCtrl.Instance.RefreshList();
            }
        }

        public void RefreshActivity(Pocket.CQuestActData stQuestActData)
        {
            if (NewTaskCtrl.Instance != null)
            {
                NewTaskCtrl.Instance.RefreshActivity(stQuestActData);
            }
        }
    }
}
