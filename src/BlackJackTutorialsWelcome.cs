/*
 * Shows the welcome page where the player picks the experienced or newbie path. Master closes the
 * tutorial, stops the audio and dispatches TutorialSelected with 0. Newbie dispatches
 * TutorialSelected with 1 and advances to the introduction step.
 */
using UnityEngine;
using pocket.tencent.com;

public class BlackJackTutorialsWelcome : MonoBehaviour {

    public GameObject Bt_Master;
    public GameObject Bt_Newbie;

    void Start()
    {
        UIEventListener.Get(Bt_Master).onClick = OnButtonPress;
        UIEventListener.Get(Bt_Newbie).onClick = OnButtonPress;
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
    }

    void OnButtonPress(GameObject go)
    {
        if (go == Bt_Master)
        {
            TutorialManager.GetInstance().CloseTutorialsBlackJack(true);
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_StopAudio);
            // Dispatched after the tutorial is closed and silenced. The newbie branch instead
            // dispatches before advancing.
            HomeSceneUI.Instacne.OpsSignal.Dispatch("TutorialSelected", 0);
        }
        else if (go == Bt_Newbie)
        {
            HomeSceneUI.Instacne.OpsSignal.Dispatch("TutorialSelected", 1);
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_11_BlackJack_Introduce_Begin);
        }
    }

}
