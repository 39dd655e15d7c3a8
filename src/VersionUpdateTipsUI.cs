/*
 * Shows a version update dialog. Refresh sets the title and tip labels and chooses between a
 * single close button and a confirm and cancel pair. Each button hides the root and reports
 * "close", "confirm" or "cancel" through ClickDlg. Instance points at the most recently awakened
 * component.
 */
using UnityEngine;

public class VersionUpdateTipsUI : MonoBehaviour
{
	public delegate void OnClickDlg(string str);
	public GameObject UIRoot;
	public GameObject ConfirmBtn;
    public GameObject ConfirmBtn1;
    public GameObject CancelBtn1;
    public UILabel TipsLbl;
	public UILabel TitlesLbl;
	
	public static VersionUpdateTipsUI Instance;
	public OnClickDlg ClickDlg;
	void Awake()
	{
		Instance = this;

        ShowCancelBtn();

        UIEventListener.Get(this.ConfirmBtn).onClick = delegate(GameObject obj) { this.UIRoot.SetActive(false); CallBackDlg("close"); };
        UIEventListener.Get(this.ConfirmBtn1).onClick = delegate(GameObject obj) { this.UIRoot.SetActive(false); CallBackDlg("confirm"); };		
        // The root is hidden before the callback runs, so a handler that calls Refresh with a tip
        // opens the dialog again.
        UIEventListener.Get(this.CancelBtn1).onClick = delegate(GameObject obj) { this.UIRoot.SetActive(false); CallBackDlg("cancel"); };	       
    }

	public void Refresh(string strTitile,string strTips, bool isShowCancel = false)
	{
		// The title updates on its own. Refresh("New", null) changes the title but does not show
		// the dialog or change the buttons.
		if(!string.IsNullOrEmpty(strTitile))
			TitlesLbl.text = strTitile.Trim();
		if(!string.IsNullOrEmpty(strTips))
		{
		    TipsLbl.text = strTips.Trim();
            ShowCancelBtn(isShowCancel);
            UIRoot.SetActive(true);
		}
	}
    void ShowCancelBtn(bool isShowCancel = false)
    {
        // If any button is unassigned, the layout stays as it was.
        if (ConfirmBtn != null && ConfirmBtn1 != null && CancelBtn1 != null)
        {
            if (isShowCancel)
            {
                ConfirmBtn.gameObject.SetActive(false);
                ConfirmBtn1.gameObject.SetActive(true);
                CancelBtn1.gameObject.SetActive(true);
            }
            else
            {
                ConfirmBtn.gameObject.SetActive(true);
                ConfirmBtn1.gameObject.SetActive(false);
                CancelBtn1.gameObject.SetActive(false);
            }
        }
    }
    void CallBackDlg(string str)
	{
		if (ClickDlg != null)
		{
			ClickDlg(str);
		}
	}
}
