/*
 * Tutorial overlay that plays a sound when it starts. Clicking its continue button destroys the
 * overlay and broadcasts one of two messenger events, chosen by the name of the loaded scene.
 */
using UnityEngine;
using pocket.tencent.com;

public class TutorialUI : MonoBehaviour
{
    public GameObject Bt_GoOn;

    void Start()
    {
        UIEventListener.Get(Bt_GoOn).onClick = OnButtonPress;

        GameSound.Instance.Play("sound_zfb_yindao_over");
    }

    void OnButtonPress(GameObject go)
    {
        Close();
        if (go == Bt_GoOn)
        {
            if(Application.loadedLevelName == "StuffyBrandScene")
            {
                Messenger.Broadcast("Event_4427");
            }
            else
                Messenger.Broadcast("Event_4027");
        }
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
