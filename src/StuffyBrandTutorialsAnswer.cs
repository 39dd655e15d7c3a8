/*
 * Shows the answer screen of the Stuffy Brand tutorial and picks its content from the answer
 * number held by the tutorial manager. Number 1 plays the first answer audio and offers a continue
 * button that moves on to the second question. Number 2 plays the second answer audio and offers a
 * button that closes the tutorial, calls the forced-open method and stops the audio.
 */
using UnityEngine;
using System.Collections;

public class StuffyBrandTutorialsAnswer : MonoBehaviour
{
    public GameObject Bt_Continue;
    public GameObject Bt_EnterGame;

    void Start()
    {
        // Both buttons start hidden so that only the one matching the answer number appears. Any
        // other number leaves both hidden and plays nothing.
        Bt_Continue.SetActive (false);
        Bt_EnterGame.SetActive (false);

        UIEventListener.Get (Bt_Continue).onClick = OnBtOk;
        UIEventListener.Get (Bt_EnterGame).onClick = OnBtOk;

        if (pocket.tencent.com.TutorialManager.GetInstance().StuffyBrandAnswerNumber == 1) {
            pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_20_StuffyBrand_Answer1);
            Bt_Continue.SetActive (true);
        } else if (pocket.tencent.com.TutorialManager.GetInstance().StuffyBrandAnswerNumber == 2) {
            pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_22_StuffyBrand_Answer2);
            Bt_EnterGame.SetActive (true);
        }
    }

    private void OnBtOk(GameObject go)
    {
        // One handler serves both buttons and tells them apart by the clicked object.
        if (go == Bt_Continue) {
            pocket.tencent.com.TutorialManager.GetInstance().ShowTutorialStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2);
        } else if (go == Bt_EnterGame) {
            // The tutorial is closed with false before the forced view opens, and the voice is
            // stopped last.
            pocket.tencent.com.TutorialManager.GetInstance().CloseTutorialsStuffyBrand(false);
            pocket.tencent.com.TutorialManager.GetInstance().OpenTutorialStuffyBrandForce ();
            pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_StopAudio);
        }
    }

    /// <summary>
    /// Waits the given number of seconds in game time, then asks the manager to play that step's
    /// audio.
    /// </summary>
    IEnumerator delayPlayAudio(float delay, pocket.tencent.com.TutorialNewStep step)
    {
        yield return new WaitForSeconds (delay);
        pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (step);
    }
}
