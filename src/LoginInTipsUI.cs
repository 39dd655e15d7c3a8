/*
 * Shows a login tip dialog. Refresh sets the label and chooses between a single close button and a
 * confirm and cancel pair, then activates the root. Each button hides the root and passes "close",
 * "confirm" or "cancel" to ClickDlg. Instance points at the most recently awakened component.
 */
using System;
using UnityEngine;

public class LoginInTipsUI : MonoBehaviour
{
    public delegate void OnClickDlg(string str);

    public GameObject UIRoot;
    public GameObject ConfirmBtn;
    public GameObject ConfirmBtn1;
    public GameObject CancelBtn1;
    public UILabel TipsLbl;
    
    public static LoginInTipsUI Instance;
    public OnClickDlg ClickDlg;
    void Awake()
    {
        Instance = this;

        // The dialog starts with the single close button until Refresh asks for the pair.
        ShowCancelBtn();

        UIEventListener.Get(ConfirmBtn).onClick = delegate (GameObject obj) { UIRoot.SetActive(false); CallBackDlg("close"); };
        UIEventListener.Get(ConfirmBtn1).onClick = delegate (GameObject obj) { UIRoot.SetActive(false); CallBackDlg("confirm"); };    
        UIEventListener.Get(CancelBtn1).onClick = delegate (GameObject obj) { UIRoot.SetActive(false); CallBackDlg("cancel"); };     
    }

    public void Refresh(string str, bool isShowCancel = false)
    {
        // Null or empty text leaves the dialog untouched. Otherwise the text is trimmed, so "
        // Retry " shows as "Retry".
        if (!string.IsNullOrEmpty(str))
        {
            TipsLbl.text = str.Trim();
            ShowCancelBtn(isShowCancel);
            UIRoot.SetActive(true);
        }
    }

    void ShowCancelBtn(bool isShowCancel = false)
    {
        // If any of the three buttons is unassigned, button visibility stays as it was.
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
