/*
 * Bet selector for the slot window. Refresh sorts the pool entries by cost, writes each cost into
 * a label and each pool amount into PoolNumArray, then picks a default bet from the player's
 * coins. Clicking a label, whose object name is its index, stores Index and pushes the matching
 * bet and pool into SlotsCtrl.Instance, which must already exist. SlotsCtrl.RefreshPool writes
 * updated pool amounts back into PoolNumArray at Index.
 */
using Pocket;
using System;
using UnityEngine;

namespace pocket.tencent.com
{
    public class SlotsDropListCtrl : MonoBehaviour
    {

        public GameObject ListRoot;
        public UILabel[] LblArray;
        public GameObject[] SpriteArray;

        private CSlotInfo stSlotInfo;
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public uint[] PoolNumArray = new uint[5];
        private void Awake()
        {
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            for (int i = 0; i < LblArray.Length; i++)
            {
                UIEventListener.Get(LblArray[i].gameObject).onHover = OnHover;
                UIEventListener.Get(LblArray[i].gameObject).onClick = OnClick;
            }
        }

        public void Refresh(CSlotInfo data)
        {
            if (data == null)
            {
                return;
            }

            stSlotInfo = data;
            // Sorting first makes label i, pool i and Index all refer to the same cost rank.
            Sort();
            for (int i = 0; i < stSlotInfo.bCount; i++)
            {
                LblArray[i].text = stSlotInfo.astPrizePool[i].dwGoldCost.ToString();
                PoolNumArray[i] = stSlotInfo.astPrizePool[i].dwGoldNum;
            }
            DefaultBetNum();
        }

        private void DefaultBetNum()
        {
            long Num = DataReader.GetInstance().GetPocketPlayerInfo().llCoin64;
            // Below 200,000 coins, Index keeps its current value (0 unless a bet was picked
            // earlier), and the label set here is overwritten below. Otherwise 200,000–499,999
            // gives 1, up to 999,999 gives 2, up to 1,499,999 gives 3, and more gives 4; 750,000
            // coins selects 2.
            if (Num < 200000)
            {
                SlotsCtrl.Instance.BetLbl.text = LblArray[0].text;
            }
            else if (200000 <= Num && Num < 500000)
            {
                Index = 1;
            }
            else if (500000 <= Num && Num < 1000000)
            {
                Index = 2;
            }
            else if (1000000 <= Num && Num < 1500000)
            {
                Index = 3;
            }
            else if (1500000 <= Num)
            {
                Index = 4;
            }


            SlotsCtrl.Instance.BetLbl.fontSize = 26;
            SlotsCtrl.Instance.BetGrayLabel.fontSize = 26;
            // Costs of 100,000 or more use font size 22 instead of 26, and pools of 1,000,000,000
            // or more use 31 instead of 34.
            if (stSlotInfo.astPrizePool[Index].dwGoldCost >= 100000)
            {
                SlotsCtrl.Instance.BetLbl.fontSize = 22;
                SlotsCtrl.Instance.BetGrayLabel.fontSize = 22;
            }
            
            SlotsCtrl.Instance.BetLbl.text = stSlotInfo.astPrizePool[Index].dwGoldCost.ToString();
            SlotsCtrl.Instance.PoolLbl.text = PoolNumArray[Index].ToString();
            SlotsCtrl.Instance.PoolLbl.fontSize = 34;
            if ( PoolNumArray[Index] >= 1000000000)
            {
                SlotsCtrl.Instance.PoolLbl.fontSize = 31;
            }
        }

        private void Sort()
        {
            // Bubble sort, ascending by dwGoldCost, over the first bCount entries; it reorders the
            // array inside the data passed to Refresh. Example: costs 500, 100, 200 become 100,
            // 200, 500.
            for (int i = 0; i < stSlotInfo.bCount - 1; i++)
            {
                for (int j = stSlotInfo.bCount - 2; j >= i; j--)
                {
                    if (stSlotInfo.astPrizePool[j].dwGoldCost > stSlotInfo.astPrizePool[j + 1].dwGoldCost)
                    {
                        CSlotPrizePool temp = stSlotInfo.astPrizePool[j + 1];
                        stSlotInfo.astPrizePool[j + 1] = stSlotInfo.astPrizePool[j];
                        stSlotInfo.astPrizePool[j] = temp;
                    }
                }
            }
        }

        private void OnHover(GameObject obj, bool hover)
        {
            // Each label's object name must be its digit index, so "2" highlights SpriteArray[2].
            int index = int.Parse(obj.name);
            SpriteArray[index].SetActive(hover);
        }

        private void OnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1.0f, false, SoundType.Type_Sound, false, false);
            Index = int.Parse(obj.name);
            if (SlotsCtrl.Instance != null)
            {
                // Passing BetDownBtn makes SlotsCtrl close the list and restore the open button.
                SlotsCtrl.Instance.OnBetBtnClick(SlotsCtrl.Instance.BetDownBtn);
                // Labels update only for a full five-entry table, the same size as PoolNumArray.
                if (stSlotInfo != null && stSlotInfo.astPrizePool != null && stSlotInfo.bCount == 5)
                {
                    SlotsCtrl.Instance.BetLbl.fontSize = 26;
                    SlotsCtrl.Instance.BetGrayLabel.fontSize = 26;
                    if (stSlotInfo.astPrizePool[Index].dwGoldCost >= 100000)
                    {
                        SlotsCtrl.Instance.BetLbl.fontSize = 22;
                        SlotsCtrl.Instance.BetGrayLabel.fontSize = 22;
                    }
                   
                    SlotsCtrl.Instance.BetLbl.text = stSlotInfo.astPrizePool[Index].dwGoldCost.ToString();
                    SlotsCtrl.Instance.PoolLbl.text = PoolNumArray[Index].ToString();
                    SlotsCtrl.Instance.PoolLbl.fontSize = 34;
				    if (PoolNumArray[Index] >= 1000000000)
                    {
                        SlotsCtrl.Instance.PoolLbl.fontSize = 31;
                    }
                }
            }
        }

        void OnEnable()
        {
            // Highlights are cleared each time the list is shown, so none stays lit from an
            // earlier hover.
            for (int i = 0; i < SpriteArray.Length; i++)
            {
                SpriteArray[i].SetActive(false);
            }
        }
    }


}
