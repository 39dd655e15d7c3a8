/*
 * Loads the gold broken prefab on demand, parents it under the UI root, and hands it the injected
 * player model before showing it. ShowView either starts an asynchronous load, whose callback
 * builds and shows the panel, or shows the existing instance directly. The panel reports closing
 * through its UISignal. This view then destroys the instance and releases the asset, so the next
 * ShowView loads it again.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
	// View for GoldBrokenUI
    class GoldBrokenUI : View
    {
        private const string UI_ASSET_NAME = "GoldBrokenUI";

		[Inject] public IPlayerModel PlayerModel { get; set; }         //玩家数据model

        private bool _isLoading = false;
        private GoldBrokenMono _goldBrokenMono;

        public void Init()
        {

        }

        public void ShowView()
        {
            if (_goldBrokenMono == null)
            {
                // Calls that arrive while a load is pending are dropped, and the pending callback
                // still shows the panel once it completes.
                if (!_isLoading)
                {
                    _isLoading = true;
                    AssetManager.GetInstance().LoadAsset(UI_ASSET_NAME, eAssetType.UIPrefab, OnUIPrefabLoaded);
                }
            }
            else
            {
                ShowUI();
            }
        }

        private void OnUIPrefabLoaded(Asset asset)
        {
            // Cleared before the validity check, so a failed load lets a later ShowView retry.
            _isLoading = false;
            if (asset == null || asset.Value == null)
            {
                Log.E(ELogTag.Res, "GoldBrokenUI->OnUIPrefabLoaded() asset invoid, asset is=" + asset);
                return;
            }

            InitUI(asset);
            ShowUI();
        }

        private void InitUI(Asset asset)
        {
            GameObject guiRoot = GameObject.Find("UI Root");
            // Without a UI root, no instance is kept, so the ShowUI call that follows does
            // nothing.
            if (guiRoot == null)
                return;
            
            GameObject goldBrokenGo = (asset.Instantiate() as GameObject);
            if (goldBrokenGo != null)
            {
                if(goldBrokenGo.transform != null)
                {
                    goldBrokenGo.transform.parent = guiRoot.transform;
                    goldBrokenGo.transform.localScale = Vector3.one;
                    goldBrokenGo.transform.localPosition = Vector3.zero;
                }
                goldBrokenGo.name = UI_ASSET_NAME;
                _goldBrokenMono = goldBrokenGo.GetComponent<GoldBrokenMono>();
            }

            // The model must be set before ShowUI, because the panel's RefreshUI reads it.
            _goldBrokenMono.SetPlayerModel(PlayerModel);
            _goldBrokenMono.UISignal.AddListener(OnUISingal);
        }

        private void OnCloseUI()
        {
            if (_goldBrokenMono != null)
            {
                // The listener is removed before destruction so the destroyed panel keeps no
                // reference to this view.
                _goldBrokenMono.UISignal.RemoveListener(OnUISingal);
                Destroy(_goldBrokenMono.gameObject);
                _goldBrokenMono = null;
            }

            // Releasing the asset means the next ShowView goes through a fresh load.
            AssetManager.GetInstance().DisposeAsset(UI_ASSET_NAME, eAssetType.UIPrefab);
        }

        private void ShowUI()
        {
            if (_goldBrokenMono != null)
            {
                _goldBrokenMono.ShowUI();
            }
        }

        private void OnUISingal(string cmd, object parm)
        {
            if (cmd == "CloseUI")
            {
                OnCloseUI();
            }
        }
    }
}
