/*
 * Shows a tutorial overlay for one step. ShowMainView loads that step's label text from the
 * language config under the key 110001 plus the step number. It then shows the step's tip
 * background, either at once or after a delay, placed at the position of the target button. For
 * steps up to TutorialNewStep_3 the mask is shown and the button is moved under this view.
 * ClearTutorialObjRoot moves the button back to its saved parent. For later steps the view closes
 * itself three seconds after the tip appears. The saved parent, button and step are overwritten on
 * every ShowMainView call.
 */
using UnityEngine;
using pocket.tencent.com;
using System.Collections.Generic;

public class TutorialMainView : MonoBehaviour {

    /// <summary>
    /// 遮罩背景ui
    /// </summary>
    public GameObject maskBg;
    /// <summary>
    /// 具体内容文字底图
    /// </summary>
    public List<GameObject> tipsBgs;
    /// <summary>
    /// 具体引导的文字列表
    /// </summary>
    public List<UILabel> tutorialTextLabs;

    private Transform _oldRootObj;
    private GameObject _oldBtnObj;
    private TutorialNewStep _nowStep;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// A delayShowTips of zero or less, including the default -1, shows the tip at once. Otherwise
    /// any pending delayed show is cancelled before a new one is scheduled, so rapid calls only
    /// show the latest step.
    /// </summary>
    public void ShowMainView(TutorialNewStep nowStep,Transform parentRoot,GameObject btnObj,float delayShowTips = -1)
    {
        gameObject.SetActive(true);
        // The enum is compared by value, so the mask is shown for every step up to and including
        // TutorialNewStep_3.
        maskBg.SetActive(nowStep <= TutorialNewStep.TutorialNewStep_3);
        _oldRootObj = parentRoot;
        _oldBtnObj = btnObj;
        _nowStep = nowStep;
        int stepName = (int)_nowStep;
        // All tips are hidden here; ExecteShowView later turns on only the current step's tip.
        for (int i = 0; i < tipsBgs.Count; i++)
        {
            tipsBgs[i].SetActive(false);
        }

        for (int i = 0; i < tutorialTextLabs.Count; i++)
        {
            UILabel tempLab = tutorialTextLabs[i];
            if (i == stepName)
            {
                // Only the label whose list index equals the step number is filled. For example,
                // step 2 gives key 110003 and the lookup string "#110003".
                int local_excel_key = 110001;
                int step_excel_key = local_excel_key + stepName;
                string text = "#" + step_excel_key;
                tempLab.text = ConfigManager.GetInstance().GetLanguage(text);
            }
        }
        if (delayShowTips <= 0f)
        {
            ExecteShowView();
        }
        else
        {
            if (IsInvoking("ExecteShowView"))
            {
                CancelInvoke("ExecteShowView");
            }
            Invoke("ExecteShowView",delayShowTips);
        }
    }

    void ExecteShowView()
    {
        if (_nowStep > TutorialNewStep.TutorialNewStep_3)
        {
            ShowMainViewAutoClose(_nowStep);
        }
        else if (_oldBtnObj != null)
        {
            // Turning the object off and then on again after the parent change runs its disable
            // and enable handling again under the new parent.
            _oldBtnObj.transform.parent = transform;
            _oldBtnObj.SetActive(false);
            _oldBtnObj.SetActive(true);
        }
        // tipsBgs is indexed directly by the step number, so it needs an entry for every step that
        // is shown.
        GameObject currView = tipsBgs[(int)_nowStep];
        currView.SetActive(true);

        if (_oldBtnObj != null)
        {
            currView.transform.position = _oldBtnObj.transform.position;
        }
    }

    /// <summary>
    /// Any pending close is cancelled first, so each call restarts the full three-second countdown.
    /// </summary>
    public void ShowMainViewAutoClose(TutorialNewStep nowStep)
    {
        if (IsInvoking("DelayClose"))
        {
            CancelInvoke("DelayClose");
        }
        Invoke("DelayClose",3.0f);
    }
    /// <summary>
    /// Only the current step's tip is turned off, because ShowMainView has already hidden the
    /// others.
    /// </summary>
    public void CloseMainView()
    {
        gameObject.SetActive(false);
        int stepName = (int)_nowStep;
        for (int i = 0; i < tipsBgs.Count; i++)
        {
            GameObject currTips = tipsBgs[i];
            if (i == stepName)
            {
                currTips.SetActive(false);
            }
        }
    }

    public void ClearTutorialObjRoot()
    {
        // Both references must be set. After the button is restored they are cleared, so a second
        // call does nothing until the next ShowMainView.
        if (_oldRootObj != null && _oldBtnObj != null)
        {
            _oldBtnObj.transform.parent = _oldRootObj;
            _oldBtnObj.SetActive(false);
            _oldBtnObj.SetActive(true);
            _oldRootObj = null;
            _oldBtnObj = null;
        }
    }

    private void DelayClose()
    {
        CloseMainView();
    }
}
