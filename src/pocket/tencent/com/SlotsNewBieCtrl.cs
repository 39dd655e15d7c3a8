/*
 * Two-step first-run guide for the slot window, shown once per account. Start hides it when
 * PlayerPrefs already holds "Slots_" plus the player's Uin. Clicks on Collider advance from
 * StepOne to StepTwo, then store the key and hide the guide.
 */
using UnityEngine;

namespace pocket.tencent.com
{
    public class SlotsNewBieCtrl : MonoBehaviour
    {

        public GameObject Root;
        public GameObject Collider;

        public GameObject StepOne;
        public GameObject StepTwo;

        private string key;
        private int Step = 1;
        private void Awake()
        {
            RegisterEvent();
        }

        void Start()
        {
            // The key is per account, so another Uin on the same device sees the guide again.
            key = "Slots_" + GameInfo.Instance().Uin.ToString();
            if (PlayerPrefs.HasKey(key))
            {
                Root.SetActive(false);
            }
            else
            {
                Root.SetActive(true);
            }
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(Collider).onClick = OnColliderClick;
        }

        void OnColliderClick(GameObject obj)
        {
            if (Step == 1)
            {
                StepOne.SetActive(false);
                StepTwo.SetActive(true);
                Step = 2;
            }
            else if (Step == 2)
            {
                PlayerPrefs.SetString(key, "Done");
                // Saving at once keeps the guide dismissed even if the app quits right after.
                PlayerPrefs.Save();
                Root.SetActive(false);
            }

        }
    }
}
