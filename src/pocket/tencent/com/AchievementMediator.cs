/*
 * Connects the achievement screen to signals and server replies. Opening the screen builds and
 * shows the view, sorts the achievement groups, then refreshes the list. A quest data reply
 * refreshes the list, level and reward sections. A single quest prize reply refreshes the changed
 * entry without repositioning it. A level prize reply first shows an award popup built from the
 * reply's prizes, then refreshes. Listeners are added in OnRegister and removed in OnRemove as
 * matching pairs.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
    public class AchievementMediator : Mediator
    {
        [Inject] public AchievementUI View { get; set; }

        [Inject] public OpenAchievementSignal OpenAchievementSignal { get; set; }
        [Inject] public TaskSignal TaskSignal { get; set; }
        [Inject] public IQuestModel QuestModel { get; set; }

        public override void OnRegister()
        {
            OpenAchievementSignal.AddListener(OnOpenAchievementUI);
            TaskSignal.AddListener(OnRefreshTask);
            Messenger<CRspGetAchievePrize>.AddListener("Event_4504", OnRefreshLevelResult);
        }

        public override void OnRemove()
        {
            OpenAchievementSignal.RemoveListener(OnOpenAchievementUI);
            TaskSignal.RemoveListener(OnRefreshTask);
            Messenger<CRspGetAchievePrize>.RemoveListener("Event_4504", OnRefreshLevelResult);
        }

        void OnOpenAchievementUI()
        {
            View.init();
            View.Show();
            // Sorting runs after init and Show but before the full refresh.
            QuestModel.SortAchievementGroups();
            View.uiControl.RefreshAchievement(true);
        }

        void OnRefreshTask(string cmd, object parm)
        {
            if (cmd == "CMD_REQ_QUEST_DATA")
            {
                if (View != null)
                {

                    View.uiControl.RefreshAchievement(true);
                    View.uiControl.RefreshLevel();
                    View.uiControl.RefreshReward();
                }
            }
            else if (cmd == "CMD_RSP_ONE_QUEST_PRIZE")
            {
                var itemInfo = (CRspGetQuestPrizePara)parm;
                // parm is cast to the quest prize reply type for this command; any other type
                // throws InvalidCastException.
                View.uiControl.RefreshAchievementWithoutReposition(itemInfo);
                View.uiControl.RefreshLevel();
                View.uiControl.RefreshReward();
            }
        }

        void OnRefreshLevelResult(CRspGetAchievePrize res)
        {
            List<CPrizeItem> prizeItem = new List<CPrizeItem>();
            // Only the first nPrizeCount entries of astPrizeList are copied, so the reply's count
            // sets the length.
            for (int i = 0; i < res.nPrizeCount; i++)
            {
                prizeItem.Add(res.astPrizeList[i]);
            }
            MessageManager.GetInstance().AwardMsg(prizeItem, null, "领取成功");
            View.uiControl.RefreshLevel();
            View.uiControl.RefreshReward();
        }
    }
}
