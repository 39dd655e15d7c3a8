/*
 * Builds and runs the QQ VIP introduction popup. Initialize, called by QQVipMediator, instantiates
 * the QQVIPIntroUI prefab under UI Root, finds its widgets by fixed child paths, sets item icons
 * from the QQvipOpen and QQvipNew reward configs, picks button sprites from the player's vipType
 * and shows the panel. Buy buttons report a type through payVipsSignal; tapping a gift icon fills
 * a floating popup with that package's rewards, whose instances are tracked in iconList. Closing
 * plays a shrink clip and then destroys this component's object, whose OnDestroy removes the
 * instantiated prefab and releases its asset.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.tencent.com;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class QQVipUI : View
    {
        private GameObject UIRoot;
        private GameObject CloseBtn = null;
        private GameObject BlackBG = null;
        private Animation UIAnimation = null;

        private UILabel tequan1;

        private GameObject qqvipBtn;
        private UISprite qqvipBtnLabel;

        private GameObject qqsvipBtn;
        private UISprite qqsvipBtnLabel;

        private GameObject vipGift;
        private GameObject vipnewGift;
        private GameObject svipGift;
        private GameObject svipnewGift;

        private UIGrid _vipGrid;
        private UIGrid _svipGrid;

        private Transform _giftContent;
        private UISprite _giftContentBg;
        private UILabel _giftContentLabel;
        private Transform _giftParent;
        private GameObject _giftContentClose;

        /// <summary>
        /// Offset added to a tapped gift icon's position to place the reward popup.
        /// </summary>
        private Vector3 biasVector = new Vector3(-50, 70, 0);

        /// <summary>
        /// Base width of one reward slot; SetGiftIcon spaces slots by iconSize plus half of it, 90
        /// units.
        /// </summary>
        private int iconSize = 60;

        /// <summary>
        /// Reward instances made by SetGiftIcon, kept so ClearGiftIcons can destroy them.
        /// </summary>
        List<GameObject> iconList = new List<GameObject>();

        private TweenAlpha _bgAlpha;
        /// <summary>
        /// Fired with a pay type by the buy buttons; QQVipMediator listens to it.
        /// </summary>
        public Signal<int> payVipsSignal = new Signal<int>();

        /// <summary>
        /// Handle for the prefab loaded in Initialize, released in OnDestroy.
        /// </summary>
        private Asset asset;

        public void Initialize()
        {
            //Load Obj
            GameObject parentObj = GameObject.Find("UI Root");
            // The prefab is placed under the scene object named UI Root with a reset transform, so
            // that object must exist when Initialize runs.
            asset = AssetManager.GetInstance().LoadAsset("QQVIPIntroUI", eAssetType.UIPrefab);
            GameObject uiObj = GameObject.Instantiate(asset.Value) as GameObject;
            uiObj.name = "QQVIPIntroUI";
            uiObj.transform.parent = parentObj.transform;
            uiObj.transform.localPosition = Vector3.zero;
            uiObj.transform.localRotation = Quaternion.identity;
            uiObj.transform.localScale = Vector3.one;

            this.UIRoot = uiObj;

            BlackBG = this.UIRoot.transform.Find("Mask").gameObject;
            CloseBtn = this.UIRoot.transform.Find("root/CloseBtn").gameObject;
            UIAnimation = this.UIRoot.transform.Find("root").animation;

            tequan1 = this.UIRoot.transform.Find("root/Content/Description/Label1").gameObject.GetComponent<UILabel>();
            qqvipBtn = this.UIRoot.transform.Find("root/Content/QQVIP/buyQQVIPBtn").gameObject;
            qqvipBtnLabel = this.UIRoot.transform.Find("root/Content/QQVIP/buyQQVIPBtn/font").gameObject.GetComponent<UISprite>();
            qqsvipBtn = this.UIRoot.transform.Find("root/Content/QQSVIP/buyQQVIPBtn").gameObject;
            qqsvipBtnLabel = this.UIRoot.transform.Find("root/Content/QQSVIP/buyQQVIPBtn/font").gameObject.GetComponent<UISprite>();
            _vipGrid = this.UIRoot.transform.Find("root/Content/QQVIP/Grid").GetComponent<UIGrid>();
            _svipGrid = this.UIRoot.transform.Find("root/Content/QQSVIP/Grid").GetComponent<UIGrid>();

            vipGift = _vipGrid.transform.Find("iconpay").gameObject;
            vipnewGift = _vipGrid.transform.Find("iconnew").gameObject;
            svipGift = _svipGrid.transform.Find("iconpay").gameObject;
            svipnewGift = _svipGrid.transform.Find("iconnew").gameObject;

            // With isTest false, the buy buttons, pay icons and each newcomer icon's Label child
            // are shown and the iOSLabel children hidden; the true branch would instead fill the
            // inline reward grids.
            bool isTest = false;

            _giftContent = this.UIRoot.transform.Find("root/GiftContent");
            _giftContentBg = _giftContent.Find("GiftContentbg").GetComponent<UISprite>();
            _giftContentLabel = _giftContent.Find("title").GetComponent<UILabel>();
            _giftParent = _giftContent.Find("Gifts");
            _giftContentClose = _giftContent.Find("GiftClose").gameObject;
            _giftContent.gameObject.SetActive(false);

            // Added disabled so the mask stays opaque until CloseFun starts the fade.
            _bgAlpha = BlackBG.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;

            UIEventListener.Get(CloseBtn).onClick = CloseBtnOnClick;

            qqvipBtn.SetActive(!isTest);
            qqsvipBtn.SetActive(!isTest);
            svipnewGift.transform.Find("Label").gameObject.SetActive(!isTest);
            vipnewGift.transform.Find("Label").gameObject.SetActive(!isTest);
            svipnewGift.transform.Find("iOSLabel").gameObject.SetActive(isTest);
            vipnewGift.transform.Find("iOSLabel").gameObject.SetActive(isTest);
            vipGift.SetActive(!isTest);
            svipGift.SetActive(!isTest);

            List<TPackageRewardCfg> QQVIPNew = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.QQvipNew);
            List<TPackageRewardCfg> QQVIPOpen = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.QQvipOpen);
            // If either config list is missing, no icons, buy handlers or gift handlers are set;
            // only the close button is wired.
            if (QQVIPNew != null && QQVIPOpen != null)
            {
                if (!isTest)
                {
                    // Entry 0 of each list belongs to QQ VIP and entry 1 to super VIP, so both
                    // lists need at least two entries.
                    IconUtil.SetItemIcon(vipGift.GetComponent<UISprite>(), QQVIPOpen[0].ShowItemId, eIconSize.NORMAL, true, null, null, -1, false, true);
                    IconUtil.SetItemIcon(svipGift.GetComponent<UISprite>(), QQVIPOpen[1].ShowItemId, eIconSize.NORMAL, true, null, null, -1, false, true);

                    UIEventListener.Get(qqvipBtn).onClick = OnQQVIPClick;
	                UIEventListener.Get(qqsvipBtn).onClick = OnQQSVIPClick;

                    UIEventListener.Get(vipGift).onClick = OnVIPGiftIconClick;
                    UIEventListener.Get(vipnewGift).onClick = OnVIPGiftIconClick;
                    UIEventListener.Get(svipGift).onClick = OnSVIPGiftIconClick;
                    UIEventListener.Get(svipnewGift).onClick = OnSVIPGiftIconClick;

                    UIEventListener.Get(_giftContentClose).onClick = OnGiftCloseClick;
                }
                else
                {
                    // fillGiftContent repoints _giftParent at the inline grid, so rewards added
                    // afterwards also land there.
                    fillGiftContent("root/Content/QQVIP/Sprite", QQVIPNew, 0);
                    fillGiftContent("root/Content/QQSVIP/Sprite", QQVIPNew, 1);
                }
                IconUtil.SetItemIcon(vipnewGift.GetComponent<UISprite>(), QQVIPNew[0].ShowItemId, eIconSize.NORMAL, true, null, null, -1, false, true);
                IconUtil.SetItemIcon(svipnewGift.GetComponent<UISprite>(), QQVIPNew[1].ShowItemId, eIconSize.NORMAL, true, null, null, -1, false, true);
            }

            //优化界面
            _vipGrid.Reposition();
            _svipGrid.Reposition();
            // Grids are repositioned before FillContentShow, which ends by showing the panel.
            FillContentShow();
        }

        /// <summary>
        /// Shows the inline sprite at path and lists one package's rewards in its Grid child,
        /// leaving _giftParent pointed at that grid.
        /// </summary>
        void fillGiftContent(string path, List<TPackageRewardCfg> QQVIPNew, int index)
        {
            GameObject parent = this.UIRoot.transform.Find(path).gameObject;
            parent.SetActive(true);

            UIGrid grid = parent.transform.Find("Grid").GetComponent<UIGrid>();
            _giftParent = grid.transform;

            SetGiftIcon(QQVIPNew[index]);

            //优化界面
            grid.Reposition();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Destroying this component's object does not remove the separately instantiated
            // prefab, so it is destroyed here and the asset handle released.
            GameObject.Destroy(UIRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
        }

        private void FillContentShow()
        {
            ConfigManager mgr = ConfigManager.GetInstance();

            // The description is four language entries joined by newlines.
            string tips = mgr.GetLanguage("#40020") + "\n" +
                          mgr.GetLanguage("#40021") + "\n" +
                          mgr.GetLanguage("#40022");
            tips += "\n" + mgr.GetLanguage("#40023");
            tequan1.text = tips;

            // Super VIP players get the renew sprite on both buttons, QQ VIP players on the VIP
            // button only, and everyone else the other sprite on both.
            if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
            {
                qqvipBtnLabel.spriteName = "btn_text_RenewQQvip";
                qqsvipBtnLabel.spriteName = "btn_text_RenewSvip";
            }
            else if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
            {
                qqvipBtnLabel.spriteName = "btn_text_RenewQQvip";
                qqsvipBtnLabel.spriteName = "btn_text_ClearQQSvip";
            }
            else
            {
                qqvipBtnLabel.spriteName = "btn_text_ClearQQvip";
                qqsvipBtnLabel.spriteName = "btn_text_ClearQQSvip";
            }
            // Resizes each sprite to its own pixel size, since the swapped sprites can differ.
            qqvipBtnLabel.MakePixelPerfect();
            qqsvipBtnLabel.MakePixelPerfect();

            ShowPanel();
        }

        void PrepareGiftContent(int type)
        {
            List<TPackageRewardCfg> QQVIPOpen = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.QQvipOpen);
            List<TPackageRewardCfg> QQVIPNew = ConfigManager.GetInstance().GetRewardCfg(RewardConfigType.QQvipNew);

            // With a missing config it returns before clearing, leaving any earlier icons in
            // place; the click handlers still show the popup afterwards.
            if (QQVIPOpen == null || QQVIPNew == null)
                return;

            ClearGiftIcons();

            // Types 1 and 3 are the open packs, 2 and 4 the newcomer packs. Any other type leaves
            // the title unchanged and shows no icons.
            switch (type)
            {
                case 1://QQ会员开通礼包
                    _giftContentLabel.text = "QQ会员开通礼包";
                    SetGiftIcon(QQVIPOpen[0]);
                    break;
                case 2://QQ会员新手礼包
                    _giftContentLabel.text = "QQ会员新手礼包";
                    SetGiftIcon(QQVIPNew[0]);
                    break;
                case 3://超级会员开通礼包
                    _giftContentLabel.text = "超级会员开通礼包";
                    SetGiftIcon(QQVIPOpen[1]);
                    break;
                case 4://超级会员新手礼包
                    _giftContentLabel.text = "超级会员新手礼包";
                    SetGiftIcon(QQVIPNew[1]);
                    break;
            }
        }

        void SetGiftIcon(TPackageRewardCfg package)
        {
            // FixRewardList must hold at least FixQuantity entries; a quantity of zero adds no
            // icons and leaves the background 200 wide.
            int cnt = package.FixQuantity;

            for (int i = 0; i < cnt; i++)
            {
                // Each reward instantiates its own QQVIPGift prefab under the current _giftParent.
                Asset asset = AssetManager.GetInstance().LoadAsset("QQVIPGift", eAssetType.UIPrefab);
                GameObject gift = GameObject.Instantiate(asset.Value) as GameObject;
                gift.transform.parent = _giftParent;

                UISprite icon = gift.transform.Find("GiftIcon").gameObject.GetComponent<UISprite>();
                UILabel number = gift.transform.Find("number").gameObject.GetComponent<UILabel>();
                IconUtil.SetItemIcon(icon, package.FixRewardList[i].FixRewardID, eIconSize.MINI, true, null, null, -1, false, true);
                number.text = package.FixRewardList[i].FixRewardPara.ToString();

                // Slots are centred on x = 0 with a step of iconSize + bias = 90. For cnt 2: -90 +
                // 45 + 90i gives -45 and 45; for cnt 3, -cnt / 2 truncates to -1, so -90 + 90i
                // gives -90, 0 and 90.
                int bias = iconSize / 2;
                int locationX = 0;
                if (cnt % 2 == 0)
                {
                    locationX = -cnt / 2 * (iconSize + bias) + (iconSize + bias) / 2 + (iconSize + bias) * i;
                }
                else
                {
                    locationX = -cnt / 2 * (iconSize + bias) + (iconSize + bias) * i;
                }
                gift.transform.localPosition = new Vector3(locationX, 0, 0);
                gift.transform.localRotation = Quaternion.identity;
                gift.transform.localScale = Vector3.one;

                // PrepareGiftContent and OnGiftCloseClick destroy these icons, so opening the popup
                // again never stacks a second set of icons.
                iconList.Add(gift);
            }

            // The background grows 90 per reward beyond two, matching the slot step; cnt 4 gives
            // 200 + 2 * 90 = 380.
            if (cnt <= 2)
            {
                _giftContentBg.width = 200;
            }
            else
            {
                _giftContentBg.width = 200 + (cnt - 2) * 90;
            }
        }
#region 动画
        public void ShowPanel()
        {
            // Resets the mask to full opacity with the fade stopped before the root is activated.
            _bgAlpha.value = 1f;
            _bgAlpha.enabled = false;

            this.UIRoot.SetActive(true);

            // Calls ShowView on this component by name once the tongyongfangda clip's length has
            // passed; the method name must stay in step with this string.
            Invoke("ShowView", UIAnimation.GetClip("tongyongfangda").length);
        }

        private void CloseBtnOnClick(GameObject obj)
        {
            CloseFun();
        }

        /// <summary>
        /// Fades the mask from 1 to 0 over one second, queues the tongyongsuoxiao clip and destroys
        /// this object after that clip's length, which in turn runs OnDestroy.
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

        void OnVIPGiftIconClick(GameObject go)
        {
            // Pay icons are named iconpay; any other sender, here the iconnew object, opens the
            // newcomer pack.
            if (go.name == "iconpay")
            {
                PrepareGiftContent(1);
            }
            else {
                PrepareGiftContent(2);
            }

            // Example: an icon at (100, 0) in a grid at (-200, -50), plus biasVector (-50, 70),
            // puts the popup at (-150, 20).
            _giftContent.transform.localPosition = go.transform.localPosition + go.transform.parent.localPosition + biasVector;
            _giftContent.gameObject.SetActive(true);
        }
        void OnSVIPGiftIconClick(GameObject go)
        {
            if (go.name == "iconpay")
            {
                PrepareGiftContent(3);
            }
            else {
                PrepareGiftContent(4);
            }
            _giftContent.transform.localPosition = go.transform.localPosition + go.transform.parent.localPosition + biasVector;
            _giftContent.gameObject.SetActive(true);
        }

        void OnGiftCloseClick(GameObject go)
        {
            _giftContent.gameObject.SetActive(false);
            ClearGiftIcons();
        }

        /// <summary>
        /// Clearing the list right after destroying ensures each instance is destroyed only once
        /// across later calls.
        /// </summary>
        void ClearGiftIcons()
        {
            for (int i = 0; i < iconList.Count; i++)
            {
                GameObject.Destroy(iconList[i]);
            }
            iconList.Clear();
        }

        void OnQQVIPClick(GameObject go)
        {
            // Dispatches 3 for super VIP players and 1 otherwise; QQVipMediator passes the value
            // on to MidasPaySignal.
            if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
            {
                payVipsSignal.Dispatch(3);
            }
            else {
                payVipsSignal.Dispatch(1);
            }
        }
        void OnQQSVIPClick(GameObject go)
        {
            // Dispatches 3 only for QQ VIP players, and 2 for super VIP players and everyone else.
            if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
            {
                payVipsSignal.Dispatch(2);
            }
            else if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
            {
                payVipsSignal.Dispatch(3);
            }
            else
            {
                payVipsSignal.Dispatch(2);
            }
        }
    }
}
