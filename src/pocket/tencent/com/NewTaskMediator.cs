/*
 * Connects the quest panel to the rest of the game through StrangeIoC signals. An open request on
 * OpenTaskSignal records the type and scene on the view, and marks a reload when the cached quest
 * data comes from an earlier server day. View actions arrive on ViewSignal and become server
 * requests. Server replies on TaskSignal, the activity-info signal and the prize signal become
 * award popups and list refreshes. OnRegister and OnRemove add and remove the same six listeners.
 */
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pocket.tencent.com
{
    public class NewTaskMediator : Mediator
    {
        private static Dictionary<string, int> vl;
       
        [Inject]
        public IQuestModel QuestModel { get; set; }
        [Inject]
        public NewTaskUI View { get; set; }
        [Inject]
        public OpenTaskSignal OpenTaskSignal { get; set; }
        [Inject]
        public TaskSignal TaskSignal { get; set; }
        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }
        [Inject]
        public ShowSignInUISignal ShowSignInUISignal { get; set; }
        [Inject]
        public RspPlayerActivityInfoSignal RspPlayerActivityInfoSignal { get; set; }
        [Inject]
        public IPlayerModel playermodel { get; set; }
        [Inject]
        public ShowCueDestopRspSignal ShowCueDestopRspSignal { get; set; }
        



        public override void OnRegister()
        {
            // Init publishes the view as NewTaskUI.Instance, which NewTaskCtrl uses to dispatch
            // the one-key request.
            View.Init();
            View.OpenSignIn.AddListener(OnOpenSignIn);
            View.ViewSignal.AddListener(OnViewSignal);
            TaskSignal.AddListener(OnTaskSignal);
            OpenTaskSignal.AddListener(OnOpenQuestSignal);
            RspPlayerActivityInfoSignal.AddListener(OnActivityInfo);
            ShowCueDestopRspSignal.AddListener(onPrizeCallback);
        }

        public override void OnRemove()
        {
            View.ViewSignal.RemoveListener(OnViewSignal);
            View.OpenSignIn.RemoveListener(OnOpenSignIn);

            TaskSignal.RemoveListener(OnTaskSignal);
            OpenTaskSignal.RemoveListener(OnOpenQuestSignal);
            RspPlayerActivityInfoSignal.RemoveListener(OnActivityInfo);
            ShowCueDestopRspSignal.RemoveListener(onPrizeCallback);
        }

        private void OnTaskSignal(string cmd, object parm)
        {
            Log.D(ELogTag.Task, "NewTaskMediator::OnTaskSignal", new object[0]);
            // parm is cast to the reply type that matches cmd, so a payload of the wrong type
            // throws InvalidCastException.
            if (cmd == "CMD_RSP_ONE_QUEST_PRIZE")
            {
                Pocket.CRspGetQuestPrizePara para = (Pocket.CRspGetQuestPrizePara)parm;

                // A reply whose quest ID gives item small type 9 gets no award popup and no list
                // refresh here.
                if (IDUtil.GetItemSmallTypeByID(para.iQuestID) != 9)
                {
                    Log.D(ELogTag.Task, "Task Received Rsp  Prize Count" + para.nPrizeCount, new object[0]);
                    List<Pocket.CPrizeItem> list = new List<Pocket.CPrizeItem>();
                    // Only the first nPrizeCount entries of astPrizeList are copied. With a count
                    // of 0, an empty list is still passed to AwardMsg.
                    for (int i = 0; i < para.nPrizeCount; i++)
                    {
                        list.Add(para.astPrizeList[i]);
                        Log.D(ELogTag.Task, "Task Received Rsp Prize ID" + para.astPrizeList[i].iID, new object[0]);
                    }
                    MessageManager.GetInstance().AwardMsg(list);
                    View.RefreshList();
                }
            }
            else if (cmd == "CMD_RSP_ONE_KEY_GET_PARIZE")
            {
                Pocket.CRspOneKeyGetQuestPrizePara para = (Pocket.CRspOneKeyGetQuestPrizePara)parm;
                Log.D(ELogTag.Task, "Task One Key Received Rsp  Prize Count=" + para.nPrizeCount, new object[0]);
                List<Pocket.CPrizeItem> list = new List<Pocket.CPrizeItem>();
                string s = string.Empty;
                for (int i = 0; i < para.nPrizeCount; i++)
                {
                    list.Add(para.astPrizeList[i]);
                    // s collects every ID so far, so each log line repeats the earlier ones. For
                    // example, with IDs 5 and 7 the lines read "5  " and then "5  7  ".
                    s = s + para.astPrizeList[i].iID + "  ";
                    Log.D(ELogTag.Task, "Task One Key Received Rsp Prize IDs=" + s, new object[0]);
                }
                MessageManager.GetInstance().AwardMsg(list);
                View.RefreshList(); 
            }
            else if (cmd == "CMD_REQ_QUEST_DATA")
            {
                // Acts only after an open on a new day. That open showed Loading and requested
                // quest data; this reply clears the flag and reopens, so OpenTaskUI now takes its
                // Refresh path with the daily tab.
                if (View.IsNeedFresh)
                {
                    View.IsNeedFresh = false;
                    View.type = TaskTypeEnum.DAILY;
                    View.OpenTaskUI();
                }
            }
        }

        private void OnOpenSignIn()
        {
            ShowSignInUISignal.Dispatch();
        }
        
        private void OnViewSignal(string type, int id, int index)
        {
            // Senders must use these exact strings, including "ReceiveGifg"; any other string is
            // ignored. The meaning of id and index differs for each case.
            switch (type)
            {
                case "GoSkip":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   GoSkip  ID " + id, new object[0]);
                    // The panel starts closing before the skip target is dispatched, and id is
                    // cast straight to ActivityEntryGotoType.
                    NewTaskCtrl.Instance.Close();
                    QuestSkipSignal.Dispatch((ActivityEntryGotoType)id);
                    break;
                case "GetPrize":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   GetPrize  ID " + id, new object[0]);
                    GameSvrLogic.Instance().GetQuestPrizeRequest(GameInfo.Instance().Uin, id);
                    break;
                case "RemoveQuest":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   RemoveQuest  ID " + id, new object[0]);
                    QuestModel.RemoveQuest(id);
                    break;
                case "ReceiveGifg":
                    Log.D(ELogTag.Task, "Task ReceivedGift  Type =" + id + " Gift ID = " + index, new object[0]);
                    // Sends the type and the gift ID together. onPrizeCallback handles the reply
                    // by filtering on the same 33.
                    GameSvrLogic.Instance().ReqActivityPrize(33, new int[] {id, index}, true, null);
                    break;       
                case "OneKeyGetPrize":
                    Log.D(ELogTag.Task, "Task One Key ReceivedGift", new object[0]);
                    GameSvrLogic.Instance().ReqQuestPrizeByOneKey(GameInfo.Instance().Uin);
                    break;
            }
        }

        private void OnOpenQuestSignal(TaskTypeEnum type, TaskSceneType sceneType)
        {
            View.type = type;
            View.CurSceneType = sceneType;
            // A null QuestModel counts as fresh. Only calendar dates are compared, so data fetched
            // minutes before midnight server time is reloaded right after it.
            if (QuestModel != null && QuestModel.RspTime.Date != TimeHelper.ServerTime().Date)
            {
                View.IsNeedFresh = true;
            }
            else
            {
                View.IsNeedFresh = false;
            }
            View.OpenTaskUI();
            // Activity info is requested on every open, whether or not the quest data is reloaded.
            GameSvrLogic.Instance().ReqActivityInfo(13, ProtocolConfig.ProtocolType.QueueSole, null);
        }

        private void OnActivityInfo(Pocket.CRspGetPlayerActivityInfoPara obj)
        {
            // Only replies for activity type 13 reach the view. That is the type requested on open
            // and after a gift claim.
            if (obj.nActivityType == 13)
            {
                if (View != null)
                {
                    View.RefreshActivity(obj.stDetail.stQuestActData);
                }
            }
        }

        private void onPrizeCallback(Pocket.CRspGetActivityPrizePara prize)
        {
            if (prize.iActivityID == 33)
            {
                Log.D(ELogTag.Task, "Task onPrizeCallback   Count =" + prize.nPrizeNum, new object[0]);
                List<Pocket.CPrizeItem> list = new List<Pocket.CPrizeItem>();
                for (int i = 0; i < prize.nPrizeNum; i++)
                {
                    list.Add(prize.astPrizeArray[i]);
                    Log.D(ELogTag.Task, "Task onPrizeCallback   ID =" + prize.astPrizeArray[i].iID, new object[0]);
                }
                MessageManager.GetInstance().AwardMsg(list);
                // After a gift is granted, activity info is requested again, so OnActivityInfo
                // forwards the new data to the view.
                GameSvrLogic.Instance().ReqActivityInfo(13, ProtocolConfig.ProtocolType.QueueSole, null);
            }
        }
    }
}
