/*
 * Shows one mail's detail. Refresh resets the panel, decodes the UTF-8 title and body, and parses
 * the body for an optional link. It then lists up to four attachments that have an item config.
 * The open mail's ID is read from the static MailItemController.SelectItem, so a list row must
 * have been clicked before the buttons act. The buttons dispatch MailUI's static request signals,
 * which MailMediator forwards to the server, and then hide this panel.
 */
using System.Collections.Generic;
using System;
using System.Text;
using Pocket;

namespace pocket.tencent.com
{
    public class MailDetailController : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject AnnexRoot;
        public UnityEngine.GameObject AnnexCloseBtn;
        public UnityEngine.GameObject ReceiveBtn;
        public UnityEngine.GameObject DeleteBtn;
        public AnnexItemController[] AnnexItemCtrlArray;
        public UILabel TitleLbl;
        public UILabel ContentLbl;
        public UILabel LinkLbl;
        public UIPanel ContentPanel;
        public UIScrollView MyContentView;

        /// <summary>
        /// Parse result of the current body; LinkLblClick reads its Type and Value.
        /// </summary>
        private MailParseBean paraBean;
        ITextParse parse = new MailTextParaHandle();



        void Awake()
        {
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(ReceiveBtn).onClick = OnBtnClick;
            UIEventListener.Get(DeleteBtn).onClick = OnBtnClick;
            UIEventListener.Get(AnnexCloseBtn).onClick = AnnexCloseBtnClick;
            UIEventListener.Get(LinkLbl.gameObject).onClick = LinkLblClick;
        }

        private void OnBtnClick(UnityEngine.GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            // The mail ID comes from the clicked list row, not from the DBMailInfo being shown.
            int mailId = MailItemController.SelectItem.GetComponent<MailItemController>().Bean.iMailID;
            // Receive sends 0 with this mail's ID, while MailUI's batch receive sends 1 with ID 0.
            // Any other button is the delete button, which is sent as a one-entry ID list.
            if (obj == ReceiveBtn)
                MailUI.ReqReceiveSig.Dispatch(0, mailId);
            else
            {
                DBMailIdList list = new DBMailIdList();
                list.MailID = new int[] { mailId };
                list.bMailNum = 1;
                MailUI.ReqDeleteSig.Dispatch(list);
            }
            this.gameObject.SetActive(false);
        }

        private void AnnexCloseBtnClick(UnityEngine.GameObject obj)
        {
            GameSound.Instance.Play("SideBack.wav");
            gameObject.SetActive(false);
        }

        private void LinkLblClick(UnityEngine.GameObject obj)
        {
            // Type 0 parses Value as an ActivityEntryGotoType number, and type 1 opens Value as a
            // URL. Other types, or values that fail to parse, do nothing.
            if (!string.IsNullOrEmpty(LinkLbl.text) && paraBean != null)
            {
                int type = 0;
                if (int.TryParse(paraBean.Type, out type))
                {
                    if (type == 0)
                    {
                        type = 0;
                        if (int.TryParse(paraBean.Value, out type))
                        {
                            gameObject.SetActive(false);
                            // Closing MailUI only schedules its destruction after the close clip,
                            // so the goto signal below still reaches MailMediator's listener.
                            MailUI.Instance.CloseBtnOnClick(null);
                            MailUI.ReqGotoSig.Dispatch((ActivityEntryGotoType)type);
                        }
                    }
                    else if (type == 1&&!string.IsNullOrEmpty(paraBean.Value))
                    {
                        UnityEngine.Application.OpenURL(paraBean.Value);
                    }
                }
            }
        }

        public void Refresh(DBMailInfo info)
        {
            // Clear runs first so labels, slots and buttons from the previous mail don't linger.
            // Mails without attachments keep Clear's state: delete shown, receive hidden.
            Clear();
            gameObject.SetActive(true);
            TitleLbl.text = "标题："+ Encoding.UTF8.GetString(info.stContent.szMailTitle);
            paraBean = parse.Para(Encoding.UTF8.GetString(info.stContent.szMailText)) as MailParseBean;
            ContentLbl.text = paraBean.SourceText;
            if (!string.IsNullOrEmpty(paraBean.Tittle))
            {
                LinkLbl.text = paraBean.Tittle;
            }
            //显示附件
            DBMailBrief item = MailItemController.SelectItem.GetComponent<MailItemController>().Bean;
            if (item.bHasAccessory == 1)
            {
                ReceiveBtn.SetActive(true);
                DeleteBtn.SetActive(false);
                //领取附件
                List<MailAccessoryInfo> list = new List<MailAccessoryInfo>();
                // Attachments whose ID has no item config are dropped before any slot is filled,
                // so slot indices follow the filtered list.
                for (int i = 0; i < info.stAccessory.bAccessoryNumber; i++)
                {
                    global::com.tencent.branevik.happy28.TItemInfoCfg cfg = ConfigManager.GetInstance().GetConfig<global::com.tencent.branevik.happy28.TItemInfoCfg>((int)info.stAccessory.astAccessoryInfo[i].dwID);
                    if (cfg != null)
                    {
                        list.Add(info.stAccessory.astAccessoryInfo[i]);
                    }
                }
                // At most four attachments are shown, and never more than there are slots. E.g. 6
                // valid attachments with 4 slots fill slots 0 to 3, and the rest stay hidden from
                // Clear.
                var num = list.Count <= 4 ? list.Count : 4;
                for (int i = 0; i < num && i < AnnexItemCtrlArray.Length; i++)
                {
                    AnnexVO vo;
                    vo = new AnnexVO();
                    vo.ID = list[i].dwID;
                    vo.Nmuber = list[i].iNumber;
                    vo.Duration = list[i].iDuration;
                    AnnexItemCtrlArray[i].Refresh(vo);
                }

                AnnexRoot.SetActive(true);
                // Uses the same panel position and clip region that Clear sets, then resets the
                // scroll view.
                ContentPanel.transform.localPosition = new UnityEngine.Vector3(5f, 22f, 0f);
                ContentPanel.clipOffset = new UnityEngine.Vector2(0f, -5f);
                ContentPanel.baseClipRegion = new UnityEngine.Vector4(1f, 8f, 442f, 246f);
                MyContentView.ResetPosition();
            }
        }

        private void Clear()
        {
            // Hides every slot; Refresh reactivates only the slots it fills.
            for (int i = 0; i < AnnexItemCtrlArray.Length; i++)
            {
                AnnexItemController ctrl = AnnexItemCtrlArray[i];
                ctrl.gameObject.SetActive(false);
            }
            TitleLbl.text = string.Empty;
            ContentLbl.text = string.Empty;
            LinkLbl.text = string.Empty;
            ReceiveBtn.SetActive(false);
            DeleteBtn.SetActive(true);
            AnnexRoot.SetActive(false);
            ContentPanel.transform.localPosition = new UnityEngine.Vector3(5f, 22f, 0f);
            ContentPanel.clipOffset = new UnityEngine.Vector2(0f, -5f);
            ContentPanel.baseClipRegion = new UnityEngine.Vector4(1f, 8f, 442f, 246f);
            MyContentView.ResetPosition();
        }
    }
}
