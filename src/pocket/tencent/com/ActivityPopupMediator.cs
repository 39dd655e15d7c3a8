/*
 * Feeds the activity popup from activity lists and routes its buttons. The popup signal's list is
 * filtered and kept only at or above the requested importance. It is then sorted by priority and
 * passed to the view only when something remains. Goto requests go to the quest-skip signal, and
 * closing dispatches the UI-close signal for the popup.
 */
using System;
using System.Collections.Generic;
using pocket.tencent.com;
using Pocket;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class ActivityPopupMediator:Mediator
    {
        [Inject]
        public ActivityPopupUI View { get; set; }

        [Inject]
        public UICloseSignal UiCloseSignal { get; set; }

        [Inject]
        public ActivityPopupSignal activityPopupSignal { get; set; }

        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }

        public override void OnRegister()
        {
            View.closeSignal.AddListener(OnViewClose);
            View.ReqGotoSig.AddListener(GotoOtherModule);
            activityPopupSignal.AddListener(RefreshActivityDataCfg);
        }

        public override void OnRemove()
        {
            View.closeSignal.RemoveListener(OnViewClose);
            View.ReqGotoSig.RemoveListener(GotoOtherModule);
            activityPopupSignal.RemoveListener(RefreshActivityDataCfg);
        }

        /// <summary>
        /// A null array is ignored. An array that filters down to nothing leaves the view as it
        /// was.
        /// </summary>
        private void RefreshActivityDataCfg(ActivityEntryData[] para ,int importance)
        {
            if (para != null)
            {
                List<ActivityEntryData> listAEData = new List<ActivityEntryData>();
                for (int data = 0; data < para.Length; data++)
                {
                    if (para[data].chClientType == (byte)ClientType.CLIENT_TYPE_MARKET)
                    {
                        continue;
                    }

                    int activityId = para[data].iID;
                    // Unlike the activity list mediator, this one checks the total-login entry
                    // with IsActivityTotalLoginActive.
                    if (activityId == (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN && !DataReader.GetInstance().IsActivityTotalLoginActive())
                    {
                        continue;
                    }
                    if (para[data].chActivityType == (int)EACTIVITY_TYPE.ACTIVITY_TYPE_FIRSTRECHARGE)
                    {
                        continue;
                    }
                    // The diamond-fortune activity is left out once the player's iSaveAmount
                    // reaches 60.
                    if (activityId == (int)EACTIVITY_ID.ACTIVITY_ID_DIAMONDFORTUNE
                        && DataReader.GetInstance().GetPocketPlayerInfo().iSaveAmount >= 60)
                    {
                        continue;
                    }
                    // Only entries whose nPriority is at least importance pass. For example,
                    // importance 3 keeps priorities 3 and 5 and drops 2.
                    if (para[data].nPriority >= importance)
                    {
                        listAEData.Add(para[data]);
                    }
                }
                if (listAEData.Count != 0)
                {
                    listAEData.Sort(ActivitySort);
                    View.RefreshListStored(listAEData);
                }
            }
        }

        /// <summary>
        /// Orders by descending nPriority, so the most important entry comes first, with ties
        /// broken by ascending iID.
        /// </summary>
        private int ActivitySort(ActivityEntryData a, ActivityEntryData b)
        {
            if (a.nPriority > b.nPriority)
            {
                return -1;
            }
            else if (a.nPriority < b.nPriority)
            {
                return 1;
            }
            else
            {
                if (a.iID > b.iID)
                {
                    return 1;
                }
                else if (a.iID < b.iID)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        private void GotoOtherModule(ActivityEntryGotoType type)
        {
            QuestSkipSignal.Dispatch(type);
        }

        private void OnViewClose()
        {
            UiCloseSignal.Dispatch((int)eSigUIType.eActivityPopupUI);
        }
    }
}
