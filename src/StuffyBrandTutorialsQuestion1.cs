/*
 * Runs the first quiz question of the tutorial. Button a is the right answer and button b the
 * wrong one. A right answer stores answer number 1 on the tutorial manager and moves to the first
 * answer step. A wrong answer shows both tips and plays the wrong-answer audio, leaving the
 * question open for another try.
 */
using UnityEngine;

public class StuffyBrandTutorialsQuestion1 : MonoBehaviour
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

        pocket.tencent.com.TutorialManager.GetInstance ().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_19_StuffyBrand_Question1);
    }

    private void OnBtPress(GameObject go)
    {
        if (go == btn_a) {
            AnswerRight(true);
        } else if (go == btn_b) {
            AnswerRight(false);
            pocket.tencent.com.TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (pocket.tencent.com.TutorialNewStep.TutorialNewStep_AnswerWrong);
        }
    }

    private void AnswerRight(bool isRight)
    {
        if (isRight) {
            // The number is stored before the next step is shown, because the answer screen reads
            // it in its Start.
            pocket.tencent.com.TutorialManager.GetInstance().StuffyBrandAnswerNumber = 1;
            pocket.tencent.com.TutorialManager.GetInstance().ShowTutorialStuffyBrand(pocket.tencent.com.TutorialNewStep.TutorialNewStep_20_StuffyBrand_Answer1);
        } else {
            tips1.SetActive (true);
            tips2.SetActive (true);
        }
    }
}
