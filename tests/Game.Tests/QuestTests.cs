using System;
using System.Collections.Generic;
using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Daily/weekly tasks (19700, claim 19703, one-tap 19709, push 19702), achievements,
/// activities and the day login (19950/19951), against the server stand-in's quest store.
/// </summary>
[Collection("client")]
public class QuestTests
{
	/// <summary>
	/// Prefix of the home screen's bottom menu buttons; "AhievementBtn" below is the button's name
	/// as it stands.
	/// </summary>
	const string Bottom = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/";
	const int DailyLogin = 2005010001;
	const int DailyRounds = 2005010002;
	const int WeeklyRounds = 2005020001;

	readonly ClientFixture c;

	public QuestTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// Looked up on every use, so each read names the store's current player for the fixture's open
	/// id.
	/// </summary>
	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	/// <summary>
	/// The task rows the panel shows, by their quest name label.
	/// </summary>
	static NewTaskItemCtrl Row(string desc)
	{
		// Skips rows inactive in the hierarchy, so a hidden row with the same label doesn't count.
		// Null when no active row matches, which the tests read as the task having left the list.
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
		// The panel alone is not enough: the rows are only there once DataCache is set.
		Assert.True(c.RunUntil(delegate() { return NewTaskCtrl.Instance != null && NewTaskCtrl.Instance.DataCache != null; }, 20), "the task panel with the daily tasks");
		c.Wait(1);
	}

	/// <summary>
	/// The store's tasks going again, not done (other tests and tables move them).
	/// </summary>
	void Restart(params int[] ids)
	{
		// Ids with no record in the store are ignored, and no ids changes nothing. State 1 is
		// going; Done 0 clears its progress.
		foreach (QuestRecord q in c.Server.QuestsOf(Uin))
		{
			if (Array.IndexOf(ids, q.Id) >= 0)
			{
				q.State = 1;
				q.Done = 0;
			}
		}
	}

	void CloseTasks()
	{
		NewTaskCtrl.Instance.Close();
		// Passes when either the instance is cleared or its game object is destroyed.
		Assert.True(c.RunUntil(delegate() { return NewTaskCtrl.Instance == null || NewTaskCtrl.Instance.gameObject == null; }, 10), "the task panel closed");
	}

	[Fact]
	public void PlayingRoundsAdvancesTheDailyTaskAndClaimingItPaysItsGold()
	{
		c.AtHome();
		// The store's states as these tests use them: 1 going, 2 done and not claimed, 3 claimed.
		Restart(DailyRounds);
		// 3 rounds are exactly what "Play 3 rounds" needs, so the task turns done (state 2).
		c.Server.AdvanceQuests(Uin, GameServer.CondRounds, 3);
		Assert.True(c.RunUntil(delegate()
		{
			QuestModel model = (QuestModel)((Pocket3DContext)GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context).GetComponent<IQuestModel>();
			return model.QuestInfoList.Exists(delegate(Pocket.CQuestInfoDetail d) { return d.iQuestID == DailyRounds && d.bQuestState == 2; });
		}, 10), "the pushed progress (19702) reaches the quest model");
		OpenTasks();
		NewTaskItemCtrl rounds = Row("Play 3 rounds");
		Assert.True(rounds.GetPrizeBtn.activeSelf, "the done task offers its prize");

		// Gold is read just before the tap, so the 1000 prize is checked to the unit.
		long gold = c.Server.GetPlayer(Uin).Gold;
		Assert.True(UICamera.Tap(rounds.GetPrizeBtn, Vector2.zero), "the prize button takes the tap");
		Assert.True(c.RunUntil(delegate() { return c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == DailyRounds; }).State == 3; }, 10), "the server marks the task claimed");
		// Read only after state 3 is seen, so this relies on the store paying no later than it
		// marks the claim.
		Assert.Equal(gold + 1000, c.Server.GetPlayer(Uin).Gold);
		Assert.True(c.RunUntil(delegate() { return Row("Play 3 rounds") == null; }, 10), "the claimed task leaves the list");
		CloseTasks();
	}

	[Fact]
	public void ClaimingATaskNotDoneOrAlreadyClaimedIsRefused()
	{
		c.AtHome();
		Restart(WeeklyRounds);
		OpenTasks();
		// The weekly task was just restarted and so can't be due. The login task is claimed twice,
		// which pays at most once.
		long gold = c.Server.GetPlayer(Uin).Gold;
		// What a row's prize button sends: the weekly task still going, the login task twice.
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", WeeklyRounds, 0);
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", DailyLogin, 0);
		NewTaskUI.Instance.ViewSignal.Dispatch("GetPrize", DailyLogin, 0);
		c.Wait(1.5);
		Assert.Equal(1, c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == WeeklyRounds; }).State);
		// Claimed (3) after this, whether or not it was still due when the test began.
		Assert.Equal(3, c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == DailyLogin; }).State);
		// If an earlier test already claimed the login task, nothing is paid at all; hence at
		// most, not exactly.
		Assert.True(c.Server.GetPlayer(Uin).Gold <= gold + 500, "at most the one claim that was due is paid");
		CloseTasks();
	}

	[Fact]
	public void OneTapClaimsEveryDoneTaskButNoAchievement()
	{
		c.AtHome();
		// The daily and weekly rounds tasks going again, then done by 20 rounds (pushed, 19702).
		Restart(DailyRounds, WeeklyRounds);
		// 20 rounds finish both the 3-round daily and the weekly rounds task.
		c.Server.AdvanceQuests(Uin, GameServer.CondRounds, 20);
		OpenTasks();
		long due = 0;
		foreach (QuestRecord q in c.Server.QuestsOf(Uin))
		{
			// The block digits Id / 10000 % 100 set achievements apart from tasks. For example,
			// 2005090002 / 10000 = 200509 and % 100 = 9, so it is an achievement. 2005010002 gives
			// 1 (daily) and 2005020001 gives 2 (weekly). One-tap pays only the non-9 done tasks.
			due += q.State == 2 && q.Id / 10000 % 100 != 9 ? q.PrizeCount : 0;
		}
		QuestRecord achieve = c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == 2005090002; });
		// Its state is noted before the tap; the same record is read again after the one-tap to
		// show it was left alone.
		byte achieveState = achieve.State;
		long gold = c.Server.GetPlayer(Uin).Gold;
		Assert.True(UICamera.Tap(NewTaskCtrl.Instance.btn_OneKeyGetReward.gameObject, Vector2.zero), "the one-tap button takes the tap");
		// Exact equality: a task paid twice, or an achievement paid, would overshoot due.
		Assert.True(c.RunUntil(delegate() { return c.Server.GetPlayer(Uin).Gold == gold + due; }, 10), "every done task paid once (19709)");
		Assert.Equal(3, c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == WeeklyRounds; }).State);
		Assert.Equal(achieveState, achieve.State);
		Assert.True(c.RunUntil(delegate() { return Row("Play 3 rounds") == null; }, 10), "the claimed tasks leave the list");
		CloseTasks();
	}

	/// <summary>
	/// In the 09 block, so an achievement (see the one-tap test).
	/// </summary>
	const int FirstSteps = 2005090001;

	internal static QuestModel Quests()
	{
		return (QuestModel)((Pocket3DContext)GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context).GetComponent<IQuestModel>();
	}

	[Fact]
	public void AchievementsListTheGroupsAndClaimingOnePaysItsPointsAndGold()
	{
		c.AtHome();
		QuestRecord first = c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == FirstSteps; });
		// Forced done (2) so its level has a prize to claim.
		first.State = 2;
		c.Tap(Bottom + "AhievementBtn");
		GameObject item = null;
		Assert.True(c.RunUntil(delegate()
		{
			item = c.Find("UI Root/Achievement/ScrollView/Grid/" + FirstSteps);
			return item != null && item.activeInHierarchy && c.Label("UI Root/Achievement/ScrollView/Grid/" + FirstSteps + "/Label") == "First steps";
		}, 20), "the achievement panel lists the login group");
		Assert.True(UICamera.Tap(item, Vector2.zero), "the group takes the tap");
		AchievementItem bronze = null;
		Assert.True(c.RunUntil(delegate()
		{
			GameObject sub = c.Find("UI Root/Achievement/subPanel/Root/achievement1");
			bronze = sub != null ? sub.GetComponent<AchievementItem>() : null;
			return bronze != null && bronze.getReward.activeInHierarchy;
		}, 10), "the group's detail offers the done level's prize");

		long gold = c.Server.GetPlayer(Uin).Gold;
		Pocket.CAchievePrizeInfo before = new Pocket.CAchievePrizeInfo();
		// Filled from the store before the claim; the claim must add 10 achievement points to
		// iExp.
		c.Server.AchieveLevel(Uin, before);
		Assert.True(UICamera.Tap(bronze.getReward, Vector2.zero), "the prize button takes the tap");
		Assert.True(c.RunUntil(delegate() { return first.State == 3; }, 10), "the server marks the achievement claimed (19703)");
		Pocket.CAchievePrizeInfo after = new Pocket.CAchievePrizeInfo();
		c.Server.AchieveLevel(Uin, after);
		Assert.Equal(before.iExp + 10, after.iExp);
		Assert.Equal(gold + 1000, c.Server.GetPlayer(Uin).Gold);
		Assert.True(c.RunUntil(delegate() { return bronze.got.activeSelf && !bronze.getReward.activeSelf; }, 10), "the item shows the prize taken");

		UICamera.Tap(c.Find("UI Root/Achievement").GetComponent<AchievementUIControl>().Btn_Close, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/Achievement") == null; }, 10), "the achievement panel closed");
	}

	[Fact]
	public void ALevelPrizeIsPaidOnceAndOnlyWhenTheLevelIsReached()
	{
		c.AtHome();
		Pocket.CAchievePrizeInfo info = new Pocket.CAchievePrizeInfo();
		c.Server.AchieveLevel(Uin, info);
		// Levels count from 1. Level n's claimed flag is bit n - 1 of llPrizeFlag, and its config
		// is at index n - 1. For example, level 3 is bit 2 (value 4) and config [2].
		int next = info.iLv + 1;
		Player p = c.Server.GetPlayer(Uin);
		// What the panel's claim button sends for the next level, not reached yet: refused.
		GameSvrLogic.Instance().GetAchievePrizeRequest(next);
		c.Wait(1.5);
		Pocket.CAchievePrizeInfo now = new Pocket.CAchievePrizeInfo();
		c.Server.AchieveLevel(Uin, now);
		// An unchanged flag means the early claim was refused.
		Assert.Equal(info.llPrizeFlag, now.llPrizeFlag);
		long gold = p.Gold;

		// The points that reach it, then the claim twice: paid once.
		c.Server.Grant(Uin, Pocket.PocketMacros.SPEC_ITEM_ID_ACHIEVE, info.iNexLvExp - info.iExp);
		com.tencent.branevik.happy28.TAchievePrizeCfg cfg = (com.tencent.branevik.happy28.TAchievePrizeCfg)ConfigManager.GetInstance().GetConfigList<com.tencent.branevik.happy28.TAchievePrizeCfg>()[next - 1];
		GameSvrLogic.Instance().GetAchievePrizeRequest(next);
		// Taken as gold because the assertion compares it with gold.
		Assert.True(c.RunUntil(delegate() { return p.Gold == gold + cfg.PrizeList[0].Count; }, 10), "the level's gold paid (19710)");
		Assert.True(c.RunUntil(delegate() { return (Quests().AchievePrizeInfo.llPrizeFlag & (1L << (next - 1))) != 0; }, 10), "the client marks the level claimed");
		// The second claim of the same level must pay nothing more.
		GameSvrLogic.Instance().GetAchievePrizeRequest(next);
		c.Wait(1.5);
		Assert.Equal(gold + cfg.PrizeList[0].Count, p.Gold);
	}

	/// <summary>
	/// The newest prize popup: the last of that name under the 2D UI root, drawn on top.
	/// </summary>
	GameObject NewestAward()
	{
		Transform root = c.Find("GlobalObject/UI Root(2D)").transform;
		// Scans from the last child back, since the newest popup is appended last and drawn on
		// top. Null when none is shown.
		for (int i = root.childCount - 1; i >= 0; i--)
		{
			if (root.GetChild(i).name == "AwardUI(Clone)")
			{
				return root.GetChild(i).gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// The points that reach the next level, then the panel's claim button: the prize popup names
	/// the level's diamonds with the count the panel shows (19710).
	/// </summary>
	[Fact]
	public void TheLevelPrizePopupNamesTheDiamonds()
	{
		c.AtHome();
		// The client shows its prize popups one after another: those other tests left open close first,
		// the newest (on top) first; one a scene switch orphaned no longer closes and stays behind.
		for (GameObject shown = NewestAward(); shown != null; shown = NewestAward())
		{
			UICamera.Tap(shown.GetComponent<AwardUI>().CloseButton.gameObject, Vector2.zero);
			// A popup that doesn't go within 5 is left behind; the loop stops rather than tapping
			// it forever.
			if (!c.RunUntil(delegate() { return NewestAward() != shown; }, 5))
			{
				break;
			}
		}
		Pocket.CAchievePrizeInfo info = new Pocket.CAchievePrizeInfo();
		c.Server.AchieveLevel(Uin, info);
		c.Server.Grant(Uin, Pocket.PocketMacros.SPEC_ITEM_ID_ACHIEVE, info.iNexLvExp - info.iExp);
		c.Tap(Bottom + "AhievementBtn");
		const string Panel = "UI Root/Achievement/";
		// Waits for the client to see the new level before looking for the claim button.
		Assert.True(c.RunUntil(delegate() { return Quests().AchievePrizeInfo.iLv > info.iLv && c.Active(Panel + "getReward"); }, 20), "the panel offers the level prize");
		// Read before the tap; the popup's count must match it.
		string count = c.Label(Panel + "AwardItem2/Count");
		c.Tap(Panel + "getReward");
		const string Item = "root/ItemList/Container/AwardItem 1/";
		Assert.True(c.RunUntil(delegate() { return NewestAward() != null && NewestAward().transform.Find(Item + "Name").GetComponent<UILabel>().text == "Diamonds"; }, 10), "the popup names the diamonds");
		Assert.Equal(count, NewestAward().transform.Find(Item + "Count").GetComponent<UILabel>().text);
		UICamera.Tap(NewestAward().GetComponent<AwardUI>().CloseButton.gameObject, Vector2.zero);
		UICamera.Tap(c.Find("UI Root/Achievement").GetComponent<AchievementUIControl>().Btn_Close, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/Achievement") == null; }, 10), "the achievement panel closed");
	}

	[Fact]
	public void AnAchievementDoneIsPushedAndMarksTheHomeButton()
	{
		c.AtHome();
		// 50 rounds finish the rounds group's second level (19702, then 19711).
		QuestRecord seasoned = c.Server.QuestsOf(Uin).Find(delegate(QuestRecord q) { return q.Id == 2005090004; });
		seasoned.State = 1;
		seasoned.Done = 0;
		// Refetches so the client model holds the reset achievement before the progress push
		// arrives.
		GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
		c.Wait(1);
		c.Server.AdvanceQuests(Uin, GameServer.CondRounds, 50);
		Assert.True(c.RunUntil(delegate()
		{
			// In the client model the pushed done achievement carries state 4, under key 2 of
			// AchieveDic.
			return Quests().AchieveDic[2].Exists(delegate(Pocket.CQuestInfoDetail d) { return d.iQuestID == 2005090004 && d.bQuestState == 4; });
		}, 10), "the done achievement reaches the quest model");
		Assert.True(c.Active(Bottom + "AhievementBtn/MsgSign"), "the achievement button's red dot");
	}

	const string ActivityRoot = "UI Root/ActivityUI/ActivityPanel/Root/";

	[Fact]
	public void TheActivityPanelListsTheActivitiesAndPaysALoginDaysTier()
	{
		c.AtHome();
		// Index 3 holds the login days' claimed tiers as bits. Clearing bit 0 makes the first
		// day's tier claimable again.
		c.Server.LoginDaysOf(Uin)[3] &= ~1L;
		// What the client asks after each login (19929, type 7).
		GameSvrLogic.Instance().ReqActivityInfo((int)Pocket.EnumClientActType.ECAT_ACCUM_LOGIN);
		c.Wait(1);
		c.Tap(Bottom + "ActivityBtn");
		Assert.True(c.RunUntil(delegate()
		{
			return c.Label(ActivityRoot + "List/Grid/Item0/Label") == "Login days" && c.Label(ActivityRoot + "List/Grid/Item1/Label") == "Top-up gifts"
				&& c.Active(ActivityRoot + "SubUIRoot/ActTotalLoginUI");
		}, 20), "the activity list (19952) with the login days shown");
		GameObject claim = c.Find(ActivityRoot + "SubUIRoot/ActTotalLoginUI/BtnGetPrize");
		Assert.True(claim.GetComponent<UIButton>().isEnabled, "the first day's gift can be taken");
		long gold = c.Server.GetPlayer(Uin).Gold;
		Assert.True(UICamera.Tap(claim, Vector2.zero), "the take button takes the tap");
		// Bit 0 set means the first tier is now claimed.
		Assert.True(c.RunUntil(delegate() { return c.Server.GetPlayer(Uin).Gold == gold + 1000 && (c.Server.LoginDaysOf(Uin)[3] & 1) == 1; }, 10), "the gift paid (19930)");
		Assert.True(c.RunUntil(delegate() { return c.Find(ActivityRoot + "SubUIRoot/ActTotalLoginUI/BtnGetPrize/Sprite").GetComponent<UISprite>().spriteName == "btn_text_get02i"; }, 10), "the button shows it taken");

		c.Tap(ActivityRoot + "List/Grid/Item1");
		// Checked straight after the tap: switching the list item shows its view at once.
		Assert.True(c.Active(ActivityRoot + "SubUIRoot/ActTotalChargeUI") && !c.Active(ActivityRoot + "SubUIRoot/ActTotalLoginUI"), "the top-up gifts shown");
		c.Tap(ActivityRoot + "CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/ActivityUI") == null; }, 10), "the activity panel closed");
	}

	[Fact]
	public void AnActivityTierIsPaidOnceAndOnlyWhenReached()
	{
		c.AtHome();
		// [0] is the amount topped up and [1] the claimed-tier bits. 600 reaches the first tier
		// (500) but not the second (1000).
		c.Server.TopUpOf(Uin)[0] = 600;
		c.Server.TopUpOf(Uin)[1] = 0;
		// What the views' take buttons send: tiers not reached, the top-up's second (1000) and the
		// login days' third (7 days), refused.
		GameSvrLogic.Instance().ReqActivityPrize(GameServer.TopUpActivity, new int[] { 1 });
		GameSvrLogic.Instance().ReqActivityPrize(GameServer.LoginDaysActivity, new int[] { 2 });
		c.Wait(1.5);
		Assert.Equal(0, c.Server.TopUpOf(Uin)[1]);
		// Bit 2 (value 4) is the third login tier, index 2 in the request.
		Assert.Equal(0, c.Server.LoginDaysOf(Uin)[3] & 4);

		// The top-up's first tier (500) twice: paid once.
		Player p = c.Server.GetPlayer(Uin);
		long gold = p.Gold;
		GameSvrLogic.Instance().ReqActivityPrize(GameServer.TopUpActivity, new int[] { 0 });
		GameSvrLogic.Instance().ReqActivityPrize(GameServer.TopUpActivity, new int[] { 0 });
		// The second claim of tier 0 is the one refused; its toast text is compared as shown.
		Assert.True(c.RunUntil(delegate() { return c.Label("GlobalObject/UI Root(2D)/ToastUI(Clone)/Content") == "奖励未达到领取条件或已经领取过了"; }, 5), "the refusal's toast");
		c.Wait(1.5);
		Assert.Equal(gold + 5000, p.Gold);
		// Only bit 0 is set: tier 0 claimed once.
		Assert.Equal(1, c.Server.TopUpOf(Uin)[1]);
	}

	[Fact]
	public void AnImportantNoticePopsUpAndIKnowClosesIt()
	{
		c.AtHome();
		// What the version check does when the version file names a notice picture.
		DataReader.GetInstance().noticeToShow = "notice.png";
		DataReader.GetInstance().ProcessImportantNotice();
		const string popup = "UI Root/ActivityPopup/ActivityPanel/Root/";
		Assert.True(c.RunUntil(delegate() { return c.Active(popup + "JoinInBtn") && c.Label(popup + "JoinInBtn/LabelSprite") == "我知道了"; }, 10), "the notice pop-up");
		c.Tap(popup + "JoinInBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active("UI Root/ActivityPopup"); }, 10), "the pop-up closed");
	}

	[Fact]
	public void TheOnlineBoxOpensWhenItsWaitIsOverAndPaysOnce()
	{
		c.AtHome();
		long[] box = c.Server.OnlineBoxOf(Uin);
		// [1] counts the boxes opened. [2] is moved 60 s back, so a first wait of up to 60 s is
		// already over.
		box[1] = 0;
		box[2] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60;
		// What the box asks when it is shown or its count-down ends (19929, type 18).
		GameSvrLogic.Instance().ReqActivityInfo(18);
		const string btn = "UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/OnlineRewardBox";
		Assert.True(c.RunUntil(delegate() { return c.Label(btn + "/StateLabel") == "打开"; }, 10), "the first box ready to open");
		c.Wait(1);
		long gold = c.Server.GetPlayer(Uin).Gold;
		c.Tap(btn);
		// Gold 200 and one box opened, together.
		Assert.True(c.RunUntil(delegate() { return c.Server.GetPlayer(Uin).Gold == gold + 200 && box[1] == 1; }, 10), "the box's gift paid (19930, activity 35)");
		// The store pays before the answer reaches the client: its label follows.
		Assert.True(c.RunUntil(delegate() { return c.Label(btn + "/RewardLabel") == "+200"; }, 5), "the box's reward label: " + c.Label(btn + "/RewardLabel"));

		// The second box before its wait is over: refused.
		GameSvrLogic.Instance().ReqActivityPrize(GameServer.OnlineBoxActivity, new int[] { 2 });
		c.Wait(1.5);
		Assert.Equal(gold + 200, c.Server.GetPlayer(Uin).Gold);
		Assert.Equal(1, box[1]);
	}

	const string SignInBtn = "UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/SignInBtn";

	/// <summary>
	/// The sign-in button of the day-login panel that is showing, or null.
	/// </summary>
	static GameObject ShownClaimButton()
	{
		// Only direct children of "UI Root" named DayLoginRewardPanel are looked at. Null when the
		// root or an active button is missing.
		GameObject uiRoot = GameObject.Find("UI Root");
		if (uiRoot == null)
		{
			return null;
		}
		for (int i = 0; i < uiRoot.transform.childCount; i++)
		{
			Transform panel = uiRoot.transform.GetChild(i);
			Transform btn = panel.name == "DayLoginRewardPanel" ? panel.Find("view/root/GetRewardBtn/BtRoot") : null;
			if (btn != null && btn.gameObject.activeInHierarchy)
			{
				return btn.gameObject;
			}
		}
		return null;
	}

	GameObject TapSignIn()
	{
		c.Tap(SignInBtn);
		GameObject btn = null;
		// A timeout is not asserted here; the caller gets null and can retry.
		c.RunUntil(delegate() { btn = ShownClaimButton(); return btn != null; }, 10);
		return btn;
	}

	GameObject OpenDayLogin()
	{
		GameObject claim = TapSignIn();
		if (claim == null)
		{
			// The panel the home screen opened by itself earlier in the session may be left without
			// its view (home scene built again): drop it, the button builds a fresh one.
			Transform old = GameObject.Find("GlobalObject").transform.Find("DayLoginPanel");
			if (old != null)
			{
				// Destroy takes effect only at the end of the frame, hence the wait before the
				// second tap.
				UnityEngine.Object.Destroy(old.gameObject);
				c.Wait(0.5);
			}
			claim = TapSignIn();
		}
		Assert.True(claim != null, "the day-login panel with its sign-in button");
		return claim;
	}

	[Fact]
	public void DayLoginShowsEachDaysRewardAndTheMonthsRewards()
	{
		c.AtHome();
		// BtRoot's parent is GetRewardBtn, and its parent is view/root, which holds the week and
		// month items.
		Transform root = OpenDayLogin().transform.parent.parent;
		Assert.True(c.RunUntil(delegate() { return root.Find("WeekSignIn/DaySignInItem7/RewardLab").GetComponent<UILabel>().text == "1000金币"; }, 5), "the seventh day's reward");
		Assert.Equal("1000金币", root.Find("WeekSignIn/DaySignInItem1/RewardLab").GetComponent<UILabel>().text);
		Assert.Equal("2000金币", root.Find("TotalReward/FirstReward/BG/RewadLab").GetComponent<UILabel>().text);
		Assert.True(UICamera.Tap(root.Find("CloseBtn").gameObject, Vector2.zero), "the close tap");
		Assert.True(c.RunUntil(delegate() { return ShownClaimButton() == null; }, 10), "the panel closes");
	}

	[Fact]
	public void DayLoginSignsInOnceADayAndPaysItsGold()
	{
		c.AtHome();
		GameObject claim = OpenDayLogin();
		c.Wait(1);

		// Whole UTC days since 1970. For example, 1728000000 s / 86400 = day 20000. signIn[0] is
		// the last signed day and [2] the number of sign-ins.
		long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
		long[] signIn = c.Server.SignInOf(Uin);
		long signs = signIn[2];
		// False when an earlier test already signed today; then only the refused second claim is
		// checked.
		bool claimedHere = signIn[0] != today;
		if (claimedHere)
		{
			long before = c.Server.GetPlayer(Uin).Gold;
			Assert.True(UICamera.Tap(claim, Vector2.zero), "the sign-in button takes the tap");
			Assert.True(c.RunUntil(delegate() { return c.Server.SignInOf(Uin)[0] == today; }, 10), "the server counts the sign-in (19951)");
			Assert.Equal(signs + 1, c.Server.SignInOf(Uin)[2]);
			Assert.Equal(before + GameServer.SignInGold, c.Server.GetPlayer(Uin).Gold);
			signs++;
			c.Wait(1.5);
		}

		// A second claim the same day is refused and pays nothing.
		long gold = c.Server.GetPlayer(Uin).Gold;
		// Asks for the next day's sign-in (signs + 1) on a day already signed.
		GameSvrLogic.Instance().GetClaimRewardRequest(GameInfo.Instance().Uin, Pocket.EnumClaimRewardType.ECRT_WEEK_SIGN_IN, (int)signs + 1, null);
		c.Wait(1.5);
		Assert.Equal(signs, c.Server.SignInOf(Uin)[2]);
		Assert.Equal(gold, c.Server.GetPlayer(Uin).Gold);

		// Signed here today, the same button closes the panel (signed before, the panel may hold
		// older info: its close button).
		claim = ShownClaimButton();
		Assert.True(claim != null, "the panel still shows after the refused claim");
		GameObject close = claimedHere ? claim : claim.transform.parent.parent.Find("CloseBtn").gameObject;
		Assert.True(UICamera.Tap(close, Vector2.zero), "the close tap");
		Assert.True(c.RunUntil(delegate() { return ShownClaimButton() == null; }, 10), "the panel closes");
	}
}
