using System;
using com.tencent.branevik.happy28;
using Pocket;
using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Player = PocketServer.Player;
using Xunit;

/// <summary>
/// StuffyBrand (FB room 27100+room) from the home screen against the server stand-in: enter,
/// a round (see cards, bet, compare, give up, show cards), the result and gold change, leave.
/// </summary>
[Collection("client")]
public class StuffyBrandTests
{
	const string ModeBtn = "UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/OtherModeBtn";
	const string Room1 = "UI Root/HomeSceneMenu/ChoiceRoom/StuffyBrandRoomRoot/scrollViewRoot/GameObject1/selectRoomItemPrefab(Clone)";
	const string Main = "UI Root/StuffyBrandGameMainView(Clone)/";
	const string Me = Main + "Heads/Seat0/";
	const string Buttons = "UI Root/BottomAnchor/StuffyBrandUserControlBtn/";
	const string Pool = "UI Root/CenterRoot/StuffyBrandPrizePoolView(Clone)/grid_pools/Pool_00/HandGoldLab";

	readonly ClientFixture c;

	public StuffyBrandTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// From the home screen into room 1 with the player's lesson done (the stored tutorial bits), until
	/// the table's view is up (the round is dealt a second later).
	/// </summary>
	void EnterTable(byte[] mine, byte[] first, byte[] second)
	{
		c.AtHome();
		GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, GameInfo.Instance().tutorState | (1UL << 21) | (1UL << 44));
		Deal(mine, first, second);
		// The game modes come with the client package config after login (19914).
		c.Wait(3);
		c.Tap(ModeBtn);
		Assert.True(c.RunUntil(delegate() { return c.Active(Room1); }, 10), "the StuffyBrand room list");
		c.Tap(Room1);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "StuffyBrandScene" && StuffyBrandGameMainView.Instance != null; }, 15), "the table");
	}

	/// <summary>
	/// Taps once the button takes taps (active, its collider on), as a player waits for the turn.
	/// </summary>
	void TapWhenReady(string path)
	{
		Assert.True(c.RunUntil(delegate() { return PocketHost.Scenes.Tap(path).StartsWith("tapped"); }, 15), "tappable: " + path);
	}

	void Deal(byte[] mine, byte[] first, byte[] second)
	{
		c.Server.FBNextDeal[(uint)GameInfo.Instance().Uin] = mine;
		c.Server.FBNextDeal[GameServer.FBOpponentUin] = first;
		c.Server.FBNextDeal[GameServer.FBOpponentUin + 1] = second;
	}

	/// <summary>
	/// The menu's exit item (the menu items differ only by their sprite), then back on the home screen.
	/// </summary>
	void Leave()
	{
		c.Tap(Main + "backToHomeBtn");
		c.Wait(1);
		foreach (Transform item in c.Find("UI Root/MenuUI/MenuPanel").transform)
		{
			if (item.GetComponent<UIButton>().normalSprite == "Menu_Btn_Exit")
			{
				UIEventListener.Get(item.gameObject).onClick(item.gameObject);
			}
		}
		// Mid-round the client asks first.
		c.RunUntil(delegate() { return BlackJackTests.ConfirmDialog() || Application.loadedLevelName == "HomeScene"; }, 3);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 15), "back on the home screen");
		Assert.Null(c.Server.GetFBTable(GameInfo.Instance().Uin));
		// The home screen comes back with the room list open; its back button closes it.
		Assert.True(c.RunUntil(delegate() { return c.Active(Room1); }, 10), "the room list again");
		c.Tap("UI Root/HomeSceneMenu/ChoiceRoom/TopInfo/BackHomeBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(ModeBtn); }, 10), "the home menu");
	}

	Player Me_()
	{
		return c.Server.GetPlayer(GameInfo.Instance().Uin);
	}

	/// <summary>
	/// One visit: a round won by seeing the cards, betting and two compares, then a round given up,
	/// the cards shown, and leave.
	/// </summary>
	[Fact]
	public void RoundsFromHomeWinThenGiveUpAndShowCards()
	{
		// A pair of ones against 2+3 and 4+5: the player wins both compares.
		EnterTable(new byte[] { 1, 11 }, new byte[] { 2, 13 }, new byte[] { 4, 15 });
		Assert.True(c.RunUntil(delegate() { return c.Label(Pool) == "[b]300[/b]"; }, 15), "the antes in the pool: " + c.Label(Pool));
		Assert.True(c.RunUntil(delegate() { return c.Active(Me + "KanPaiBtn"); }, 15), "my seat dealt, its see-cards button");
		// The stored gold, taken at the table (a lesson reward after the first login may come late).
		long gold = Me_().Gold;
		TapWhenReady(Me + "KanPaiBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Me + "KanPaiBtn") && c.Server.GetFBTable(GameInfo.Instance().Uin).Seats[0].Seen; }, 5), "cards seen");
		c.Wait(2);
		TapWhenReady(Buttons + "btn_bet");
		// Seen cards bet double: 200 from each of the three.
		FBTable table = c.Server.GetFBTable(GameInfo.Instance().Uin);
		Assert.True(c.RunUntil(delegate() { return c.Label(Pool) == "[b]900[/b]"; }, 5), "the pool after the bets: " + c.Label(Pool));
		Assert.Equal(900, table.Pool);
		c.Wait(2);
		TapWhenReady(Buttons + "btn_compare");
		Assert.True(c.RunUntil(delegate() { return c.Active(Main + "Heads/Seat1/Compare/CompareChooseFrame"); }, 5), "the compare frames");
		TapWhenReady(Main + "Heads/Seat1/Compare/CompareChooseFrame");
		Assert.True(c.RunUntil(delegate() { return c.Server.GetFBTable(GameInfo.Instance().Uin).Seats[1].Out && c.Active(Buttons + "btn_compare"); }, 10), "first compare won");
		// The compare animation (about 3 s) plays before the turn comes back. One opponent left:
		// the compare goes to it without a choice.
		c.Wait(4);
		TapWhenReady(Buttons + "btn_compare");
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/CenterRoot/StuffyBrandResultView(Clone)/VictoryObj"); }, 20), "the victory banner");
		// Ante 100 and bet 200 paid, the pool of 900 won.
		Assert.Equal(gold + 600, Me_().Gold);

		// The next round: 2+3 against a pair of ones; the player gives up and loses the ante.
		Deal(new byte[] { 2, 13 }, new byte[] { 1, 11 }, new byte[] { 4, 15 });
		Assert.True(c.RunUntil(delegate() { return c.Active(Me + "KanPaiBtn"); }, 25), "the second round dealt");
		TapWhenReady(Buttons + "btn_GiveUp");
		Assert.True(c.RunUntil(delegate() { return c.Active(Me + "LiangPaiBtn"); }, 15), "the show-cards button after the round");
		Assert.Equal(gold + 500, Me_().Gold);
		TapWhenReady(Me + "LiangPaiBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Me + "LiangPaiBtn"); }, 5));
		Leave();
	}

	/// <summary>
	/// Switch table before the first deal (the server seats the player at another table), then
	/// say a phrase from the chat side bar (111): the server echoes it to the table and it
	/// shows in the player's bubble.
	/// </summary>
	[Fact]
	public void SwitchTableThenChatShowsThePhrase()
	{
		EnterTable(new byte[] { 2, 13 }, new byte[] { 1, 11 }, new byte[] { 4, 15 });
		FBTable first = c.Server.GetFBTable(GameInfo.Instance().Uin);
		TapWhenReady(Main + "changeTabBtn");
		Assert.True(c.RunUntil(delegate()
		{
			FBTable t = c.Server.GetFBTable(GameInfo.Instance().Uin);
			return t != null && t != first && DataReader.GetInstance().GetStuffyBrandModel().TableId == t.TableId;
		}, 10), "seated at another table");
		c.Tap(Main + "chatBtn");
		BlackJackTests.SayFirstPhrase(c, "Content 5");
		Leave();
	}
}
