/*
 * Builds and drives the cumulative-login reward panel. Initialize instantiates the prefab under
 * the activity panel, caches its widgets, wires three package buttons and a claim button, and
 * leaves the panel hidden until SwitchUI shows it. Showing the panel fills the remaining-days
 * label and the progress bar, restyles the package buttons, selects the first unclaimed package
 * and draws its prizes through refreshPackage. refreshPackage, refreshChargeData and
 * refreshPackageState all read ActivityModel.AccumLoginActData against the activity config's
 * finish conditions. curSelectIndex and curBtnGetState carry the selection and the button state
 * between refreshes and the claim click.
 */
using System;
using pocket.tencent.com;
using UnityEngine;
using Pocket;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    // prefab名称: ActTotalLoginUI

    public class ActTotalLoginUI : View, IActSubUI
    {
        /// <summary>
        /// Initialize sets this to the latest instance, and OnDestroy does not clear it.
        /// </summary>
        public static ActTotalLoginUI instacne;

        Asset asset;

        GameObject uiRoot;                              //根节点
        GameObject progressBar;
        /// <summary>
        /// The first three slots show the selected package's items. The fourth slot is shown alone
        /// when refreshPackage receives the ALL_GOT index.
        /// </summary>
        GameObject[] prizeItem = new GameObject[4];
        UILabel labelTips, label1, label2;
        GameObject[] btnPackage = new GameObject[3];
        GameObject labelTotalCharge;
        GameObject btnGetPrize;

        /// <summary>
        /// Package index last accepted by refreshPackage. The claim request and refreshChargeData
        /// both read it.
        /// </summary>
        int curSelectIndex;
        /// <summary>
        /// Last value passed to changeBtnState. OnBtnGetPrize refuses to claim while it equals
        /// CantGet.
        /// </summary>
        int curBtnGetState;

        /// <summary>
        /// Prize item IDs for which refreshPackage shows the slot's tag child.
        /// </summary>
        int OnlyOneID1 = 2006010026;
        int OnlyOneID2 = 2001010026;

        [Inject]
        public ShowRechargeExchangeSignal ShowRechargeExchangeSignal { get; set; }

        [Inject]
        public IActivityModel ActivityModel { get; set; }

        public void Initialize()
        {
            instacne = this;
            GameObject root = GameObject.Find("UI Root/ActivityUI/ActivityPanel/Root/SubUIRoot");
            asset = AssetManager.GetInstance().LoadAsset("ActTotalLoginUI", eAssetType.UIPrefab);
            // If the prefab cannot be loaded, nothing is built and every widget field, uiRoot
            // included, stays unassigned.
            if (asset == null || asset.Value == null)
            {
                return;
            }

            GameObject go = (GameObject)GameObject.Instantiate(asset.Value);
            go.name = "ActTotalLoginUI";
            // Reparenting keeps the world transform, so the local position, rotation and scale are
            // reset to place the panel exactly at the sub-UI root.
            go.transform.parent = root.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;

            Transform tf = go.transform.Find("PrizeDetail");
            prizeItem[0] = tf.Find("PrizeItem1").gameObject;
            prizeItem[1] = tf.Find("PrizeItem2").gameObject;
            prizeItem[2] = tf.Find("PrizeItem3").gameObject;
            prizeItem[3] = tf.Find("PrizeItem4").gameObject;

            labelTips = go.transform.Find("LabelTips").GetComponent<UILabel>();
            label1 = go.transform.Find("Label1").GetComponent<UILabel>();
            label2 = go.transform.Find("Label2").GetComponent<UILabel>();

            Transform tf2 = go.transform.Find("PrizeProgress");
            progressBar = tf2.Find("ProgressBar").gameObject;

            labelTotalCharge = go.transform.Find("LabelTotalCharge").gameObject;

            // The buttons are named BtnPackage1 to BtnPackage3. OnBtnPackage parses the number
            // back out of the name, so the prefab names and this loop must agree.
            for (int i = 0; i < 3; i++)
            {
                var bg = tf2.Find("BtnPackage" + (i + 1)).gameObject;
                UIEventListener.Get(bg).onClick = new UIEventListener.VoidDelegate(OnBtnPackage);
                btnPackage[i] = bg;
            }

            btnGetPrize = go.transform.Find("BtnGetPrize").gameObject;
            UIEventListener.Get(btnGetPrize).onClick = new UIEventListener.VoidDelegate(OnBtnGetPrize);

            // The claim button starts disabled and masked until a refresh decides otherwise.
            changeBtnState((int)eActTotalLoginStateType.CantGet);

            uiRoot = go;
            // The panel stays hidden until SwitchUI is called with isShow true.
            uiRoot.SetActive(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Destroys the instantiated prefab copy and releases the loaded asset, then resets the
            // button state.
            GameObject.Destroy(uiRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
            curBtnGetState = 0;
        }

        /// <summary>
        /// The mediator's OnRemove calls this, but it does nothing. The cleanup happens in
        /// OnDestroy when the component itself is destroyed.
        /// </summary>
        public void Destroy()
        {

        }

        public void SwitchUI(bool isShow, ActivityEntryData para)
        {
            uiRoot.SetActive(isShow);
            if (isShow)
            {
                int totalDays = DataReader.GetInstance().ActivityTotalLoginLeftDays();
                // A negative day count from DataReader is displayed as "--".
                labelTotalCharge.GetComponent<UILabel>().text = (totalDays >= 0) ? totalDays.ToString() : "--";

                float percent = 0f;
                if (ActivityModel.AccumLoginActData != null)
                {
                    // Progress is the cumulative login count divided by nine, then clamped to 1.
                    // For example, 4 logins give about 0.44 and 12 logins give 1.
                    percent = ActivityModel.AccumLoginActData.chAccumLoginCount / 9.0f;
                }
                if (percent > 1)
                {
                    percent = 1;
                }
                progressBar.GetComponent<UISlider>().value = percent;

                refreshPackageState();
                //找到可领取或未领取的礼包
                int curIndex = (int)eActTotalLoginState.ALL_GOT;
                if (ActivityModel.AccumLoginActData != null)
                {
                    // Scans only the first chRewardedCount entries and stops at the first zero.
                    // For example, a list starting 1, 0, 0 selects index 1.
                    for (int i = 0; i < ActivityModel.AccumLoginActData.chRewardedCount; i++)
                    {
                        if (ActivityModel.AccumLoginActData.szRewardedList[i] == 0)
                        {
                            curIndex = i;
                            break;
                        }
                    }
                }

                refreshPackage(curIndex);
            }
        }

        public bool IsRedsignShow()
        {
            return DataReader.GetInstance().ActivityTotalLoginHasPirze();
        }

        public void AddSignalProcess(Action<string, int> Func)
        {

        }

        public void RemoveSignalProcess(Action<string, int> Func)
        {

        }

        void OnBtnPackage(GameObject obj)
        {
            // Strips the ten-character BtnPackage prefix. For example, BtnPackage2 gives 2, which
            // becomes index 1.
            int index = int.Parse(obj.name.Substring(10)) - 1;
            refreshPackage(index);

            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
        }


        void OnBtnGetPrize(GameObject obj)
        {
            // Only the CantGet state is blocked here, with a toast. In any other state the request
            // goes out.
            if (curBtnGetState == (int)eActTotalLoginStateType.CantGet)
            {
                MessageManager.GetInstance().Toast("条件尚未达成！");
                return;
            }

            int[] prizeIndexs = new int[] { curSelectIndex };
            // Sends a one-element index array holding the selected package.
            GameSvrLogic.Instance().ReqActivityPrize((int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN, prizeIndexs, true);

            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
        }

        public void refreshPackage(int index)
        {
            int id = (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN;
            TActivityCfg cfg = ConfigManager.GetInstance().GetConfig<TActivityCfg>(id);
            // Each early return leaves curSelectIndex and every widget unchanged. So a missing
            // config, or an index outside 0 to PrizeCount-1, is silently ignored.
            if (cfg == null)
            {
                return;
            }

            if (index < 0 || index >= cfg.PrizeCount)
            {
                return;
            }

            //获取礼包类别
            int prizeClsId = cfg.PrizeIDArray[index];
            TActivityPrizeCfg prizeCfg = ConfigManager.GetInstance().GetConfig<TActivityPrizeCfg>(prizeClsId);
            if (prizeCfg == null)
            {
                return;
            }

            curSelectIndex = index;

            // The ALL_GOT index gets here only if it also passed the PrizeCount range check above.
            if (index == (int)eActTotalLoginState.ALL_GOT)
            {
                prizeItem[0].SetActive(false);
                prizeItem[1].SetActive(false);
                prizeItem[2].SetActive(false);
                prizeItem[3].SetActive(true);
            }
            else
            {
                prizeItem[0].SetActive(true);
                prizeItem[1].SetActive(true);
                prizeItem[2].SetActive(true);
                prizeItem[3].SetActive(false);
                // Slot i is filled straight from PrizeArray[i]. prizeItem has four slots, so
                // PrizeCount is expected to stay within them. Visible slots at or past PrizeCount
                // keep whatever the previous package wrote.
                for (int i = 0; i < prizeCfg.PrizeCount; i++)
                {
                    ActivityPrizeCfgItem item = prizeCfg.PrizeArray[i];
                    UILabel itemNameLabel = prizeItem[i].transform.Find("Name").GetComponent<UILabel>();
                    itemNameLabel.text = item.Name;
                    UILabel itemCountLabel = prizeItem[i].transform.Find("LabelLimit").GetComponent<UILabel>();
                    string strCount = string.Empty;
                    // Items with a duration show the formatted duration instead of a count.
                    if (item.Duration > 0)
                    {
                        strCount = TimeHelper.ConvertPrizeDuration(item.Duration);
                    }
                    else
                    {
                        strCount = item.Count.ToString();
                    }
                    itemCountLabel.text = strCount;
                    UISprite itemIcon = prizeItem[i].transform.Find("Icon").GetComponent<UISprite>();
                    IconUtil.SetItemIcon(itemIcon, item.ID, eIconSize.MINI, false, null, null, -1, false, true);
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
            }

            // There are three outcomes. A claimable package whose condition is reached shows the
            // login count and enables claiming. A claimable package not yet reached also shows how
            // many logins remain; for example, ExpectNum 7 with 3 logins shows 4. Any other flag
            // is treated as already claimed.
            if (ActivityModel.AccumLoginActData.szRewardedList[index] == (int)eActTotalLoginStateType.CanGet)
            {
                if (ActivityModel.AccumLoginActData.chAccumLoginCount >= cfg.ActFinishCond[index].ExpectNum)
                {
                    labelTips.text = "你已累计登录     天，可领取：";
                    label1.text = ActivityModel.AccumLoginActData.chAccumLoginCount.ToString();
                    label2.text = "";
                    changeBtnState((int)eActTotalLoginStateType.CanGet);
                }
                else
                {
                    labelTips.text = "你已累计登录     天，[d0a7ff]再登录     天你将获得[-]：";
                    label1.text = ActivityModel.AccumLoginActData.chAccumLoginCount.ToString();
                    label2.text = (cfg.ActFinishCond[index].ExpectNum - ActivityModel.AccumLoginActData.chAccumLoginCount).ToString();
                    changeBtnState((int)eActTotalLoginStateType.CantGet);
                }
            }
            else
            {
                labelTips.text = "你已累计登录     天，已获得：";
                label1.text = ActivityModel.AccumLoginActData.chAccumLoginCount.ToString();
                label2.text = "";
                changeBtnState((int)eActTotalLoginStateType.AlreadyGet);
            }
        }

        public void refreshChargeData()
        {
            refreshPackageState();

            // Recomputes only the button state for the package that is already selected. The prize
            // slots and tip labels stay as refreshPackage last drew them.
            if (ActivityModel.AccumLoginActData.szRewardedList[curSelectIndex] == (int)eActTotalLoginStateType.CanGet)
            {
                int id = (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN;
                TActivityCfg cfg = ConfigManager.GetInstance().GetConfig<TActivityCfg>(id);
                // A missing config falls back to CantGet rather than enabling the claim.
                if (cfg != null && ActivityModel.AccumLoginActData.chAccumLoginCount >= cfg.ActFinishCond[curSelectIndex].ExpectNum)
                {
                    changeBtnState((int)eActTotalLoginStateType.CanGet);
                }
                else
                {
                    changeBtnState((int)eActTotalLoginStateType.CantGet);
                }
            }
            else
            {
                changeBtnState((int)eActTotalLoginStateType.AlreadyGet);
            }
        }

        /// <summary>
        /// Maps a state to the claim button's enabled flag, mask and text sprite. An unrecognised
        /// value changes none of these but is still stored in curBtnGetState.
        /// </summary>
        void changeBtnState(int state)
        {
            if (state == (int)eActTotalLoginStateType.CanGet)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = true;

                btnGetPrize.transform.Find("mask").gameObject.SetActive(false);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get";
            }

            else if (state == (int)eActTotalLoginStateType.CantGet)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = false;

                btnGetPrize.transform.Find("mask").gameObject.SetActive(true);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get";
            }

            else if (state == (int)eActTotalLoginStateType.AlreadyGet)
            {
                btnGetPrize.GetComponent<UIButton>().isEnabled = false;

                btnGetPrize.transform.Find("mask").gameObject.SetActive(true);
                btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "btn_text_get02i";
            }

            // Resizes the text sprite to match whichever sprite name is now set.
            btnGetPrize.transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
            curBtnGetState = state;
        }

        /// <summary>
        /// Restyles each of the three package buttons from its rewarded flag and finish condition.
        /// A claimable package whose condition is reached shows the Sprite child and the
        /// Effect_lingqu02 effect. A claimable package not yet reached hides all three children.
        /// Any other flag, or missing model data, shows only Select. A missing activity config
        /// leaves the buttons untouched.
        /// </summary>
        void refreshPackageState()
        {
            int count = btnPackage.Length;
            int id = (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN;
            TActivityCfg cfg = ConfigManager.GetInstance().GetConfig<TActivityCfg>(id);

            if (cfg != null)
            {
                for (int i = 0; i < count; i++)
                {
                    GameObject gray = btnPackage[i].transform.Find("Sprite").gameObject;
                    GameObject select = btnPackage[i].transform.Find("Select").gameObject;
                    GameObject effect = btnPackage[i].transform.Find("Effect_lingqu02").gameObject;
                    if (ActivityModel != null && ActivityModel.AccumLoginActData != null && ActivityModel.AccumLoginActData.szRewardedList[i] == (int)eActTotalLoginStateType.CanGet)
                    {
                        if (ActivityModel.AccumLoginActData.chAccumLoginCount >= cfg.ActFinishCond[i].ExpectNum)
                        {
                            gray.SetActive(true);
                            effect.SetActive(true);
                            select.SetActive(false);
                        }
                        else
                        {
                            gray.SetActive(false);
                            effect.SetActive(false);
                            select.SetActive(false);
                        }
                    }
                    else
                    {
                        gray.SetActive(false);
                        effect.SetActive(false);
                        select.SetActive(true);
                    }
                }
            }
        }

    }
}
