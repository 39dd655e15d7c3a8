/*
 * Creates and hosts the slot machine UI. OpenUI records the scene type and adds a SlotsUI holder
 * under GlobalObject, but it skips this when a child with that name already exists. Initialize,
 * which SlotsMediator.OnRegister calls, stores the static Instance and instantiates the SlotsUI
 * prefab under UI Root. The remaining methods forward refreshes and effect changes to
 * SlotsCtrl.Instance, and they do nothing when that instance is absent.
 */
using pocket.tencent.com;
using Pocket;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace pocket.tencent.com
{
    public class SlotsUI : View
    { 
        public const string  NAME = "SLOTSUI";
        public Signal<string> OpsSignal = new Signal<string>();

        /// <summary>
        /// The name check stops a second call from adding a duplicate holder while one exists.
        /// </summary>
        public static void OpenUI(SlotsSceneType sceneType)
        {
            SlotsMediator.SceneType = sceneType;
            Transform globalObject = GameObject.Find("GlobalObject").transform;
            if (globalObject.Find("SlotsUI") == null)
            {
                GameObject go = new GameObject();
                go.name = "SlotsUI";
                go.transform.parent = globalObject;
                go.AddComponent<SlotsUI>();
            }
        }

        public static SlotsUI Instance;
        private Asset asset;
        public void Initialize()
        {
	     Instance = this;
            GameObject uiRoot = GameObject.Find("UI Root");
            // If the prefab asset or its value is missing, nothing is instantiated, but Instance
            // has already been set.
            asset = AssetManager.GetInstance().LoadAsset("SlotsUI", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject go = Instantiate(asset.Value) as GameObject;
            go.name = "SlotsUI";
            // The local transform is reset after parenting, so the prefab sits at UI Root's origin
            // with no rotation and unit scale.
            go.transform.parent = uiRoot.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Releases the prefab asset that Initialize loaded.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            AssetManager.GetInstance().DisposeAsset(asset);
        }

        public void Refresh(CSlotActData stSlotActData)
        {
            if (SlotsCtrl.Instance != null && stSlotActData != null)
            {
                SlotsCtrl.Instance.Refresh(stSlotActData);
            }
        }

        public void RefreshPlayerTreasure()
        {
            if (SlotsCtrl.Instance != null)
            {
                SlotsCtrl.Instance.RefreshPlayerTreasure();
            }
        }

        public void OnEffectChange(bool show)
        {
            if (SlotsCtrl.Instance!=null)
            {
                SlotsCtrl.Instance.OnEffectChange(show);
            }
        }
    }

}
