/*
 * Runs the first tutorial quiz question. Button a is the correct choice: it records answer number
 * 1 and advances to the Answer1 step. Button b reveals two tips and plays the wrong-answer voice,
 * leaving the page open so the player can try again.
 */
using UnityEngine;
using pocket.tencent.com;

public class BlackJackTutorialsQuestion1 : MonoBehaviour {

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
        // The voice starts only when the page starts, because ShowMainView creates a fresh page
        // for each step.
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_12_BlackJack_Question1);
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
            // This must be set before ShowTutorialBlackJack, because the answer page reads it in
            // its own Start to choose its button and voice.
            TutorialManager.GetInstance().BlackJackAnswerNumber = 1;
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1);
        }
        else
        {
            // A wrong answer only reveals the tips. It has no limit and does not advance the step.
            tips1.SetActive(true);
            tips2.SetActive(true);
        }
    }
}
