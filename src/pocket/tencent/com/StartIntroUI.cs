/*
 * Shows the game-center launch privileges popup. Initialize instantiates the StartIntro prefab
 * under UI Root, finds the title and three panels with two labels each by fixed paths, makes a tap
 * on the mask close the popup, and calls ShowPanel. ShowPanel fills the texts for QQ or other
 * logins and activates the root; closing fades the mask, plays the shrink clip and destroys this
 * object, whose OnDestroy removes the prefab and releases its asset.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.tencent.com;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class StartIntroUI : View
    {
        private GameObject UIRoot;
        private GameObject BlackBG = null;
        private Animation UIAnimation = null;

        private TweenAlpha _bgAlpha;
        /// <summary>
        /// Handle for the StartIntro prefab, released in OnDestroy.
        /// </summary>
        private Asset asset;

        private UISprite titleSprite;
        private UILabel titleLabel;
        private UISprite leftSprite;
        private UISprite midSprite;
        private UISprite rightSprite;

        private UILabel leftLabel1;
        private UILabel leftLabel2;
        private UILabel midLabel1;
        private UILabel midLabel2;
        private UILabel rightLabel1;
        private UILabel rightLabel2;

        public Signal<int> payVipsSignal = new Signal<int>();

        public void Initialize()
        {
            //Load Obj
            GameObject parentObj = GameObject.Find("UI Root");
            // The prefab is placed under the scene object named UI Root with a reset transform, so
            // that object must exist.
            asset = AssetManager.GetInstance().LoadAsset("StartIntro", eAssetType.UIPrefab);
            GameObject uiObj = GameObject.Instantiate(asset.Value) as GameObject;
            uiObj.name = "StartIntro";
            uiObj.transform.parent = parentObj.transform;
            uiObj.transform.localPosition = Vector3.zero;
            uiObj.transform.localRotation = Quaternion.identity;
            uiObj.transform.localScale = Vector3.one;

            this.UIRoot = uiObj;

            BlackBG = this.UIRoot.transform.Find("Mask").gameObject;
            UIAnimation = this.UIRoot.transform.Find("root").animation;

            // The mask itself acts as the close button; no separate close control is wired.
            UIEventListener.Get(BlackBG).onClick = CloseBtnOnClick;
            titleSprite = this.UIRoot.transform.Find("root/SpriteIcon").GetComponent<UISprite>();
            titleLabel = this.UIRoot.transform.Find("root/Label").GetComponent<UILabel>();
            Transform t1 = this.UIRoot.transform.Find("root/SpriteLeft");
            Transform t2 = this.UIRoot.transform.Find("root/SpriteMid");
            Transform t3 = this.UIRoot.transform.Find("root/SpriteRight");
            leftSprite = t1.GetComponent<UISprite>();
            midSprite = t2.GetComponent<UISprite>();
            rightSprite = t3.GetComponent<UISprite>();

            leftLabel1 = t1.Find("Label").GetComponent<UILabel>();
            leftLabel2 = t1.Find("Label2").GetComponent<UILabel>();
            midLabel1 = t2.Find("Label").GetComponent<UILabel>();
            midLabel2 = t2.Find("Label2").GetComponent<UILabel>();
            rightLabel1 = t3.Find("Label").GetComponent<UILabel>();
            rightLabel2 = t3.Find("Label2").GetComponent<UILabel>();

            // Added disabled so the mask stays opaque until CloseFun starts the fade.
            _bgAlpha = BlackBG.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;

            ShowPanel();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The instantiated prefab is a separate object, so it is destroyed here and the asset
            // handle released.
            GameObject.Destroy(UIRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
        }

#region 动画
        public void ShowPanel()
        {
            _bgAlpha.value = 1f;
            _bgAlpha.enabled = false;

            // Only LoginMode.QQ takes this branch; every other mode gets the weixin sprites and
            // title. The branches differ only in the two sprite names, the title and the language
            // key for rightLabel2; the other five labels get the same strings.
            if (GameInfo.Instance().LoginMode == LoginMode.QQ)
            {
                titleSprite.spriteName = "qq_icon";
                leftSprite.spriteName = "qq_big_icon";
                titleLabel.text = "手Q游戏中心启动特权";
                leftLabel1.text = "尊贵游戏中心";
                leftLabel2.text = "启动用户身份展示";
                midLabel1.text = "游戏中心启动用户";
                midLabel2.text = "独享连续登录礼包";
                rightLabel1.text = "游戏中心启动用户";
                rightLabel2.text = ConfigManager.GetInstance().GetLanguage("#90081");
            }
            else
            {
                titleSprite.spriteName = "weixin_icon";
                leftSprite.spriteName = "weixin_big_icon";
                titleLabel.text = "微信游戏中心启动特权";
                leftLabel1.text = "尊贵游戏中心";
                leftLabel2.text = "启动用户身份展示";
                midLabel1.text = "游戏中心启动用户";
                midLabel2.text = "独享连续登录礼包";
                rightLabel1.text = "游戏中心启动用户";
                rightLabel2.text = ConfigManager.GetInstance().GetLanguage("#90082");
            }

            // Unlike QQVipUI.ShowPanel, no open clip or delayed call is started; the root is
            // simply activated.
            this.UIRoot.SetActive(true);
        }

        private void CloseBtnOnClick(GameObject obj)
        {
            CloseFun();
        }

        /// <summary>
        /// Fades the mask from 1 to 0 over one second, queues the tongyongsuoxiao clip, and
        /// destroys this object once that clip's length has passed, which runs OnDestroy.
        /// </summary>
        private void CloseFun(bool isPlayCloseSound = true)
        {
            if (isPlayCloseSound)
            {
                GameSound.Instance.Play("CommonSelect.wav", 1.0f);
            }

            _bgAlpha.from = 1;
            _bgAlpha.to = 0;
            _bgAlpha.duration = 1;
            _bgAlpha.enabled = true;

            UIAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        private void CloseUI()
        {
            GameObject.Destroy(gameObject);
        }
#endregion
    }
}
