/*
 * Runs the second quiz question in the same way as the first: button a is right and button b is
 * wrong. A right answer stores answer number 2 and moves to the second answer step. A wrong answer
 * reveals both tips and plays the wrong-answer audio, which here is triggered from inside
 * AnswerRight.
 */
using UnityEngine;

public class StuffyBrandTutorialsQuestion2 : MonoBehaviour
{
    public GameObject tips1;
    public GameObject tips2;
    
    public GameObject btn_a;
    public GameObject btn_b;
    
    void Start()
    {
        tips1.SetActive (false);
        tips2.SetActive (false);
        UIEventListener.Get (btn_a).onClick = OnBtPress;
        UIEventListener.Get (btn_b).onClick = OnBtPress;

        pocket.tencent.com.TutorialManager.GetInstance ().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2);
    }

    private void OnBtPress(GameObject go)
    {
        if (go == btn_a) {
            AnswerRight(true);
        } else if (go == btn_b) {
            AnswerRight(false);
        }
    }

    private void AnswerRight(bool isRight)
    {
        if (isRight) {
            // Number 2 makes the answer screen show its enter-game button instead of the continue
            // button.
            pocket.tencent.com.TutorialManager.GetInstance().StuffyBrandAnswerNumber = 2;
            pocket.tencent.com.TutorialManager.GetInstance().ShowTutorialStuffyBrand(pocket.tencent.com.TutorialNewStep.TutorialNewStep_22_StuffyBrand_Answer2);
        } else {
            tips1.SetActive (true);
            tips2.SetActive (true);
            pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_AnswerWrong);
        }
    }
}
