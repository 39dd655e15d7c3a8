/*
 * Builds and runs the total-charge activity page inside the activity panel. Initialize
 * instantiates the prefab under SubUIRoot and caches the detail, progress and button objects. It
 * then wires the five package buttons and the charge and claim buttons, hides the page and
 * requests activity type 5 data. SwitchUI shows the page and selects the model's best package, and
 * refreshPackage fills in the prize details for one package. refreshChargeData, called by the
 * mediator, updates the total, the progress bar and every package state, while curBtnGetState
 * decides whether a claim is sent or a toast is shown.
 */
using UnityEngine;
using pocket.tencent.com;
using com.tencent.branevik.happy28;
using Pocket;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class ActTotalChargeUI : View, IActSubUI
    {
        public static ActTotalChargeUI instacne;
        Asset asset;
        GameObject uiRoot;
        GameObject[] prizeItem = new GameObject[5];
        GameObject prizeValue;
        GameObject progressBar;

        GameObject[] btnPackage = new GameObject[5];
        GameObject uiArrow;
        GameObject labelTotalCharge;
        GameObject btnGetPrize;

        /// <summary>
        /// A zero-based package index, changed only by refreshPackage after its config checks pass.
        /// </summary>
        int curSelectIndex = 0;
        /// <summary>
        /// The package state last applied by changeBtnState. OnBtnGetPrize sends a claim unless it
        /// is 1.
        /// </summary>
        int curBtnGetState = 0;

        /// <summary>
        /// Item IDs whose prize slot shows the tag object in refreshPackage.
        /// </summary>
        int OnlyOneID1 = 2006010026;
        int OnlyOneID2 = 2001010026;

        /// <summary>
        /// Both arrays are indexed by package index 0 to 4: one gives the value sprite name, the
        /// other the arrow's x position. For example, index 2 puts the arrow at x 35.
        /// </summary>
        string[] prizeValueName = {"Digital_488","Digital_888","Digital_1888","Digital_3888","Digital_6888" };
        int[] arrowPos = { -160, -62, 35, 130, 228 };

        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }

        [Inject]
        public IActivityModel ActivityModel { get; set; }

        public void Initialize()
        {
            instacne = this;
            GameObject sceneRoot = GameObject.Find("UI Root/ActivityUI/ActivityPanel/Root/SubUIRoot");
            asset = AssetManager.GetInstance().LoadAsset("ActTotalChargeUI", eAssetType.UIPrefab);
            // Without the prefab, the method returns before any reference is cached or the info
            // request is sent.
            if (asset == null || asset.Value == null) return;
            GameObject subRoot = GameObject.Instantiate(asset.Value) as GameObject;
            subRoot.name = "ActTotalChargeUI";
            subRoot.transform.parent = sceneRoot.transform;
            subRoot.transform.localPosition = Vector3.zero;
            subRoot.transform.localRotation = Quaternion.identity;
            subRoot.transform.localScale = Vector3.one;

            Transform trf = subRoot.transform.Find("PrizeDetail");
            prizeValue = trf.Find("PrizeValue/Value").gameObject;
            prizeItem[0] = trf.Find("PrizeItem1").gameObject;
            prizeItem[1] = trf.Find("PrizeItem2").gameObject;
            prizeItem[2] = trf.Find("PrizeItem3").gameObject;
            prizeItem[3] = trf.Find("PrizeItem4").gameObject;
            uiArrow = subRoot.transform.Find("SpriteArrow").gameObject;

            Transform trfProgress = subRoot.transform.Find("PrizeProgress");
            progressBar = trfProgress.Find("ProgressBar").gameObject;
            labelTotalCharge = subRoot.transform.Find("LabelTotalCharge").gameObject;

            for (int i = 0; i < 5; ++i)
            {
                GameObject temp = trfProgress.Find("BtnPackage" + (i + 1)).gameObject;
                UIEventListener.Get(temp).onClick = OnBtnPackage;
                btnPackage[i] = temp;
            }

            GameObject btnCharge = subRoot.transform.Find("BtnCharge").gameObject;
            btnGetPrize = subRoot.transform.Find("BtnGetPrize").gameObject;
            UIEventListener.Get(btnCharge).onClick = OnBtnCharge;
            UIEventListener.Get(btnGetPrize).onClick = OnBtnGetPrize;

            // Starts in state 1, so a claim click only shows a toast until data arrives.
            changeBtnState(1);

            uiRoot = subRoot;
            uiRoot.SetActive(false);

            // The response reaches refreshChargeData through the mediator.
            GameSvrLogic.Instance().ReqActivityInfo(5);
        }

        /// <summary>
        /// Destroys the instantiated page and releases the asset loaded in Initialize.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            Object.Destroy(uiRoot);
            AssetManager.GetInstance().DisposeAsset(asset);

            curBtnGetState = 0;
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// The package index comes from GetTotalChargeBestPrizeIndex each time the page is shown.
        /// </summary>
        public void SwitchUI(bool isShow, ActivityEntryData para)
        {
            uiRoot.SetActive(isShow);
            if (isShow)
            {
                int index = ActivityModel.GetTotalChargeBestPrizeIndex();
                refreshPackage(index);
            }
        }

        public void AddSignalProcess(System.Action<string, int> Func)
        {
        }

        public void RemoveSignalProcess(System.Action<string, int> Func)
        {
        }

        /// <summary>
        /// The red point follows the model's total-charge prize state.
        /// </summary>
        public bool IsRedsignShow()
        {
            return ActivityModel.GetTotalChargePrizeState();
        }

        void OnBtnPackage(GameObject obj)
        {
            // Button names are BtnPackage1 to BtnPackage5, and the text after the 10-character
            // prefix gives the number. For example, BtnPackage3 yields index 2.
            int index = int.Parse(obj.name.Substring(10)) - 1;
            refreshPackage(index);

            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
        }

        void OnBtnCharge(GameObject obj)
        {
            OpenRechargeAndExchangeUI();
            // Opens the market first and then closes the activity UI through CloseFun(false).
            ActivityUI.Instacne.CloseFun(false);

            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
        }

        void OnBtnGetPrize(GameObject obj)
        {
            if (curBtnGetState == 1)
            {
                MessageManager.GetInstance().Toast("条件未达成，立刻充值领取限量礼品!");
                return;
            }

            // Claims the selected package by its zero-based index. The reply arrives in the
            // mediator as activity ID 6.
            int[] prizeIndex = new int[] { curSelectIndex };
            GameSvrLogic.Instance().ReqActivityPrize(6, prizeIndex);

            GameSound.Instance.Play("CommonSelect.wav", 1.0f);
        }

        public void refreshPackage(int index)
        {
            int activityType = 6;
            TActivityCfg actInfo_t = ConfigManager.GetInstance().GetConfig<TActivityCfg>(activityType);
            if (actInfo_t == null)
            {
                return;
            }

            // The index must fall within the config's PrizeCount. An invalid index leaves the
            // selection and the display unchanged.
            if (index < 0 || index >= actInfo_t.PrizeCount)
            {
                return;
            }

            int prizeID = actInfo_t.PrizeIDArray[index];
            TActivityPrizeCfg prize_t = ConfigManager.GetInstance().GetConfig<TActivityPrizeCfg>(prizeID);
            if (prize_t == null)
            {
                return;
            }
            curSelectIndex = index;

            prizeValue.GetComponent<UISprite>().spriteName = prizeValueName[index];
            uiArrow.transform.localPosition = new Vector3(arrowPos[index], -32, 0);

            for (int i = 0; i < prize_t.PrizeCount; ++i)
            {
                ActivityPrizeCfgItem item = prize_t.PrizeArray[i];
                UILabel name_label = prizeItem[i].transform.Find("Name").GetComponent<UILabel>();
                name_label.text = item.Name;
                UILabel limitLabel = prizeItem[i].transform.Find("LabelLimit").GetComponent<UILabel>();
                string limit = string.Empty;
                // Items with a duration show it formatted; other items show their count.
                if (item.Duration > 0)
                {
                    limit = TimeHelper.ConvertPrizeDuration(item.Duration);
                }
                else
                {
                    limit = item.Count.ToString();
                }
                limitLabel.text = limit;

                UISprite icon = prizeItem[i].transform.Find("Icon").GetComponent<UISprite>();
                IconUtil.SetItemIcon(icon, item.ID);

                GameObject tag = prizeItem[i].transform.Find("tag").gameObject;
                if (item.ID == OnlyOneID1 || item.ID == OnlyOneID2)
                {
                    tag.SetActive(true);
                }
                else
                {
                    tag.SetActive(false);
                }
            }

            // The claim button state is refreshed for the newly selected package.
            int state = ActivityModel.GetTotalChargePackageState(index);
            changeBtnState(state);
        }

        public void refreshChargeData()
        {
            int totalCharge = ActivityModel.GetTotalChargeNum();
            labelTotalCharge.GetComponent<UILabel>().text = totalCharge.ToString();
            //进度条
            float progressPos = calcProgressBarPos(totalCharge);
            // calcProgressBarPos maps the charge total to a slider value between 0 and 1.
            progressBar.GetComponent<UISlider>().value = progressPos;

            // The markers for all five packages are refreshed before the claim button for the
            // current selection.
            refreshPackageState();
            int state = ActivityModel.GetTotalChargePackageState(curSelectIndex);
            changeBtnState(state);
        }

        void OpenRechargeAndExchangeUI()
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1.0f);

            // A MarketUI object is created under GlobalObject only when no child of that name
            // exists. The signal is then dispatched with 2.
            Transform ctainer = GameObject.Find("GlobalObject").transform;
            Transform root = ctainer.Find("MarketUI");
            if (root == null)
            {
                GameObject uiRoot = new GameObject() { name = "MarketUI", transform = { parent = ctainer } };
                uiRoot.AddComponent<MarketUI>();
            }

            ShowMarketSignal.Dispatch(2);
        }

        void changeBtnState(int state)
        {
            // States 0 and 1 look the same and differ only in curBtnGetState, which gates
            // OnBtnGetPrize. State 2 disables the button and shows the mask. Any other value keeps
            // the current look but is still stored.
            if (state == 0)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = true;
                btnGetPrize.transform.Find("mask").gameObject.SetActive(false);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get";
            }
            else if (state == 1)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = true;
                btnGetPrize.transform.Find("mask").gameObject.SetActive(false);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get";
            }
            else if (state == 2)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = false;
                btnGetPrize.transform.Find("mask").gameObject.SetActive(true);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get02i";
            }
            btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
            curBtnGetState = state;
        }

        void refreshPackageState()
        {
            // Any state other than 0 or 1 shows the Select object.
            for (int i = 0, count = 5; i < count; ++i)
            {
                GameObject Sprite = btnPackage[i].transform.Find("Sprite").gameObject;
                GameObject Select = btnPackage[i].transform.Find("Select").gameObject;
                GameObject effect_lingqu02 = btnPackage[i].transform.Find("Effect_lingqu02").gameObject;
                int state = ActivityModel.GetTotalChargePackageState(i);
                //state 0 可领取 1 不可领取 2 已领取
                if (state == 0)
                {
                    Sprite.SetActive(true);
                    effect_lingqu02.SetActive(true);
                    Select.SetActive(false);
                }
                else if(state == 1)
                {
                    Sprite.SetActive(false);
                    effect_lingqu02.SetActive(false);
                    Select.SetActive(false);
                }
                else
                {
                    Sprite.SetActive(false);
                    effect_lingqu02.SetActive(false);
                    Select.SetActive(true);
                }
            }
        }


        /// <summary>
        /// A piecewise linear mapping: five bands ending at 500, 1000, 2000, 5000 and 10000 each
        /// fill one fifth of the bar. For example, 1500 gives (4000 + 500 / 1000 × 2000) / 10000 =
        /// 0.5. Totals above 10000 give 1.
        /// </summary>
        float calcProgressBarPos(int num)
        {
            float value = 0.0f;
            if (num <= 500)
            {
                value = ((num * 1.0f) / 500) * 2000 / 10000;
            }
            else if (num <= 1000)
            {
                value = (2000 + ((num - 500f) / 500) * 2000) / 10000;
            }
            else if (num <= 2000)
            {
                value = (4000 + ((num - 1000f) / 1000) * 2000) / 10000;
            }
            else if (num <= 5000)
            {
                value = (6000 + ((num - 2000f) / 3000) * 2000) / 10000;
            }
            else if (num <= 10000)
            {
                value = (8000 + ((num - 5000.0f) / 5000) * 2000) / 10000;
            }
            else
            {
                value = 1;
            }

            //进度条最大值为 1f
            if (value > 1) 
            {
                value = 1;
            }

            return value;
        }

    }
}
