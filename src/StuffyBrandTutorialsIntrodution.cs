/*
 * Plays the tutorial introduction as four timed voice steps and later reveals a confirm button
 * that moves on to the first question.
 */
using UnityEngine;
using System.Collections;

public class StuffyBrandTutorialsIntrodution : MonoBehaviour
{
    public GameObject Bt_Ok;

    void Start()
    {
        HideConfirm ();
        UIEventListener.Get (Bt_Ok).onClick = OnOk;

        pocket.tencent.com.TutorialManager.GetInstance ().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_1);
        // The delays are counted from Start, not from the end of the previous clip: the clips
        // begin at 0, 3.5, 9 and 14 seconds.
        StartCoroutine (delayPlayAudio (3.5f, pocket.tencent.com.TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_2));
        StartCoroutine (delayPlayAudio (9.0f, pocket.tencent.com.TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_3));
        StartCoroutine (delayPlayAudio (14.0f, pocket.tencent.com.TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_4));
        // The confirm group appears 4 seconds in, after the second clip has started, so the
        // question cannot be reached before then.
        StartCoroutine (delayShowConfirm (4.0f));
    }

    private void OnOk(GameObject go)
    {
        pocket.tencent.com.TutorialManager.GetInstance().ShowTutorialStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_19_StuffyBrand_Question1);
    }

    IEnumerator delayPlayAudio(float delay, pocket.tencent.com.TutorialNewStep step)
    {
        yield return new WaitForSeconds (delay);
        pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (step);
    }

    private void HideConfirm()
    {
        // Hides the button's parent object, so anything grouped under that parent is hidden with
        // it.
        Bt_Ok.transform.parent.gameObject.SetActive (false);
    }

    IEnumerator delayShowConfirm(float delay)
    {
        yield return new WaitForSeconds (delay);
        Bt_Ok.transform.parent.gameObject.SetActive (true);
    }
}
