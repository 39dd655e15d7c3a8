using System.Collections.Generic;
using Pocket;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// BlackJack (TO room 29100+room) from the home screen against the server stand-in: enter a
/// room, one round (grab the bank, bet, ask for cards, result, gold), leave; the table's second
/// round after the first entry's practice; then the 21 rule.
/// </summary>
[Collection("client")]
public class BlackJackTests
{
	const string ModeBtn = "UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/BlackJackModeBtnRoot/BlackJackModeBtn";
	const string RoomItem = "UI Root/HomeSceneMenu/ChoiceRoom/BlackJackRoomRoot/scrollViewRoot/GameObject1/Item(Clone)";
	const string Main = "UI Root/BlackJackGameMainView(Clone)/";
	const string QZ = "UI Root/CenterRoot/BlackJackGameQZ(Clone)";
	const string XZ = "UI Root/CenterRoot/BlackJackGameXiaZhu(Clone)";
	const string Result = "UI Root/CenterRoot/BlackJackResultView(Clone)/";

	readonly ClientFixture c;

	public BlackJackTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// From home to the table: the player has done the BlackJack lessons (stored through the
	/// client's own tutorial sync), taps the mode and the first room.
	/// </summary>
	static void EnterTable(ClientFixture c)
	{
		c.AtHome();
		ulong done = (1UL << 14) | (1UL << 41) | (1UL << 54) | 32;
		if ((GameInfo.Instance().tutorState & done) != done)
		{
			GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, GameInfo.Instance().tutorState | done);
			Assert.True(c.RunUntil(delegate() { return (GameInfo.Instance().tutorState & done) == done; }, 10), "tutorial progress stored");
		}
		c.Tap(ModeBtn);
		Assert.True(c.RunUntil(delegate() { return c.Active(RoomItem); }, 10), "the BlackJack room list");
		c.Tap(RoomItem);
	}

	static bool Shows(string text)
	{
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
		{
			if (label.gameObject.activeInHierarchy && label.text != null && label.text.Contains(text))
			{
				return true;
			}
		}
		return false;
	}

	static void Leave(ClientFixture c)
	{
		c.Tap(Main + "backToHomeBtn");
		Transform menu = c.Find("UI Root/MenuUI/MenuPanel").transform;
		Assert.True(c.RunUntil(delegate() { return menu.childCount == 3; }, 5), "the table menu");
		c.Wait(1);
		Assert.True(UICamera.Tap(menu.GetChild(2).gameObject, Vector2.zero), "exit");
		// Mid-hand the client asks first.
		c.RunUntil(delegate() { return ConfirmDialog() || Application.loadedLevelName == "HomeScene"; }, 3);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 20), "back home");
	}

	internal static bool ConfirmDialog()
	{
		foreach (UIButton b in Object.FindObjectsOfType<UIButton>())
		{
			if (b.name == "Button_1" && b.gameObject.activeInHierarchy)
			{
				return UICamera.Tap(b.gameObject, Vector2.zero);
			}
		}
		return false;
	}

	[Fact]
	public void OneRoundFromHomeChangesGoldAndLeaves()
	{
		EnterTable(c);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "BlackJackScene" && c.Active(Main + "Heads/Seat2"); }, 15), "the table");
		ulong uin = GameInfo.Instance().Uin;
		long before = c.Server.GetPlayer(uin).Gold;
		Assert.Equal("底注:" + GameServer.BJackBasicScore, c.Label(Main + "baseScoreLab"));

		// Grab the bank: the panel offers "no grab" and the table's multiples; the player passes.
		Assert.True(c.RunUntil(delegate() { return c.Active(QZ); }, 15), "the grab-the-bank panel");
		Assert.Equal("1倍", c.Label(QZ + "/Multi/1/Label"));
		c.Tap(QZ + "/Multi/0");
		// Bet once a robot holds the bank.
		Assert.True(c.RunUntil(delegate() { return c.Active(XZ); }, 15), "the bet panel");
		Assert.Equal("2倍", c.Label(XZ + "/Multi/1/Label"));
		c.Tap(XZ + "/Multi/1");
		Assert.True(c.RunUntil(delegate() { return c.Server.BJackTableOf(uin).Seats[0].XZMulti == 2; }, 5), "the bet reached the table");
		// Second card, then every seat asks for cards: one more card, then stand.
		Assert.True(c.RunUntil(delegate() { return c.Active(Main + "cardState"); }, 15), "the hit / stand buttons");
		if (GameServer.BJackPoints(c.Server.BJackTableOf(uin).Seats[0].Cards) < 21)
		{
			c.Tap(Main + "needCard");
			Assert.True(c.RunUntil(delegate() { return c.Server.BJackTableOf(uin).Seats[0].Cards.Count == 3; }, 5), "a third card");
		}
		if (!c.Server.BJackTableOf(uin).Seats[0].Done)
		{
			Assert.True(c.RunUntil(delegate() { return c.Active(Main + "cardState"); }, 5), "the buttons again");
			c.Tap(Main + "dontCard");
		}
		// The result: victory or failure as the server settled it, and the gold moved by that much.
		Assert.True(c.RunUntil(delegate() { return c.Active(Result + "VictoryObj") || c.Active(Result + "FailureObj"); }, 15), "the result view");
		BJackSeat me = c.Server.BJackTableOf(uin).Seats[0];
		Assert.Equal(me.Won > 0, c.Active(Result + "VictoryObj"));
		Assert.NotEqual(0, me.Won);
		Assert.Equal(before + me.Won, c.Server.GetPlayer(uin).Gold);
		Leave(c);
		Assert.Null(c.Server.BJackTableOf(uin));
		const string gold = "UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum";
		Assert.True(c.RunUntil(delegate() { return c.Label(gold) == "[b]" + (before + me.Won) + "[-]"; }, 10), "the home gold: " + c.Label(gold));
	}

	/// <summary>
	/// At the hand's end each seat's points show the win mark by that seat's own result: a seat
	/// that won shows it, one that lost (and is not marked bust) does not.
	/// </summary>
	[Fact]
	public void HandEndMarksEachSeatByItsOwnResult()
	{
		EnterTable(c);
		ulong uin = GameInfo.Instance().Uin;
		Assert.True(c.RunUntil(delegate() { return c.Active(QZ); }, 20), "the grab-the-bank panel");
		c.Tap(QZ + "/Multi/0");
		Assert.True(c.RunUntil(delegate() { return c.Active(XZ); }, 15), "the bet panel");
		c.Tap(XZ + "/Multi/1");
		Assert.True(c.RunUntil(delegate() { return c.Active(Main + "cardState"); }, 15), "the hit / stand buttons");
		if (!c.Server.BJackTableOf(uin).Seats[0].Done)
		{
			c.Tap(Main + "dontCard");
		}
		Assert.True(c.RunUntil(delegate() { return c.Active(Result + "VictoryObj") || c.Active(Result + "FailureObj"); }, 15), "the result view");
		foreach (BJackSeat s in c.Server.BJackTableOf(uin).Seats)
		{
			BlackJackPlayerHeadView head = null;
			for (int i = 0; i < 5; i++)
			{
				BlackJackPlayerHeadView h = c.Find(Main + "Heads/Seat" + i).GetComponent<BlackJackPlayerHeadView>();
				if (h._playerUin == s.Uin)
				{
					head = h;
				}
			}
			Assert.NotNull(head);
			if (s.Won > 0 || !head.pokersOpenBombSp.activeSelf)
			{
				Assert.True(s.Won > 0 == head.pokersResultPointSwingObj.activeSelf, "the win mark of uin " + s.Uin + ", won " + s.Won);
			}
		}
		Leave(c);
	}

	/// <summary>
	/// The first entry plays the client's practice, then the server's table in the same scene: its
	/// second round still seats the two robots, and the panels offer and send the table's own
	/// multiples (1-3 to grab, 1, 2, 3, 5 to bet), not the practice's.
	/// </summary>
	[Fact]
	public void AfterThePracticeTheSecondRoundKeepsTheSeatsAndTheTablesMultiples()
	{
		c.AtHome();
		ulong uin = GameInfo.Instance().Uin;
		ulong before = GameInfo.Instance().tutorState;
		GameInfo.Instance().tutorState = (before | (1UL << 14) | 32) & ~((1UL << 41) | (1UL << 54));
		try
		{
			c.Tap(ModeBtn);
			Assert.True(c.RunUntil(delegate() { return c.Active(RoomItem); }, 10), "the BlackJack room list");
			c.Tap(RoomItem);
			Assert.True(c.RunUntil(delegate() { BJackTable t = c.Server.BJackTableOf(uin); return t != null && t.Round == 2 && c.Active(QZ); }, 240), "the table's second round");
			Assert.True(c.Active(Main + "Heads/Seat1") && c.Active(Main + "Heads/Seat2"), "both robots' seats");
			Assert.Equal("3倍", c.Label(QZ + "/Multi/3/Label"));
			Assert.False(c.Active(QZ + "/Multi/4"));
			c.Tap(QZ + "/Multi/0");
			Assert.True(c.RunUntil(delegate() { return c.Active(XZ); }, 15), "the bet panel");
			Assert.Equal("2倍", c.Label(XZ + "/Multi/1/Label"));
			c.Tap(XZ + "/Multi/1");
			Assert.True(c.RunUntil(delegate() { return c.Server.BJackTableOf(uin).Seats[0].XZMulti == 2; }, 5), "the bet reached the table");
			Leave(c);
		}
		finally
		{
			GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, before);
			Assert.True(c.RunUntil(delegate() { return GameInfo.Instance().tutorState == before; }, 10), "the lessons as they were");
		}
	}

	/// <summary>
	/// Switch table before the first deal (the server seats the player at another table), then
	/// say a phrase from the chat side bar: the server echoes it to the table and it shows
	/// in the player's bubble.
	/// </summary>
	[Fact]
	public void SwitchTableThenChatShowsThePhrase()
	{
		EnterTable(c);
		ulong uin = GameInfo.Instance().Uin;
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "BlackJackScene" && c.Server.BJackTableOf(uin) != null; }, 15), "the table");
		BJackTable first = c.Server.BJackTableOf(uin);
		Assert.True(c.RunUntil(delegate() { return PocketHost.Scenes.Tap(Main + "changeTabBtn").StartsWith("tapped"); }, 10), "the switch button");
		Assert.True(c.RunUntil(delegate()
		{
			BJackTable t = c.Server.BJackTableOf(uin);
			return t != null && t != first && DataReader.GetInstance().GetBJackModel().TableId == t.TableId;
		}, 10), "seated at another table");
		c.Tap(Main + "chatBtn");
		SayFirstPhrase(c, "Content 4");
		Leave(c);
	}

	/// <summary>
	/// An emote from the side bar's emote box (its thumbnail atlas is a blank bundle of the
	/// shipped pack): the server echoes it to the table and it plays on the player's seat.
	/// </summary>
	[Fact]
	public void EmoteFromTheBoxPlaysOnTheSeat()
	{
		EnterTable(c);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "BlackJackScene" && c.Find("UI Root/ChatSideBar") != null; }, 15), "the table");
		c.Tap(Main + "expressBtn");
		const string icon = "UI Root/ChatSideBar/Container/EmotionChatUI/Scroll View 1/Box/Emotion10101";
		Assert.True(c.RunUntil(delegate() { return c.Active(icon); }, 5), "the emote box");
		Assert.Null(GameObject.Find("SideEmotion 0"));
		c.Tap(icon);
		Assert.True(c.RunUntil(delegate() { return GameObject.Find("SideEmotion 0") != null; }, 5), "the emote on the seat");
		Transform emote = GameObject.Find("SideEmotion 0").transform;
		Assert.Equal("Emotion_10101(Clone)", emote.GetChild(0).name);
		Vector3 seat = BlackJackGameMainView.Instance.GetEmotionBindPos(0);
		Assert.Equal(seat.x, emote.position.x, 3);
		Assert.Equal(seat.y, emote.position.y, 3);
		Leave(c);
	}

	/// <summary>
	/// Taps the first phrase of the open chat side bar (ChatCfg, this game's rows); the player's
	/// bubble shows it once the server takes it.
	/// </summary>
	internal static void SayFirstPhrase(ClientFixture c, string phrase)
	{
		const string box = "UI Root/ChatSideBar/Container/StaticChatUI/Scroll View/Box";
		const string bubble = "UI Root/ChatBubble/Bubble 1/Panel/Label";
		Assert.True(c.RunUntil(delegate() { return c.Active(box); }, 5), "the phrases");
		Assert.True(UICamera.Tap(c.Find(box).transform.GetChild(0).gameObject, Vector2.zero), "a phrase");
		Assert.True(c.RunUntil(delegate() { return c.Active(bubble) && c.Label(bubble) == phrase; }, 5), "the bubble: " + c.Label(bubble));
	}

	/// <summary>
	/// The table refuses a player whose gold (in the server's store) is below its minimum: the
	/// client shows the "not enough gold" tip (609) and stays on the room list, unlocked.
	/// </summary>
	[Fact]
	public void EnterRefusedForGoldShowsTheTipAndStaysHome()
	{
		c.AtHome();
		Player p = c.Server.GetPlayer(GameInfo.Instance().Uin);
		long keep = p.Gold;
		p.Gold = GameServer.BJackBasicScore;
		try
		{
			EnterTable(c);
			string tip = ConfigManager.GetInstance().GetLanguage("#91023");
			Assert.True(c.RunUntil(delegate() { return Shows(tip); }, 10), "the tip " + tip);
			Assert.Equal("HomeScene", Application.loadedLevelName);
			Assert.Null(c.Server.BJackTableOf(p.Uin));
			Assert.True(ConfirmDialog(), "the tip closes");
		}
		finally
		{
			p.Gold = keep;
		}
		// The client learns its gold back (19900) before the next test.
		GameSvrLogic.Instance().GetPlayerInfo(p.Uin);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 == keep; }, 10), "the gold restored");
		// The list takes taps again (not locked), and goes back home.
		c.Tap("UI Root/HomeSceneMenu/ChoiceRoom/TopInfo/BackHomeBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(RoomItem); }, 5), "the room list closes");
	}

	/// <summary>
	/// The client's own count of a hand (BJackModel, what the table shows and what greys out "need
	/// card"): aces 11 or 1, faces 10; card codes 1-52 by suit (BlackJackCardBase).
	/// </summary>
	[Theory]
	[InlineData(new int[] { 1, 13 }, false, 21)]
	[InlineData(new int[] { 1, 14, 9 }, false, 21)]
	[InlineData(new int[] { 1, 5, 6 }, false, 12)]
	[InlineData(new int[] { 10, 24, 51 }, false, 30)]
	[InlineData(new int[] { 26, 40, 3 }, true, 14)]
	public void HandPointsCountAcesAsElevenOrOne(int[] cards, bool ignoreHidden, int points)
	{
		pocket.tencent.com.BJackModel model = new pocket.tencent.com.BJackModel();
		CTOTableData table = new CTOTableData();
		table.bPlayerCount = 1;
		table.astPlayer[0].dwUin = 42;
		table.astPlayer[0].bCardCount = (byte)cards.Length;
		for (int i = 0; i < cards.Length; i++)
		{
			table.astPlayer[0].szCardCharArray[i] = (byte)cards[i];
		}
		model.SyncTableData(table);
		Assert.Equal(points, model.GetTotalPointByUin(42, ignoreHidden));
		Assert.Equal(13, new BlackJackCardBase(26).CardNum);
		Assert.Equal(eCardShape.Diamond, new BlackJackCardBase(40).CardShape);
	}

	/// <summary>
	/// The 21 rule as the client's practice table settles it (TutorialSystem.CompareWithBanker):
	/// the higher hand wins, 3x at 21 and 2x at 20; two busts and equal hands go to the banker
	/// unless the player holds more cards.
	/// </summary>
	[Theory]
	[InlineData(new int[] { 10, 9 }, new int[] { 10, 13 }, "ETCWBR_OTHER_WIN", 2)]
	[InlineData(new int[] { 1, 13 }, new int[] { 9, 22 }, "ETCWBR_BANKER_WIN", 3)]
	[InlineData(new int[] { 10, 12, 5 }, new int[] { 10, 9, 5 }, "ETCWBR_BANKER_WIN", 1)]
	[InlineData(new int[] { 10, 8 }, new int[] { 10, 5, 3 }, "ETCWBR_OTHER_WIN", 1)]
	[InlineData(new int[] { 10, 8 }, new int[] { 9, 9 }, "ETCWBR_BANKER_WIN", 1)]
	[InlineData(new int[] { 7, 8 }, new int[] { 2, 3, 4, 5, 1 }, "ETCWBR_OTHER_WIN", 1)]
	public void CompareWithBankerBy21Rule(int[] banker, int[] other, string winner, int multi)
	{
		System.Reflection.MethodInfo compare = typeof(TutorialSystem).GetMethod("CompareWithBanker",
			System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		object[] args = { Bytes(banker), Bytes(other), 0 };
		object result = compare.Invoke(TutorialSystem.GetInstance(), args);
		Assert.Equal(winner, result.ToString());
		Assert.Equal(multi, (int)args[2]);
	}

	static byte[] Bytes(int[] cards)
	{
		byte[] b = new byte[cards.Length];
		for (int i = 0; i < cards.Length; i++)
		{
			b[i] = (byte)cards[i];
		}
		return b;
	}
}
