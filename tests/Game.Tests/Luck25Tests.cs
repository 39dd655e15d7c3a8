using System.Reflection;
using PocketServer;
using Pocket;
using UnityEngine;
using Xunit;
using com.tencent.branevik.happy28;

/// <summary>
/// Luck25 / 28 (TF room 28100+room) from the home screen against the server stand-in, and
/// the 28 rule as the client's practice table ranks two hands (TutorialSystem.CompareWinner).
/// </summary>
[Collection("client")]
public class Luck25Tests
{
	const string ModeBtn = "UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/ClassicModeBtn";
	const string View = "UI Root/Luck25GameMainView(Clone)/";
	const string Room1 = "UI Root/HomeSceneMenu/ChoiceRoom/Luck25RoomRoot/scrollViewRoot/GameObject1/Item(Clone)";
	const string Phrases = "UI Root/ChatSideBar/Container/StaticChatUI/Scroll View/Box";
	const string Toast = "GlobalObject/UI Root(2D)/ToastUI(Clone)/Content";
	const string Confirm = "GlobalObject/UI Root(2D)/DialogUI(Clone)/root/Button_1";
	const string RoomList = "UI Root/HomeSceneMenu/ChoiceRoom/Luck25RoomRoot/";
	/// <summary>The 28 lessons' bits: a player past them, so the room requests go to the server.</summary>
	const ulong Lessons28 = (1UL << 1) | (1UL << 40) | (1UL << 51) | 32;

	readonly ClientFixture c;

	public Luck25Tests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// From the home screen into room 1's table, as a player past the 28 lessons.
	/// </summary>
	TFTable EnterTable()
	{
		GameInfo.Instance().tutorState |= Lessons28;
		c.Tap(ModeBtn);
		if (!c.Active("UI Root/HomeSceneMenu/ChoiceRoom/Luck25RoomRoot"))
		{
			// The classic button's level gate reads ExperienceCfg, not yet real data: open the list as it does.
			pocket.tencent.com.HomeSceneUI.Instacne.ShowSelectRoomView(pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25);
		}
		Assert.True(c.RunUntil(delegate() { return c.Find(Room1) != null; }, 10), "the room list");
		c.Tap(Room1);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "Luck25Scene" && c.Find("UI Root/ChatSideBar") != null; }, 15), "the table");
		TFTable table = c.Server.TableOf(Uin);
		Assert.NotNull(table);
		return table;
	}

	/// <summary>
	/// The table menu's second item (after change table), exit, as a player names it; back on the home screen.
	/// </summary>
	void LeaveTable()
	{
		c.Tap(View + "backToHomeBtn");
		Assert.True(c.RunUntil(delegate() { GameObject m = c.Find("UI Root/MenuUI/MenuPanel"); return m != null && m.transform.childCount == 2; }, 5), "the table menu");
		c.Wait(1);
		c.Tap("UI Root/MenuUI/MenuPanel/ImageMenuItem(Clone)#2");
		// Mid-game the client asks first.
		Assert.True(c.RunUntil(delegate() { return c.Active(Confirm) && UICamera.Tap(c.Find(Confirm), Vector2.zero) || c.Server.TableOf(Uin) == null; }, 10), "left the table");
		Assert.True(c.RunUntil(delegate() { return c.Server.TableOf(Uin) == null; }, 10), "left the table");
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 30), "back home");
	}

	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	[Fact]
	public void EnterRoomPlayARoundAndLeave()
	{
		c.AtHome();
		TFTable table = EnterTable();
		Assert.Equal(1, table.Room);
		// The server starts the game; the player's turn comes first.
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the game starts");
		long before = c.Server.GetPlayer(Uin).Gold;
		// A bet over the player's gold is refused: nothing on the table changes.
		GameSvrLogic.Instance().ReqTfUserBet(1, before + 1, true);
		c.Wait(1);
		Assert.Equal(1, table.Data.astPlayer[0].bBallCount);
		Assert.Equal(0, table.Turn);
		// Draw a ball on the first turn, then give up on the next one.
		c.Tap(View + "quickNeedBallBtn");
		Assert.True(c.RunUntil(delegate() { return table.Data.astPlayer[0].bBallCount == 2; }, 10), "a ball drawn");
		// The player sees the first (hidden) ball at the seat.
		string first = "Ball_" + table.Data.astPlayer[0].szBall[0] + "Big";
		Assert.True(c.RunUntil(delegate() { return Sprite(View + "Heads/Seat0/Balls7/0") == first; }, 10),
			"the seat's first ball: " + Sprite(View + "Heads/Seat0/Balls7/0") + ", expected " + first);
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the player's turn again");
		c.Tap(View + "giveUpBtn");
		Assert.True(c.RunUntil(delegate() { return !table.Playing; }, 30), "the game ends");
		Player p = c.Server.GetPlayer(Uin);
		Assert.Equal(before - GameServer.TFAnte - 100, p.Gold);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 == p.Gold; }, 10), "the client's gold follows");
		LeaveTable();
	}

	/// <summary>
	/// The chat button slides the side bar in (its phrases first).
	/// </summary>
	void OpenChat()
	{
		c.Tap(View + "chatBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Phrases) && !c.Find("UI Root/ChatSideBar/Container").GetComponent<TweenPosition>().enabled; }, 5), "the chat side bar's phrases");
	}

	[Fact]
	public void ChatAPhraseAtTheTable()
	{
		c.AtHome();
		EnterTable();
		const string bubble = "UI Root/ChatBubble/Bubble 1";
		OpenChat();
		c.Tap(Phrases + "/StaticChatBox(Clone)");
		Assert.True(c.RunUntil(delegate() { return c.Active(bubble) && c.Label(bubble + "/Panel/Label") == "Content 1"; }, 5), "the player's bubble");
		Assert.True(c.RunUntil(delegate() { return !c.Active("UI Root/ChatSideBar"); }, 5), "the side bar slides away");
		// Another phrase at once is too much talk: the server refuses it, the client says so and
		// keeps the bubble.
		OpenChat();
		Assert.True(UICamera.Tap(c.Find(Phrases).transform.GetChild(2).gameObject, Vector2.zero), "tap the second phrase");
		Assert.True(c.RunUntil(delegate() { return c.Label(Toast) == "发言太频繁，请稍后再试"; }, 5), "the too-much toast: " + c.Label(Toast));
		Assert.Equal("Content 1", c.Label(bubble + "/Panel/Label"));
		LeaveTable();
	}

	[Fact]
	public void QuickEnterARelaxTableSwitchTableAndDraw()
	{
		c.AtHome();
		GameInfo.Instance().tutorState |= Lessons28;
		int step = GameServer.TFStepMs;
		TFTable table;
		try
		{
			// The first game starts 9 s after sitting down: time to change tables before it.
			GameServer.TFStepMs = 3000;
			pocket.tencent.com.HomeSceneUI.Instacne.OpsSignal.Dispatch("luck28Relax", 0);
			Assert.True(c.RunUntil(delegate() { return c.Active(RoomList + "quickEnterBtn"); }, 10), "the relax room list");
			c.Tap(RoomList + "quickEnterBtn");
			Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/ChatSideBar") != null && c.Server.TableOf(Uin) != null; }, 15), "the table");
			TFTable first = c.Server.TableOf(Uin);
			Assert.True(first.Relax);
			Assert.Equal(pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX, DataReader.GetInstance().GetLuck25Model().GameMode);
			// The table menu's "change table", confirmed: another table of the same room.
			c.Tap(View + "backToHomeBtn");
			Assert.True(c.RunUntil(delegate() { GameObject m = c.Find("UI Root/MenuUI/MenuPanel"); return m != null && m.transform.childCount == 2; }, 5), "the table menu");
			c.Wait(1);
			Assert.True(UICamera.Tap(c.Find("UI Root/MenuUI/MenuPanel").transform.GetChild(0).gameObject, Vector2.zero), "tap change table");
			Assert.True(c.RunUntil(delegate() { return c.Active(Confirm) && UICamera.Tap(c.Find(Confirm), Vector2.zero); }, 5), "confirm");
			Assert.True(c.RunUntil(delegate() { return c.Server.TableOf(Uin) != first; }, 5), "another table");
			table = c.Server.TableOf(Uin);
			Assert.Equal(first.Room, table.Room);
		}
		finally
		{
			GameServer.TFStepMs = step;
		}
		// A relax table's bets are nothing: the first turn draws a ball for the ante alone.
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the game starts");
		c.Tap(View + "quickNeedBallBtn");
		Assert.True(c.RunUntil(delegate() { return table.Data.astPlayer[0].bBallCount == 2; }, 10), "a ball drawn");
		Assert.Equal(GameServer.TFAnte, table.Bets[0]);
		LeaveTable();
	}

	[Fact]
	public void TheRelaxPopUpLeadsToARelaxTable()
	{
		c.AtHome();
		GameInfo.Instance().tutorState |= Lessons28;
		// What the home screen opens after the login: the pop-ups of the activity entries (19952).
		pocket.tencent.com.HomeSceneUI.Instacne.OpenActivityPopup(1);
		const string join = "UI Root/ActivityPopup/ActivityPanel/Root/JoinInBtn";
		Assert.True(c.RunUntil(delegate() { return c.Active(join) && c.Label(join + "/LabelSprite") == "立即参与"; }, 10), "the relax pop-up");
		c.Tap(join);
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/ChatSideBar") != null && c.Server.TableOf(Uin) != null; }, 15), "the table");
		Assert.True(c.Server.TableOf(Uin).Relax, "a relax table");
		LeaveTable();
	}

	/// <summary>
	/// The player's quest of that id as the client's quest model has it (a task or an achievement).
	/// </summary>
	static CQuestInfoDetail ClientQuest(int id)
	{
		pocket.tencent.com.QuestModel model = QuestTests.Quests();
		System.Predicate<CQuestInfoDetail> match = delegate(CQuestInfoDetail d) { return d.iQuestID == id; };
		return model.QuestInfoList.Find(match) ?? model.AchieveDic[2].Find(match);
	}

	[Fact]
	public void APlayedRoundMovesTheRoundsTaskAndAchievement()
	{
		c.AtHome();
		const int dailyRounds = 2005010002;
		const int regular = 2005090002;
		foreach (QuestRecord q in c.Server.QuestsOf(Uin))
		{
			if (q.Id == dailyRounds || q.Id == regular)
			{
				q.State = 1;
				q.Done = 0;
			}
		}
		TFTable table = EnterTable();
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the game starts");
		c.Tap(View + "giveUpBtn");
		Assert.True(c.RunUntil(delegate() { return !table.Playing; }, 30), "the game ends");
		Assert.True(c.RunUntil(delegate()
		{
			CQuestInfoDetail task = ClientQuest(dailyRounds);
			CQuestInfoDetail achieve = ClientQuest(regular);
			return task != null && task.astCondList[0].iFinishedNum == 1 && achieve != null && achieve.astCondList[0].iFinishedNum == 1;
		}, 10), "the round's progress pushed (19702) to the task and the achievement");
		LeaveTable();
	}

	[Fact]
	public void TheRoundQuestShowsAndAWinFinishesIt()
	{
		c.AtHome();
		TFTable table = EnterTable();
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the game starts");
		int quest = table.Data.astPlayer[0].iQuestID;
		// The quest icon opens the panel with the server's quest.
		Assert.True(c.RunUntil(delegate() { return c.Active(View + "btn_roundQuest"); }, 5), "the quest icon");
		c.Tap(View + "btn_roundQuest");
		TRandomQuestInTFCfg cfg = ConfigManager.GetInstance().GetConfig<TRandomQuestInTFCfg>(quest);
		Assert.Equal(cfg.DescAll, c.Label("UI Root/RoundQuestUI/lb_questDes"));
		Assert.Equal(cfg.ScenePrize[0].PrizeItemCnt.ToString(), c.Label("UI Root/RoundQuestUI/lb_prizeNum"));
		// The opponents are out (set in the server's store): the player's draw wins the game and the quest's prize.
		long before = c.Server.GetPlayer(Uin).Gold;
		table.Out[1] = table.Out[2] = true;
		c.Tap(View + "quickNeedBallBtn");
		Assert.True(c.RunUntil(delegate() { return !table.Playing; }, 10), "the game ends");
		Assert.Equal(before - GameServer.TFAnte - 100 + table.Data.PrizePoolInfo[0] + cfg.ScenePrize[0].PrizeItemCnt, c.Server.GetPlayer(Uin).Gold);
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/RoundQuestUI/go_finishMask"); }, 10), "the finished quest");
		LeaveTable();
	}

	string Sprite(string path)
	{
		GameObject go = c.Find(path);
		UISprite s = go != null && go.activeSelf ? go.GetComponent<UISprite>() : null;
		return s != null ? s.spriteName : null;
	}

	static CTFPlayerInfo Hand(params byte[] balls)
	{
		CTFPlayerInfo p = new CTFPlayerInfo();
		p.bBallCount = (byte)balls.Length;
		for (int i = 0; i < balls.Length; i++)
		{
			p.szBall[i] = balls[i];
		}
		return p;
	}

	static CTFPlayerInfo Winner(CTFPlayerInfo first, CTFPlayerInfo second)
	{
		MethodInfo m = typeof(TutorialSystem).GetMethod("CompareWinner", BindingFlags.Instance | BindingFlags.NonPublic);
		return (CTFPlayerInfo)m.Invoke(TutorialSystem.GetInstance(), new object[] { first, second });
	}

	[Fact]
	public void The28RuleBustTieAndWin()
	{
		CTFPlayerInfo bust = Hand(15, 14);
		CTFPlayerInfo under = Hand(3, 4);
		// Over 28 loses to a hand at or under it, either way round.
		Assert.Same(under, Winner(bust, under));
		Assert.Same(under, Winner(under, bust));
		// Both under: the higher sum wins.
		CTFPlayerInfo high = Hand(10, 9, 8);
		Assert.Same(high, Winner(high, under));
		// Equal sums: the higher top ball; a full tie goes to the second hand.
		CTFPlayerInfo top = Hand(12, 1);
		CTFPlayerInfo flat = Hand(7, 6);
		Assert.Same(top, Winner(flat, top));
		Assert.Same(top, Winner(top, flat));
		CTFPlayerInfo same = Hand(12, 1);
		Assert.Same(same, Winner(top, same));
		// Both bust: the higher top ball.
		Assert.Same(bust, Winner(Hand(13, 11, 10), bust));
		// The server stand-in settles by the same rule.
		Assert.Equal(1, GameServer.TFCompare(bust.szBall, bust.bBallCount, under.szBall, under.bBallCount));
		Assert.Equal(0, GameServer.TFCompare(high.szBall, high.bBallCount, under.szBall, under.bBallCount));
	}
}
