/*
 * Drives one row of the mail list. Refresh shows a mail summary. A click marks the row read
 * locally, records it in the static SelectItem and requests its detail. ShowCheckBox switches the
 * row into and out of batch-delete mode. SelectItem is shared by all rows, and
 * MailDetailController reads it to learn which mail is open.
 */
using UnityEngine;
using Pocket;
using System.Text;

namespace pocket.tencent.com
{
    public class MailItemController : MonoBehaviour
    {
        public UIToggle CheckBox;
        public GameObject UnableSelect;
        public UISprite ReadSpt;
        public GameObject ReadSptLogo;
        public UILabel SenderLbl;
        public UILabel TitleLbl;
        public UILabel TimeLbl;
        public AnnexItemController AnnexItem;
        [HideInInspector]
        public DBMailBrief Bean;
        /// <summary>
        /// Last clicked row; MailUI.Clear resets it to null whenever the list is rebuilt or closed.
        /// </summary>
        public static GameObject SelectItem;

        void Awake()
        {
            UIEventListener.Get(this.gameObject).onClick = OnIndexItemClick;
        }

        public void Refresh(DBMailBrief bean)
        {
            this.Bean = bean;
            
            SenderLbl.text = "系统邮件";
            TimeLbl.text = TimeFormatTools.GetTimeStamp(bean.ullTimestamp,"MM-dd");
            TitleLbl.text = Encoding.UTF8.GetString(bean.szMailTitle);
            // A bReadFlag of 0 means unread: the first sprite and the badge are shown.
            var flag = bean.bReadFlag == 0;
            if (flag)
            {
                ReadSpt.spriteName = "Envelope-icon1";
                ReadSptLogo.SetActive(true);
            }
            else
            {
                ReadSpt.spriteName = "Envelope-icon2";
                ReadSptLogo.SetActive(false);
            }
        }

        private void OnIndexItemClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav");
            // The listener sits on this row's own GameObject, so obj is this row.
            SelectItem = obj;
            ReadSpt.spriteName = "Envelope-icon2";
            ReadSptLogo.SetActive(false);
            // The read state is updated locally before the detail request goes out.
            Bean.bReadFlag = 1;
            MailUI.ReqDetailSig.Dispatch(Bean.iMailID);
        }
        
        public void ShowCheckBox(bool delete)
        {
            if (delete)
            {
                ReadSpt.transform.localPosition = new Vector3(-259, 58);
                // Rows with attachments show UnableSelect instead of a checkbox, so they can't be
                // ticked for deletion.
                if (Bean.bHasAccessory == 1)
                {
                    UnableSelect.SetActive(true);
                }
                else
                {
                    CheckBox.gameObject.SetActive(true);
                }
            }
            else
            {
                ReadSpt.transform.localPosition = new Vector3(-345, 58);
                CheckBox.gameObject.SetActive(false);
                UnableSelect.gameObject.SetActive(false);
            }
        }
    }
}
