/*
 * Runs a popup that shows queued activity entries one at a time, each with a title icon, a big
 * picture loaded from the CDN and a button. RefreshListStored adds entries and shows the head, and
 * ShowPanel removes that head while building the panel. Closing, skipping and the button all go
 * through CloseOrNext. It shows the new head, or calls CloseFun, which fades and shrinks the popup
 * before CloseUI dispatches closeSignal and destroys the view. The prefab is built lazily by
 * Initialize, and OnDestroy releases it and its asset.
 */
using System;
using System.Collections.Generic;
using Pocket;
using UnityEngine;
using strange.extensions.mediation.impl;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class ActivityPopupUI : View
    {
        #region UIProperty
        private GameObject UIRoot;
        private GameObject showRoot;
        private GameObject CloseBtn;
        private GameObject JoinInBtn;
        private UITexture DetailBGTex;
        private UISprite titleSprite;

        private UISprite btnLabelSprite;
        private UILabel btnLabelSpriteLabel;

        private GameObject BlackBG;
        private Animation UIAnimation;
        /// <summary>
        /// Added to BlackBG in Initialize and kept disabled until CloseFun fades the backdrop from
        /// 1 to 0 over one second; a fresh show resets its value to 1.
        /// </summary>
        private TweenAlpha _bgAlpha;

        //数据
        public Signal closeSignal = new Signal();

        /// <summary>
        /// Dispatched with the current gotoType when the button or picture is accepted, before the
        /// popup moves on or closes.
        /// </summary>
        public Signal<ActivityEntryGotoType> ReqGotoSig = new Signal<ActivityEntryGotoType>();
        Asset asset;
        /// <summary>
        /// Entries still waiting to be shown. ShowPanel removes index 0 as soon as it starts, so
        /// while an entry is on screen the head is the one after it.
        /// </summary>
        private List<ActivityEntryData> activityToshowList;
        /// <summary>
        /// Set by each ShowPanel or ShowNotice and read by JoinInBtnOnClick for both the signal
        /// payload and the choice between moving on and closing.
        /// </summary>
        private ActivityEntryGotoType gotoType;
        private GameObject DigitalLabel;

        #endregion UIProperty

        /// <summary>
        /// Instantiates the popup prefab under the "UI Root" object, caches its parts by path,
        /// wires clicks and leaves the root hidden. If the asset is missing or instantiation fails,
        /// it returns early and UIRoot stays null.
        /// </summary>
        public void Initialize()
        {
            var parent = GameObject.Find("UI Root");
            // The Asset is kept so OnDestroy can hand it back to AssetManager.
            asset = AssetManager.GetInstance().LoadAsset("ActivityPopup", eAssetType.UIPrefab, null);

            if (asset == null || asset.Value == null)
            {
                return;
            }

            var uiprefab =
                    UnityEngine.Object.Instantiate(asset.Value) as GameObject;
            if (uiprefab == null)
            {
                return;
            }

            UiUtil.AddToParent(uiprefab, parent, "ActivityPopup");

            UIRoot = uiprefab;
            var tran = uiprefab.transform;

            showRoot = tran.Find("ActivityPanel/Root").gameObject;

            UIAnimation = tran.Find("ActivityPanel/Root").GetComponent<Animation>();

            CloseBtn = tran.Find("ActivityPanel/Root/CloseBtn").gameObject;
            BlackBG = tran.Find("ActivityPanel/BlackBG").gameObject;

            JoinInBtn = tran.Find("ActivityPanel/Root/JoinInBtn").gameObject;

            titleSprite = tran.Find("ActivityPanel/Root/Sprite/Title").GetComponent<UISprite>();
            btnLabelSprite = JoinInBtn.transform.Find("LabelSprite").GetComponent<UISprite>();
            btnLabelSpriteLabel = JoinInBtn.transform.Find("LabelSprite").GetComponent<UILabel>();
            btnLabelSprite.spriteName = "btn_text_Now participate";
            btnLabelSpriteLabel.text = "立即参与";


            DetailBGTex =
                    tran.Find("ActivityPanel/Root/DetailRoot/Texture").GetComponent<UITexture>();

            DigitalLabel = tran.Find("ActivityPanel/Root/DetailRoot/Digital").gameObject;

            // Must come after all child lookups above, since it attaches listeners to those
            // objects.
            RegisterEvent();

            _bgAlpha = BlackBG.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;

            // Everything starts hidden; ShowPanel or ShowNotice turns on the needed parts and the
            // root.
            JoinInBtn.SetActive(false);
            DetailBGTex.gameObject.SetActive(false);
            DigitalLabel.SetActive(false);
            UIRoot.SetActive(false);
            Log.I(ELogTag.Activity, "Activitypopup isInitialized");
        }

        /// <summary>
        /// The prefab instance sits under UI Root rather than under this view, so it is destroyed
        /// separately here.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (UIRoot)
            {
                UnityEngine.Object.Destroy(UIRoot);
            }
            if (asset != null)
            {
                AssetManager.GetInstance().DisposeAsset(asset); 
            }
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(CloseBtn).onClick = CloseBtnOnClick;
            UIEventListener.Get(BlackBG).onClick = CloseBtnOnClick;

            UIEventListener.Get(JoinInBtn).onClick = JoinInBtnOnClick;
            // A tap on the picture acts as the button, except for entries without a destination
            // (see JoinInBtnOnClick).
            UIEventListener.Get(DetailBGTex.gameObject).onClick = JoinInBtnOnClick;
        }

        public void ShowPanel(ActivityEntryData oneItem)
        {
            if (oneItem == null)
            {
                return;
            }
            // The head is popped before any other step, so every path below that calls CloseOrNext
            // sees the following entry at index 0.
            activityToshowList.RemoveAt(0);
            Log.I(ELogTag.Activity, "<====ShowPanel,result: " + CByteArray2String.Convent(oneItem.szBackgroundPic) + " oneItem.iID " + oneItem.iID);
            if (UIRoot == null)
            {
                Initialize();
            }

            // showRoot stays null when Initialize failed; in that case the view closes at once
            // without animation.
            if (showRoot == null)
            {
                CloseUI();
                return;
            }

            // Hidden while the contents change and shown again below once the picture load has
            // started.
            showRoot.SetActive(false);

            // nEntry selects the button text: ACTIVITY_NONE gets the acknowledge label, any other
            // value the join label.
            gotoType = (ActivityEntryGotoType)oneItem.nEntry;

            if (gotoType == ActivityEntryGotoType.ACTIVITY_NONE)
            {
                btnLabelSprite.spriteName = "btn_text_ikonw";
                btnLabelSpriteLabel.text = "我知道了";
            }
            else
            {
                btnLabelSprite.spriteName = "btn_text_Now participate";
                btnLabelSpriteLabel.text = "立即参与";
            }

            if (oneItem.chActivityType == TActivityType.TACT_NOTICE)
            {
                titleSprite.spriteName = "System-Announcement_Icon";
            } 
            else
            {
                titleSprite.spriteName = "Highlights_Icon";
            }

            JoinInBtn.SetActive(true);
            DetailBGTex.mainTexture = null;
            var picName = CByteArray2String.Convent(oneItem.szBackgroundPic);
            // An empty name or "0" means the entry has no picture, and such an entry is skipped
            // silently through CloseOrNext.
            if (!String.IsNullOrEmpty(picName) && picName != "0")
            {
                DetailBGTex.gameObject.SetActive(true);
                var keys = picName.Split('.');
                // A name with no dot is skipped like an entry with no picture: this moves on to
                // the next queued entry, or closes when the queue is empty.
                if (keys == null || keys.Length < 2)
                {
                    Log.I(ELogTag.Activity, "keys == null || keys.Length < 2 ");
                    CloseOrNext(false);
                    return;
                }
                if (keys[1] == null || keys[0] == null)
                {
                    Log.I(ELogTag.Activity, "keys[1] == null || keys[0] == null");
                    return;
                }
                // "_big" is inserted before the first dot. "spring.png" becomes "spring_big.png",
                // fetched from GameConfig.CDNAddr + "Icon/Activity/spring_big.png". For "a.b.c"
                // only the first two pieces are used, giving "a_big.b".
                picName = keys[0] + "_big." + keys[1];
                var imgUrl = string.Format(GameConfig.CDNAddr + "Icon/Activity/{0}", picName);
                Log.D(ELogTag.UI, "Big activity pic url =" + imgUrl);
                CacheImageLoader.LoadCacheImage(picName, imgUrl, DetailBGTex, null);
            }
            else
            {
                DetailBGTex.gameObject.SetActive(false);
                CloseOrNext(false);
                return;
            }

            DealWithSpecialActivity(oneItem.iID);

            showRoot.SetActive(true);
            // After the opening clip's length, the scale is reset to one, but only if that clip
            // exists.
            if (UIAnimation != null && UIAnimation.GetClip("tongyongfangda") != null)
            {
                Invoke("ScaleAdjust", UIAnimation.GetClip("tongyongfangda").length);
            }
            // The backdrop is reset only when the root was hidden; stepping between queued entries
            // leaves the root active and skips this.
            if (!UIRoot.activeSelf)
            {
                _bgAlpha.value = 1;
                _bgAlpha.enabled = false;
                UIRoot.SetActive(true);
            }
        }

        private void ScaleAdjust ()
        {
            if (showRoot != null)
            {
                showRoot.transform.localScale = Vector3.one;
            }
        }
 
        /// <summary>
        /// Shows one announcement picture by the name exactly as given, with no "_big" and no
        /// change to the queue. The button only acknowledges.
        /// </summary>
        public void ShowNotice(string backGroundPic)
        {
            if (UIRoot == null)
            {
                Initialize();
            }

            if (titleSprite == null)
            {
                CloseUI();
                return;
            }

            titleSprite.spriteName = "System-Announcement_Icon";

            JoinInBtn.SetActive(true);
            gotoType = ActivityEntryGotoType.ACTIVITY_NONE;
            btnLabelSprite.spriteName = "btn_text_ikonw";
            btnLabelSpriteLabel.text = "我知道了";
            DetailBGTex.mainTexture = null;

            var picName = backGroundPic;
            if (!String.IsNullOrEmpty(picName) && picName != "0")
            {
                DetailBGTex.gameObject.SetActive(true);
                var imgUrl = string.Format(GameConfig.CDNAddr + "Icon/Activity/{0}", picName);
                Log.D(ELogTag.UI, "Big activity pic url =" + imgUrl);
                CacheImageLoader.LoadCacheImage(picName, imgUrl, DetailBGTex, null);
            }
            else
            {
                DetailBGTex.gameObject.SetActive(false);
                // Without a picture this falls back to CloseOrNext, which shows the queue head if
                // one is left and otherwise closes.
                CloseOrNext(false);
                return;
            }
            

            if (!UIRoot.activeSelf)
            {
                _bgAlpha.value = 1;
                _bgAlpha.enabled = false;
                UIRoot.SetActive(true);
            }
        }

        /// <summary>
        ///添加活动品，并判断是否显示
        /// </summary>
        /// <param name="para">Para.</param>
        public void RefreshListStored(List<ActivityEntryData> para)
        {
            if (activityToshowList == null)
            {
                activityToshowList = para;
            }
            else
            {
                activityToshowList.AddRange(para);
            }
            if (activityToshowList != null && activityToshowList.Count > 0)
            {
                ShowPanel(activityToshowList[0]);
            }
            else
            {
                CloseFun(false);
            }
        }

        //右上关闭方法
        private void CloseBtnOnClick(GameObject obj)
        {
           
            CloseOrNext();
        }

        //点关闭时刷新图片
        private void CloseOrNext(bool isPlayCloseSound = true)
        {
            if (activityToshowList == null || activityToshowList.Count == 0 || activityToshowList[0] == null)
            {
                CloseFun(isPlayCloseSound);
            }
            else
            {
                var oneEntry = activityToshowList[0];
                ShowPanel(oneEntry);
            }
        }

        //点击关闭的带特效具体过程
        public void CloseFun(bool isPlayCloseSound=true)
        {
            if (isPlayCloseSound)
            {
                GameSound.Instance.Play("CommonSelect.wav", 1);
            }
            _bgAlpha.from = 1;
            _bgAlpha.to = 0;
            _bgAlpha.duration = 1;
            _bgAlpha.enabled = true;
            UIAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        //点击关闭的不带特效
        private void CloseUI()
        {
            if (gameObject != null)
            {
                if (DigitalLabel != null)
                {
                    DigitalLabel.SetActive(false);
                }
                closeSignal.Dispatch();
                UnityEngine.Object.Destroy(gameObject);
            }
        }

        //“我知道了”和“立即参与”跳转方法
        private void JoinInBtnOnClick(GameObject obj)
        {
            
            if (gotoType == ActivityEntryGotoType.ACTIVITY_NONE && obj.Equals(DetailBGTex.gameObject))
            {
                return;
            }
            ReqGotoSig.Dispatch(gotoType);
            GameSound.Instance.Play("CommonConfirm.wav", 1);

            if (gotoType == ActivityEntryGotoType.ACTIVITY_NONE)
            {
                CloseOrNext(false);
                return;
            }
            else
            {
                CloseFun(false);
            }
        }

        /// <summary>
        /// Only login_School shows the number: the remaining total-login days, placed at local
        /// position (57, 62). Every other id hides it.
        /// </summary>
        private void DealWithSpecialActivity(int id)
        {
            if (DigitalLabel == null)
            {
                return;
            }
            switch(id)
            {
                case (int)eActivityIds.queue_photo:
                    DigitalLabel.SetActive(false);
                    break;
                case (int)eActivityIds.login_School:
                    var label = DigitalLabel.GetComponent<UILabel>();
                    label.text = DataReader.GetInstance().ActivityTotalLoginLeftDays().ToString();
                    DigitalLabel.transform.localPosition = new Vector3(57f, 62f, 0);
                    DigitalLabel.SetActive(true);
                    break;
                default:
                    DigitalLabel.SetActive(false);
                    break;
            }
            
        }
    }

    /// <summary>
    /// Signal types from here on only fix their payload parameter types and add no behaviour to
    /// Signal.
    /// </summary>
    public class RspActivitySignal : Signal<ActivityEntryData[], int, bool> { }

    public class CfgActivitySignal : Signal<List<TActivityCfg>, bool, int> { }

    public class ActivityPopupSignal : Signal<ActivityEntryData[], int> { }

    public class SignalOpenUI : Signal<string, object> { }

    public class ShowCueDestopRspSignal : Signal<CRspGetActivityPrizePara> { }

    public class RspPlayerActivityPrizeSignal : Signal<CRspGetActivityPrizePara> { }

    public class RspPlayerActivityInfoSignal : Signal<CRspGetPlayerActivityInfoPara> { }

    public class UpdateActivityRedIconSignal : Signal{}
}
