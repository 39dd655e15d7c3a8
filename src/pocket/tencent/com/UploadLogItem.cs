/*
 * One row of the log upload list. Refresh stores and shows a log file name, and a click anywhere
 * on the row plays the confirm sound and flips CheckBox, which UploadLogMainView reads when
 * uploading.
 */
using UnityEngine;

namespace pocket.tencent.com
{
    public class UploadLogItem : MonoBehaviour
    {
        public UILabel LogNameLbl;
        public UIToggle CheckBox;
        [HideInInspector]
        public string LogName;
        void Awake()
        {
            UIEventListener.Get( gameObject ).onClick = OnIndexItemClick;
        }

        public void Refresh( string LogName )
        {
            this.LogName = LogName;
            LogNameLbl.text = LogName;
        }

        void OnIndexItemClick( GameObject obj )
        {
            GameSound.Instance.Play( "CommonConfirm.wav", 1f );
            CheckBox.value = !CheckBox.value;
        }
    }
}
