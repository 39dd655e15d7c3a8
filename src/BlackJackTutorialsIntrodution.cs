/*
 * Drives the two-stage blackjack introduction. The first stage shows pages 1 and 2, plays intro
 * voice 1, schedules voice 2 at 8 s, plays effects at fixed times and reveals the confirm button
 * at 10 s. The first OK switches to page 3, hides the confirm again and reveals it after 4 s while
 * voice 3 plays. The second OK hands control to TutorialManager for question 1.
 */
using UnityEngine;
using System.Collections;
using pocket.tencent.com;

public class BlackJackTutorialsIntrodution : MonoBehaviour 
{
    public GameObject Page1;
    public GameObject Page2;
    public GameObject Page3;
    public GameObject Bt_Ok;
	// Use this for initialization
	void Awake ()
    {
        Page1.SetActive(true);
        Page2.SetActive(true);
        Page3.SetActive(false);
        // The confirm stays hidden until a delayShowConfirm coroutine runs, so OK cannot be
        // pressed during the narration.
        HideConfirm();
	}

	void Start()
	{
		UIEventListener.Get(Bt_Ok).onClick = OnOk;
		
		TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_BlackJack_Introduce1);
		StartCoroutine(delayPlayAudio(8f, TutorialNewStep.TutorialNewStep_BlackJack_Introduce2));
        StartCoroutine(delayShowConfirm(10f));
        StartCoroutine(delayPlaySound(6.33f, "21_Win.oog"));
		StartCoroutine(delayPlaySound(10.26f, "Luck25BombPoint"));
		StartCoroutine(delayPlaySound(11.31f, "21_Win.oog"));
	}
	
	void OnOk(GameObject go)
	{
		// Page3's active flag serves as the stage marker, distinguishing the first OK from the
		// second.
		if (Page3.activeSelf == false)
		{
			Page1.SetActive(false);
			Page2.SetActive(false);
            Page3.SetActive(true);
            HideConfirm();
			StartCoroutine(delayShowConfirm(4f));
			TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_BlackJack_Introduce3);
		}
		else
		{
			TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_12_BlackJack_Question1);
		}
	}

    System.Collections.IEnumerator delayShowConfirm(float delay)
    {
        yield return new WaitForSeconds(delay);
		// The parent is toggled rather than the button, so the whole confirm group appears and
		// disappears together.
		Bt_Ok.transform.parent.gameObject.SetActive(true);
    }

	System.Collections.IEnumerator delayPlaySound(float delay, string name)
    {
        yield return new WaitForSeconds(delay);
		// Plays at volume 0.6 as a one-shot sound effect.
		GameSound.Instance.Play(name, 0.6f, false, SoundType.Type_Sound, false, false);
    }
	
	System.Collections.IEnumerator delayPlayAudio(float delay, TutorialNewStep step)
    {
        yield return new WaitForSeconds(delay);
		TutorialManager.GetInstance().PlayTutorialAutioBlackJack(step);
    }
    
    void HideConfirm()
    {
     	Bt_Ok.transform.parent.gameObject.SetActive(false);   
    }
	
}
