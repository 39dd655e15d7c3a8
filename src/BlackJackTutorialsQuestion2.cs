/*
 * Runs the second tutorial quiz question. Button a is the correct choice: it records answer number
 * 2 and advances to the Answer2 step. Button b reveals two tips and plays the wrong-answer voice,
 * keeping the page open for a retry.
 */
using UnityEngine;
using pocket.tencent.com;

public class BlackJackTutorialsQuestion2 : MonoBehaviour
{

    public GameObject tips1;
    public GameObject tips2;

    public GameObject btn_a;
    public GameObject btn_b;

    // Use this for initialization
    void Start()
    {
        tips1.SetActive(false);
        tips2.SetActive(false);

        UIEventListener.Get(btn_a).onClick = OnBtPress;
        UIEventListener.Get(btn_b).onClick = OnBtPress;
        // The voice starts when the page starts, since each step gets a newly instantiated page.
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_14_BlackJack_Question2);
    }

    void OnBtPress(GameObject go)
    {
        if (go == btn_a)
        {
            AnswerRight(true);
        }
        else if (go == btn_b)
        {
            AnswerRight(false);
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_AnswerWrong);
        }
    }

    void AnswerRight(bool isRight)
    {
        if (isRight)
        {
            // This is set before switching steps, because the shared answer page reads it in Start
            // to show EnterGame and the Answer2 voice.
            TutorialManager.GetInstance().BlackJackAnswerNumber = 2;
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2);
        }
        else
        {
            // The tips stay visible after a wrong answer, and the player may keep choosing.
            tips1.SetActive(true);
            tips2.SetActive(true);
        }
    }
}
