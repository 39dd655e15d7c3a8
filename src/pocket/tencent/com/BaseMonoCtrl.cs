/*
 * Base for popup panels whose content lives under UIRoot. Awake routes close-button and mask
 * clicks to OnClose, moves UIRoot under the scene object named by UIROOT_NAME, and leaves it
 * inactive until Show. With an Animation set, Show calls FullfillContent once the opening clip's
 * length has passed, and OnClose plays the closing clip before calling Hide. Hide destroys or
 * deactivates UIRoot as DestoryOnHide decides.
 */
using UnityEngine;

namespace pocket.tencent.com
{
    public class BaseMonoCtrl : MonoBehaviour
    {
        protected static string UIROOT_NAME = "UI Root";

		public GameObject UIRoot;
        public GameObject CloseBtn;
        public Animation UIAnimation;
        public GameObject Mask;

        protected virtual void Awake()
        {
            if (CloseBtn != null)
            {
                UIEventListener.Get(CloseBtn).onClick = OnClose;
            }
            if (Mask != null)
            {
                UIEventListener.Get(Mask).onClick = OnClose;
            }
            UIAddToRootUI(UIRoot, UIROOT_NAME);
            this.UIRoot.SetActive(false);
        }

        public virtual void Show(bool replayAnim = false)
        {
            this.UIRoot.SetActive(true);
            if (UIAnimation != null)
            {
                if (replayAnim)
                {
                    UIAnimation.Play("tongyongfangda");
                }
                // The delay is the clip length even when replayAnim is false and the clip isn't
                // played. Invoke finds FullfillContent by name, so renaming the method stops the
                // call.
                this.Invoke("FullfillContent", UIAnimation.GetClip("tongyongfangda").length);
            }
        }

        protected virtual void FullfillContent()
        {

        }

        protected virtual bool DestoryOnHide()
        {
            return false;
        }

        public virtual void Hide()
        {
            if (DestoryOnHide())
            {
                UnityEngine.GameObject.Destroy(this.UIRoot);
            }
            else
            {
                this.UIRoot.SetActive(false);
            }
        }

        public virtual void Close()
        {
            this.OnClose(null);
        }

        protected virtual void OnClose(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect", 1f, false, SoundType.Type_Sound, false, false);

            if (UIAnimation != null)
            {
                UIAnimation.PlayQueued("tongyongsuoxiao");
                // PlayQueued starts this clip after any clip already playing ends, while the Hide
                // delay counts only this clip's length.
                this.Invoke("Hide", UIAnimation.GetClip("tongyongsuoxiao").length);
            }
            else
            {
                Hide();
            }
        }

        public static void UIAddToRootUI(GameObject ui, string rootName)
        {
            GameObject uiRoot = GameObject.Find(rootName);
            if (uiRoot == null)
            {
                Log.D(ELogTag.UI, "UIAddToRootUI->not find uiRoot, rootName=" + rootName + "  ui=" + ui.name);
                // With no root found, the ui object is destroyed instead of being parented.
                GameObject.Destroy(ui);
                return;
            }

            bool isActive = ui.activeSelf;
            ui.SetActive(false);
            ui.SetActive(true);
            Transform uiTransform = ui.transform;
            NGUITools.SetLayer(ui, uiRoot.layer);
            ui.SetActive(isActive);
            // Parenting keeps the world pose, so the local position, rotation and scale are reset
            // afterwards to sit at the root's origin.
            uiTransform.parent = uiRoot.transform;
            uiTransform.localPosition = Vector3.zero;
            uiTransform.localEulerAngles = Vector3.zero;
            uiTransform.localScale = Vector3.one;
        }
    }
}
