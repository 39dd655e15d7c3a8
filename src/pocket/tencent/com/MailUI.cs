/*
 * Builds and runs the mail window. Initialize loads the MailUI prefab under the scene's UI Root
 * and finds its parts by path. RefreshMailIndex sorts mails newest first and clones one row per
 * mail, and the buttons switch batch-delete mode or send requests. Requests leave through static
 * signals that rows and MailDetailController also use. Responses come back through MailMediator's
 * calls to RefreshMailIndex, RefreshMailDetail and RefreshReceivePrize. Closing plays a shrink
 * clip and then destroys this view, and OnDestroy frees the instantiated root and the loaded
 * asset.
 */
using System.Collections.Generic;
using Pocket;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Linq;
using UnityEngine;
using com.tencent.pandora;

namespace pocket.tencent.com
{
    public class MailUI : View
    {
        private GameObject UIRoot;
        private GameObject CloseBtn;
        private UIGrid Grid;
        private GameObject BatchDeleteBtn;
        private GameObject BatchReceiveBtn;
        private GameObject ConfirmDeleteBtn;
        private GameObject CancelBtn;
        private GameObject Item;
        private MailDetailController DetailCtrl;
        private GameObject Tips;
        private UIScrollView MyView;
        private Animation UIAnimation;
        /// <summary>
        /// The loaded prefab asset, kept so OnDestroy can dispose of it.
        /// </summary>
        private Asset asset;
        private DBMailList mailData;
        private TweenAlpha _bgAlpha;

        /// <summary>
        /// Rows cloned for the current list. An entry can be null when a clone lacks
        /// MailItemController, so every loop over this list checks for null.
        /// </summary>
        private List<MailItemController> indexCloneList = new List<MailItemController>();

        /// <summary>
        /// Static so rows and the detail panel can dispatch without a reference to this view;
        /// MailMediator adds and removes the listeners.
        /// </summary>
        public static Signal<byte, int> ReqReceiveSig = new Signal<byte, int>();
        public static Signal<int> ReqDetailSig = new Signal<int>();
        public static Signal<DBMailIdList> ReqDeleteSig = new Signal<DBMailIdList>();
        public static Signal<ActivityEntryGotoType> ReqGotoSig = new Signal<ActivityEntryGotoType>();
        /// <summary>
        /// Set by Initialize; MailDetailController uses it to close the window before a goto.
        /// </summary>
        public static MailUI Instance;

        public void Initialize()
        {
            Instance = this;
            var uiRoot = GameObject.Find("UI Root");
            asset = AssetManager.GetInstance().LoadAsset("MailUI", eAssetType.UIPrefab);
            // Without a loaded prefab, initialization stops here and none of the fields below are
            // set.
            if (asset == null || asset.Value == null)
                return;
            GameObject obj = Instantiate(asset.Value) as GameObject;
            obj.name = "MailUI";
            obj.transform.parent = uiRoot.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            UIRoot = obj;
            var blackGround = obj.transform.Find("MailIndexPanel/BlackBG").gameObject;
            UIEventListener.Get(blackGround).onClick = CloseBtnOnClick;
            // Added disabled so it fades the background only after CloseBtnOnClick sets its range
            // and enables it.
            _bgAlpha = blackGround.AddComponent<TweenAlpha>();
            _bgAlpha.enabled = false;
            UIAnimation = obj.transform.Find("MailIndexPanel/Root").animation;
            CloseBtn = obj.transform.Find("MailIndexPanel/Root/CloseBtn").gameObject;
            Grid = obj.transform.Find("MailIndexPanel/Root/ItemRoot/Grid").GetComponent<UIGrid>();
            BatchDeleteBtn = obj.transform.Find("MailIndexPanel/Root/BatchDeleteBtn").gameObject;
            ConfirmDeleteBtn = obj.transform.Find("MailIndexPanel/Root/ConfrimDeleteBtn").gameObject;
            BatchReceiveBtn = obj.transform.Find("MailIndexPanel/Root/BatchReceiveBtn").gameObject;
            CancelBtn = obj.transform.Find("MailIndexPanel/Root/CancelBtn").gameObject;
            Item = obj.transform.Find("MailIndexPanel/Root/ItemRoot/Grid/Item").gameObject;
            DetailCtrl = obj.transform.Find("DetailPanel").GetComponent<MailDetailController>();
            Tips = obj.transform.Find("MailIndexPanel/Root/BG/Tips").gameObject;
            MyView = obj.transform.Find("MailIndexPanel/Root/ItemRoot").GetComponent<UIScrollView>();
            // Clear runs before any rows exist, so here it only puts the buttons and tips in their
            // hidden starting state.
            Clear();
            RegisterEvent();
        }

        #region 点击事件

        private void RegisterEvent()
        {
            UIEventListener.Get(CloseBtn).onClick = CloseBtnOnClick;
            UIEventListener.Get(BatchDeleteBtn).onClick = BatchDeleteBtnOnClick;
            UIEventListener.Get(BatchReceiveBtn).onClick = BatchReceiveBtnOnClick;
            UIEventListener.Get(CancelBtn).onClick = CancelBtnClick;
            UIEventListener.Get(ConfirmDeleteBtn).onClick = ConfrimDeleteBtnClick;
        }
        #endregion

        public void RefreshMailIndex(DBMailList mailData)
        {
            this.mailData = mailData;
            Clear();
            UIRoot.SetActive(true);
            // Reopening after a close fade puts the background back at full opacity with the tween
            // stopped.
            _bgAlpha.value = 1f;
            _bgAlpha.enabled = false;
            // Rows are built only after a delay equal to the opening clip's length.
            Invoke("RefreshIndexDelay", UIAnimation.GetClip("tongyongfangda").length);
        }

        private void RefreshIndexDelay()
        {
            if (mailData != null && mailData.astMailList != null)
            {
                // Sorts astMailList in place by timestamp, newest first. E.g. with timestamps 5,
                // 9, 7, pass i=0 swaps 5 and 9 to give 9, 5, 7, then pass i=1 swaps 5 and 7 to
                // give 9, 7, 5. With 0 or 1 mails both loops are skipped.
                for (int i = 0; i < mailData.bMailNum - 1; i++)
                {
                    for (int j = mailData.bMailNum - 2; j >= i; j--)
                    {
                        if (mailData.astMailList[j].ullTimestamp < mailData.astMailList[j + 1].ullTimestamp)
                        {
                            var tmp = mailData.astMailList[j + 1];
                            mailData.astMailList[j + 1] = mailData.astMailList[j];
                            mailData.astMailList[j] = tmp;
                        }
                    }
                }
                for (int i = 0; i < mailData.bMailNum; i++)
                {
                    // Each row is cloned from the template row inside the Grid, then reparented to
                    // the Grid and reset to unit scale and zero position.
                    GameObject obj = Instantiate(Item) as GameObject;
                    obj.name = i.ToString();
                    obj.transform.parent = Grid.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localRotation = Quaternion.identity;
                    obj.transform.localPosition = new Vector3(0, 0, 0);
                    MailItemController ctrl = obj.GetComponent<MailItemController>();
                    if (ctrl != null)
                    {
                        ctrl.Refresh(mailData.astMailList[i]);
                    }
                    obj.SetActive(true);
                    indexCloneList.Add(ctrl);
                }
                // The grid lays out the new rows, then the scroll view is reset.
                Grid.repositionNow = true;
                MyView.ResetPosition();
                //如果没有邮件，则显示提示
                if (mailData.bMailNum == 0)
                {
                    Tips.SetActive(true);
                }
                // The batch buttons are shown and enabled only when there is at least one mail.
                bool enabel = mailData.bMailNum > 0;
                ChangeBtnState(enabel);
            }
        }

        private void ChangeBtnState(bool enabel)
        {
            BatchDeleteBtn.GetComponent<UIButton>().isEnabled = enabel;
            BatchDeleteBtn.SetActive(enabel);
            BatchReceiveBtn.GetComponent<UIButton>().isEnabled = enabel;
            BatchReceiveBtn.SetActive(enabel);
        }

        public void RefreshMailDetail(DBMailInfo info)
        {
            DetailCtrl.Refresh(info);
        }

        private void Clear()
        {
            // Destroys every cloned row; the template row is not in the list, so it stays.
            for (int i = 0; i < indexCloneList.Count; i++)
            {
                MailItemController ctrl = indexCloneList[i];
                if (ctrl != null)
                {
                    Destroy(ctrl.gameObject);
                }
            }
            indexCloneList.Clear();
            BatchDeleteBtn.SetActive(false);
            BatchReceiveBtn.SetActive(false);
            ConfirmDeleteBtn.SetActive(false);
            CancelBtn.SetActive(false);
            // Reset because the row it pointed at may just have been destroyed.
            MailItemController.SelectItem = null;
            Tips.SetActive(false);
        }

        #region 按钮点击

        /// <summary>
        /// Public because MailDetailController calls it with null before a goto. The background
        /// fades over 1 second and the shrink clip is queued. CloseUI then destroys this view once
        /// that clip's length has passed.
        /// </summary>
        public void CloseBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav");
            Clear();
            _bgAlpha.from = 1f;
            _bgAlpha.to = 0f;
            _bgAlpha.duration = 1f;
            _bgAlpha.enabled = true;
            UIAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        private void CloseUI()
        {
            // Destroying this view triggers OnDestroy, which also removes the separately
            // instantiated UIRoot.
            Destroy(gameObject);
        }

        private void BatchDeleteBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            // With no rows there is nothing to delete, so a toast is shown and delete mode is not
            // entered.
            if (indexCloneList.Count == 0)
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#30000"));
                return;
            }
            BatchDeleteBtn.SetActive(false);
            BatchReceiveBtn.SetActive(false);
            ConfirmDeleteBtn.SetActive(true);
            CancelBtn.SetActive(true);
            for (int i = 0; i < indexCloneList.Count; i++)
            {
                MailItemController ctrl = indexCloneList[i];
                if (ctrl != null)
                {
                    ctrl.ShowCheckBox(true);
                }
            }
        }

        private void CancelBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonBack.wav");
            BatchDeleteBtn.SetActive(true);
            BatchReceiveBtn.SetActive(true);
            ConfirmDeleteBtn.SetActive(false);
            CancelBtn.SetActive(false);
            foreach (MailItemController ctrl in indexCloneList)
            {
                if (ctrl != null)
                {
                    ctrl.ShowCheckBox(false);
                }
            }
        }

        private void ConfrimDeleteBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            string text = ConfigManager.GetInstance().GetLanguage("#30000");
            List<int> list = new List<int>();
            for (int i = 0; i < indexCloneList.Count; i++)
            {
                MailItemController ctrl = indexCloneList[i];
                // Only ticked rows count. A ticked row with attachments is skipped and switches
                // the toast text.
                if (ctrl != null && ctrl.CheckBox.value)
                {
                    if (ctrl.Bean.bHasAccessory != 1)
                    {
                        list.Add(ctrl.Bean.iMailID);
                    }
                    else
                    {
                        text = ConfigManager.GetInstance().GetLanguage("#30001");
                    }
                }
            }
            // A request goes out only when at least one deletable ID exists. Otherwise the toast
            // shows the default text, or the attachment text if a ticked mail had attachments.
            if (list.Count > 0)
            {
                DBMailIdList reqList = new DBMailIdList();
                reqList.MailID = list.ToArray();
                reqList.bMailNum = (byte)list.Count;
                ReqDeleteSig.Dispatch(reqList);
            }
            else
            {
                MessageManager.GetInstance().Toast(text);
            }
        }

        private void BatchReceiveBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            bool getFlag = false;
            // Stops at the first row with attachments; sending 1 with ID 0 asks to receive all.
            for (int i = 0; i < indexCloneList.Count; i++)
            {
                MailItemController ctrl = indexCloneList[i];
                if (ctrl != null && ctrl.Bean.bHasAccessory == 1)
                {
                    getFlag = true;
                    break;
                }
            }
            if (getFlag)
                ReqReceiveSig.Dispatch(1, 0);
            else
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#30002"));
            }
        }
#endregion

        public void RefreshReceivePrize(CRspRecvMailAccessoryPara para)
        {
            List<CPrizeItem> list = new List<CPrizeItem>();
            // Copies each received attachment into a prize entry, with the count carried in iPara,
            // and shows them all in one award message.
            for (int i = 0; i < para.bGetAccessoryNumber; i++)
            {
                CPrizeItem item = new CPrizeItem();
                item.iID = (int)para.astGetAccessoryInfo[i].dwID;
                item.iDuration = para.astGetAccessoryInfo[i].iDuration;
                item.iPara = para.astGetAccessoryInfo[i].iNumber;
                list.Add(item);
            }
            MessageManager.GetInstance().AwardMsg(list, null, ConfigManager.GetInstance().GetLanguage("#30003"));
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // UIRoot is a separate instance parented under UI Root, so it is destroyed here
            // together with this view.
            Destroy(this.UIRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
        }
    }
}
