/*
 * Drives the running game client through a shared fixture to check the home screen's wheel and
 * slot machine against the in-process game server's store. Each test opens a panel by tapping its
 * home icon, polls with RunUntil until labels or scene objects reach expected values, compares
 * them with the server's player record, and closes the panel again. Tests that move gold or
 * diamonds record the starting amounts and call Restore at the end, so the shared client is left
 * at the balance it started with.
 */
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// From the home screen's activity icons: the wheel (the day's free spin through
/// activity prize 32, then paid spins bought with 19957) and the slot machine.
/// </summary>
[Collection("client")]
public class WheelSlotsTests
{
	/// <summary>
	/// Scene paths the fixture looks objects up by; the wheel and its prize popup sit under a
	/// separate 2D UI root, and the top-up panel is a cloned prefab.
	/// </summary>
	const string Icons = "UI Root/HomeSceneMenu/IconGrid/";
	const string Wheel = "GlobalObject/UI Root(2D)/WheelPanel/";
	const string Award = "GlobalObject/UI Root(2D)/AwardUI(Clone)";
	const string TopUp = "UI Root/MarketConfirmPanel(Clone)/";

	readonly ClientFixture c;

	public WheelSlotsTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>Puts the store and the client back to the money the test started with.</summary>
	void Restore(long gold, int diamonds)
	{
		c.Server.SetMoney(Me.Uin, gold, diamonds);
		// Waits for an exact match on the bold-tagged gold text, so 5000 gold must show as
		// "[b]5000[-]"; diamonds are set in the store but not checked on screen.
		Assert.True(c.RunUntil(delegate() { return c.Label("UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum") == "[b]" + gold + "[-]"; }, 10), "the home screen's gold back");
	}

	Player Me
	{
		// Looks the player up again on every read, so a value taken from Me is a snapshot and must
		// be kept in a local to compare before and after.
		get { return c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId)); }
	}

	void OpenWheel()
	{
		c.AtHome();
		Assert.True(c.RunUntil(delegate() { return c.Active(Icons + "WHEELPANEL"); }, 10), "the wheel's icon");
		c.Tap(Icons + "WHEELPANEL");
		Assert.True(c.RunUntil(delegate() { return c.Active(Wheel + "StartBtn1"); }, 10), "the wheel");
		// Confirms the wheel shows the store's diamonds before any test relies on waiting for that
		// label to change.
		Assert.Equal(Money(Me.Diamonds), c.Label(Wheel + "CostTypeLabel"));
	}

	void CloseWheel()
	{
		c.Tap(Wheel + "BackBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Wheel + "StartBtn1"); }, 10), "the wheel closed");
	}

	static string Money(long n)
	{
		// Plain ToString with no digit grouping, so 190 gives "190", as the wheel's label shows
		// it.
		return n.ToString();
	}

	void CloseAward()
	{
		c.Tap(Award + "/CloseButton");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Award); }, 10), "the prize closed");
	}

	[Fact]
	public void TheDaysFreeSpinThenAPaidSpinPayTheirPrizes()
	{
		OpenWheel();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		// A zero last-free-spin value in the store means today's free spin is unused; otherwise
		// the test goes straight to the paid spin.
		bool free = c.Server.LastFreeSpin(Me.Uin) == 0;
		if (free)
		{
			Assert.False(c.Active(Wheel + "CostLabel1"), "a free spin shows no price");
			long gold = Me.Gold;
			c.Tap(Wheel + "StartBtn1");
			Assert.True(c.RunUntil(delegate() { return c.Active(Award); }, 15), "the free spin's prize");
			Assert.NotEqual(0, c.Server.LastFreeSpin(Me.Uin));
			Assert.True(Me.Gold > gold, "the prize's gold in the store");
			CloseAward();
		}
		Assert.True(c.RunUntil(delegate() { return c.Active(Wheel + "CostLabel1"); }, 10), "the single spin now has a price");
		// Once the free spin is used, one spin costs 10 diamonds.
		Assert.Equal("10", c.Label(Wheel + "CostLabel1"));

		int diamonds = Me.Diamonds;
		long before = Me.Gold;
		c.Tap(Wheel + "StartBtn1");
		// With 100 diamonds the label must drop to "90" before the store's count is checked.
		Assert.True(c.RunUntil(delegate() { return c.Label(Wheel + "CostTypeLabel") == Money(diamonds - 10); }, 15), "the paid spin's diamonds: " + c.Label(Wheel + "CostTypeLabel"));
		Assert.Equal(diamonds - 10, Me.Diamonds);
		Assert.True(c.RunUntil(delegate() { return c.Active(Award); }, 15), "the paid spin's prize");
		Assert.True(Me.Gold > before, "the paid prize's gold in the store");
		CloseAward();
		CloseWheel();
		Restore(gold0, diamonds0);
	}

	/// <summary>A spin's prize popup names the gold and counts what the spin paid.</summary>
	[Fact]
	public void TheSpinsPrizePopupNamesTheGoldAndItsCount()
	{
		OpenWheel();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		// Setting 100 diamonds lets the spin go through whether or not the day's free spin is
		// still open.
		c.Server.SetMoney(Me.Uin, gold0, 100);
		Assert.True(c.RunUntil(delegate() { return c.Label(Wheel + "CostTypeLabel") == "100"; }, 10), "the diamonds shown");
		c.Tap(Wheel + "StartBtn1");
		Assert.True(c.RunUntil(delegate() { return c.Active(Award); }, 15), "the spin's prize");
		const string Item = Award + "/root/ItemList/Container/AwardItem 0/";
		Assert.Equal("Gold", c.Label(Item + "Name"));
		// The wheel's prize is drawn at random; 100000 or more shows in units of ten thousand.
		long won = Me.Gold - gold0;
		// Integer division truncates: 250000 won shows "x25万", 125000 shows "x12万", 5000 shows
		// "x5000".
		Assert.Equal(won >= 100000 ? "x" + won / 10000 + "万" : "x" + won, c.Label(Item + "Count"));
		CloseAward();
		CloseWheel();
		Restore(gold0, diamonds0);
	}

	[Fact]
	public void FiftySpinsThePlayerCannotPayForOfferATopUpAndSendNothing()
	{
		OpenWheel();
		// The test does not set diamonds itself; it depends on the stored count already being
		// under 400.
		Assert.True(Me.Diamonds < 400, "fewer diamonds than fifty spins cost");
		int diamonds = Me.Diamonds;
		long gold = Me.Gold;
		c.Tap(Wheel + "StartBtn50");
		Assert.True(c.RunUntil(delegate() { return c.Find(TopUp + "Root/Diamond Not Enough Tip") != null; }, 10), "the top-up offer");
		// The pause gives any request the tap might have sent time to reach the server before the
		// balances are compared.
		c.Wait(1);
		Assert.Equal(diamonds, Me.Diamonds);
		Assert.Equal(gold, Me.Gold);
		c.Tap(TopUp + "Root/Cancel Button");
		c.Wait(0.5);
		CloseWheel();
	}

	/// <summary>
	/// Ten paid spins fill the round (its size set in the store): its lucky ball wins the round's
	/// gold, and the history tab (world rank 5001) shows the round with the winner and the ball.
	/// </summary>
	[Fact]
	public void AFullRoundPaysItsLuckyBallAndShowsInTheHistory()
	{
		OpenWheel();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		int rounds = c.Server.WheelRounds.Count;
		c.Server.SetMoney(Me.Uin, gold0, 200);
		// Sizes the round so exactly ten more balls fill it; with 37 already bought the round
		// closes at 47.
		c.Server.WheelRoundBalls = c.Server.WheelBallsBought + 10;
		try
		{
			Assert.True(c.RunUntil(delegate() { return c.Label(Wheel + "CostTypeLabel") == "200"; }, 10), "the diamonds shown");
			c.Tap(Wheel + "StartBtn10");
			Assert.True(c.RunUntil(delegate() { return c.Active(Award); }, 15), "the ten spins' prizes");
			CloseAward();
			// Exactly one round is added, and index 0 is read as the one just finished.
			Assert.Equal(rounds + 1, c.Server.WheelRounds.Count);
			Pocket.CWheelSvrHistoryRoundInfo round = c.Server.WheelRounds[0];
			Assert.Equal((uint)Me.Uin, round.dwLuckyUin);
			// At least rather than equal, because the ten spins' own prizes add gold on top of the
			// round's reward.
			Assert.True(Me.Gold >= gold0 + GameServer.WheelRoundReward, "the round's gold in the store");
			Assert.True(c.RunUntil(delegate() { return c.Label(Wheel + "ProgressLabel") == "0/" + c.Server.WheelRoundBalls; }, 15), "the next round: " + c.Label(Wheel + "ProgressLabel"));

			c.Tap(Wheel + "PreListToggle");
			WheelHistoryPanel row = null;
			// History rows appear only after the tab loads, so the lookup is repeated and the
			// found row is kept through the closure.
			Assert.True(c.RunUntil(delegate() { row = History(round.ullRoundID); return row != null; }, 10), "the round in the history");
			Assert.Equal(Me.Name, row.NameLabel.text);
			// The ball number is zero-padded to eight digits, so 42 shows as "00000042".
			Assert.Equal(round.iLuckySeq.ToString("d8"), row.BallNumLabel.text);
			Assert.Equal(ConfigManager.GetInstance().GetLanguage("#91009"), row.JoinInfoLabel.text);
			// The win is broadcast to everyone (19974): the marquee's queue holds the line.
			string win = string.Format(ConfigManager.GetInstance().GetConfig<com.tencent.branevik.happy28.TBroadCastCfg>(GameServer.WheelWinBroadcast).Content, Me.Name, round.ullRoundID, PlayerDataUtil.GetItemCountString(GameServer.WheelRoundReward, false));
			// The marquee's queue is reached by reflection; each poll pops one message and clears
			// the current one so the next pop moves on, and every pop, null included, is kept in
			// seen.
			System.Type info = typeof(pocket.tencent.com.BroadcastUI).Assembly.GetType("pocket.tencent.com.BroadcastInfo");
			object queue = info.GetMethod("Instance").Invoke(null, null);
			System.Collections.Generic.List<object> seen = new System.Collections.Generic.List<object>();
			Assert.True(c.RunUntil(delegate()
			{
				seen.Add(info.GetMethod("PopMsg").Invoke(queue, null));
				info.GetMethod("ClearCurBroadcastMsg").Invoke(queue, null);
				return seen.Contains(win);
			}, 5), "the win broadcast " + win);
		}
		finally
		{
			// Puts the round size back so later spins in other tests do not close a round.
			c.Server.WheelRoundBalls = 1000;
		}
		CloseWheel();
		Restore(gold0, diamonds0);
	}

	WheelHistoryPanel History(ulong round)
	{
		// Passing true includes inactive rows.
		foreach (WheelHistoryPanel row in c.Find(Wheel + "PreListScrollView").GetComponentsInChildren<WheelHistoryPanel>(true))
		{
			if (row.Info != null && row.Info.ullRoundID == round)
			{
				return row;
			}
		}
		return null;
	}

	const string Slots = "UI Root/SlotsUI/";

	void OpenSlots()
	{
		c.AtHome();
		Assert.True(c.RunUntil(delegate() { return c.Active(Icons + "SLOTSUI"); }, 10), "the slots' icon");
		c.Tap(Icons + "SLOTSUI");
		// The bet label reading "100", the smallest bet, marks the slot machine as open.
		Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "BetLbl") == "100"; }, 10), "the smallest bet: " + c.Label(Slots + "BetLbl"));
	}

	void CloseSlots()
	{
		c.Tap(Slots + "CloseBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Active(Slots + "RollBtn"); }, 10), "the slots closed");
	}

	/// <summary>The lever pulled down: the roll (19957) is asked for when its animation ends.</summary>
	void PullLever()
	{
		// Drags the lever 20 units down; the returned text confirms the drag landed on RollBtn.
		Assert.Equal("dragged " + Slots + "RollBtn", PocketHost.Scenes.Drag(Slots + "RollBtn", 0, -20));
	}

	[Fact]
	public void TheSlotMachineOpensWithItsBetsAndThePlayersGold()
	{
		OpenSlots();
		Assert.Equal("10000", c.Label(Slots + "BetList/4"));
		Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "MyTreasureLbl") == Me.Gold.ToString(); }, 10), "the player's gold: " + c.Label(Slots + "MyTreasureLbl"));
		CloseSlots();
	}

	[Fact]
	public void TheSlotsGuideShowsUntilTwoTapsDismissItForGood()
	{
		c.AtHome();
		// Deleting the per-player key, which includes the uin, makes the guide appear again on the
		// next open.
		PlayerPrefs.DeleteKey("Slots_" + GameInfo.Instance().Uin);
		OpenSlots();
		const string Guide = Slots + "NewBie/Root/";
		Assert.True(c.Active(Guide + "StepOne"), "the guide's first step");
		c.Tap(Guide + "Collider");
		Assert.False(c.Active(Guide + "StepOne"));
		Assert.True(c.Active(Guide + "StepTwo"), "the second step");
		c.Tap(Guide + "Collider");
		Assert.False(c.Active(Slots + "NewBie/Root"), "the guide closed");
		CloseSlots();
		OpenSlots();
		Assert.False(c.Active(Slots + "NewBie/Root"), "not shown again");
		CloseSlots();
	}

	/// <summary>A roll at the bet chosen from the drop list: that bet is paid, the reels' win credited.</summary>
	[Theory]
	[InlineData(0, 100)]
	[InlineData(2, 1000)]
	public void ARollShowsTheServersReelsAndPaysWhatTheyWin(int betIndex, int bet)
	{
		OpenSlots();
		long gold = Me.Gold;
		// The up button opens the drop list; the entry's index picks the bet.
		c.Tap(Slots + "BetUpBtn");
		c.Tap(Slots + "BetList/" + betIndex);
		Assert.Equal(bet.ToString(), c.Label(Slots + "BetLbl"));
		PullLever();
		// A roll has started once the store's gold changes or the default reel icons hide.
		Assert.True(c.RunUntil(delegate() { return Me.Gold != gold || c.Active(Slots + "DefaultIconRoot") == false; }, 10), "the roll sent");
		// The reels stop after their 5 s spin and the balance is shown again.
		Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "MyTreasureLbl") == Me.Gold.ToString() && !SlotsMediatorRolling(); }, 10), "the gold after the roll: " + c.Label(Slots + "MyTreasureLbl"));
		int[] n = new int[3];
		for (int i = 0; i < 3; i++)
		{
			// Drops the sprite name's first four characters and parses the rest as the reel's
			// symbol number.
			n[i] = int.Parse(c.Find(Slots + "Reels/" + i).GetComponent<UISprite>().spriteName.Substring(4));
		}
		// Three equal symbols pay ten times the bet, any pair twice, otherwise nothing; at a bet
		// of 100, reels 3,3,5 give gold - 100 + 200, a net gain of 100.
		int times = n[0] == n[1] && n[1] == n[2] ? 10 : (n[0] == n[1] || n[1] == n[2] || n[0] == n[2]) ? 2 : 0;
		Assert.Equal(gold - bet + bet * times, Me.Gold);
		CloseSlots();
	}

	/// <summary>Rolls at the smallest bet until one wins: the prize label counts up to what it paid.</summary>
	[Fact]
	public void AWonRollShowsItsPrize()
	{
		OpenSlots();
		long gold0 = Me.Gold;
		long gold = gold0;
		// Up to 20 rolls, stopping as soon as one leaves more gold than it started with.
		for (int i = 0; i < 20 && Me.Gold <= gold; i++)
		{
			gold = Me.Gold;
			PullLever();
			Assert.True(c.RunUntil(delegate() { return Me.Gold != gold; }, 10), "the roll sent");
			Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "MyTreasureLbl") == Me.Gold.ToString() && !SlotsMediatorRolling(); }, 10), "the roll's end");
		}
		Assert.True(Me.Gold > gold, "a roll won");
		// The prize label counts the gross win including the 100 bet, so a net gain of 100 must
		// show "200".
		string prize = (Me.Gold - gold + 100).ToString();
		Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "PrizeLbl") == prize; }, 10), "the prize " + prize + ": " + c.Label(Slots + "PrizeLbl"));
		CloseSlots();
		// Only gold is put back; the rolls spend no diamonds.
		Restore(gold0, Me.Diamonds);
	}

	static bool SlotsMediatorRolling()
	{
		// Reads the mediator's static flag, which stays set while the reels animate.
		return pocket.tencent.com.SlotsMediator.PlayRollAnimation;
	}

	[Fact]
	public void ARollThePlayerCannotPayForOffersTheGoldExchangeAndSendsNothing()
	{
		OpenSlots();
		long gold0 = Me.Gold;
		int diamonds0 = Me.Diamonds;
		// No bankruptcy relief left today: the claim the low gold sets off is refused.
		c.Server.SetReliefsLeft(Me.Uin, 0);
		// 50 gold is below the smallest bet of 100.
		c.Server.SetMoney(Me.Uin, 50, diamonds0);
		Assert.True(c.RunUntil(delegate() { return c.Label(Slots + "MyTreasureLbl") == "50"; }, 10), "the gold shown");
		PullLever();
		Assert.True(c.RunUntil(delegate() { return c.Find(TopUp + "Root") != null; }, 10), "the exchange offer");
		c.Wait(1);
		Assert.Equal(50, Me.Gold);
		// The default icons still showing means the reels never started.
		Assert.True(c.Active(Slots + "DefaultIconRoot"), "the reels did not roll");
		c.Tap(TopUp + "Root/Cancel Button");
		c.Wait(0.5);
		CloseSlots();
		Restore(gold0, diamonds0);
	}
}
