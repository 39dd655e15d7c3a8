/*
 * Shows a mask plus either a victory or a failure object, then clears all three four seconds later
 * through Initialize. Every step runs through Invoke by method name, so those names must match the
 * public methods here.
 */
using UnityEngine;

/// <summary>
/// 结算效果
/// </summary>
public class StuffyBrandResultView : MonoBehaviour {

    public GameObject MaskObj;

    public GameObject VictoryObj;

    public GameObject FailureObj;

    public void Initialize()
    {
        MaskObj.SetActive(false);
        VictoryObj.SetActive(false);
        FailureObj.SetActive(false);
    }

    public void ShowResult(bool bWin)
    {
        if (bWin)
        {
            Invoke("ShowVictory", 0f);
        }
        else
        {
            Invoke("ShowFailure", 0f);
        }
    }

    public void ShowVictory()
    {
        MaskObj.SetActive(true);
        VictoryObj.SetActive(true);
        FailureObj.SetActive(false);
        // Invoke does not cancel earlier calls, so a second result within four seconds is still
        // cleared by the first scheduled Initialize.
        Invoke("Initialize", 4f);
    }

    public void ShowFailure()
    {
        MaskObj.SetActive(true);
        FailureObj.SetActive(true);
        VictoryObj.SetActive(false);
        Invoke("Initialize", 4f);
    }
}
