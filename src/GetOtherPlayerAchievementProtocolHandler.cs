/*
 * Builds another player's achievement view from a server reply. On a zero result it stores the
 * reply's prize info. It then groups the finished quest IDs and the reply's achievement entries by
 * the AchievementGroupID from each quest's config. Next it resets the quest model's other-player
 * lists and places one entry per qualifying group into a tier list. Only after that does it
 * broadcast Event_4506. A null reply or a non-zero result leaves the model untouched and
 * broadcasts nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;

internal class GetOtherPlayerAchievementProtocolHandler : SimpleProtocol<Pocket.CReqGetOtherPlayerQuestInfoPara, Pocket.CRspGetOtherPlayerQuestInfoPara>
{
	public static int id = 19707;

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel
	{
		get;
		set;
	}

	protected override byte msgTargetType
	{
		get
		{
			return 197;
		}
	}

	protected override int bufferSize
	{
		get
		{
			return 1024;
		}
	}

	public override int GetID()
	{
		return GetOtherPlayerAchievementProtocolHandler.id;
	}

	protected override void OnRecv(Pocket.CRspGetOtherPlayerQuestInfoPara respone)
	{
		if (respone == null)
		{
			return;
		}
		if (respone.iResult == 0)
		{
			this.QuestModel.AchievePrizeInfoOther = respone.stAchievePrizeInfo;
			// Maps each group ID to its entries. Finished entries go in before the reply's
			// in-progress entries, so the order inside a group is only settled by the sort further
			// down.
			Dictionary<int, List<Pocket.CQuestInfoDetail>> dictionary = new Dictionary<int, List<Pocket.CQuestInfoDetail>>();
			// Only the first nFinishAchieveCnt IDs are read. Each becomes a new detail with state
			// 3, the value the tier checks below test for. An ID with no quest config is dropped
			// without a log line.
			for (int i = 0; i < respone.nFinishAchieveCnt; i++)
			{
				int num = respone.FinishAchieveList[i];
				Pocket.CQuestInfoDetail cQuestInfoDetail = new Pocket.CQuestInfoDetail();
				cQuestInfoDetail.iQuestID = num;
				cQuestInfoDetail.bQuestState = 3;
				TQuestCfg config = ConfigManager.GetInstance().GetConfig<TQuestCfg>(num);
				if (config != null)
				{
					int achievementGroupID = config.AchievementGroupID;
					if (dictionary.ContainsKey(achievementGroupID))
					{
						dictionary[achievementGroupID].Add(cQuestInfoDetail);
					}
					else
					{
						List<Pocket.CQuestInfoDetail> list = new List<Pocket.CQuestInfoDetail>();
						list.Add(cQuestInfoDetail);
						dictionary.Add(achievementGroupID, list);
					}
				}
			}
			// Entries from astAchieveList keep their own bQuestState. One whose quest config is
			// missing is logged and left out of every group.
			for (int j = 0; j < respone.nAchieveCnt; j++)
			{
				Pocket.CQuestInfoDetail cQuestInfoDetail2 = respone.astAchieveList[j];
				TQuestCfg config2 = ConfigManager.GetInstance().GetConfig<TQuestCfg>(cQuestInfoDetail2.iQuestID);
				if (config2 != null)
				{
					int achievementGroupID2 = config2.AchievementGroupID;
					if (dictionary.ContainsKey(achievementGroupID2))
					{
						dictionary[achievementGroupID2].Add(cQuestInfoDetail2);
					}
					else
					{
						List<Pocket.CQuestInfoDetail> list2 = new List<Pocket.CQuestInfoDetail>();
						list2.Add(cQuestInfoDetail2);
						dictionary.Add(achievementGroupID2, list2);
					}
					Log.D(ELogTag.Task, "<====CRspGetOtherPlayerQuestInfoPara,  astAchieveList: " + respone.astAchieveList[j].iQuestID, new object[0]);
				}
				else
				{
					Log.D(ELogTag.Task, "<====CRspGetOtherPlayerQuestInfoPara Cant find in QuestCfg ,  achieve.iQuestID: " + cQuestInfoDetail2.iQuestID, new object[0]);
				}
			}
			// Only the gold list is tested. When it is null, all five lists are created; otherwise
			// all five are cleared, so entries from an earlier reply never mix with this one.
			if (this.QuestModel._otherGoldAchi == null)
			{
				this.QuestModel._otherGoldAchi = new List<Pocket.CQuestInfoDetail>();
				this.QuestModel._otherSilverAchi = new List<Pocket.CQuestInfoDetail>();
				this.QuestModel._otherBronzeAchi = new List<Pocket.CQuestInfoDetail>();
				this.QuestModel._otherNotActiveAchi = new List<Pocket.CQuestInfoDetail>();
				this.QuestModel._otherNotCompleteAchi = new List<Pocket.CQuestInfoDetail>();
			}
			else
			{
				this.QuestModel._otherGoldAchi.Clear();
				this.QuestModel._otherSilverAchi.Clear();
				this.QuestModel._otherBronzeAchi.Clear();
				this.QuestModel._otherNotActiveAchi.Clear();
				this.QuestModel._otherNotCompleteAchi.Clear();
			}
			// Group IDs are scanned from 1 to nMaxAchieveGroupID. Groups outside that range, and
			// groups with fewer than three entries, are ignored.
			for (int k = 1; k <= GameInfo.Instance().nMaxAchieveGroupID; k++)
			{
				if (dictionary.ContainsKey(k) && dictionary[k].Count >= 3)
				{
					// Sorted by quest ID, index 0, 1 and 2 are bronze, silver and gold. The highest
					// finished tier wins, and a group with none finished goes to not-complete through
					// its first entry.
					dictionary[k].Sort(pocket.tencent.com.QuestModel.SortQuestCompare);
					// Example: a sorted group whose states are 3, 3 and 1 fails the gold check and
					// lands in the silver list with its index 1 entry.
					if (dictionary[k][2].bQuestState == 3)
					{
						this.QuestModel._otherGoldAchi.Add(dictionary[k][2]);
					}
					else if (dictionary[k][1].bQuestState == 3)
					{
						this.QuestModel._otherSilverAchi.Add(dictionary[k][1]);
					}
					else if (dictionary[k][0].bQuestState == 3)
					{
						this.QuestModel._otherBronzeAchi.Add(dictionary[k][0]);
					}
					else
					{
						this.QuestModel._otherNotCompleteAchi.Add(dictionary[k][0]);
					}
				}
			}
			// Sent after the lists are rebuilt, so listeners read the new tiers.
			Messenger<Pocket.CRspGetOtherPlayerQuestInfoPara>.Broadcast("Event_4506", respone);
		}
	}
}
