/*
 * Connects the activity list view to activity data and navigation signals. An activity-list
 * response is filtered, sorted by nSort and then by ID, and handed to the view along with the
 * activity to open; then the red-icon update signal is dispatched. This mediator also listens to
 * that same signal and forwards it to the view's UpdateActivitySign. Choosing an activity in the
 * view dispatches it too. Goto requests from the static ActivityUI.ReqGotoSig are forwarded to the
 * quest-skip signal, and closing the view dispatches the UI-close signal for the activity panel.
 */
using Pocket;
using pocket.tencent.com;
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
    public class ActivityMediator : Mediator
    {

        [Inject]
        public ActivityUI View { get; set; }

        [Inject]
        public IActivityModel activityModel { get; set; }

        [Inject]
        public RspActivitySignal RspActivitySignal { get; set; }

        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }

        [Inject]
        public UICloseSignal UiCloseSignal { get; set; }

        [Inject]
        public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }

        public override void OnRegister()
        {
            View.Initialize();

            RspActivitySignal.AddListener(RefreshActivityDataCfg);
            // ReqGotoSig is static on ActivityUI, so this listener has to be removed in OnRemove,
            // or it outlives the mediator.
            ActivityUI.ReqGotoSig.AddListener(GotoOtherModule);
            View.closeSignal.AddListener(OnViewClose);
            View.choiceActivitySignal.AddListener(OnChoiceActivity);
            UpdateActivityRedIconSignal.AddListener(OnUpdateActivitySign);
        }

        public override void OnRemove()
        {
            RspActivitySignal.RemoveListener(RefreshActivityDataCfg);
            ActivityUI.ReqGotoSig.RemoveListener(GotoOtherModule);
            View.closeSignal.RemoveListener(OnViewClose);
            View.choiceActivitySignal.RemoveListener(OnChoiceActivity);
            UpdateActivityRedIconSignal.RemoveListener(OnUpdateActivitySign);
        }

        private void RefreshActivityDataCfg(ActivityEntryData[] para, int openActID, bool show)
        {
            // Responses with show false are ignored entirely. A null or empty array also changes
            // nothing, and NewActivityToCheck stays as it was.
            if (!show)
            {
                return;
            }

            if (para != null && para.Length > 0)
            {
                System.Collections.Generic.List<ActivityEntryData> listAEData = new System.Collections.Generic.List<ActivityEntryData>();
                // Skips market-client entries and first-recharge activities, and drops the
                // super-select and consume-rank IDs. The total-login entry is skipped when
                // DataReader says it should not be kept. The sort afterwards decides the final
                // order, not this reverse walk.
                for (int data = para.Length - 1; data >= 0; data--)
                {
                    if (para[data].chClientType == (byte)ClientType.CLIENT_TYPE_MARKET)
                    {
                        continue;
                    }

                    if (para[data].iID == (int)EACTIVITY_ID.ACTIVITY_ID_TOTAL_LOGIN && !DataReader.GetInstance().IsActivityTotalLoginKeep())
                    {
                        continue;
                    }

                    if (para[data].chActivityType == (int)EACTIVITY_TYPE.ACTIVITY_TYPE_FIRSTRECHARGE)
                    {
                        continue;
                    }

                    if (para[data].iID == (int)EACTIVITY_ID.ACTIVITY_ID_SUPER_SELECT)
                    {
                        continue;
                    }

                    if (para[data].iID == (int)EACTIVITY_ID.ACTIVITY_ID_CONSUME_RANK)
                    {
                        continue;
                    }

                    listAEData.Add(para[data]);
                }
                listAEData.Sort(ActivitySort);
                View.RefreshListStored(listAEData, openActID);
                activityModel.NewActivityToCheck = false;
                // This dispatch also reaches OnUpdateActivitySign below, so the view's signs
                // refresh after the list is rebuilt.
                UpdateActivityRedIconSignal.Dispatch();
            }
        }

        /// <summary>
        /// Orders by ascending nSort, with ties broken by ascending iID. For example, (nSort 2, id
        /// 5) comes before (nSort 2, id 9) and after (nSort 1, id 20).
        /// </summary>
        private int ActivitySort(ActivityEntryData a, ActivityEntryData b)
        {
            if (a.nSort > b.nSort)
            {
                return 1;
            }
            else if (a.nSort < b.nSort)
            {
                return -1;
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
            UiCloseSignal.Dispatch((int)eSigUIType.eActivity);
        }

        private void OnUpdateActivitySign()
        {
            View.UpdateActivitySign();
        }

        private void OnChoiceActivity()
        {
            UpdateActivityRedIconSignal.Dispatch();
        }

    }
}
