/*
 * Shows a win or loss banner over a mask and clears it four seconds later. Every step goes through
 * Unity's Invoke by method name, so renaming these methods breaks the calls without a compile
 * error.
 */
using UnityEngine;

public class BJackResultView : MonoBehaviour
{
    public GameObject MaskObj;
    public GameObject VictoryObj;
    public GameObject FailureObj;

    /// <summary>
    /// Hides all three objects; ShowVictory and ShowFailure also schedule it as the four-second
    /// reset.
    /// </summary>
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
            // A zero delay defers ShowVictory to Unity's invoke scheduling instead of calling it
            // directly.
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
        // Clearing the other banner lets a result replace an earlier one before its reset has run.
        FailureObj.SetActive(false);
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
