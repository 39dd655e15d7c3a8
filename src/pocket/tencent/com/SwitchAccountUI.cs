/*
 * Builds and runs the account-switch popup. init instantiates the panel prefab, hidden, under "UI
 * Root", finds its buttons by path and wires them. Show activates it with a zoom-in clip, and the
 * close handlers play a shrink clip before hiding it. A click on either platform button dispatches
 * switchLoginAccount with the matching ApolloPlatform, which SwitchAccountMediator turns into a
 * logout. If init returns early, _switchAccountUI stays null and Show does nothing.
 */
using Apollo;

using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class SwitchAccountUI : View
    {

        private GameObject _switchAccountUI;

        private GameObject _gLoginWX;

        private GameObject _gLoginQQ;
        private UIGrid _gridView;

        /// <summary>
        /// Dispatched with the chosen platform; SwitchAccountMediator listens on it.
        /// </summary>
        public Signal<ApolloPlatform> switchLoginAccount = new Signal<ApolloPlatform>();

        private Animation uiAnimation;
        
        /// <summary>
        /// 初始化
        /// </summary>
        internal void init()
        {
            // Every early return leaves the fields unset and attaches no click handlers. The child
            // paths used below must exist in the prefab for the lookups to succeed.
            GameObject rootObj = GameObject.Find("UI Root");
            if (null != rootObj)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("GuestSwitchAccountPanel", eAssetType.UIPrefab);
                if (asset == null || asset.Value == null)
                {
                    return;
                }

                _switchAccountUI = GameObject.Instantiate(asset.Value, Vector3.zero, Quaternion.identity) as GameObject;
                if (_switchAccountUI == null)
                {
                    return;
                }

                Transform accountTransform = _switchAccountUI.transform;
                accountTransform.parent = rootObj.transform;
                _switchAccountUI.transform.localScale = Vector3.one;
                // Created inactive; Show activates it.
                _switchAccountUI.SetActive(false);

                GameObject closeBtn = accountTransform.Find("root/CloseBtn").gameObject;
                GameObject gUseGuestBtn = accountTransform.Find("root/UseGuestBtn").gameObject;
                GameObject gMaskBG = accountTransform.Find("MaskBG").gameObject;

                UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
                // The guest button and the background mask close the popup the same way the close
                // button does.
                UIEventListener.Get(gUseGuestBtn).onClick = OnCloseBtnClick;
                UIEventListener.Get(gMaskBG).onClick = OnCloseBtnClick;

                _gridView = accountTransform.Find("root/Grid").GetComponent<UIGrid>();

                _gLoginWX = _gridView.transform.Find("LoginWX").gameObject;
                _gLoginQQ = _gridView.transform.Find("LoginQQ").gameObject;

                UIEventListener.Get(_gLoginWX).onClick = OnLoginBtnClick;
                UIEventListener.Get(_gLoginQQ).onClick = OnLoginBtnClick;

                accountTransform = accountTransform.Find("root");
                uiAnimation = accountTransform.animation;
                // Turned off so activating the panel does not start its default clip; Show queues
                // the zoom-in clip itself.
                uiAnimation.playAutomatically = false;
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        internal void Show()
        {
            if (_switchAccountUI == null)
            {
                return;
            }
            GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
            _switchAccountUI.SetActive(true);
            // The root widget starts fully transparent before the zoom-in clip is queued.
            uiAnimation.gameObject.GetComponent<UIWidget>().alpha = 0;
            uiAnimation.PlayQueued("tongyongfangda");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        internal void Close()
        {
            if (_switchAccountUI)
            {
                _switchAccountUI.SetActive(false);
            }
        }

        private void OnCloseBtnClick(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
            uiAnimation.PlayQueued("tongyongsuoxiao");
            // Close is invoked by name once the shrink clip's length has passed, so the panel
            // hides only after the animation.
            Invoke("Close", uiAnimation.GetClip("tongyongsuoxiao").length);
        }

        private void OnLoginBtnClick(GameObject buttonType)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);

            // Buttons are matched by reference against the objects found in init; any other object
            // dispatches nothing.
            if (buttonType == _gLoginWX)
            {
                switchLoginAccount.Dispatch(ApolloPlatform.Wechat);
            }
            else if (buttonType == _gLoginQQ)
            {
                switchLoginAccount.Dispatch(ApolloPlatform.QQ);
            }
        }
    }
}
