using System;
using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The own profile, settings saved through GameSetting (PlayerPrefs), the backpack.
/// </summary>
[Collection("client")]
public class ProfileTests
{
	const string Bottom = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/";

	readonly ClientFixture c;

	public ProfileTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// The path of the panel a prefab made under UI Root (its name, or its name as Instantiate gives it).
	/// </summary>
	string Panel(string name)
	{
		GameObject root = c.Find("UI Root");
		foreach (Transform t in root.transform)
		{
			if (t.name == name || t.name == name + "(Clone)")
			{
				return "UI Root/" + t.name;
			}
		}
		return null;
	}

	[Fact]
	public void OwnProfileShowsTheNameAndGold()
	{
		c.AtHome();
		c.Tap("UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/LeftTopBg");
		Player player = c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId));
		string nick = null;
		string gold = null;
		Assert.True(c.RunUntil(delegate()
		{
			string panel = Panel("Game Profile Panel");
			nick = panel == null ? null : c.Label(panel + "/Root/Left/top/Sp_Gender/Nick");
			gold = panel == null ? null : c.Label(panel + "/Root/Left/top/GoldInfo/Gold");
			return nick == ClientFixture.Nickname && gold == PlayerDataUtil.GetItemCountString(player.Gold, false);
		}, 20), "the profile panel with the player's name and gold: " + nick + " / " + gold);
		string p = Panel("Game Profile Panel");
		c.Tap(p + "/Root/Bg/Back Button");
		Assert.True(c.RunUntil(delegate() { return Panel("Game Profile Panel") == null; }, 10), "the profile panel closed");
	}

	/// <summary>
	/// The settings panel from the home screen's "more" menu; its path.
	/// </summary>
	string OpenSettings()
	{
		c.Tap(Bottom + "MoreBtn");
		c.Tap(Bottom + "MoreBtn/MoreBtnGroup/BtnGameSet");
		Assert.True(c.RunUntil(delegate()
		{
			string panel = Panel("GameSettingPanel");
			return panel != null && c.Active(panel + Toggles + "MusicGr/MusicOffToggle");
		}, 20), "the settings panel");
		return Panel("GameSettingPanel");
	}

	void CloseSettings()
	{
		c.Tap(Panel("GameSettingPanel") + "/root/BaseSetting/CloseBtn");
		Assert.True(c.RunUntil(delegate() { string panel = Panel("GameSettingPanel"); return panel == null || !c.Active(panel); }, 10), "the settings panel closed");
	}

	const string Toggles = "/root/BaseSetting/SettingScrollView/Root/";

	[Fact]
	public void TurningTheMusicOffIsSavedThroughGameSetting()
	{
		c.AtHome();
		string toggles = OpenSettings() + Toggles + "MusicGr/";
		int before = PlayerPrefs.GetInt("Music");
		c.Tap(toggles + "MusicOffToggle");
		int after = PlayerPrefs.GetInt("Music");
		Assert.NotEqual(before, after);
		Assert.Equal(after == (int)EMusicEnable.Disable, c.Find(toggles + "MusicOffToggle").GetComponent<UIToggle>().value);
		c.Tap(toggles + "MusicOnToggle");
		Assert.Equal(before, PlayerPrefs.GetInt("Music"));
		CloseSettings();
	}

	[Fact]
	public void SoundSwitchedOffIsStillOffAfterARestart()
	{
		c.AtHome();
		c.Tap(OpenSettings() + Toggles + "SoundGr/SoundOffToggle");
		c.Wait(0.1);
		CloseSettings();
		// A restart reads the settings from the prefs file the frames wrote: drop what memory holds.
		typeof(PlayerPrefs).GetField("s_Values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Assert.Equal((int)ESoundEnable.Disable, PlayerPrefs.GetInt("Sound"));
		// The panel reads it back through GameSetting.
		string toggles = OpenSettings() + Toggles + "SoundGr/";
		Assert.True(c.Find(toggles + "SoundOffToggle").GetComponent<UIToggle>().value, "the panel shows the sound off");
		c.Tap(toggles + "SoundOnToggle");
		Assert.Equal((int)ESoundEnable.Enable, PlayerPrefs.GetInt("Sound"));
		CloseSettings();
	}

	[Theory]
	[InlineData("FeedBackGr", "FeedBack")]
	[InlineData("AboutGr", "About")]
	public void FeedbackAndAboutOpenTheirViewsAndGoBack(string button, string view)
	{
		c.AtHome();
		string panel = OpenSettings();
		c.Tap(panel + Toggles + button + "/EnterBtn");
		Assert.True(c.Active(panel + "/root/" + view), "the " + view + " view");
		Assert.False(c.Active(panel + "/root/BaseSetting"), "the base settings hidden");
		c.Tap(panel + "/root/" + view + "/CloseBtn");
		Assert.True(c.Active(panel + "/root/BaseSetting") && !c.Active(panel + "/root/" + view), "back to the base settings");
		CloseSettings();
	}

	static IItemModel Items()
	{
		return ((Pocket3DContext)GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context).GetComponent<IItemModel>() as IItemModel;
	}

	static int CountOf(int itemId)
	{
		Pocket.CItemStoreElement e = Items().GetItemByID(itemId);
		return e == null ? 0 : e.iCount;
	}

	static void Use(int itemId, int count)
	{
		Pocket.CostItemInfo item = new Pocket.CostItemInfo();
		item.iItemID = itemId;
		item.iItemCnt = count;
		System.Collections.Generic.List<Pocket.CostItemInfo> list = new System.Collections.Generic.List<Pocket.CostItemInfo>();
		list.Add(item);
		GameSvrLogic.Instance().UseItem(GameInfo.Instance().Uin, list, 0, null);
	}

	[Fact]
	public void UsingAnItemFromTheBackpackTakesOneAndAnItemNotOwnedIsRefused()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		const int ticket = (int)ItemID.ITEM_TICKET;
		int start = c.Server.BagCount(uin, ticket);
		c.Server.GiveItem(uin, ticket, 3);
		Assert.True(c.RunUntil(delegate() { return CountOf(ticket) == start + 3; }, 10), "the granted tickets reach the item model (19940)");

		c.Tap(Bottom + "PackBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("GlobalObject/BackpackUI") != null; }, 10), "the backpack");
		// What the backpack's mediator sends for the item panel's use button.
		Use(ticket, 1);
		Assert.True(c.RunUntil(delegate() { return CountOf(ticket) == start + 2; }, 10), "one ticket used: " + CountOf(ticket));
		Assert.Equal(start + 2, c.Server.BagCount(uin, ticket));

		// An item the player does not own, and more tickets than the bag holds: refused, nothing taken.
		Use(2003000099, 1);
		Use(ticket, start + 5);
		c.Wait(1.5);
		Assert.Equal(start + 2, c.Server.BagCount(uin, ticket));
		Assert.Equal(start + 2, CountOf(ticket));
		UnityEngine.Object.Destroy(c.Find("GlobalObject/BackpackUI"));
		c.Wait(0.2);
	}
	const string Pack = "UI Root/BackpacketPanel/";

	/// <summary>
	/// The path of the backpack's cell that shows the item of that name, or null.
	/// </summary>
	string Cell(string name)
	{
		string box = Pack + "ItemListPanel/Scroll View/Item Box/";
		foreach (Transform t in c.Find(box).transform)
		{
			if (c.Label(box + t.name + "/Item Name") == name)
			{
				return box + t.name;
			}
		}
		return null;
	}

	[Fact]
	public void TheBackpackOpensAGiftPackIntoGoldAndUsesAProp()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		Player player = c.Server.GetPlayer(uin);
		c.Server.GiveItem(uin, GameServer.GiftPack, 1 - c.Server.BagCount(uin, GameServer.GiftPack));
		c.Server.GiveItem(uin, GameServer.LuckyCharm, 1 - c.Server.BagCount(uin, GameServer.LuckyCharm));
		Assert.True(c.RunUntil(delegate() { return CountOf(GameServer.GiftPack) == 1 && CountOf(GameServer.LuckyCharm) == 1; }, 10), "a gift pack and a prop in the item model");
		long gold = player.Gold;

		c.Tap(Bottom + "PackBtn");
		string gift = null;
		Assert.True(c.RunUntil(delegate() { gift = Cell("Gold pack"); return gift != null; }, 10), "the gift pack listed");
		c.Tap(gift + "/Use Button");
		Assert.True(c.Active(Pack + "OpenGiftPanel"), "the gift pack's panel");
		c.Tap(Pack + "OpenGiftPanel/Root/Confirm Button");
		Assert.True(c.RunUntil(delegate() { return player.Gold == gold + GameServer.GiftPackGold && DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 == player.Gold && Cell("Gold pack") == null; }, 10), "the pack opened into gold and gone from the list");

		// The prop is used and the backpack closes; reopened, it no longer offers the used-up prop.
		c.Tap(Cell("Lucky charm") + "/Use Button");
		Assert.True(c.RunUntil(delegate() { return CountOf(GameServer.LuckyCharm) == 0 && c.Find("UI Root/BackpacketPanel") == null; }, 10), "the prop used (19941), the backpack closed");
		Assert.Equal(0, c.Server.BagCount(uin, GameServer.LuckyCharm));
		c.Tap(Bottom + "PackBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find(Pack + "ItemListPanel/Scroll View/Item Box") != null; }, 10), "the backpack again");
		Assert.Null(Cell("Lucky charm"));
		UnityEngine.Object.Destroy(c.Find("GlobalObject/BackpackUI"));
		c.Server.Grant(uin, Pocket.PocketMacros.SPEC_ITEM_ID_GOLD, -GameServer.GiftPackGold);
		c.Wait(0.2);
	}

	[Fact]
	public void TheBackpackTabLeftAndReopenedListsEachItemOnce()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		c.Server.GiveItem(uin, GameServer.LuckyCharm, 1 - c.Server.BagCount(uin, GameServer.LuckyCharm));
		Assert.True(c.RunUntil(delegate() { return CountOf(GameServer.LuckyCharm) == 1; }, 10), "a prop in the item model");

		c.Tap(Bottom + "PackBtn");
		Assert.True(c.RunUntil(delegate() { return Cell("Lucky charm") != null; }, 10), "the prop listed");
		Transform box = c.Find(Pack + "ItemListPanel/Scroll View/Item Box").transform;
		int cells = box.childCount;
		c.Tap(Pack + "Tab Component/Button_2");
		c.Tap(Pack + "Tab Component/Button_1");
		Assert.True(c.RunUntil(delegate() { return Cell("Lucky charm") != null; }, 10), "the prop listed again");
		c.Wait(0.5);
		Assert.Equal(cells, box.childCount);
		UnityEngine.Object.Destroy(c.Find("GlobalObject/BackpackUI"));
		c.Server.GiveItem(uin, GameServer.LuckyCharm, -1);
		c.Wait(0.2);
	}

	const int Newcomer = 2015000001;
	const int HighRoller = 2015000002;

	string OpenOwnProfile()
	{
		c.Tap("UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/LeftTopBg");
		Assert.True(c.RunUntil(delegate() { return Panel("Game Profile Panel") != null; }, 20), "the profile panel");
		return Panel("Game Profile Panel");
	}

	void CloseProfile()
	{
		c.Tap(Panel("Game Profile Panel") + "/Root/Bg/Back Button");
		Assert.True(c.RunUntil(delegate() { return Panel("Game Profile Panel") == null; }, 10), "the profile panel closed");
	}

	[Fact]
	public void EquippingAnOwnedTitleShowsItOnTheProfile()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		if (c.Server.BagCount(uin, Newcomer) == 0)
		{
			c.Server.GiveItem(uin, Newcomer, 1);
		}
		Assert.True(c.RunUntil(delegate() { return CountOf(Newcomer) == 1; }, 10), "the title in the item model");
		string profile = OpenOwnProfile();
		c.Tap(profile + "/Root/Left/down/TitleBtn");
		TitleUI titles = null;
		Assert.True(c.RunUntil(delegate() { titles = UnityEngine.Object.FindObjectOfType<TitleUI>(); return titles != null && titles.BtnEquip.activeSelf; }, 10), "the title list, the owned title first with its equip button");
		Assert.Equal(2, titles.Grid.transform.childCount);

		UICamera.Tap(titles.BtnEquip, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return c.Server.TitleOf(uin) == Newcomer && DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.iTitle == Newcomer; }, 10), "the title worn (19963)");
		Assert.True(c.RunUntil(delegate() { return titles.BtnUnEquip.activeSelf; }, 10), "the list offers to take it off");
		Assert.Equal(Newcomer + "_big", c.Find(profile + "/Root/Left/top/TitleSprite").GetComponent<UISprite>().spriteName);

		// A title not owned is refused; taking the worn one off leaves none.
		GameSvrLogic.Instance().EquipItem(GameInfo.Instance().Uin, 0, HighRoller, 0, 0);
		c.Wait(1.5);
		Assert.Equal(Newcomer, c.Server.TitleOf(uin));
		UICamera.Tap(titles.BtnUnEquip, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return c.Server.TitleOf(uin) == 0 && DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.iTitle == 0; }, 10), "the title taken off");
		UICamera.Tap(titles.Btn_Close, Vector2.zero);
		c.Wait(0.2);
		Assert.True(c.Active(profile + "/Root"), "back on the profile");
		CloseProfile();
	}

	[Fact]
	public void ATitleCollectedFromAMailIsEquippedAndShowsOnTheProfile()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		c.Server.GiveItem(uin, Newcomer, -c.Server.BagCount(uin, Newcomer));
		Assert.True(c.RunUntil(delegate() { return CountOf(Newcomer) == 0; }, 10), "no title yet");
		c.Server.DeliverMail(uin, 0, "Your title", "Wear it.", new int[] { Newcomer, 1, 0 });
		const string rows = "UI Root/MailUI/MailIndexPanel/Root/ItemRoot/Grid/";
		c.Tap(Bottom + "EmailBtn");
		Assert.True(c.RunUntil(delegate() { string t = c.Label(rows + "0/TitleLbl"); return t != null && t.StartsWith("Your title"); }, 10), "the mail first");
		c.Tap(rows + "0");
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/MailUI/DetailPanel/ReceiveBtn"); }, 10), "the mail's detail");
		c.Tap("UI Root/MailUI/DetailPanel/ReceiveBtn");
		Assert.True(c.RunUntil(delegate() { return CountOf(Newcomer) == 1; }, 10), "the title collected (19912)");
		c.Tap("UI Root/MailUI/MailIndexPanel/Root/CloseBtn");

		string profile = OpenOwnProfile();
		c.Tap(profile + "/Root/Left/down/TitleBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/Title(Clone)/BtnEquip"); }, 10), "the title offered to wear");
		c.Tap("UI Root/Title(Clone)/BtnEquip");
		Assert.True(c.RunUntil(delegate() { return c.Server.TitleOf(uin) == Newcomer && c.Active("UI Root/Title(Clone)/BtnUnEquip"); }, 10), "the title worn (19963)");
		Assert.Equal(Newcomer + "_big", c.Find(profile + "/Root/Left/top/TitleSprite").GetComponent<UISprite>().spriteName);
		c.Tap("UI Root/Title(Clone)/BtnUnEquip");
		Assert.True(c.RunUntil(delegate() { return c.Server.TitleOf(uin) == 0; }, 10), "the title taken off");
		c.Tap("UI Root/Title(Clone)/Btn_Close");
		CloseProfile();
	}

	/// <summary>What the rank and friend lists send for a tap on a player.</summary>
	static void ShowProfileOf(Player player)
	{
		(((Pocket3DContext)GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>().context).GetComponent<ShowUserProfileSignal>() as ShowUserProfileSignal).Dispatch((uint)player.Uin, false);
	}

	[Fact]
	public void AnotherPlayersProfileShowsTheirGoldAchievementLevelAndTitle()
	{
		c.AtHome();
		Player alice = c.Server.WorldRank().Find(delegate(Player p) { return p.Name == "Alice"; });
		c.Server.Titles[alice.Uin] = HighRoller;
		Pocket.CAchievePrizeInfo level = new Pocket.CAchievePrizeInfo();
		c.Server.AchieveLevel(alice.Uin, level);
		if (level.iLv < 2)
		{
			c.Server.Grant(alice.Uin, Pocket.PocketMacros.SPEC_ITEM_ID_ACHIEVE, level.iNexLvExp - level.iExp);
		}
		ShowProfileOf(alice);
		string p = null;
		Assert.True(c.RunUntil(delegate()
		{
			p = Panel("Game Profile Panel");
			return p != null && c.Label(p + "/Root/Left/top/Sp_Gender/Nick") == "Alice" && c.Label(p + "/Root/Left/top/GoldInfo/Gold") == PlayerDataUtil.GetItemCountString(alice.Gold, false)
				&& c.Label(p + "/Root/Left/middle/AchievementLevelLabel") == "成就等级:2"
				&& c.Find(p + "/Root/Left/top/TitleSprite").GetComponent<UISprite>().spriteName == HighRoller + "_big";
		}, 20), "Alice's name, gold (19900), achievement level (19707) and title (19997)");
		Assert.False(c.Active(p + "/Root/Left/down/TitleBtn"), "no title list from another's profile");
		CloseProfile();
	}

	[Fact]
	public void AnotherPlayersSilverAchievementTakenBeforeItsBronzeIsListedAsSilver()
	{
		c.AtHome();
		Player alice = c.Server.WorldRank().Find(delegate(Player p) { return p.Name == "Alice"; });
		// The login group's bronze taken (2005090001); the rounds group's silver taken (2005090004) while
		// its bronze (2005090002) waits: the server lists the taken ones first.
		foreach (QuestRecord q in c.Server.QuestsOf(alice.Uin))
		{
			q.State = q.Id == 2005090001 || q.Id == 2005090004 ? (byte)3 : q.Id == 2005090002 ? (byte)2 : (byte)1;
		}
		ShowProfileOf(alice);
		Assert.True(c.RunUntil(delegate()
		{
			string level = Panel("Game Profile Panel") == null ? null : c.Label(Panel("Game Profile Panel") + "/Root/Left/middle/AchievementLevelLabel");
			return level != null && level.StartsWith("成就等级:");
		}, 20), "Alice's profile with her achievements (19707)");
		c.Tap(Panel("Game Profile Panel") + "/Root/Left/middle/AchievementLevelBtn");
		Transform grid = null;
		// Gold, then silver, then bronze.
		Assert.True(c.RunUntil(delegate()
		{
			grid = c.Active("UI Root/Achievement/ScrollView/Grid") ? c.Find("UI Root/Achievement/ScrollView/Grid").transform : null;
			return grid != null && grid.childCount >= 2 && grid.GetChild(0).name == "2005090004" && grid.GetChild(1).name == "2005090001";
		}, 20), "the rounds group's silver before the login group's bronze: " + (grid != null && grid.childCount > 0 ? grid.GetChild(0).name : ""));
		UICamera.Tap(c.Find("UI Root/Achievement").GetComponent<AchievementUIControl>().Btn_Close, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/Achievement") == null; }, 10), "the achievement panel closed");
		CloseProfile();
	}
}
