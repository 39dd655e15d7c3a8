/*
 * Handles the reply to a single quest-prize claim. For a title quest it turns the first
 * nPrizeCount prizes into item-store elements and syncs them into the item model. It then queues a
 * congratulation tip, refetches the player's store when prizes arrived, and dispatches
 * GotTitleSignal. Any other quest is marked done and its new quests are appended. Quests of small
 * type 9 also add their pocket-achieve prize to the achievement experience and broadcast
 * Event_4503 before the task signal fires. A null reply or a non-zero result only shows a toast.
 * The two private helpers convert between level-plus-exp and a running total using the
 * TAchievePrizeCfg list.
 */
using System;
using System.Collections;
using UnityEngine;
using com.tencent.branevik.happy28;

internal class GetQuestPrizeProtocolHandler : SimpleProtocol<Pocket.CReqGetQuestPrizePara, Pocket.CRspGetQuestPrizePara>
{
	public static int id = 19703;

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.TaskSignal QuestSignal
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.GotTitleSignal GotTitleSignal
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.IItemModel ItemModel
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
		return GetQuestPrizeProtocolHandler.id;
	}

	protected override void OnRecv(Pocket.CRspGetQuestPrizePara respone)
	{
		if (respone == null)
		{
			MessageManager.GetInstance().Toast("网络故障，请稍后再试！", new object[0]);
		}
		else
		{
			Log.I(ELogTag.GALSATOR, "<====CRspGetQuestPrizePara,result: " + respone.iResult, new object[0]);
			if (respone.iResult == 0)
			{
				if (IDUtil.QuestIsTitle(respone.iQuestID))
				{
					Log.D(ELogTag.Title, "GetQuestPrizeProtocolHandler->OnRecv() got title quest id={0}", new object[]
					{
						respone.iQuestID
					});
					// A null store is replaced with an empty one before any prize is synced into
					// it.
					if (this.ItemModel.ItemStore == null)
					{
						this.ItemModel.ItemStore = new Pocket.CItemStore();
					}
					for (int i = 0; i < respone.nPrizeCount; i++)
					{
						Pocket.CItemStoreElement cItemStoreElement = new Pocket.CItemStoreElement();
						cItemStoreElement.iId = respone.astPrizeList[i].iID;
						cItemStoreElement.iCount = respone.astPrizeList[i].iPara;
						// Creation time is the current server time. A zero iDuration gives expiry
						// 0; otherwise expiry is server time plus iDuration seconds, both
						// converted through TimeHelper.
						cItemStoreElement.ullCreateTime = (ulong)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
						if (respone.astPrizeList[i].iDuration == 0)
						{
							cItemStoreElement.llExpireTime = 0L;
						}
						else
						{
							cItemStoreElement.llExpireTime = TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime().AddSeconds((double)respone.astPrizeList[i].iDuration));
						}
						this.ItemModel.SyncItem(cItemStoreElement);
					}
					TQuestCfg config = ConfigManager.GetInstance().GetConfig<TQuestCfg>(respone.iQuestID);
					if (config != null)
					{
						// The tip uses the same text in every scene; only its second argument
						// differs, 1 in HomeScene and 2 elsewhere.
						if (UnityEngine.Application.loadedLevelName != "HomeScene")
						{
							MessageManager.GetInstance().TipsQueue("恭喜获得称号:" + config.Name, 2);
						}
						else
						{
							MessageManager.GetInstance().TipsQueue("恭喜获得称号:" + config.Name, 1);
						}
					}
					// The store is only refetched when at least one prize was synced above.
					if (respone.nPrizeCount > 0)
					{
						GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
					}
					this.GotTitleSignal.Dispatch(respone);
				}
				else
				{
					this.QuestModel.UpdateQuestStateDone(respone.iQuestID);
					// For this quest ID the handler stops right after marking it done, so no new
					// quests are appended and neither Event_4503 nor the task signal is sent.
					if (respone.iQuestID == 2005050007)
					{
						return;
					}
					for (int j = 0; j < respone.nNewQuestCnt; j++)
					{
						this.QuestModel.QuestInfoList.Add(respone.astNewQuestList[j]);
					}
					if (IDUtil.GetItemSmallTypeByID(respone.iQuestID) == 9)
					{
						TQuestCfg config2 = ConfigManager.GetInstance().GetConfig<TQuestCfg>(respone.iQuestID);
						if (config2 != null)
						{
							int num = 0;
							// num stays 0 when no prize entry carries ID_POCKET_ACHIEVE. Only the
							// first matching entry counts.
							for (int k = 0; k < config2.PrizeCount; k++)
							{
								if (config2.PrizeList[k].ID == IDUtil.ID_POCKET_ACHIEVE)
								{
									num = config2.PrizeList[k].Count;
									break;
								}
							}
							// Only a gain that reaches the next-level figure goes through the
							// total-experience round trip. Example: iExp 80, num 30 and iNexLvExp
							// 100 give 110 ≥ 100, so the level is recomputed. With num 10 the sum
							// is 90, and 10 is just added to iExp.
							if (this.QuestModel.AchievePrizeInfo.iExp + num >= this.QuestModel.AchievePrizeInfo.iNexLvExp)
							{
								int exp = this.TransAchievePrizeInfoExpToTotalExp(this.QuestModel.AchievePrizeInfo.iLv, this.QuestModel.AchievePrizeInfo.iExp);
								exp += num;
								// The model's three fields are passed as out arguments, so the
								// helper writes them directly, including its defaults of 1, 0 and
								// 0 when the config list is null.
								this.TransTotalExpToAchievePrizeInfoExp(exp, out this.QuestModel.AchievePrizeInfo.iLv, out this.QuestModel.AchievePrizeInfo.iExp, out this.QuestModel.AchievePrizeInfo.iNexLvExp);
							}
							else
							{
								this.QuestModel.AchievePrizeInfo.iExp += num;
							}
						}
						Messenger<Pocket.CRspGetQuestPrizePara>.Broadcast("Event_4503", respone);
					}
					this.QuestSignal.Dispatch("CMD_RSP_ONE_QUEST_PRIZE", respone);
				}
			}
			else
			{
				MessageManager.GetInstance().Toast("操作失败，请重新尝试！", new object[0]);
			}
		}
	}

	/// <summary>
	/// Level 1 returns exp unchanged. Otherwise it adds the exp of config lv-1. Example: lv 3, exp
	/// 50 and config 2 holding 300 give 350. A missing config returns exp alone.
	/// </summary>
	private int TransAchievePrizeInfoExpToTotalExp(int lv, int exp)
	{
		if (lv == 1)
		{
			return exp;
		}
		TAchievePrizeCfg config = ConfigManager.GetInstance().GetConfig<TAchievePrizeCfg>(lv - 1);
		if (config == null)
		{
			return exp;
		}
		int num = config.exp + exp;
		Log.D(ELogTag.Task, " TransAchievePrizeInfoExpToTotalExp lv:{0}, exp:{1} nTotalExp:{2}", new object[]
		{
			lv,
			exp,
			num
		});
		return num;
	}

	private void TransTotalExpToAchievePrizeInfoExp(int totalExp, out int lv, out int exp, out int expGap)
	{
		lv = 1;
		exp = 0;
		expGap = 0;
		ArrayList configList = ConfigManager.GetInstance().GetConfigList<TAchievePrizeCfg>();
		if (configList == null)
		{
			return;
		}
		// Finds the first list entry whose exp exceeds totalExp and treats the entry before it as
		// the current level's floor. Example: thresholds 100, 300 and 600 with totalExp 350 stop
		// at index 2, giving lv 3, exp 50 and expGap 300.
		for (lv = 0; lv < configList.Count; lv++)
		{
			if (totalExp < (configList[lv] as TAchievePrizeCfg).exp)
			{
				TAchievePrizeCfg tAchievePrizeCfg = configList[lv] as TAchievePrizeCfg;
				TAchievePrizeCfg tAchievePrizeCfg2 = configList[lv - 1] as TAchievePrizeCfg;
				lv++;
				exp = totalExp - tAchievePrizeCfg2.exp;
				expGap = tAchievePrizeCfg.exp - tAchievePrizeCfg2.exp;
				Log.D(ELogTag.Task, " TransTotalExpToAchievePrizeInfoExp lv:{0}, exp:{1} expGap:{2} totalExp:{3}", new object[]
				{
					lv,
					exp,
					expGap,
					totalExp
				});
				return;
			}
		}
		// Reached when totalExp is at or above every threshold; lv then equals Count, so i is
		// pulled back to the last entry. Example: with the thresholds above, totalExp 700 leaves
		// lv 3, exp 400 and expGap 300.
		int i = lv;
		if (i >= configList.Count)
		{
			i = configList.Count - 1;
		}
		TAchievePrizeCfg tAchievePrizeCfg3 = configList[i] as TAchievePrizeCfg;
		TAchievePrizeCfg tAchievePrizeCfg4 = configList[i - 1] as TAchievePrizeCfg;
		expGap = tAchievePrizeCfg3.exp - tAchievePrizeCfg4.exp;
		exp = totalExp - tAchievePrizeCfg4.exp;
	}
}
