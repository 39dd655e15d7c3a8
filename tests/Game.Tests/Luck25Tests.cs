using System.Reflection;
using PocketServer;
using Pocket;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 9: Luck25 / 28 (TF room 28100+room) from the home screen against the server stand-in, and
/// the 28 rule as the client's practice table ranks two hands (TutorialSystem.CompareWinner).
/// </summary>
[Collection("client")]
public class Luck25Tests
{
	const string ModeBtn = "UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/ClassicModeBtn";
	const string View = "UI Root/Luck25GameMainView(Clone)/";
	const string Room1 = "UI Root/HomeSceneMenu/ChoiceRoom/Luck25RoomRoot/scrollViewRoot/GameObject1/Item(Clone)";

	readonly ClientFixture c;

	public Luck25Tests(ClientFixture client)
	{
		c = client;
	}

	[Fact]
	public void EnterRoomPlayARoundAndLeave()
	{
		c.AtHome();
		// A player past the 28 lessons (their bits set), so the room request goes to the server.
		GameInfo.Instance().tutorState |= (1UL << 1) | (1UL << 40) | (1UL << 51) | 32;
		c.Tap(ModeBtn);
		if (!c.Active("UI Root/HomeSceneMenu/ChoiceRoom/Luck25RoomRoot"))
		{
			// The classic button's level gate reads ExperienceCfg, not yet real data: open the list as it does.
			pocket.tencent.com.HomeSceneUI.Instacne.ShowSelectRoomView(pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25);
		}
		Assert.True(c.RunUntil(delegate() { return c.Find(Room1) != null; }, 10), "the room list");
		c.Tap(Room1);
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "Luck25Scene"; }, 15), "the table scene");
		TFTable table = c.Server.TableOf(uin);
		Assert.NotNull(table);
		Assert.Equal(1, table.Room);
		// The server starts the game; the player's turn comes first.
		Assert.True(c.RunUntil(delegate() { return table.Playing && table.Turn == 0; }, 15), "the game starts");
		long before = c.Server.GetPlayer(uin).Gold;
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
		Player p = c.Server.GetPlayer(uin);
		Assert.Equal(before - GameServer.TFAnte - 100, p.Gold);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 == p.Gold; }, 10), "the client's gold follows");
		c.Tap(View + "backToHomeBtn");
		// The table menu: change table, then exit.
		Assert.True(c.RunUntil(delegate() { GameObject m = c.Find("UI Root/MenuUI/MenuPanel"); return m != null && m.transform.childCount == 2; }, 5), "the table menu");
		c.Wait(1);
		Assert.True(UICamera.Tap(c.Find("UI Root/MenuUI/MenuPanel").transform.GetChild(1).gameObject, Vector2.zero), "tap exit");
		Assert.True(c.RunUntil(delegate() { return c.Server.TableOf(uin) == null; }, 10), "left the table");
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 30), "back home");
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
