using System;
using System.Collections.Generic;
using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 26-29: daily/weekly tasks (19700, claim 19703, one-tap 19709, push 19702), achievements,
/// activities and the day login (19950/19951), against the server stand-in's quest store.
/// </summary>
[Collection("client")]
public class QuestTests
{
	const string Bottom = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/";
	const int DailyLogin = 2005010001;
	const int DailyRounds = 2005010002;
	const int WeeklyRounds = 2005020001;

	readonly ClientFixture c;

	public QuestTests(ClientFixture client)
	{
		c = client;
	}

	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	/// <summary>
	/// The task rows the panel shows, by their quest name label.
	/// </summary>
	static NewTaskItemCtrl Row(string desc)
	{
		foreach (NewTaskItemCtrl row in UnityEngine.Object.FindObjectsOfType<NewTaskItemCtrl>())
		{
			if (row.gameObject.activeInHierarchy && row.TaskNameLbl.text == desc)
			{
				return row;
			}
		}
		return null;
	}

	void OpenTasks()
	{
		c.Tap(Bottom + "MissionBtn");
		Assert.True(c.RunUntil(delegate() { return NewTaskCtrl.Instance != null && NewTaskCtrl.Instance.DataCache != null; }, 20), "the task panel with the daily tasks");
		c.Wait(1);
	}

	void CloseTasks()
	{
		NewTaskCtrl.Instance.Close();
		Assert.True(c.RunUntil(delegate() { return NewTaskCtrl.Instance == null || NewTaskCtrl.Instance.gameObject == null; }, 10), "the task panel closed");
	}

	[Fact]
	public void PlayingRoundsAdvancesTheDailyTaskAndClaimingItPaysItsGold()
	{
		c.AtHome();
		c.Server.AdvanceQuests(Uin, GameServer.CondRounds, 3);
		Assert.True(c.RunUntil(delegate()
		{
			QuestModel model = (QuestModel)((Pocket3DContext)GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context).GetComponent<IQuestModel>();
			return model.QuestInfoList.Exists(delegate(Pocket.CQuestInfoDetail d) { return d.iQuestID == DailyRounds && d.bQuestState == 2; });
		}, 10), "the pushed progress (19702) reaches the quest model");
		OpenTasks();
		NewTaskItemCtrl rounds = Row("Play 3 rounds");
		Assert.True(rounds.GetPrizeBtn.activeSelf, "the done task offers its prize");

		long gold = c.Server.GetPlayer(Uin).Gold;
		Assert.True(UICamera.Tap(rounds.GetPrizeBtn, Vector2.zero), "the prize button takes the tap");
		Assert.True(c.RunUntil(delegate() { return c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == DailyRounds; }).State == 3; }, 10), "the server marks the task claimed");
		Assert.Equal(gold + 1000, c.Server.GetPlayer(Uin).Gold);
		Assert.True(c.RunUntil(delegate() { return Row("Play 3 rounds") == null; }, 10), "the claimed task leaves the list");
		CloseTasks();
	}

	[Fact]
	public void ClaimingATaskNotDoneOrAlreadyClaimedIsRefused()
	{
		c.AtHome();
		OpenTasks();
		long gold = c.Server.GetPlayer(Uin).Gold;
		// What a row's prize button sends: the weekly task still going, the login task twice.
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", WeeklyRounds, 0);
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", DailyLogin, 0);
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", DailyLogin, 0);
		c.Wait(1.5);
		Assert.Equal(1, c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == WeeklyRounds; }).State);
		Assert.Equal(3, c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == DailyLogin; }).State);
		Assert.True(c.Server.GetPlayer(Uin).Gold <= gold + 500, "at most the one claim that was due is paid");
		CloseTasks();
	}
}
