/*
 * Animates the lever arrows: every 0.2 s one sprite on each side turns to the down image and the
 * one before it back to up, walking through five slots. Both arrays need at least five entries.
 */
using System;
using UnityEngine;

namespace pocket.tencent.com
{
    public class SlotsRollSpriteCtrl : MonoBehaviour
    {
        public UISprite[] LeftArray;
        public UISprite[] RightArray;

        private int index;

        private readonly String UpSptName = "slots_rocker_arrow1";
        private readonly String DownSptName = "slots_rocker_arrow2";

        void Start()
        {
            InvokeRepeating("ChangeSpt", 0, 0.2f);
        }

        private void ChangeSpt()
        {
            if (index == 5)
            {
                index = 0;
            }

            // The previous slot wraps around, so index 0 restores slot 4.
            int temp = index - 1;
            if (temp == -1)
            {
                temp = 4;
            }

            LeftArray[index].spriteName = DownSptName;
            RightArray[index].spriteName = DownSptName;
            LeftArray[temp].spriteName = UpSptName;
            RightArray[temp].spriteName = UpSptName;
            index++;
        }
    }
}
