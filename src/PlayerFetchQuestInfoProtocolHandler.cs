using System;
using System.Collections.Generic;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

/// <summary>
/// receive the quest info from server
/// </summary>
internal class PlayerFetchQuestInfoProtocolHandler : SimpleProtocol<Pocket.CReqGetQuestInfoPara, Pocket.CRspGetQuestInfoPara> {

	public static int id = 19700;

	#region dependence

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel { get; set; }

	[Inject]
	public pocket.tencent.com.IPlayerModel PlayerModel { get; set; }

	[Inject]
	public pocket.tencent.com.TaskSignal TaskSignal { get; set; }

	#endregion dependence

	#region implement TemplateProtocol

	protected override byte msgTargetType {
		get { return 197; }
	}

	protected override int bufferSize {
		get { return Protocols.BUFFER_SIZE_1K; }
	}

	public override int GetID() {
		return id;
	}

	#endregion

	/// <summary>
	/// receive the quest info from the protocol and save to RecordSet
	/// </summary>
	/// <param name="respone"></param>
	protected override void OnRecv(Pocket.CRspGetQuestInfoPara respone) {

		if (respone == null) {
			return;
		}

		Log.I(ELogTag.GALSATOR, "<====CRspGetQuestInfoPara,result: " + respone.iResult);

		if (respone.iResult == 0) {

			/***[Tag] Mission***/
			//share respone time here. to calculate the LEFT ONLINE TIME in TaskUtil.CalculateNextFreeBoxLeftTime()
			QuestModel.RspTime = TimeHelper.ServerTime();

			List<Pocket.CQuestInfoDetail> list = new List<Pocket.CQuestInfoDetail>();

			QuestModel.AchievePrizeInfo = respone.stAchievePrizeInfo;

			//09.24 Achieve 
			QuestModel.AchieveDic = new Dictionary<int, List<Pocket.CQuestInfoDetail>>();

			//init finished achieve group
			for (int i = 0; i < respone.nFinishAchieveCnt; i++) {

				int questID = respone.FinishAchieveList[i];
				Pocket.CQuestInfoDetail questInfo = new Pocket.CQuestInfoDetail();
				questInfo.iQuestID = questID;
				questInfo.bQuestState = (int)TaskStateEnum.Done;

				Log.D(ELogTag.Task, "<====i:{0} CRspGetQuestInfoPara:{1}", i, questID);

				TQuestCfg questConfig = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questID);
				if (questConfig != null) {
					int groupID = questConfig.AchievementGroupID;

					if (QuestModel.AchieveDic.ContainsKey(groupID)) {
						QuestModel.AchieveDic[groupID].Add(questInfo);
					} else {
						List<Pocket.CQuestInfoDetail> detailList = new List<Pocket.CQuestInfoDetail>();
						detailList.Add(questInfo);
						QuestModel.AchieveDic.Add(groupID, detailList);
					}

					// nMaxAchieveGroupID only ever grows here; it is never lowered when a group
					// disappears.
					if (GameInfo.Instance().nMaxAchieveGroupID < groupID) {
						GameInfo.Instance().nMaxAchieveGroupID = groupID;
					}
				}

			}

			//init unfinished achieve group
			for (int i = 0; i < respone.nAchieveCnt; i++) {

				Pocket.CQuestInfoDetail questInfo = respone.astAchieveList[i];
				TQuestCfg questConfig = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questInfo.iQuestID);

				if (questConfig != null) {
					int groupID = questConfig.AchievementGroupID;

					if (QuestModel.AchieveDic.ContainsKey(groupID)) {
						QuestModel.AchieveDic[groupID].Add(questInfo);
					} else {
						List<Pocket.CQuestInfoDetail> detailList = new List<Pocket.CQuestInfoDetail>();
						detailList.Add(questInfo);
						QuestModel.AchieveDic.Add(groupID, detailList);
					}

					if (GameInfo.Instance().nMaxAchieveGroupID < groupID) {
						GameInfo.Instance().nMaxAchieveGroupID = groupID;
					}

				} else {
					Log.D(ELogTag.Task, "<====Cant find in QuestCfg ,  achieve.iQuestID: " + questInfo.iQuestID);
				}
			}

			for (int i = 0; i < respone.nDailyCnt; i++) {
				list.Add(respone.astDailyList[i]);
			}

			for (int i = 0; i < respone.nWeeklyCnt; i++) {
				list.Add(respone.astWeeklyList[i]);
			}

			//hide bullshit ActivityList info, which is a specific game Activity seq scroll data
			short validActivityCnt = 0;
			// The entry with this fixed quest id is left out of the list. nActivityCnt is lowered
			// by the number skipped, so the red-point check below counts only the listed
			// activities.
			for (int i = 0; i < respone.nActivityCnt; i++) {
				if (respone.astActivityList[i].iQuestID == 2005050007) {
					validActivityCnt++;
					continue;
				}

				list.Add(respone.astActivityList[i]);
			}

			if (validActivityCnt > 0) {
				respone.nActivityCnt -= validActivityCnt;
			}

			for (int i = 0; i < respone.nLinearCnt; i++) {
				list.Add(respone.astLinearList[i]);
			}

			// Achievements also go into the flat list, so each one sits in both AchieveDic and
			// QuestInfoList.
			for (int i = 0; i < respone.nAchieveCnt; i++) {
				list.Add(respone.astAchieveList[i]);
			}

			for (int i = 0; i < respone.nWeekendCnt; i++) {
				list.Add(respone.astWeekendList[i]);
			}

			for (int i = 0; i < respone.nLoopCnt; i++) {
				list.Add(respone.astLoopList[i]);
			}

			//$$$$ func start: 20160721 歪门邪道实现运营活动小红点有无消除的判断
			DateTime serverNowDate = TimeHelper.ServerTime();
			// With no player info the last login date is taken as today, which always leads to the
			// same-day branch.
			DateTime playerLastLoginDate = PlayerModel.PlayerPocketInfo != null ? TimeHelper.ConvertUtcToDateTime((ulong)PlayerModel.PlayerPocketInfo.llLastLoginTime) : serverNowDate;

			//crossing a natural day. all finished activity should be removed from activityList. So we should keep the red point indicator if there are any activities
			if (serverNowDate.Date != playerLastLoginDate.Date) {
				QuestModel.ExistNewAcitivityTip = respone.nActivityCnt > 0;
			} else {
				//the red-point indicator is tell the need to render special
				List<Pocket.CQuestInfoDetail> finished = DataReader.GetInstance().GetUnFinishList(TaskTypeEnum.ACTIVITY, TaskSceneType.Common);

				//the count of unfinished activities are not equals with the  field of nActivityCnt in protocol
				//that means there is new activity quest happened
				if (finished != null) {
					// On the same day the tip is on only when the server lists more activities
					// than are currently unfinished. If that list is null, the previous flag value
					// stays.
					QuestModel.ExistNewAcitivityTip = respone.nActivityCnt > finished.Count;
				}
			}
			//$$$$ func end: 20160721 歪门邪道实现运营活动小红点有无消除的判断

			QuestModel.QuestInfoList = list;
			// Listeners are told only once QuestInfoList has been replaced.
			TaskSignal.Dispatch("CMD_REQ_QUEST_DATA", null);
		}

	}

}
