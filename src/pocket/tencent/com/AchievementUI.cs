/*
 * Loads the achievement prefab, attaches it under the UI Root and keeps its AchievementUIControl
 * for the mediator. init must run before Show or Close, because both use the instance and control
 * it sets up. Close plays a sound, fades the background and queues a shrink animation, then
 * destroys this view after the clip's length. OnDestroy then destroys the instance and disposes of
 * the asset.
 */
using com.tencent.branevik.happy28;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class AchievementUI : View
    {
        Asset asset;
        GameObject View;
        public AchievementUIControl uiControl;
        public Signal<string, int> ViewSignal = new Signal<string, int>();
        [Inject]
        public IQuestModel QuestModel { get; set; }

        internal void init()
        {
            GameObject UIRoot = GameObject.Find("UI Root");
            asset = AssetManager.GetInstance().LoadAsset("AchievementUI", eAssetType.UIPrefab);
            // If loading fails, init returns early and View and uiControl stay unset.
            if (asset == null || asset.Value == null)
            {
                return;
            }
            View = asset.Instantiate() as GameObject;
            UiUtil.AddToParent(View, UIRoot, "Achievement");
            uiControl = View.GetComponent<AchievementUIControl>();

            UIEventListener.Get(uiControl.Btn_Close).onClick = Close;

            UIEventListener.Get(uiControl.bgClose).onClick = Close; 

            uiControl.BindIoc();

            var levelGolds = ConfigManager.GetInstance().GetConfigList<TAchievePrizeCfg>();
            if (levelGolds == null)
            {
                return;
            }

            // maxLevel is the number of level prize configs, set before the first RefreshLevel.
            uiControl.maxLevel = levelGolds.Count;
            uiControl.RefreshLevel();
        }

        public void Show()
        {
            View.SetActive(true);
        }

        public void Close(GameObject obj)
        {
            pocket.tencent.com.GameSound.Instance.Play("CommonSelect.wav");
            uiControl._bgAlpha.from = 1;
            uiControl._bgAlpha.to = 0;
            uiControl._bgAlpha.duration = 1;
            uiControl._bgAlpha.enabled = true;
            uiControl.uiAnimation.PlayQueued("tongyongsuoxiao");
            // CloseUI is invoked by name after the clip's length, so the shrink animation finishes
            // before the view is destroyed.
            Invoke("CloseUI",uiControl.uiAnimation.GetClip("tongyongsuoxiao").length);
        }

        void CloseUI()
        {
            Destroy(gameObject);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The prefab instance is a separate object, so it is destroyed here along with
            // disposing of the loaded asset.
            Destroy(View);
            AssetManager.GetInstance().DisposeAsset(asset);
        }
    }
}
