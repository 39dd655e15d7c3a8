using System;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The Hundred table (HP room 31101) entered from the home screen, a round played on the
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
	/// At the table: the trend of the last rounds, the wealth rank, the players, chat, the prize
	/// pool's info, a tip to the dealer (it costs the table's magic-emote price), a round whose 28杠 hits
	/// the prize pool, auto betting (refused with nothing to repeat; once set, the next round's
	/// bets are placed by the table), and a switch to another table.
	/// </summary>
	[Fact]
	public void TheTablesSideButtonsWork()
	{
		c.AtHome();
		Player player = c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId));
		player.Gold = 200000;
		c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/HundrenModeBtn");
		const string room = "UI Root/HomeSceneMenu/ChoiceRoom/HundrenRoomRoot/scrollViewRoot/GameObject1/selectRoomItemPrefab(Clone)";
		Assert.True(c.RunUntil(delegate() { return c.Active(room); }, 5), "the room list");
		c.Wait(0.2);
		c.Tap(room);
		Assert.True(c.RunUntil(delegate() { return c.Find(View) != null && c.Server.GetHundredTable(player.Uin) != null; }, 10), "the Hundred table");
		HundredTable table = c.Server.GetHundredTable(player.Uin);
		lock (table)
		{
			table.Trend.Add(new byte[] { 0, 1, 2 });
			table.Trend.Add(new byte[] { 1, 1, 0 });
		}

		// The trend: per hand, newest first (big won, small won, even).
		c.Tap(View + "trendBtn");
		const string grid = View + "historyView/Root/Trend/";
		Assert.True(c.RunUntil(delegate() { return c.Find(grid + "2/Buqued") != null; }, 5), "the trend");
		Assert.Equal("dade", c.Find(grid + "0/TrendPrefab0").GetComponent<UISprite>().spriteName);
		Assert.Equal("xiaode", c.Find(grid + "0/TrendPrefab1").GetComponent<UISprite>().spriteName);
		Assert.Equal("pingshou", c.Find(grid + "2/TrendPrefab0").GetComponent<UISprite>().spriteName);

		// The wealth rank, with the player's place in it.
		c.Tap(View + "rankBtn");
		int place = c.Server.WorldRank().FindIndex(delegate(Player p) { return p.Uin == player.Uin; }) + 1;
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "rankUI/Root/Bg/MyRankLbl") == "第" + place + "名"; }, 5), "the rank: " + c.Label(View + "rankUI/Root/Bg/MyRankLbl"));

		// The players at the table: the player alone.
		c.Tap(View + "peopleBtn");
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "peopleViewParent/ScenePlayersDisplayView/lb_allPlayersNum") == "1"; }, 5), "the players");

		// A phrase said from the chat bar shows in the player's bubble.
		c.Tap(View + "chatBtn");
		BlackJackTests.SayFirstPhrase(c, "Content 6");

		// The prize pool: its total and the special pairs it pays for.
		c.Tap(View + "prizePoolBtn");
		const string pot = "UI Root/HundredJackPotInfoView/";
		Assert.True(c.RunUntil(delegate() { return c.Active(pot + "CardInfo/Type0"); }, 5), "the prize pool's info");
		Assert.Equal(PlayerDataUtil.GetHundredCountString((ulong)table.PrizePool), c.Label(pot + "TotalCount"));
		Assert.Equal(new string[] { "28杠", "双白板", "20%", "10%" }, new string[] { c.Label(pot + "CardInfo/Type0"), c.Label(pot + "CardInfo/Type1"), c.Label(pot + "CardInfo/Percent0"), c.Label(pot + "CardInfo/Percent1") });
		c.Tap(pot + "CloseBtn");

		// A tip to the dealer (a second apart at least).
		c.Wait(1);
		long gold = player.Gold;
		c.Tap(View + "HeGuan/goHeGuanRewardBtn");
		Assert.True(c.RunUntil(delegate() { return player.Gold == gold - 100; }, 5), "the tip: " + player.Gold);
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "Heads/Seat0/playerMoneyLab") == PlayerDataUtil.GetHundredCountString((ulong)(gold - 100)); }, 5), "the gold shown: " + c.Label(View + "Heads/Seat0/playerMoneyLab"));

		// Auto betting: nothing to repeat yet, refused; after a bet, set; the next round bets alone.
		c.Tap(View + "autoBetBtn");
		c.Wait(0.5);
		Assert.False(table.AutoBet);
		Assert.False(c.Active(View + "autoBetBtn/on"));
		Assert.True(c.RunUntil(delegate() { return (c.Label(View + "startCountDownTipsLab") ?? "").StartsWith("下注"); }, 20), "betting open");
		c.Tap(View + "Chips/Chip1");
		c.Tap(View + "GoldPool/index2_small");
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "GoldPool/index2_small/bet/Label") == "1,000"; }, 5), "the bet");
		c.Tap(View + "autoBetBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(View + "autoBetBtn/on"); }, 5), "auto betting set");
		Assert.True(table.AutoBet);

		// The banker gets 1 and 3, the hands 4 and 5, 6 and 7, 2 and 8 (28杠): the bet on the third
		// hand's small loses, and the prize pool pays its share for 28杠 to the bets on that hand.
		long before = player.Gold;
		lock (table)
		{
			byte[] tiles = { 1, 3, 4, 5, 6, 7, 2, 8 };
			for (int i = 0; i < tiles.Length; i++)
			{
				table.Wall[i] = tiles[i];
			}
		}
		const string prize = "UI Root/HundredJackPotResultView/";
		Assert.True(c.RunUntil(delegate() { return c.Label(prize + "MyInfo/Label") == "+100000"; }, 40), "the prize: " + c.Label(prize + "MyInfo/Label"));
		Assert.Equal("100,000", c.Label(prize + "count"));
		Assert.Equal(before + 100000, player.Gold);
		Assert.Equal(400000, table.PrizePool);
		long autoBet = before + 100000 - 1000;
		Assert.True(c.RunUntil(delegate() { return table.Bets.Count > 0; }, 40), "the auto bet");
		Assert.Equal(autoBet, player.Gold);
		Assert.True(c.RunUntil(delegate() { return c.Label(View + "Heads/Seat0/playerMoneyLab") == PlayerDataUtil.GetHundredCountString((ulong)autoBet); }, 5), "the gold shown: " + c.Label(View + "Heads/Seat0/playerMoneyLab"));
		Assert.True(c.RunUntil(delegate() { return c.Active(View + "GoldPool/index2_small/bet"); }, 5), "the auto bet shown");
		Assert.Equal("1,000", c.Label(View + "GoldPool/index2_small/bet/Label"));

		// Another table: the round's bets come back, the table starts anew.
		c.Tap(View + "changeTabBtn");
		Assert.True(c.RunUntil(delegate() { HundredTable t = c.Server.GetHundredTable(player.Uin); return t != null && t != table && DataReader.GetInstance().GetHundredModel().TableId == t.TableId; }, 5), "the other table");
		Assert.Equal(autoBet + 1000, player.Gold);
		Assert.True(c.RunUntil(delegate() { return !c.Active(View + "GoldPool/index2_small/bet"); }, 5), "the bets cleared");

		c.Tap(View + "backBtn");
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Active(room); }, 10), "back at the room list");
		c.Tap("UI Root/HomeSceneMenu/ChoiceRoom/TopInfo/BackHomeBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/HundrenModeBtn"); }, 5), "the home screen");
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
