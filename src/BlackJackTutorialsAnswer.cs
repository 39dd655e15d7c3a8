/*
 * Shows the answer screen that follows either of the two blackjack tutorial questions. Start reads
 * TutorialManager's BlackJackAnswerNumber to choose the voice line and which of the two buttons to
 * reveal. Both buttons share one click handler. Continue opens the second question, while
 * EnterGame closes the tutorial, opens the forced game tutorial and stops the tutorial audio.
 */
using UnityEngine;
using System.Collections;
using pocket.tencent.com;

public class BlackJackTutorialsAnswer : MonoBehaviour {
    public GameObject Bt_Continue;
    public GameObject Bt_EnterGame;

    void Awake()
    {
        // Both buttons start hidden, so if BlackJackAnswerNumber is neither 1 nor 2 the page shows
        // no button.
        Bt_Continue.SetActive(false);
        Bt_EnterGame.SetActive(false);

        UIEventListener.Get(Bt_Continue).onClick = OnBtOk;
        UIEventListener.Get(Bt_EnterGame).onClick = OnBtOk;
    }

    void Start()
    {
        if (TutorialManager.GetInstance().BlackJackAnswerNumber == 1)
        {
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1);
            Bt_Continue.SetActive(true);
        }
        else if (TutorialManager.GetInstance().BlackJackAnswerNumber == 2)
        {
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2);
            Bt_EnterGame.SetActive(true);
        }

    }

    private void OnBtOk(GameObject go)
    {
        if (go == Bt_Continue)
        {
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_14_BlackJack_Question2);
        }
        else if (go == Bt_EnterGame)
        {
            TutorialManager.GetInstance().CloseTutorialsBlackJack(false);
            TutorialManager.GetInstance().OpenTutorialBlackJackForce();
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_StopAudio);
        }
    }

    /// <summary>
    /// Waits the given seconds and then plays the step's audio. It only works when run through
    /// StartCoroutine.
    /// </summary>
    System.Collections.IEnumerator delayPlayAudio(float delay, TutorialNewStep step)
    {
        yield return new WaitForSeconds(delay);
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(step);
    }
}
