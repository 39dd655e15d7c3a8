/*
 * Opens the tutorial with a choice of two buttons: Master skips the tutorial and Newbie starts the
 * introduction. Either way the choice is dispatched on the home scene's signal as
 * TutorialSelected, with 0 for Master and 1 for Newbie.
 */
using UnityEngine;
using pocket.tencent.com;

public class StuffyBrandTutorialsWelcome : MonoBehaviour
{
    public GameObject Bt_Master;
    public GameObject Bt_Newbie;

    void Start()
    {   
        UIEventListener.Get (Bt_Master).onClick = OnButtonPress;
        UIEventListener.Get (Bt_Newbie).onClick = OnButtonPress;

        TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
    }

    private void OnButtonPress(GameObject go)
    {
        if (go == Bt_Master) {
            // Skipping closes the tutorial with true and stops any voice before the choice is
            // reported.
            TutorialManager.GetInstance().CloseTutorialsStuffyBrand (true);
            TutorialManager.GetInstance().PlayTutorialAutioStuffyBrand (TutorialNewStep.TutorialNewStep_StopAudio);
            HomeSceneUI.Instacne.OpsSignal.Dispatch ("TutorialSelected", 0);
        } else if (go == Bt_Newbie) {
            TutorialManager.GetInstance().ShowTutorialStuffyBrand(TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_1);
            HomeSceneUI.Instacne.OpsSignal.Dispatch ("TutorialSelected", 1);
        }
    }
}
