/*
 * Holds quest state between server messages: the regular quest list, achievements grouped by group
 * ID in AchieveDic, and separate fields for another player's achievements. Updates arrive through
 * SyncQuestInfo, UpdateQuestStateDone and UpdateFinishAchieve. Quests of small type 9 go by their
 * config's AchievementGroupID into AchieveDic, and the rest go into QuestInfoList.
 * SetMyAchievement sorts each group into gold, silver, bronze, not-active and not-complete lists.
 * The two Sort methods sort the groups and then call it.
 */
using System;
using System.Collections.Generic;

using strange.extensions.mediation.impl;
using com.tencent.branevik.happy28;

using Pocket;
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class QuestModel : IQuestModel {

		/// <summary>
		/// 任务列表.
		/// </summary>
		public List<CQuestInfoDetail> QuestInfoList { get; set; }

		/// <summary>
		/// 成就奖励.
		/// </summary>
		public CAchievePrizeInfo AchievePrizeInfo { get; set; }

		/// <summary>
		/// 用于分类的成就列表，用于存储.
		/// </summary>
		public Dictionary<int, List<CQuestInfoDetail>> AchieveDic {get; set;}

		public List<CQuestInfoDetail> myGoldAchi {get; set;}

		public List<CQuestInfoDetail> mySilverAchi {get; set;}

		public List<CQuestInfoDetail> myBronzeAchi {get; set;}

		public List<CQuestInfoDetail> myNotActiveAchi {get; set;}

		public List<CQuestInfoDetail> myNotCompleteAchi {get; set;}

		/// <summary>
		/// 成就奖励.
		/// </summary>
		public CAchievePrizeInfo AchievePrizeInfoOther { get; set; }

		/// <summary>
		/// 用于分类的成就列表，用于存储.
		/// </summary>
		public Dictionary<int, List<CQuestInfoDetail>> AchieveDicOther {get; set;}
		
		public List<CQuestInfoDetail> _otherGoldAchi {get; set;}
		
		public List<CQuestInfoDetail> _otherSilverAchi {get; set;}
		
		public List<CQuestInfoDetail> _otherBronzeAchi {get; set;}
		
		public List<CQuestInfoDetail> _otherNotActiveAchi {get; set;}
		
		public List<CQuestInfoDetail> _otherNotCompleteAchi {get; set;}


		public System.DateTime RspTime { get; set; }


		public bool ExistNewAcitivityTip { get; set; }

		[Inject]
		public NotifyAchieveDoneSignal NotifyAchieveDoneSignal { get; set; }


		public void RemoveQuest(int id)
		{
			if(QuestInfoList == null)
				return;

			int len = QuestInfoList.Count;

			// Removes only the first quest with this ID; an unknown ID leaves the list unchanged.
			int index = -1;
			for(int i=0; i<len; ++i)
			{
				if(QuestInfoList[i].iQuestID == id)
				{
					index = i;
					break;
				}
			}

			if(index != -1)
			{
				QuestInfoList.RemoveAt(index);
			}

		}

		/// <summary>
		/// Sorts by ascending quest ID, which puts tiers in bronze, silver, gold order for
		/// SetMyAchievement and for another player's achievements (GetOtherPlayerAchievementProtocolHandler).
		/// </summary>
		internal static int SortQuestCompare(CQuestInfoDetail a, CQuestInfoDetail b)
		{
			if (a.iQuestID < b.iQuestID)
				return -1;
			if (a.iQuestID > b.iQuestID)
				return 1;
			else
				return 0;
		}

		//在SortAchievementGroup和SortAchievementGroups调用done
		public void SetMyAchievement()
		{
			// The five lists are created together on the first call and cleared on later calls, so
			// earlier results never carry over.
			if(myGoldAchi == null)
			{
				myGoldAchi = new List<CQuestInfoDetail>();
				mySilverAchi = new List<CQuestInfoDetail>();
				myBronzeAchi = new List<CQuestInfoDetail>();
				myNotActiveAchi = new List<CQuestInfoDetail>();
				myNotCompleteAchi = new List<CQuestInfoDetail>();
			}
			else
			{
				myGoldAchi.Clear();
				mySilverAchi.Clear();
				myBronzeAchi.Clear();
				myNotActiveAchi.Clear();
				myNotCompleteAchi.Clear();
			}

			

			// Groups with fewer than three entries are skipped. Each group is sorted first, so that
			// index 2 is gold, 1 silver and 0 bronze.
			for(int i=1; i<=GameInfo.Instance().nMaxAchieveGroupID; ++i)
			{
				if(AchieveDic.ContainsKey(i))
				{
					// Only the first three entries of a group are looked at, and each group lands
					// in exactly one list, picked by its highest tier in state 3. E.g. states
					// 3,3,1 for bronze, silver, gold put the silver entry in mySilverAchi. With no
					// tier in state 3, the bronze entry goes to not-active if its state is 2 or 4,
					// and to not-complete otherwise.
					if(AchieveDic[i].Count < 3)continue;
					AchieveDic[i].Sort (SortQuestCompare);
					if(AchieveDic[i][2].bQuestState == 3) 
						myGoldAchi.Add(AchieveDic[i][2]);
					else if(AchieveDic[i][1].bQuestState == 3)
						mySilverAchi.Add(AchieveDic[i][1]);
					else if(AchieveDic[i][0].bQuestState == 3)
						myBronzeAchi.Add(AchieveDic[i][0]);
					else if(AchieveDic[i][0].bQuestState == 2 || AchieveDic[i][0].bQuestState == 4)
						myNotActiveAchi.Add(AchieveDic[i][0]);
					else
						myNotCompleteAchi.Add(AchieveDic[i][0]);
				}
			}
		}

		/// <summary>
		/// 单条成就任务排序
		/// </summary>
		/// <param name="groupID">Group I.</param>
		public void SortAchievementGroup(int groupID)
		{
			// An unknown group is not sorted, but the tier lists are rebuilt either way.
			if (AchieveDic.ContainsKey (groupID))
			{
				List<CQuestInfoDetail> lisQuestInfo = AchieveDic [groupID];
				lisQuestInfo.Sort (SortQuestCompare);
			}

			SetMyAchievement ();
		}

		/// <summary>
		/// 排序所有的成就任务
		/// </summary>
		public void SortAchievementGroups()
		{
			for(int i=1; i<=GameInfo.Instance().nMaxAchieveGroupID; ++i)
			{
				if (AchieveDic.ContainsKey (i))
				{
					List<CQuestInfoDetail> lisQuestInfo = AchieveDic [i];
					lisQuestInfo.Sort (SortQuestCompare);
				}
			}
			SetMyAchievement ();
		}

		/// <summary>
		/// 更新任务状态已完成
		/// </summary>
		/// <param name="id">任务ID</param>
		public void UpdateQuestStateDone(int id)
		{
			if(QuestInfoList == null)
				return;

			int len = QuestInfoList.Count;

			for(int i=0; i<len; ++i)
			{
				if(QuestInfoList[i].iQuestID == id)
				{
					// State 3 is the value SetMyAchievement counts as a reached tier.
					QuestInfoList[i].bQuestState = 3;

					if(QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_WEEK_CARD ||
					   QuestInfoList[i].iQuestID == IDUtil.ID_QUEST_MONTH_CARD)
					{
						// Week and month card quests also lose one from the first condition's
						// finished count, which feeds their displayed name.
						QuestInfoList[i].astCondList[0].iFinishedNum -= 1;
					}

					// A small type 9 quest also gets state 3 in its copy inside AchieveDic, found
					// through the config's AchievementGroupID.
					if(IDUtil.GetItemSmallTypeByID(id) == 9)
					{
						TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(id);
						if(cfg!=null)
						{
							int keyID = cfg.AchievementGroupID;
							if(this.AchieveDic.ContainsKey(keyID))
							{
								List<CQuestInfoDetail>lstAchie = AchieveDic[keyID];
 								for(int j=0; j<lstAchie.Count; ++j)
								{
									CQuestInfoDetail qInfo = lstAchie[j];
									if(qInfo!=null && qInfo.iQuestID == id)
									{
										qInfo.bQuestState = 3;
										break;
									}
								}
							}
						}
					}

					break;
				}
			}
		}

		/// <summary>
		/// 服务器更新
		/// </summary>
		/// <param name="info">任务信息</param>
		public void SyncQuestInfo(CQuestInfoDetail info)
		{
			if(info!=null)
			{
				// Small type 9 goes to AchieveDic. A known quest has only its condition list
				// replaced and keeps its state; an unknown quest is appended; an unknown group is
				// created with it as the only entry. Nothing is stored when AchieveDic is null or
				// the config is missing.
				if(IDUtil.GetItemSmallTypeByID(info.iQuestID) == 9)
				{
					TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(info.iQuestID);
					if(cfg!=null)
					{
						int keyID = cfg.AchievementGroupID;
						if(this.AchieveDic!=null)
						{
							if(AchieveDic.ContainsKey(keyID))
							{
								List<CQuestInfoDetail> lstAchie = AchieveDic[keyID];
								int index = -1;
								for(int i=0; i<lstAchie.Count; ++i)
								{
									if(lstAchie[i]!=null && lstAchie[i].iQuestID == info.iQuestID)
									{
										index = i;
										break;
									}
								}
								if(index!=-1)
								{
									lstAchie[index].astCondList = info.astCondList;
								}
								else
								{
									lstAchie.Add(info);
								}
							}
							else
							{
								List<CQuestInfoDetail> list = new List<CQuestInfoDetail>();
								list.Add(info);
								AchieveDic.Add(keyID, list);
							}
						}
					}
				}
				else
				{
					// Other quests replace the whole matching entry or are appended; nothing is
					// stored while QuestInfoList is null.
					if(QuestInfoList!=null)
					{
						int len = QuestInfoList.Count;
						for(int i=0; i<len; ++i)
						{
							if(QuestInfoList[i].iQuestID == info.iQuestID)
							{
								QuestInfoList[i] = info;
								return;
							}
						}
						QuestInfoList.Add(info);
					}
				}
			}
		}

		/// <summary>
		/// 成就完成
		/// </summary>
		/// <param name="para">任务基本信息</param>
		public void UpdateFinishAchieve(CAchieveFinishNotify para)
		{
			if(para == null)
				return;
			if(IDUtil.GetItemSmallTypeByID (para.iQuestID) == 9)
			{
				TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(para.iQuestID);
				if(cfg!=null)
				{
					int keyID = cfg.AchievementGroupID;
					if(this.AchieveDic!=null && AchieveDic.ContainsKey(keyID))
					{
						List<CQuestInfoDetail> lstAchie = AchieveDic[keyID];
						for(int i=0; i<lstAchie.Count; ++i)
						{
							CQuestInfoDetail data = lstAchie[i];
							if(data!=null && data.iQuestID == para.iQuestID)
							{
								// State 4 is set and the signal sent only on the first notice, so
								// a repeated notify for the same quest stays silent.
								if(data.bQuestState != 4)
								{
									data.bQuestState = 4;
									NotifyAchieveDoneSignal.Dispatch(para);
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 根据物品ID获得对应的任务
		/// </summary>
		public CQuestInfoDetail GetQuestInfoByItemID(int itemID)
		{
			CQuestInfoDetail questInfo = null;
			System.Collections.ArrayList lst = ConfigManager.GetInstance().GetConfigList<TQuestCfg>();
			if(lst == null)return null;

			int questID = 0;
			// The inner break leaves only the prize loop, so the last config in list order whose
			// prizes include the item decides questID; if none does, questID stays 0.
			for(int i=0; i<lst.Count; ++i)
			{
				TQuestCfg cfg = lst[i] as TQuestCfg;
				if(cfg!=null)
				{
					for(int j=0; j<cfg.PrizeCount; ++j)
					{
						if(cfg.PrizeList[j].ID == itemID)
						{
							questID = cfg.ID;
							break;
						}
					}
				}
			}

			// Likewise the last record with that quest ID is returned, or null when none matches.
			for(int i=0; i<QuestInfoList.Count; ++i)
			{
				if(QuestInfoList[i].iQuestID == questID)
				{
					questInfo = QuestInfoList[i];
				}
			}

			return questInfo;
		}
	}
}
