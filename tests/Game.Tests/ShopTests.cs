using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 22-25 from the home screen: the market (exchanging diamonds for gold through 19957),
/// recharge through billing (answers unpaid), bankruptcy relief.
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
			Me.Diamonds = diamonds;
			CloseMarket();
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

		// None left: the client asks for nothing more.
		c.Server.SetMoney(Me.Uin, 500, diamonds0);
		c.Wait(1.5);
		Assert.Equal(500, Me.Gold);
		Restore(gold0, diamonds0);
	}
}
