using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// From the home screen: the market (exchanging diamonds for gold, items in a chosen
/// count within their quota, through 19957), the room list's quick gold buy and several tickets,
/// recharge and QQ VIP through billing (answers unpaid), bankruptcy relief.
/// </summary>
[Collection("client")]
public class ShopTests
{
	const string HomeGold = "UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/";
	const string Market = "UI Root/MarketMainPanel/";
	const string Items = Market + "ShopItemListPanel/Scroll View/Item Box/";
	const string Dialog = "GlobalObject/UI Root(2D)/DialogUI(Clone)/root/";

	readonly ClientFixture c;

	public ShopTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>Puts the store and the client back to the money the test started with.</summary>
	void Restore(long gold, int diamonds)
	{
		c.Server.SetMoney(Me.Uin, gold, diamonds);
		Assert.True(c.RunUntil(delegate() { return c.Label("UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum") == "[b]" + gold + "[-]"; }, 10), "the home screen's gold back");
	}

	Player Me
	{
		get { return c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId)); }
	}

	static string Money(long n)
	{
		return "[b]" + n + "[-]";
	}

	/// <summary>The market from the home screen's gold "+", on its first tab (diamonds for gold).</summary>
	void OpenMarket()
	{
		c.AtHome();
		Assert.True(c.RunUntil(delegate() { return c.Label(HomeGold + "GoldNum") == Money(Me.Gold); }, 10), "the home screen's gold");
		c.Tap(HomeGold + "BuyGoldBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Items + "Shop Item 0/Buy Button"); }, 10), "the market's exchange rows");
	}

	void CloseMarket()
	{
		c.Tap(Market + "Back Button");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Market + "ShopItemListPanel"); }, 10), "the market closed");
	}

	[Fact]
	public void ExchangingDiamondsForGoldChangesBothLabels()
	{
		OpenMarket();
		long gold = Me.Gold;
		int diamonds = Me.Diamonds;
		Assert.Equal("10", c.Label(Items + "Shop Item 0/Buy Button/Price"));
		Assert.Equal("1万", c.Label(Items + "Shop Item 0/Item Count"));

		c.Tap(Items + "Shop Item 0/Buy Button");
		Assert.True(c.RunUntil(delegate() { return c.Label(Dialog + "Content") == "确定兑换1万金币吗？"; }, 10), "the confirm dialog: " + c.Label(Dialog + "Content"));
		c.Tap(Dialog + "Button_1");
		Assert.True(c.RunUntil(delegate() { return c.Label(Market + "GoldInfo/GoldNum") == Money(gold + 10000); }, 10), "the market's gold label: " + c.Label(Market + "GoldInfo/GoldNum"));
		Assert.Equal(Money(diamonds - 10), c.Label(Market + "DiamondInfo/DiamondNum"));
		Assert.Equal(gold + 10000, Me.Gold);
		Assert.Equal(diamonds - 10, Me.Diamonds);
		CloseMarket();
		Restore(gold, diamonds);
	}

	[Fact]
	public void AnExchangeTheServerFindsUnpaidIsRefusedAndChangesNothing()
	{
		OpenMarket();
		long gold = Me.Gold;
		int diamonds = Me.Diamonds;
		c.Tap(Items + "Shop Item 0/Buy Button");
		Assert.True(c.RunUntil(delegate() { return c.Active(Dialog + "Button_1"); }, 10), "the confirm dialog");
		// The client passed its own check with the diamonds it shows; the server's store holds
		// fewer than the price.
		Me.Diamonds = 5;
		try
		{
			c.Tap(Dialog + "Button_1");
			c.Wait(2);
			Assert.Equal(5, Me.Diamonds);
			Assert.Equal(gold, Me.Gold);
			Assert.Equal(Money(gold), c.Label(Market + "GoldInfo/GoldNum"));
		}
		finally
		{
			CloseMarket();
			Restore(gold, diamonds);
		}
	}

	[Fact]
	public void ARechargeThatBillingLeavesUnpaidCreditsNothing()
	{
		OpenMarket();
		int diamonds = Me.Diamonds;
		c.Tap(Market + "Tab Component/Button_2");
		Assert.True(c.RunUntil(delegate() { return c.Active(Items + "Shop Item 0/Buy Button/Yuan"); }, 10), "the recharge rows, priced in yuan");
		Assert.Equal("60", c.Label(Items + "Shop Item 0/Item Count"));
		Assert.Equal("6", c.Label(Items + "Shop Item 0/Buy Button/Price"));

		c.Tap(Items + "Shop Item 0/Buy Button");
		c.Wait(2);
		Assert.Equal(diamonds, Me.Diamonds);
		Assert.Equal(Money(diamonds), c.Label(Market + "DiamondInfo/DiamondNum"));
		CloseMarket();
	}

	/// <summary>
	/// A recharge the test's own call makes paid: billing credits the diamonds on its side (the
	/// store, no push) and the client polls its player info until it sees them.
	/// </summary>
	[Fact]
	public void APaidRechargeRefreshesTheDiamondsBillingCredited()
	{
		OpenMarket();
		int diamonds = Me.Diamonds;
		c.Tap(Market + "Tab Component/Button_2");
		Assert.True(c.RunUntil(delegate() { return c.Active(Items + "Shop Item 0/Buy Button/Yuan"); }, 10), "the recharge rows");
		Apollo.ApolloPayService.Instance.PayNext = true;
		Me.Diamonds = diamonds + 60;
		c.Tap(Items + "Shop Item 0/Buy Button");
		Assert.True(c.RunUntil(delegate() { return c.Label(Market + "DiamondInfo/DiamondNum") == Money(diamonds + 60); }, 10), "the diamonds refreshed: " + c.Label(Market + "DiamondInfo/DiamondNum"));
		CloseMarket();
		c.Server.SetMoney(Me.Uin, Me.Gold, diamonds);
	}

	[Fact]
	public void GoldBelowTheLineClaimsTheDaysReliefWhileAnyIsLeft()
	{
		c.AtHome();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		c.Server.SetReliefsLeft(Me.Uin, 1);
		GameSvrLogic.Instance().GetPlayerAuxInfoRequest((uint)Me.Uin);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetPlayerModel().BrokenLeft == 1; }, 10), "one relief left");

		c.Server.SetMoney(Me.Uin, 500, diamonds0);
		Assert.True(c.RunUntil(delegate() { return c.Label(HomeGold + "GoldNum") == Money(10500); }, 10), "the relief's gold: " + c.Label(HomeGold + "GoldNum"));
		Assert.Equal(10500, Me.Gold);
		Assert.Equal(0, c.Server.ReliefsLeft(Me.Uin));
		Assert.Equal(0, DataReader.GetInstance().GetPlayerModel().BrokenLeft);
		Assert.True(c.RunUntil(delegate() { return c.Active(Notice); }, 10), "the bankruptcy notice");
		c.Tap(Notice + "/go_confirmBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Notice); }, 10), "the notice closed");

		// None left: the client asks for nothing more.
		c.Server.SetMoney(Me.Uin, 500, diamonds0);
		c.Wait(1.5);
		Assert.Equal(500, Me.Gold);
		Restore(gold0, diamonds0);
	}

	const string Notice = "UI Root/GoldBrokenUI";

	/// <summary>The home screen's broken-gold icon opens the bankruptcy notice with the reliefs left.</summary>
	[Fact]
	public void TheHomeIconOpensTheBankruptcyNotice()
	{
		c.AtHome();
		c.Tap("UI Root/HomeSceneMenu/GoldBrokenIcon");
		Assert.True(c.RunUntil(delegate() { return c.Active(Notice); }, 10), "the bankruptcy notice");
		Assert.Equal(ConfigManager.GetInstance().GetLanguage("#140002", DataReader.GetInstance().GetPlayerModel().BrokenLeft, 3), c.Label(Notice + "/lb_remainCount"));
		c.Tap(Notice + "/go_confirmBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Notice); }, 10), "the notice closed");
	}

	const int Ticket = 2003000001;
	const string Count = "UI Root/CountPropPanel/Root/";
	const string TopUp = "UI Root/MarketConfirmPanel(Clone)/";

	/// <summary>
	/// The market open, the ticket's purchases today set in the store and told to the client
	/// (the item store 19918 carries the quotas), then the buy the market's item rows ask for.
	/// </summary>
	void BuyTicket(int boughtToday)
	{
		OpenMarket();
		c.Server.ShopRecord(Me.Uin, Ticket)[2] = boughtToday;
		GameSvrLogic.Instance().PlayerFetchStoreRequest((uint)Me.Uin);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetDayQuotaByID(Ticket) == boughtToday; }, 10), "the quota known");
		c.Find("GlobalObject/MarketUI").GetComponent<MarketUI>().BuySignal.Dispatch(Ticket);
	}

	[Fact]
	public void BuyingAChosenCountThroughTheCountPanelChargesItsPrice()
	{
		c.AtHome();
		int diamonds = Me.Diamonds;
		int bag = c.Server.BagCount(Me.Uin, Ticket);
		BuyTicket(0);
		Assert.True(c.RunUntil(delegate() { return c.Active(Count + "Confirm Button"); }, 10), "the count panel");
		Assert.Equal("10", c.Label(Count + "Confirm Button/Price"));
		c.Tap(Count + "Countor/Plus Button");
		c.Tap(Count + "Countor/Plus Button");
		Assert.Equal("3", c.Label(Count + "Countor/Count/Number"));
		Assert.Equal("30", c.Label(Count + "Confirm Button/Price"));
		c.Tap(Count + "Confirm Button");
		Assert.True(c.RunUntil(delegate() { return c.Label(Market + "DiamondInfo/DiamondNum") == Money(diamonds - 30); }, 10), "the diamonds paid: " + c.Label(Market + "DiamondInfo/DiamondNum"));
		Assert.Equal(diamonds - 30, Me.Diamonds);
		Assert.Equal(bag + 3, c.Server.BagCount(Me.Uin, Ticket));
		Assert.Equal(3, DataReader.GetInstance().GetDayQuotaByID(Ticket));
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/CountPropPanel") == null; }, 10), "the count panel closed");
		CloseMarket();
		c.Server.SetMoney(Me.Uin, Me.Gold, diamonds);
	}

	/// <summary>
	/// The day's quota of 5 tickets at 10 diamonds: the client refuses a sixth itself, offers a
	/// top-up for more than its diamonds pay, and caps the count at what is left; the server
	/// refuses (1109) a count its own record puts over the quota.
	/// </summary>
	[Fact]
	public void BuysOverTheQuotaOrTheDiamondsAreRefused()
	{
		c.AtHome();
		int diamonds = Me.Diamonds;
		int bag = c.Server.BagCount(Me.Uin, Ticket);
		try
		{
			BuyTicket(5);
			c.Wait(1);
			Assert.Null(c.Find("UI Root/CountPropPanel"));
			CloseMarket();

			c.Server.SetMoney(Me.Uin, Me.Gold, 25);
			BuyTicket(2);
			Assert.True(c.RunUntil(delegate() { return c.Active(Count + "Confirm Button"); }, 10), "the count panel");
			for (int i = 0; i < 4; i++)
			{
				c.Tap(Count + "Countor/Plus Button");
			}
			Assert.Equal("3", c.Label(Count + "Countor/Count/Number"));
			c.Tap(Count + "Confirm Button");
			Assert.True(c.RunUntil(delegate() { return c.Find(TopUp + "Root/Diamond Not Enough Tip") != null; }, 10), "the top-up offer");
			c.Tap(TopUp + "Root/Cancel Button");
			c.Wait(1);
			Assert.Equal(25, Me.Diamonds);
			CloseMarket();

			BuyTicket(2);
			Assert.True(c.RunUntil(delegate() { return c.Active(Count + "Confirm Button"); }, 10), "the count panel");
			c.Tap(Count + "Countor/Plus Button");
			c.Server.ShopRecord(Me.Uin, Ticket)[2] = 4;
			c.Tap(Count + "Confirm Button");
			c.Wait(1.5);
			Assert.Equal(25, Me.Diamonds);
			Assert.Equal(bag, c.Server.BagCount(Me.Uin, Ticket));
			CloseMarket();
		}
		finally
		{
			c.Server.SetMoney(Me.Uin, Me.Gold, diamonds);
		}
	}

	const string Rooms = "UI Root/HomeSceneMenu/ChoiceRoom/";

	/// <summary>The Luck25 room list, as the classic mode button opens it (with the 28 lessons done).</summary>
	void OpenLuck25Rooms()
	{
		GameInfo.Instance().tutorState |= (1UL << 1) | (1UL << 40) | (1UL << 51) | 32;
		c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/ClassicModeBtn");
		if (!c.Active(Rooms + "Luck25RoomRoot"))
		{
			HomeSceneUI.Instacne.ShowSelectRoomView(HOME_GAME_MODE.HOMEMODE_LUCK25);
		}
	}

	void CloseRooms()
	{
		c.Tap(Rooms + "TopInfo/BackHomeBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Rooms + "TopInfo/BackHomeBtn"); }, 10), "the room list closed");
	}

	[Fact]
	public void TooLittleGoldForARoomOffersItsQuickGoldBuy()
	{
		c.AtHome();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		ulong tutor = GameInfo.Instance().tutorState;
		c.Server.SetMoney(Me.Uin, 5000, 100);
		Assert.True(c.RunUntil(delegate() { return c.Label(HomeGold + "GoldNum") == Money(5000); }, 10), "the gold shown");
		OpenLuck25Rooms();
		// The second room asks 10000 to enter; its quick buy is ExchangeGoldCfg 1: 10000 gold for 10 diamonds.
		const string Room2 = Rooms + "Luck25RoomRoot/scrollViewRoot/GameObject2/Item(Clone)";
		Assert.True(c.RunUntil(delegate() { return c.Active(Room2); }, 10), "the room list");
		c.Tap(Room2);
		const string Panel = "UI Root/FastBuyGoldPanel/";
		Assert.True(c.RunUntil(delegate() { return c.Active(Panel + "ConfirmBtn"); }, 10), "the quick buy");
		Assert.Equal("10", c.Label(Panel + "DiamondLabel"));
		c.Tap(Panel + "ConfirmBtn");
		Assert.True(c.RunUntil(delegate() { return Me.Gold == 15000 && c.Label(HomeGold + "GoldNum") == Money(15000); }, 10), "the gold bought: " + Me.Gold);
		Assert.Equal(90, Me.Diamonds);
		Assert.True(c.RunUntil(delegate() { return !c.Active(Panel + "ConfirmBtn"); }, 10), "the quick buy closed");
		Assert.Equal("HomeScene", Application.loadedLevelName);
		CloseRooms();
		GameInfo.Instance().tutorState = tutor;
		Restore(gold0, diamonds0);
	}

	[Fact]
	public void BuyingSeveralTicketsFromTheRoomListChargesEach()
	{
		c.AtHome();
		int diamonds = Me.Diamonds;
		int bag = c.Server.BagCount(Me.Uin, Ticket);
		c.Server.ShopRecord(Me.Uin, Ticket)[2] = 0;
		c.Wait(3);
		c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/OtherModeBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Rooms + "TopRight/TicketInfo/BuyTicketBtn"); }, 10), "the StuffyBrand room list with its tickets");
		c.Tap(Rooms + "TopRight/TicketInfo/BuyTicketBtn");
		const string Panel = "UI Root/BuyingItemsUI/";
		Assert.True(c.RunUntil(delegate() { return c.Active(Panel + "BuyBtn"); }, 10), "the purchase panel");
		c.Tap(Panel + "AddBtn");
		Assert.Equal("2", c.Label(Panel + "Count"));
		Assert.Equal("20", c.Label(Panel + "Price"));
		c.Tap(Panel + "BuyBtn");
		Assert.True(c.RunUntil(delegate() { return c.Server.BagCount(Me.Uin, Ticket) == bag + 2; }, 10), "two tickets bought");
		Assert.Equal(diamonds - 20, Me.Diamonds);
		Assert.True(c.RunUntil(delegate() { return !c.Active(Panel + "BuyBtn"); }, 10), "the purchase panel closed");
		CloseRooms();
		c.Server.SetMoney(Me.Uin, Me.Gold, diamonds);
	}

	/// <summary>
	/// QQ VIP from its intro panel: billing answers unpaid, so the client asks for no VIP refresh
	/// (19972); a payment the test makes paid runs the refresh, which reads the state billing left.
	/// </summary>
	[Fact]
	public void AQQVipSubscriptionRefreshesTheVipStateOnlyWhenPaid()
	{
		c.AtHome();
		c.Server.SetVip(Me.Uin, 1);
		GameInfo.Instance().vipType = GameInfo.VIPType.NONE;
		HomeSceneUI.Instacne.OnQQVIPIntroClick(null);
		const string Buy = "UI Root/QQVIPIntroUI/root/Content/QQVIP/buyQQVIPBtn";
		Assert.True(c.RunUntil(delegate() { return c.Active(Buy); }, 10), "the QQ VIP panel");
		c.Tap(Buy);
		c.Wait(1.5);
		Assert.Equal(GameInfo.VIPType.NONE, GameInfo.Instance().vipType);

		Apollo.ApolloPayService.Instance.PayNext = true;
		c.Tap(Buy);
		Assert.True(c.RunUntil(delegate() { return GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP; }, 10), "the VIP state refreshed");
		c.Server.SetVip(Me.Uin, 0);
		GameSvrLogic.Instance().SyncQQVIPInfo(GameInfo.Instance().Uin);
		Assert.True(c.RunUntil(delegate() { return GameInfo.Instance().vipType == GameInfo.VIPType.NONE; }, 10), "the VIP state back");
		UnityEngine.Object.Destroy(c.Find("GlobalObject/QQVIPUI"));
		c.Wait(0.2);
	}

	/// <summary>
	/// At a BlackJack table the relief claim set off by the gold falling below the line shows the
	/// bankruptcy notice (GoldBrokenUI) with the reliefs left; its button closes it.
	/// </summary>
	[Fact]
	public void AtATableTheReliefShowsTheBankruptcyNotice()
	{
		c.AtHome();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		c.Server.SetReliefsLeft(Me.Uin, 2);
		GameSvrLogic.Instance().GetPlayerAuxInfoRequest((uint)Me.Uin);
		ulong tutor = GameInfo.Instance().tutorState;
		ulong done = (1UL << 14) | (1UL << 41) | (1UL << 54) | 32;
		GameSvrLogic.Instance().SyncTutor(Pocket.ClientCommonOperType.CLIENTCOMMON_OPER_SET, tutor | done);
		Assert.True(c.RunUntil(delegate() { return (GameInfo.Instance().tutorState & done) == done && DataReader.GetInstance().GetPlayerModel().BrokenLeft == 2; }, 10), "lessons done, two reliefs left");
		c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/BlackJackModeBtnRoot/BlackJackModeBtn");
		const string Room = Rooms + "BlackJackRoomRoot/scrollViewRoot/GameObject1/Item(Clone)";
		Assert.True(c.RunUntil(delegate() { return c.Active(Room); }, 10), "the BlackJack room list");
		c.Tap(Room);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "BlackJackScene"; }, 15), "the table");

		c.Server.SetMoney(Me.Uin, 500, diamonds0);
		Assert.True(c.RunUntil(delegate() { return c.Active(Notice); }, 20), "the bankruptcy notice");
		Assert.Equal(10500, Me.Gold);
		Assert.Equal(ConfigManager.GetInstance().GetLanguage("#140002", 1, 3), c.Label(Notice + "/lb_remainCount"));
		c.Tap(Notice + "/go_confirmBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Notice); }, 10), "the notice closed");
		// Leave through the table's menu (exit), confirming mid-hand.
		c.Tap("UI Root/BlackJackGameMainView(Clone)/backToHomeBtn");
		Transform menu = c.Find("UI Root/MenuUI/MenuPanel").transform;
		Assert.True(c.RunUntil(delegate() { return menu.childCount == 3; }, 5), "the table menu");
		c.Wait(1);
		Assert.True(UICamera.Tap(menu.GetChild(2).gameObject, Vector2.zero), "exit");
		c.RunUntil(delegate() { return BlackJackTests.ConfirmDialog() || Application.loadedLevelName == "HomeScene"; }, 3);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 20), "back home");
		Assert.Null(c.Server.BJackTableOf(Me.Uin));
		c.AtHome();
		// The lesson's progress back as it was, for the tests that play the lesson.
		GameSvrLogic.Instance().SyncTutor(Pocket.ClientCommonOperType.CLIENTCOMMON_OPER_SET, tutor);
		Assert.True(c.RunUntil(delegate() { return GameInfo.Instance().tutorState == tutor; }, 10), "the lessons as they were");
		Restore(gold0, diamonds0);
	}
}
