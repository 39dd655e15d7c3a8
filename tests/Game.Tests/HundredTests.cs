using System;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 11: the Hundred table (HP room 31101) entered from the home screen, a round played on the
/// round-state FSM against the server stand-in (bet, settlement, the result), the room left; then
/// the tile rules the table shows.
/// </summary>
[Collection("client")]
public class HundredTests
{
	const string View = "UI Root/HundredGameMainView(Clone)/";
	readonly ClientFixture c;

	public HundredTests(ClientFixture client)
	{
		c = client;
	}

	[Fact]
	public void ARoundIsPlayedFromTheHomeScreen()
	{
		c.AtHome();
		Player player = c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId));
		long gold = player.Gold;
		const string hundred = "UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/HundrenModeBtn";
		c.Tap(hundred);
		const string room = "UI Root/HomeSceneMenu/ChoiceRoom/HundrenRoomRoot/scrollViewRoot/GameObject1/selectRoomItemPrefab(Clone)";
		Assert.True(c.RunUntil(delegate() { return c.Active(room); }, 5), "the room list");
		c.Wait(0.2);
		c.Tap(room);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HundredScene" && c.Find(View) != null; }, 10), "the Hundred table");

		// Betting opens on the server's round timer: the countdown label says so.
		Assert.True(c.RunUntil(delegate() { return (c.Label(View + "startCountDownTipsLab") ?? "").StartsWith("下注"); }, 20), "betting open: " + c.Label(View + "startCountDownTipsLab"));
		c.Tap(View + "Chips/Chip1");
		c.Tap(View + "GoldPool/index1_big");
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "GoldPool/index1_big/bet/Label") == "1,000"; }, 5), "the bet on the pool");
		Assert.Equal("1,000", c.Label(View + "GoldPool/index1_big/TotalCount"));
		Assert.Equal(gold - 1000, player.Gold);
		Assert.Equal(PlayerDataUtil.GetHundredCountString((ulong)(gold - 1000)), c.Label(View + "Heads/Seat0/playerMoneyLab"));

		// The tiles open and the player's result shows: won, lost or even, as the server settled it.
		HundredTable table = c.Server.GetHundredTable(player.Uin);
		Assert.True(c.RunUntil(delegate() { return c.Active(View + "ResultView/MaskObj"); }, 40), "the result");
		string shown = c.Active(View + "ResultView/VictoryObj") ? "won" : c.Active(View + "ResultView/FailureObj") ? "lost" : c.Active(View + "ResultView/DeuceObj") ? "even" : "none";
		Assert.Equal(table.LastWin > 0 ? "won" : table.LastWin < 0 ? "lost" : "even", shown);
		Assert.Equal(gold + table.LastWin, player.Gold);

		// Leaving goes back to the room list, with the gold the round left; from there to the home screen.
		c.Tap(View + "backBtn");
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Active(room); }, 10), "back at the room list");
		Assert.Null(c.Server.GetHundredTable(player.Uin));
		const string goldLabel = "UI Root/HomeSceneMenu/ChoiceRoom/TopRight/GoldInfo/GoldNum";
		Assert.True(c.RunUntil(delegate() { return c.Label(goldLabel) == "[b]" + player.Gold + "[-]"; }, 5), "the gold: " + c.Label(goldLabel));
		c.Tap("UI Root/HomeSceneMenu/ChoiceRoom/TopInfo/BackHomeBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(hundred); }, 5), "the home screen");
	}

	/// <summary>
	/// The label a tile pair shows when it opens: equal tiles are 豹子, 2 then 8 is 28杠, the rest
	/// their sum's last digit (the white tile counts 10).
	/// </summary>
	[Theory]
	[InlineData(3, 3, "豹子")]
	[InlineData(10, 10, "豹子")]
	[InlineData(2, 8, "28杠")]
	[InlineData(8, 2, "0")]
	[InlineData(5, 9, "4")]
	[InlineData(4, 10, "4")]
	public void AnOpenedPairShowsItsValue(int first, int second, string shown)
	{
		GameObject go = new GameObject("pair");
		EngineHost.MarkPlaceholder(go);
		HundredMahjongPairMono pair = go.AddComponent<HundredMahjongPairMono>();
		pair.Init(1, go.transform);
		HundredMahjongPairMono opened = null;
		pair.StartShowPoint(new int[] { first, second }, false, 0f, delegate(HundredMahjongPairMono p) { opened = p; });
		Assert.Equal(shown, pair.lb_ShowAllPoints.text);
		Assert.True(pair.lb_ShowAllPoints.gameObject.activeSelf);
		Assert.Same(pair, opened);
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// The wall is five stacks of eight tiles: the tiles left before a deal say how many stacks are used.
	/// </summary>
	[Theory]
	[InlineData(40, 0)]
	[InlineData(32, 1)]
	[InlineData(8, 4)]
	[InlineData(7, 5)]
	public void TheTilesLeftTellTheStacksUsed(int left, int used)
	{
		Assert.Equal(used, HundredMahjongLogic.MahjongLogicDataAdapter.RemainMJNum2CostStackNum(left));
	}

	/// <summary>
	/// The round's end data opens the banker's pair first, then each hand's in order.
	/// </summary>
	[Fact]
	public void TheBankerPairOpensFirst()
	{
		Pocket.CHPGameEndNotify end = new Pocket.CHPGameEndNotify();
		end.stAllCardArray.stZJCardArray.bCardCount = 2;
		end.stAllCardArray.stZJCardArray.szCardCharArray[0] = 1;
		end.stAllCardArray.stZJCardArray.szCardCharArray[1] = 9;
		end.stAllCardArray.bPlayerCount = 2;
		end.stAllCardArray.astPlayerCardArray[0].bCardCount = 2;
		end.stAllCardArray.astPlayerCardArray[0].szCardCharArray[0] = 2;
		end.stAllCardArray.astPlayerCardArray[0].szCardCharArray[1] = 8;
		end.stAllCardArray.astPlayerCardArray[1].bCardCount = 1;
		end.stAllCardArray.astPlayerCardArray[1].szCardCharArray[0] = 5;

		int[][] points = HundredMahjongLogic.MahjongLogicDataAdapter.GameEndData2MJShowPoints(end);

		Assert.Equal(3, points.Length);
		Assert.Equal(new int[] { 1, 9 }, points[0]);
		Assert.Equal(new int[] { 2, 8 }, points[1]);
		Assert.Equal(new int[] { 5 }, points[2]);
	}
}
