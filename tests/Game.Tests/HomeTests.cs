using System;
using System.Collections.Generic;
using com.tencent.branevik.happy28;
using Pocket;
using pocket.tencent.com;
using PocketHost;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The home screen (player, unread mail, friend-rank strip), picking a game and its room
/// list (level, tutorial and gold-lock gates), keep-alive and reconnect, coming back from the
/// background, resuming after a new login, forced log-out / freeze notices and logging out.
/// </summary>
[Collection("client")]
public class HomeTests
{
	const string Menu = "UI Root/HomeSceneMenu/";
	const string Name = Menu + "LeftTopInfo/LeftTopInfoRoot/LabelName";
	const string Level = Menu + "LeftTopInfo/LeftTopInfoRoot/LvLabel";
	const string Gold = Menu + "RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum";
	const string Diamonds = Menu + "RightTopInfo/RightTopInfoRoot/DiamondInfo/DiamondNum";
	const string MailDot = Menu + "BottomMenu/BottomMenuRoot/Container/EmailBtn/MsgSign";
	const string RankRow = Menu + "LeftRankInfo/LeftRankInfoRoot/DetailInfo/RankBg/MemberScrollView/ReusableGridView/RankPlayerDetailItem(Clone)/FramedI/UserInfo/";
	const string Modes = Menu + "RightMenu/RightMenuRoot/PlayMode/";
	const string ClassicBtn = Modes + "Other/ClassicModeBtn";
	const string BlackJackBtn = Modes + "BlackJackModeBtnRoot/BlackJackModeBtn";
	const string ChoiceRoom = Menu + "ChoiceRoom";

	readonly ClientFixture c;

	public HomeTests(ClientFixture client)
	{
		c = client;
	}

	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	static string Language(string key)
	{
		return ConfigManager.GetInstance().GetLanguage(key);
	}

	[Fact]
	public void HomeScreenShowsThePlayerAndUnreadMail()
	{
		c.AtHome();
		Player p = c.Server.GetPlayer(Uin);
		Assert.True(c.RunUntil(delegate()
		{
			return c.Label(Name) == ClientFixture.Nickname && c.Label(Gold) == "[b]" + p.Gold + "[-]"
				&& c.Label(Diamonds).StartsWith("[b]" + p.Diamonds) && c.Label(Level) == "[b]" + p.Level + "[-]";
		}, 20), "name, level, gold, diamonds: " + c.Label(Name) + " " + c.Label(Level) + " " + c.Label(Gold) + " " + c.Label(Diamonds));

		// The mail button has its dot while the box holds unread mail (19916 counts it).
		bool unread = c.Server.MailsOf(Uin).Exists(delegate(Mail m) { return !m.Read; });
		Assert.True(c.RunUntil(delegate() { return c.Active(MailDot) == unread; }, 10), "the mail button's red dot " + (unread ? "on" : "off"));
	}

	[Fact]
	public void FriendRankStripListsThePlayerByGold()
	{
		c.AtHome();
		Player p = c.Server.GetPlayer(Uin);
		// 19938 ranks the player and his friends by gold; alone, he is first.
		Assert.True(c.RunUntil(delegate() { return c.Label(RankRow + "RankGold") == PlayerDataUtil.GetItemCountString(p.Gold); }, 10),
			"the strip's first row: " + c.Label(RankRow + "RankName") + " " + c.Label(RankRow + "RankGold"));
		Assert.Equal(ClientFixture.Nickname, c.Label(RankRow + "RankName"));
		Assert.Equal("Ranking_1st_mini", c.Find(RankRow.Replace("FramedI/UserInfo/", "Num/RankNum")).GetComponent<UISprite>().spriteName);
	}

	/// <summary>
	/// The label of the popup (toast or dialog) that shows the text, null when none does.
	/// </summary>
	static GameObject Popup(string text)
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			if (label.gameObject.activeInHierarchy && label.text != null && label.text.Contains(text))
			{
				return label.gameObject;
			}
		}
		return null;
	}

	static TLanguageCfg Gate(string key)
	{
		return ConfigManager.GetInstance().GetConfig<TLanguageCfg>(key);
	}

	void BackHome()
	{
		if (c.Active(ChoiceRoom + "/TopInfo/BackHomeBtn"))
		{
			c.Tap(ChoiceRoom + "/TopInfo/BackHomeBtn");
		}
		Assert.True(c.RunUntil(delegate() { return c.Active(ClassicBtn); }, 10), "back on the home screen");
	}

	[Fact]
	public void ClassicModeOpensTheRoomListWithOnlineCounts()
	{
		c.AtHome();
		List<TPVPMatchCfg> rooms = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>(delegate(TPVPMatchCfg cfg) { return cfg.RoomType == (int)GameInfo.RoomType.RoomTypeLuck25; });
		Assert.NotEmpty(rooms);
		// One other player sits in each classic room (the server counts them for 19603).
		for (int i = 0; i < rooms.Count; i++)
		{
			c.Server.Home(900000UL + (ulong)i).RoomId = rooms[i].SceneId;
		}
		ulong tutor = GameInfo.Instance().tutorState;
		GameInfo.Instance().tutorState |= 2;
		try
		{
			c.Tap(ClassicBtn);
			Assert.True(c.RunUntil(delegate() { return c.Active(ChoiceRoom + "/Luck25RoomRoot"); }, 10), "the classic room list");
			const string item = ChoiceRoom + "/Luck25RoomRoot/scrollViewRoot/GameObject1/Item(Clone)/memberLabel";
			Assert.True(c.RunUntil(delegate() { return c.Label(item) == "1"; }, 10), "the first room's online count: " + c.Label(item));
			Assert.False(c.Active(ClassicBtn));
			BackHome();
			Assert.False(c.Active(ChoiceRoom + "/Luck25RoomRoot"));
		}
		finally
		{
			GameInfo.Instance().tutorState = tutor;
			for (int i = 0; i < rooms.Count; i++)
			{
				c.Server.Home(900000UL + (ulong)i).RoomId = 0;
			}
		}
	}

	[Fact]
	public void GameModeGatesShowTheirTipInsteadOfTheRoomList()
	{
		c.AtHome();
		// Level too low for BlackJack: its tip names the level needed.
		TLanguageCfg level = Gate("#141004");
		int need = level.Attitude;
		level.Attitude = 99;
		try
		{
			c.Tap(BlackJackBtn);
			Assert.True(c.RunUntil(delegate() { return Popup(string.Format(level.Content, 99)) != null; }, 5), "the level tip");
			Assert.False(c.Active(ChoiceRoom + "/TopInfo"));
		}
		finally
		{
			level.Attitude = need;
		}

		// Classic tutorial not done and too little gold for it: the gold tip, no tutorial, no list.
		TLanguageCfg gold = Gate("#141002");
		int needGold = gold.Attitude;
		ulong tutor = GameInfo.Instance().tutorState;
		gold.Attitude = 1000000000;
		GameInfo.Instance().tutorState &= ~2UL;
		try
		{
			c.Tap(ClassicBtn);
			Assert.True(c.RunUntil(delegate() { return Popup(string.Format(gold.Content, 1000000000)) != null; }, 5), "the tutorial gold tip");
			Assert.False(c.Active(ChoiceRoom + "/TopInfo"));
			Assert.Equal("HomeScene", Application.loadedLevelName);
		}
		finally
		{
			gold.Attitude = needGold;
			GameInfo.Instance().tutorState = tutor;
		}
	}

	[Fact]
	public void LockedGoldStopsTheFirstBlackJackEntry()
	{
		c.AtHome();
		c.Server.Home(Uin).GoldLockFlag = 1;
		try
		{
			// The BlackJack lesson is not done, so the client asks 19998 first; the lock shows its tip.
			c.Tap(BlackJackBtn);
			Assert.True(c.RunUntil(delegate() { return Popup(Language("#91028")) != null; }, 10), "the gold-lock tip");
			MessageManager.GetInstance().CloseDialog();
			Assert.True(c.RunUntil(delegate() { return Popup(Language("#91028")) == null; }, 5));
			Assert.True(c.Active(ClassicBtn));
		}
		finally
		{
			c.Server.Home(Uin).GoldLockFlag = 0;
		}
	}

	[Fact]
	public void LoginElsewhereLogsOutToTheLoginScreen()
	{
		c.AtHome();
		Assert.True(c.Server.PushSystemNotice(Uin, 1, ""));
		Assert.True(c.RunUntil(delegate() { return Popup("已经在别的地方登陆") != null; }, 10), "the logged-in-elsewhere notice");
		Assert.True(GameInfo.Instance().IsForceLogout);
		// Its one button logs out of the game: the login screen, the uin forgotten.
		c.Tap(Path(Popup("已经在别的地方登陆").transform.parent) + "/Button_1");
		Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen after the notice");
		Assert.Equal(0u, GameInfo.Instance().Uin);
		c.AtHome();
		Assert.True(c.RunUntil(delegate() { return c.Label(Name) == ClientFixture.Nickname; }, 20), "logged in again");
	}

	[Fact]
	public void LogOutFromTheSettingsBackToTheLoginScreen()
	{
		c.AtHome();
		const string more = Menu + "BottomMenu/BottomMenuRoot/Container/MoreBtn";
		c.Tap(more);
		c.Tap(more + "/MoreBtnGroup/BtnGameSet");
		const string logout = "UI Root/GameSettingPanel(Clone)/root/BaseSetting/SettingScrollView/Root/HelpInfoGr/LogoutBtn";
		Assert.True(c.RunUntil(delegate() { return c.Active(logout); }, 10), "the settings with their log-out button");
		c.Tap(logout);
		Assert.NotEqual("#100007", Language("#100007"));
		Assert.True(c.RunUntil(delegate() { return Popup(Language("#100007")) != null; }, 10), "the log-out question");
		c.Tap(Path(Popup(Language("#100007")).transform.parent) + "/Button_1");
		Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen after logging out");
		Assert.Equal(0u, GameInfo.Instance().Uin);
		c.AtHome();
	}

	[Fact]
	public void GuestSwitchesToQQFromTheRankStrip()
	{
		c.AtHome();
		LoginHelper.GetInstance().GameLogout();
		Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen");
		// The guest button of the guide panel (shown by nothing in the client, as in the editor).
		Scenes.Activate("UI Root/GuestGuidePanel");
		c.Tap("UI Root/GuestGuidePanel/LoginGuest");
		const string rank = Menu + "LeftRankInfo/LeftRankInfoRoot/DetailInfo/";
		const string switchBtn = rank + "AccountSwitchUI/SwitchBtn";
		Assert.True(c.RunUntil(delegate() { return c.Active(rank + "ShrinkRankBtn/Button"); }, 30), "the home screen");
		Assert.Equal(LoginMode.Guest, GameInfo.Instance().LoginMode);
		// The guest's switch button shows on the opened rank strip.
		c.Tap(rank + "ShrinkRankBtn/Button");
		Assert.True(c.RunUntil(delegate() { return c.Active(switchBtn); }, 10), "the guest's switch-account button");
		c.Tap(switchBtn);
		const string panel = "UI Root/GuestSwitchAccountPanel(Clone)/root/Grid/LoginQQ";
		Assert.True(c.RunUntil(delegate() { return c.Active(panel); }, 10), "the switch-account panel");
		// QQ: logged out to the login screen, which signs in with QQ at once and goes home.
		c.Tap(panel);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "LoginScene"; }, 10), "back at the login screen");
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Label(Name) == ClientFixture.Nickname; }, 30), "home again");
		Assert.Equal(LoginMode.QQ, GameInfo.Instance().LoginMode);
		Assert.False(c.Active(switchBtn));
	}

	[Fact]
	public void HeartbeatKeepsTheServerClockAndTellsOfANewDay()
	{
		c.AtHome();
		// The home screen says hello at once (19924), then every minute.
		Assert.True(c.RunUntil(delegate() { return c.Server.Home(Uin).Heartbeats > 0; }, 10), "a heartbeat from the home screen");
		HeartBeatProcessUI beat = c.Find("UI Root/HomeSceneMenu").GetComponent<HeartBeatProcessUI>();
		bool newDay = false;
		Callback onNewDay = delegate() { newDay = true; };
		Messenger.AddListener("Event24", onNewDay);
		c.Server.ClockShift = TimeSpan.FromDays(1);
		try
		{
			beat.SayHello();
			Assert.True(c.RunUntil(delegate() { return newDay; }, 10), "the day-change event after the server's clock passed midnight");
			Assert.Equal(DateTime.Now.AddDays(1).Date, TimeHelper.ServerTime().Date);
		}
		finally
		{
			Messenger.RemoveListener("Event24", onNewDay);
			c.Server.ClockShift = TimeSpan.Zero;
			beat.SayHello();
			c.RunUntil(delegate() { return TimeHelper.ServerTime().Date == DateTime.Now.Date; }, 10);
		}
	}

	[Fact]
	public void ClientReconnectsAfterTheServerDropsTheLink()
	{
		c.AtHome();
		Assert.True(c.RunUntil(delegate() { return c.Server.Home(Uin).Heartbeats > 0; }, 10), "a heartbeat from the home screen");
		int beats = c.Server.Home(Uin).Heartbeats;
		Assert.True(c.Server.DropLink(Uin));
		Assert.True(c.RunUntil(delegate() { return !NetworkManager.Instance().IsConnected; }, 10), "the client sees the link go");
		Assert.True(c.RunUntil(delegate() { return NetworkManager.Instance().IsConnected; }, 20), "the client opens it again");
		// The next keep-alive goes through on the new link, still on the home screen.
		c.Find("UI Root/HomeSceneMenu").GetComponent<HeartBeatProcessUI>().SayHello();
		Assert.True(c.RunUntil(delegate() { return c.Server.Home(Uin).Heartbeats > beats; }, 10), "a heartbeat over the new link");
		Assert.Equal("HomeScene", Application.loadedLevelName);
		Assert.True(c.Active(ClassicBtn));
	}

	[Fact]
	public void ReturningAfterHalfAnHourReconnectsAndRenewsTheSession()
	{
		c.AtHome();
		HeartBeatProcessUI beat = c.Find("UI Root/HomeSceneMenu").GetComponent<HeartBeatProcessUI>();
		int renewals = c.Server.Home(Uin).SessionRenewals;
		// A short trip to the background changes nothing.
		EngineHost.ApplicationPause(true);
		EngineHost.ApplicationPause(false);
		c.Wait(1);
		Assert.True(NetworkManager.Instance().IsConnected);
		Assert.Equal(renewals, c.Server.Home(Uin).SessionRenewals);

		// Forty minutes away (the clock the client keeps from the server's moves on meanwhile).
		EngineHost.ApplicationPause(true);
		DateTime before = TimeHelper.ServerTime();
		c.Server.ClockShift = TimeSpan.FromMinutes(40);
		try
		{
			beat.SayHello();
			Assert.True(c.RunUntil(delegate() { return TimeHelper.ServerTime() > before.AddMinutes(30); }, 10), "the clock moved on");
			EngineHost.ApplicationPause(false);
			// The link is opened again and the sign-in renewed (19987) over it.
			Assert.True(c.RunUntil(delegate() { return c.Server.Home(Uin).SessionRenewals > renewals; }, 20), "the session renewal");
			Assert.True(NetworkManager.Instance().IsConnected);
			Assert.Equal("HomeScene", Application.loadedLevelName);
		}
		finally
		{
			c.Server.ClockShift = TimeSpan.Zero;
			beat.SayHello();
			c.RunUntil(delegate() { return TimeHelper.ServerTime() < DateTime.Now.AddMinutes(1); }, 10);
		}
	}

	[Fact]
	public void LoggingInAgainUnlocksGoldOrOffersTheTableStillHeld()
	{
		c.AtHome();
		GameServer.HomeState home = c.Server.Home(Uin);
		try
		{
			// Left the classic table, gold still locked: the new login (asked for by the server's
			// notice 4) unlocks it (19994).
			home.GameType = 13;
			home.GoldLockFlag = 1;
			Assert.True(c.Server.PushSystemNotice(Uin, 4, ""));
			Assert.True(c.RunUntil(delegate() { return (home.GoldLockFlag & 1) == 0; }, 10), "the gold unlocked after logging in again");

			// Still seated at a classic table: the player is asked to go back to it or leave it.
			home.RoomId = 28101;
			Assert.True(c.Server.PushSystemNotice(Uin, 4, ""));
			Assert.True(c.RunUntil(delegate() { return Popup(Language("#00037")) != null; }, 10), "the back-to-your-table question");
			c.Tap(Path(Popup(Language("#00037")).transform.parent) + "/Button_2");
			Assert.True(c.RunUntil(delegate() { return Popup(Language("#00037")) == null; }, 5));
			Assert.Equal("HomeScene", Application.loadedLevelName);
		}
		finally
		{
			home.GameType = 0;
			home.RoomId = 0;
			home.GoldLockFlag = 0;
		}
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	[Fact]
	public void FrozenAccountNoticeShowsTheReason()
	{
		c.AtHome();
		Assert.True(c.Server.PushSystemNotice(Uin, 3, "frozen for cheating"));
		GameObject notice = null;
		Assert.True(c.RunUntil(delegate() { notice = Popup("frozen for cheating"); return notice != null; }, 10), "the freeze notice with its reason");
		MessageManager.GetInstance().CloseDialog();
		// Its view goes once its closing animation is over: none is left for the next dialog's path.
		Assert.True(c.RunUntil(delegate() { return notice == null; }, 10), "the notice gone");
	}
}
