/*
 * Drives the running game client through the shared ClientFixture of the "client" collection. Each
 * test seeds or changes the in-process server (c.Server: mails, friendships, gifts, clock shift),
 * taps UI paths or calls client logic, then polls with RunUntil until the client's views or its
 * friend model catch up. Every test first brings the client to the home screen with AtHome, and
 * each view a test opens is closed again when the test passes. The path constants build the
 * hierarchy paths, and the helper scans (RankNames, FriendRow, RankRow, Shown) look only at active
 * Unity objects. The server and account are shared between tests, so some tests undo their changes
 * in finally blocks.
 */
using System.Collections.Generic;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// From the home screen: mail, ranks, broadcast, friends and gifts, share.
/// </summary>
[Collection("client")]
public class SocialTests
{
	/// <summary>
	/// Prefix of the home screen's bottom buttons; the tests append EmailBtn, RankBtn or FriendBtn
	/// to it.
	/// </summary>
	const string Home = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/";
	const string MailUi = "UI Root/MailUI/";
	/// <summary>
	/// The inbox grid's rows are named by position, and the tests expect row "0" to hold the newest
	/// mail.
	/// </summary>
	const string Rows = MailUi + "MailIndexPanel/Root/ItemRoot/Grid/";
	const string Detail = MailUi + "DetailPanel/";

	/// <summary>
	/// The shared fixture, passed to the constructor by xUnit for the "client" collection, so every
	/// test in the collection drives the same client and server.
	/// </summary>
	readonly ClientFixture c;

	public SocialTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// Looked up on each read instead of cached, so it follows whatever uin the server has mapped
	/// to the fixture's OpenId.
	/// </summary>
	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	/// <summary>
	/// Strips trailing NUL characters that label text can carry, so "Old news\0\0" compares equal
	/// to "Old news"; null is passed through so a missing label makes a predicate false instead of
	/// throwing.
	/// </summary>
	static string Text(string label)
	{
		return label == null ? null : label.TrimEnd('\0');
	}

	/// <summary>
	/// Waits only for row 0 to become active, so it also fails when the inbox is empty.
	/// </summary>
	void OpenMail()
	{
		c.Tap(Home + "EmailBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Rows + "0"); }, 10), "the inbox rows");
	}

	/// <summary>
	/// Waits until the MailUI object is gone from the hierarchy, not merely hidden, so the next
	/// test finds the home screen bare.
	/// </summary>
	void CloseMail()
	{
		c.Tap(MailUi + "MailIndexPanel/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/MailUI") == null; }, 10), "the inbox closed");
	}

	[Fact]
	public void MailListReadAndCollectPutsTheItemsInTheBag()
	{
		c.AtHome();
		// Taken before delivery so the check compares a difference; the shared account's bag may
		// already hold item 1 from earlier tests.
		int had = c.Server.BagCount(Uin, 1);
		// The test expects item 1's bag count to rise by 2 and the detail to list attachments
		// named "Name 1" and "Name 2".
		Mail gift = c.Server.DeliverMail(Uin, 0, "Birthday gift", "Two items for you.", new int[] { 1, 2, 0 }, new int[] { 2, 1, 0 });
		OpenMail();
		// Polled because the list can be drawn before the new mail has been fetched.
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Birthday gift"; }, 10), "the newest mail first: " + c.Label(Rows + "0/TitleLbl"));
		Assert.True(c.Active(Rows + "1"), "older mails below it");

		c.Tap(Rows + "0");
		// The detail title carries a fixed prefix before the mail's title, and the comparison
		// includes that prefix.
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Detail + "TitleLbl")) == "标题：Birthday gift"; }, 10), "the mail's detail: " + c.Label(Detail + "TitleLbl"));
		Assert.Equal("Two items for you.", Text(c.Label(Detail + "ContentLbl")));
		Assert.Equal("Name 1", c.Label(Detail + "AnnexRoot/Annex0/NameLbl"));
		Assert.Equal("Name 2", c.Label(Detail + "AnnexRoot/Annex1/NameLbl"));
		Assert.True(c.Active(Detail + "ReceiveBtn"));
		// Opening the detail is enough to mark the server's Mail object read; no receive tap is
		// needed for that.
		Assert.True(gift.Read);

		c.Tap(Detail + "ReceiveBtn");
		Assert.True(c.RunUntil(delegate() { return c.Server.BagCount(Uin, 1) == had + 2; }, 10), "the attachments collected");
		// Collecting empties the server mail's attachment list.
		Assert.Empty(gift.Items);
		CloseMail();
	}

	/// <summary>
	/// A toast (or any label) showing that text.
	/// </summary>
	static bool Shown(string text)
	{
		// Needs an exact match of the whole text, so a label with extra markup or padding around
		// the toast text is not counted.
		foreach (UILabel l in Object.FindObjectsOfType<UILabel>())
		{
			if (l.text == text && l.gameObject.activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void MailDeleteFromTheDetailRemovesItFromTheBox()
	{
		c.AtHome();
		// This overload delivers a mail without attachments.
		Mail news = c.Server.DeliverMail(Uin, 0, "Old news", "Nothing to keep.");
		OpenMail();
		// The failure message shows the first two titles so an ordering problem can be told apart
		// from a missing mail.
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Old news"; }, 10), "the newest mail first: " + c.Label(Rows + "0/TitleLbl") + " / " + c.Label(Rows + "1/TitleLbl"));
		c.Tap(Rows + "0");
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Detail + "TitleLbl")) == "标题：Old news"; }, 10), "the mail's detail");
		// With no attachments the detail offers delete and hides receive; the mail in the first
		// test shows the opposite.
		Assert.True(c.Active(Detail + "DeleteBtn"), "the delete button of a mail without attachments");
		Assert.False(c.Active(Detail + "ReceiveBtn"));
		c.Tap(Detail + "DeleteBtn");
		// Both sides must drop it: the server box loses the object, and row 0 of the list shows
		// another title.
		Assert.True(c.RunUntil(delegate() { return !c.Server.MailsOf(Uin).Contains(news) && Text(c.Label(Rows + "0/TitleLbl")) != "Old news"; }, 10), "the mail gone from the box and the list");
		CloseMail();
	}

	/// <summary>
	/// A body with an opening brace and no closing one (a link block's) shows the text before it.
	/// </summary>
	[Fact]
	public void MailWithALoneBraceShowsItsText()
	{
		c.AtHome();
		c.Server.DeliverMail(Uin, 0, "Event over", "Sorry, the event has ended :{");
		OpenMail();
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Event over"; }, 10), "the newest mail first: " + c.Label(Rows + "0/TitleLbl"));
		c.Tap(Rows + "0");
		// Everything from the lone brace on is cut, leaving the text up to the colon.
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Detail + "ContentLbl")) == "Sorry, the event has ended :"; }, 10), "the mail's text: " + c.Label(Detail + "ContentLbl"));
		CloseMail();
	}

	[Fact]
	public void MailPushRaisesTheUnreadMarkOnTheHomeScreen()
	{
		c.AtHome();
		// Every server mail is marked read directly on its object, then the push tells the client,
		// so the mark is off before the new mail arrives.
		foreach (Mail m in c.Server.MailsOf(Uin))
		{
			m.Read = true;
		}
		c.Server.PushUnreadMails(Uin);
		Assert.True(c.RunUntil(delegate() { return !c.Active(Home + "EmailBtn/MsgSign"); }, 10), "no unread mark");
		// Delivery alone has to raise the mark; the test makes no separate push call.
		c.Server.DeliverMail(Uin, 0, "Fresh", "Unread.");
		Assert.True(c.RunUntil(delegate() { return c.Active(Home + "EmailBtn/MsgSign"); }, 10), "the unread mark");
	}

	[Fact]
	public void MailBatchDeleteKeepsMailsWithAttachmentsAndNeedsATick()
	{
		c.AtHome();
		Mail gift = c.Server.DeliverMail(Uin, 0, "Coins", "Take them.", new int[] { 3, 5, 0 });
		// Counted after the delivery, so it is the box size the refused deletes must leave
		// unchanged.
		int before = c.Server.MailsOf(Uin).Count;
		OpenMail();
		// The list settles first (the new mail's push fetches it again, rebuilding the rows).
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Coins"; }, 10), "the newest mail first");
		c.Wait(1);
		c.Tap(MailUi + "MailIndexPanel/Root/BatchDeleteBtn");
		// In batch mode a row with attachments shows its UnableSelect cover instead of a usable
		// tick.
		Assert.True(c.Active(Rows + "0/UnableSelect"), "a mail with attachments cannot be ticked");
		c.Tap(MailUi + "MailIndexPanel/Root/ConfrimDeleteBtn");
		// Confirming with nothing ticked only shows a toast and leaves the server box as it was.
		Assert.True(c.RunUntil(delegate() { return Shown("没有可删除的邮件"); }, 5), "the nothing-ticked toast");
		Assert.Equal(before, c.Server.MailsOf(Uin).Count);

		// Ticks the row's checkbox through its controller, past the cover, so the confirm meets
		// the rule that refuses to delete a mail with attachments.
		c.Find(Rows + "0").GetComponent<pocket.tencent.com.MailItemController>().CheckBox.value = true;
		c.Tap(MailUi + "MailIndexPanel/Root/ConfrimDeleteBtn");
		Assert.True(c.RunUntil(delegate() { return Shown("带附件的邮件不能删除"); }, 5), "the has-attachments toast");
		Assert.Contains(gift, c.Server.MailsOf(Uin));
		// Leaves batch mode before the inbox is closed.
		c.Tap(MailUi + "MailIndexPanel/Root/CancelBtn");
		CloseMail();
	}

	/// <summary>
	/// The names on the rank rows shown, in rank order.
	/// </summary>
	static List<string> RankNames()
	{
		// Takes only active rows that already have rank data, then sorts them, because
		// FindObjectsOfType does not return them in display order.
		List<pocket.tencent.com.RankItemInfo> rows = new List<pocket.tencent.com.RankItemInfo>();
		foreach (pocket.tencent.com.RankItemInfo r in Object.FindObjectsOfType<pocket.tencent.com.RankItemInfo>())
		{
			if (r.RankNode != null && r.gameObject.activeInHierarchy)
			{
				rows.Add(r);
			}
		}
		// Ascending iRankIndex: rows found with indexes 2, 0, 1 give the names of 0, 1, 2.
		rows.Sort(delegate(pocket.tencent.com.RankItemInfo a, pocket.tencent.com.RankItemInfo b) { return a.RankNode.iRankIndex.CompareTo(b.RankNode.iRankIndex); });
		List<string> names = new List<string>();
		foreach (pocket.tencent.com.RankItemInfo r in rows)
		{
			names.Add(r.NameLabel.text);
		}
		return names;
	}

	[Fact]
	public void WorldRankListsThePlayersRichestFirst()
	{
		c.AtHome();
		// The server's world rank order is the expected order of the shown names.
		List<string> expected = new List<string>();
		foreach (Player p in c.Server.WorldRank())
		{
			expected.Add(p.Name);
		}
		c.Tap(Home + "RankBtn");
		// The grid makes rows only for what its panel shows: the top of the list.
		Assert.True(c.RunUntil(delegate() { return RankNames().Count >= 3; }, 10), "the world rank rows: " + string.Join(",", RankNames()));
		// Compares only as many entries as the grid made rows for, since it builds rows just for
		// the visible top of the list.
		Assert.Equal(expected.GetRange(0, RankNames().Count), RankNames());
		// The server's data puts this player at the top of the world rank.
		Assert.Equal("Alice", RankNames()[0]);
		c.Tap("UI Root/RankUI/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/RankUI") == null; }, 10), "the rank closed");
	}

	/// <summary>
	/// The friend rank (19938) as the client shows it: the player and his friends, richest first;
	/// a row opens that player's profile.
	/// </summary>
	[Fact]
	public void FriendRankListsThePlayerAndFriendsAndARowOpensTheProfile()
	{
		c.AtHome();
		// The friend with uin 90003, reused by several tests in this class.
		const ulong carol = 90003;
		// Carol grants the player's application: the push makes the client fetch the friend rank again.
		// Carol leaves first (pushed): the client drops her, so the wait below is for the grant's push.
		c.Server.FriendOper(carol, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
		// Confirms the delete push reached the client's friend model before the apply and grant
		// are sent.
		Assert.True(c.RunUntil(delegate() { return !DataReader.GetInstance().GetFriendModel().InGameFriendList((uint)carol); }, 10), "Carol's leave pushed");
		c.Server.FriendOper(Uin, carol, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY);
		c.Server.FriendOper(carol, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY);
		List<Player> players = new List<Player>();
		players.Add(c.Server.GetPlayer(Uin));
		foreach (ulong f in c.Server.Home(Uin).Friends)
		{
			players.Add(c.Server.GetPlayer(f));
		}
		// b compared to a gives descending gold: golds 500, 900 and 200 give the order 900, 500,
		// 200.
		players.Sort(delegate(Player a, Player b) { return b.Gold.CompareTo(a.Gold); });
		List<string> expected = new List<string>();
		foreach (Player p in players)
		{
			expected.Add(p.Name);
		}
		// The rank is opened only after the grant has reached the friend model, so the friend tab
		// is built with 90003 in it.
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetFriendModel().InGameFriendList((uint)carol); }, 10), "Carol's grant pushed");
		c.Tap(Home + "RankBtn");
		Assert.True(c.RunUntil(delegate() { return RankNames().Count >= 3; }, 10), "the world rank first");
		c.Tap("UI Root/RankUI/Root/Tab/FTog");
		// Requires both the right count and 90003's row, so a friend list from before the grant
		// cannot satisfy it.
		Assert.True(c.RunUntil(delegate() { return RankNames().Count == expected.Count && RankNames().Contains("Carol"); }, 10), "the friend rank rows: " + string.Join(",", RankNames()));
		Assert.Equal(expected, RankNames());

		// UICamera.Tap returns whether the tap reached a handler, which the assert checks.
		Assert.True(UICamera.Tap(RankRow(carol), Vector2.zero), "Carol's row");
		Assert.True(c.RunUntil(delegate() { return c.Label(Profile + "Left/top/Sp_Gender/Nick") == "Carol"; }, 10), "Carol's profile: " + c.Label(Profile + "Left/top/Sp_Gender/Nick"));
		// Closes the profile first and then the rank it was opened from.
		CloseProfileAndRank();
	}

	/// <summary>
	/// The rank's tabs switched both ways (the old list slides out sideways, the new one in): each
	/// shows its rows.
	/// </summary>
	[Fact]
	public void RankTabsSwitchedBothWaysShowTheirRows()
	{
		c.AtHome();
		string me = c.Server.GetPlayer(Uin).Name;
		c.Tap(Home + "RankBtn");
		Assert.True(c.RunUntil(delegate() { return RankNames().Count >= 3; }, 10), "the world rank first");
		c.Tap("UI Root/RankUI/Root/Tab/FTog");
		// The friend tab is told apart by holding the player's own name and not the world rank's
		// top name.
		Assert.True(c.RunUntil(delegate() { return RankNames().Contains(me) && !RankNames().Contains("Alice"); }, 10), "the friend rank rows: " + string.Join(",", RankNames()));
		c.Tap("UI Root/RankUI/Root/Tab/WTog");
		// Switching back must again put the world rank's top name first.
		Assert.True(c.RunUntil(delegate() { return RankNames().Count >= 3 && RankNames()[0] == "Alice"; }, 10), "the world rank rows again: " + string.Join(",", RankNames()));
		c.Tap("UI Root/RankUI/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/RankUI") == null; }, 10), "the rank closed");
	}

	/// <summary>
	/// The next line the marquee would roll (BroadcastInfo is the client's internal queue behind
	/// every table's marquee; the home screen has none), taken off the queue.
	/// </summary>
	static string NextMarqueeLine()
	{
		// The queue type is found by name in the assembly that holds BroadcastUI, and each member
		// is reached by reflection: Instance is invoked as a static method with no target, PopMsg
		// and ClearCurBroadcastMsg on the instance.
		System.Type info = typeof(pocket.tencent.com.BroadcastUI).Assembly.GetType("pocket.tencent.com.BroadcastInfo");
		object queue = info.GetMethod("Instance").Invoke(null, null);
		// Each call takes one line off the queue; the caller treats null as nothing queued.
		string line = (string)info.GetMethod("PopMsg").Invoke(queue, null);
		info.GetMethod("ClearCurBroadcastMsg").Invoke(queue, null);
		return line;
	}

	[Fact]
	public void BroadcastPushQueuesTheNewNoticeForTheMarquee()
	{
		c.AtHome();
		c.Server.PushBroadcast("Jackpot tonight");
		// Popped lines are gone from the queue, so all of them are kept across polls; other
		// notices may come before the pushed one, and the failure message lists them all.
		List<string> seen = new List<string>();
		Assert.True(c.RunUntil(delegate()
		{
			string line = NextMarqueeLine();
			if (line != null)
			{
				seen.Add(line);
			}
			return seen.Contains("Jackpot tonight");
		}, 10), "the pushed notice queued: " + string.Join(",", seen));
	}

	const string Friends = "GlobalObject/UI Root(2D)/FriendList/";
	const string GiftList = "GlobalObject/UI Root(2D)/FriendGiftListUI/";
	/// <summary>
	/// The dialog is an instantiated clone, hence the "(Clone)" in its path.
	/// </summary>
	const string Dialog = "GlobalObject/UI Root(2D)/DialogUI(Clone)/root/";

	/// <summary>
	/// Taps the tab by its child index under TabContainer: these tests use 0 for the first tab, 1
	/// for game friends and 2 for applications. The tab tap's result is not checked.
	/// </summary>
	void OpenFriends(int tab)
	{
		c.Tap(Home + "FriendBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Friends + "root/TabContainer"); }, 10), "the friend list");
		UICamera.Tap(c.Find(Friends + "root/TabContainer").transform.GetChild(tab).gameObject, Vector2.zero);
	}

	/// <summary>
	/// The view path must end with "/" since "root/CloseBtn" is appended to it; the wait is for the
	/// whole view to leave the hierarchy.
	/// </summary>
	void Close(string view)
	{
		c.Tap(view + "root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find(view) == null; }, 10), "closed: " + view);
	}

	/// <summary>
	/// The friend list's row showing that player, null while none does.
	/// </summary>
	static GameObject FriendRow(ulong uin)
	{
		// Matches on the row's player uin and returns the first active match.
		foreach (pocket.tencent.com.UserInfoDetailUI row in Object.FindObjectsOfType<pocket.tencent.com.UserInfoDetailUI>())
		{
			if (row.gameObject.activeInHierarchy && row.PlayerBaseState != null && row.PlayerBaseState.ullUin == uin)
			{
				return row.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// A path the row lacks makes Find return null and .gameObject throw before the assert runs.
	/// </summary>
	static void TapChild(GameObject row, string path)
	{
		Assert.True(UICamera.Tap(row.transform.Find(path).gameObject, Vector2.zero), "tapped " + path);
	}

	[Fact]
	public void FriendApplicationAcceptedShowsTheNewFriendUntilHeLeaves()
	{
		c.AtHome();
		const ulong erin = 90005;
		// The application goes from 90005 to the player, so it lands in the client's received
		// list.
		c.Server.FriendOper(erin, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY);
		Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetFriendModel().InRecvApplyList((uint)erin); }, 10), "the application pushed");
		OpenFriends(2);
		Assert.True(c.RunUntil(delegate() { return FriendRow(erin) != null; }, 10), "Erin's application");
		// The same row object is checked after the tap, so the accept must update that row in
		// place.
		GameObject row = FriendRow(erin);
		Assert.Equal("Erin", row.transform.Find("UserHead/UserName").GetComponent<UILabel>().text);
		TapChild(row, "ButtonGrid/AcceptedBtn");
		Assert.True(c.RunUntil(delegate() { return row.transform.Find("ButtonGrid/AcceptedState").gameObject.activeSelf; }, 10), "accepted");
		Assert.Contains(erin, c.Server.Home(Uin).Friends);
		// On the server, accepting adds the friendship and removes the pending application.
		Assert.DoesNotContain(erin, c.Server.ApplicationsTo(Uin));

		// Switches to the game friends tab in the open view without reopening it.
		UICamera.Tap(c.Find(Friends + "root/TabContainer").transform.GetChild(1).gameObject, Vector2.zero);
		Assert.True(c.RunUntil(delegate() { return FriendRow(erin) != null; }, 10), "Erin among the game friends");
		// Erin is not connected: the offline state (iState 0).
		Assert.Equal("离线", FriendRow(erin).transform.Find("UserHead/UserStatus").GetComponent<UILabel>().text);
		// The other side ends the friendship; the client must drop the row on that push alone.
		c.Server.FriendOper(erin, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
		Assert.True(c.RunUntil(delegate() { return FriendRow(erin) == null; }, 10), "Erin's row gone once she deleted the friendship");
		Assert.DoesNotContain(erin, c.Server.Home(Uin).Friends);
		Close(Friends);
	}

	[Fact]
	public void FriendListInviteIsSentThroughTheSnsService()
	{
		c.AtHome();
		OpenFriends(0);
		const string invite = Friends + "root/BgSprite2/FriendListInviteButton(Clone)";
		Assert.True(c.RunUntil(delegate() { return c.Active(invite); }, 10), "the invite button of the friends tab");
		c.Tap(invite);
		// The expected toast text is matched exactly by Shown.
		Assert.True(c.RunUntil(delegate() { return Shown("邀请成功"); }, 10), "the invited toast");
		Close(Friends);
	}

	/// <summary>
	/// Logs out and in again: the client fetches the player's lists afresh.
	/// </summary>
	void FreshLogin()
	{
		// Logging out and waiting for the login screen (limit 20) before AtHome logs in again and
		// makes the client fetch its lists anew.
		LoginHelper.GetInstance().GameLogout();
		Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen");
		c.AtHome();
	}

	/// <summary>
	/// The friend list opens on its first tab (the platform friends the login fetched), asking for
	/// their states (19937).
	/// </summary>
	[Fact]
	public void FriendListOpensOnTheFriendsTabWithTheirOnlineState()
	{
		c.AtHome();
		const ulong carol = 90003;
		// Added on the server before the fresh login, because the first tab shows the platform
		// friends the login fetched.
		c.Server.Home(Uin).PlatformFriends.Add(carol);
		FreshLogin();
		c.Tap(Home + "FriendBtn");
		Assert.True(c.RunUntil(delegate() { return FriendRow(carol) != null; }, 10), "Carol on the first tab");
		// A player who is not connected shows the same offline text as in the accept test.
		Assert.Equal("离线", FriendRow(carol).transform.Find("UserHead/UserStatus").GetComponent<UILabel>().text);
		Close(Friends);
	}

	/// <summary>
	/// A gift sent from a friend's row (19945) still shows as sent after a fresh login (19946).
	/// </summary>
	[Fact]
	public void FriendGiftSentShowsAsSentAfterAFreshLogin()
	{
		c.AtHome();
		const ulong bob = 90002;
		// Bob grants the player's application: the push puts him among the client's game friends.
		c.Server.FriendOper(Uin, bob, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY);
		c.Server.FriendOper(bob, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY);
		// The finally block ends the friendship and clears the gifts 90002 received, so later
		// tests start without them.
		try
		{
			Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetFriendModel().InGameFriendList((uint)bob); }, 10), "Bob's grant pushed");
			OpenFriends(1);
			Assert.True(c.RunUntil(delegate() { return FriendRow(bob) != null; }, 10), "Bob among the game friends");
			TapChild(FriendRow(bob), "UserHead/DonateVitCountBtn");
			// Exactly one gift must reach the friend, not merely some.
			Assert.True(c.RunUntil(delegate() { return c.Server.GiftsFor(bob).Count == 1; }, 10), "the gift reached Bob");
			Close(Friends);
			FreshLogin();
			OpenFriends(1);
			// After the fresh login the sent marker has to come from the fetched gift state, not
			// from the earlier tap.
			Assert.True(c.RunUntil(delegate() { return FriendRow(bob) != null && FriendRow(bob).transform.Find("UserHead/DonateVitCountBtn/SendedSprite").gameObject.activeSelf; }, 10), "Bob's gift shown as sent");
			Close(Friends);
		}
		finally
		{
			c.Server.FriendOper(bob, Uin, Pocket.GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
			c.Server.GiftsFor(bob).Clear();
		}
	}

	[Fact]
	public void FriendGiftPushedThenAcceptedFromTheGiftList()
	{
		c.AtHome();
		// Carol, poorer than the player, so the home screen's friend strip still shows him first.
		const ulong carol = 90003;
		// Makes the friendship on the server directly, with no apply and grant steps.
		c.Server.MakeFriends(Uin, carol);
		// Clears the player's pending gifts so the pushed gift is the only one waiting.
		c.Server.GiftsFor(Uin).Clear();
		Player me = c.Server.GetPlayer(Uin);
		long gold = me.Gold;
		// SendGift is expected to return 0 for the gift to be sent.
		Assert.Equal(0, c.Server.SendGift(carol, Uin));
		// The dictionary is fetched once, so the poll below sees the gift only if the model fills
		// this same dictionary.
		Dictionary<string, Pocket.CFriendInteractRecvInItem> waiting = DataReader.GetInstance().GetFriendModel().GetRecvInList();
		Assert.True(c.RunUntil(delegate() { return waiting.Count == 1; }, 10), "the gift pushed and fetched");
		OpenFriends(0);
		Assert.True(c.RunUntil(delegate() { return c.Active(Friends + "root/GiftIconButton(Clone)"); }, 10), "the gift button");
		// The gift button's label shows the number of gifts waiting.
		Assert.Equal("1", c.Label(Friends + "root/GiftIconButton(Clone)/Label"));
		c.Tap(Friends + "root/GiftIconButton(Clone)");
		// Set inside the poll so that, once the wait ends, it holds the row that was found.
		pocket.tencent.com.FriendGiftListUI.FriendGiftItemUI item = null;
		Assert.True(c.RunUntil(delegate()
		{
			item = Object.FindObjectOfType<pocket.tencent.com.FriendGiftListUI.FriendGiftItemUI>();
			return item != null && item.gameObject.activeInHierarchy;
		}, 10), "Carol's gift in the list");
		Assert.Equal("Carol", item.transform.Find("UserHead/UserName").GetComponent<UILabel>().text);
		Assert.False(c.Active(GiftList + "root/ContentTipsObj/Container"), "no empty list's tip beside the gift");
		// The first UIButton among the row's children is taken as its receive button.
		Assert.True(UICamera.Tap(item.GetComponentInChildren<UIButton>().gameObject, Vector2.zero), "the receive button");
		Assert.True(c.RunUntil(delegate() { return me.Gold == gold + GameServer.FriendGiftGold; }, 10), "the gift's gold");
		Assert.Empty(c.Server.GiftsFor(Uin));
		// Once the last gift is taken the list shows its empty tip.
		Assert.True(c.RunUntil(delegate() { return c.Active(GiftList + "root/ContentTipsObj/Container"); }, 10), "the empty list's tip");
		// Opening the gift list closes the friend list, so only the gift list is closed below.
		Assert.True(c.Find(Friends) == null, "the friend list closed for the gift list");
		Close(GiftList);
	}

	const string Profile = "UI Root/Game Profile Panel/Root/";

	/// <summary>
	/// That player's row the rank shows, or null.
	/// </summary>
	static GameObject RankRow(ulong uin)
	{
		// Keeps assigning while it loops, so it returns the last active row for that uin.
		GameObject row = null;
		foreach (pocket.tencent.com.RankItemInfo r in Object.FindObjectsOfType<pocket.tencent.com.RankItemInfo>())
		{
			if (r.RankNode != null && r.RankNode.dwUin == uin && r.gameObject.activeInHierarchy)
			{
				row = r.gameObject;
			}
		}
		return row;
	}

	/// <summary>
	/// Opens that player's profile from his world rank row and waits for its answer (19900).
	/// </summary>
	void OpenProfileFromTheRank(ulong uin)
	{
		// The row is found only if the grid made one for it, so the player must be within the
		// visible top of the world rank.
		c.Tap(Home + "RankBtn");
		Assert.True(c.RunUntil(delegate() { return RankRow(uin) != null; }, 10), "the rank row of " + uin);
		Assert.True(UICamera.Tap(RankRow(uin), Vector2.zero), "the rank row");
		// The wait ends when the profile's Loading indicator is no longer active.
		Assert.True(c.RunUntil(delegate() { return !c.Active(Profile + "Right/Down/FrontPanel/Loading"); }, 10), "the profile of " + uin);
	}

	void CloseProfileAndRank()
	{
		c.Tap(Profile + "Bg/Back Button");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/Game Profile Panel") == null; }, 10), "the profile closed");
		c.Tap("UI Root/RankUI/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/RankUI") == null; }, 10), "the rank closed");
	}

	/// <summary>
	/// The add button on a QQ player's profile, opened from her world rank row, sends the
	/// application (19936) the server keeps for her.
	/// </summary>
	[Fact]
	public void FriendApplicationSentFromAPlayersProfile()
	{
		c.AtHome();
		const ulong erin = 90005;
		OpenProfileFromTheRank(erin);
		Assert.True(c.RunUntil(delegate() { return c.Active(Profile + "Left/down/carebtn"); }, 10), "the add button on Erin's profile");
		try
		{
			c.Tap(Profile + "Left/down/carebtn");
			Assert.True(c.RunUntil(delegate() { return c.Server.ApplicationsTo(erin).Contains(Uin); }, 10), "the application reached Erin");
			Assert.True(c.RunUntil(delegate() { return c.Active(Profile + "Left/down/waitGameFriendButton"); }, 10), "waiting for her answer");
		}
		finally
		{
			// Removes the application so it does not stay pending for later tests.
			c.Server.ApplicationsTo(erin).Remove(Uin);
		}
		CloseProfileAndRank();
	}

	/// <summary>
	/// A game friend's profile still offers the remove button after a fresh login; after its
	/// question it ends the friendship (19936 delete).
	/// </summary>
	[Fact]
	public void FriendRemovedFromHisProfileAfterAFreshLogin()
	{
		c.AtHome();
		const ulong erin = 90005;
		// Made on the server only; the fresh login is what lets the client learn of it.
		c.Server.MakeFriends(Uin, erin);
		FreshLogin();
		OpenProfileFromTheRank(erin);
		Assert.True(c.RunUntil(delegate() { return c.Active(Profile + "Left/down/Cancel Care Button"); }, 10), "the remove button on Erin's profile");
		c.Tap(Profile + "Left/down/Cancel Care Button");
		Assert.True(c.RunUntil(delegate() { return c.Active(Dialog + "Button_1"); }, 10), "the question");
		// Button_1 of the question dialog confirms the removal.
		c.Tap(Dialog + "Button_1");
		Assert.True(c.RunUntil(delegate() { return !c.Server.Home(Uin).Friends.Contains(erin); }, 10), "the friendship ended");
		CloseProfileAndRank();
	}

	/// <summary>
	/// What a friend row's coin button sends (19945): one gift a day to each friend, none to a
	/// stranger; the gift waits in the friend's list.
	/// </summary>
	[Fact]
	public void FriendGiftGoesOncePerDayAndOnlyToFriends()
	{
		c.AtHome();
		// Only 90003 is made a friend here; 90004 is the stranger.
		c.Server.MakeFriends(Uin, 90003);
		c.Server.GiftsFor(90003).Clear();
		c.Server.GiftsFor(90004).Clear();
		// Calls the client's request directly, not through a row's button.
		GameSvrLogic.Instance().SendFriendGift(Uin, 90003, false);
		Assert.True(c.RunUntil(delegate() { return c.Server.GiftsFor(90003).Count == 1; }, 10), "the gift reached the friend");
		GameSvrLogic.Instance().SendFriendGift(Uin, 90003, false);
		GameSvrLogic.Instance().SendFriendGift(Uin, 90004, false);
		// Nothing is expected to change, so there is no condition to poll; the wait gives the
		// refused requests time to reach the server.
		c.Wait(1);
		Assert.Single(c.Server.GiftsFor(90003));
		Assert.Empty(c.Server.GiftsFor(90004));
	}

	/// <summary>
	/// Accept all (19948) takes no more than the day's accepts left; with none left the client says
	/// it failed and no gold comes. (On days of their own, three and four days on.)
	/// </summary>
	[Fact]
	public void FriendGiftAcceptsStopAtTheDailyLimit()
	{
		c.AtHome();
		Player me = c.Server.GetPlayer(Uin);
		// The server's live list, so changes made by accepts show up through this reference.
		List<GameServer.FriendGift> gifts = c.Server.GiftsFor(Uin);
		gifts.Clear();
		// Two more gifts than the daily limit: with a limit of N, N + 2 gifts are queued and
		// exactly 2 remain after one accept-all.
		for (int i = 0; i < GameServer.FriendGiftAcceptsPerDay + 2; i++)
		{
			GameServer.FriendGift g = new GameServer.FriendGift();
			g.From = 90001;
			// Each gift gets its own time, 1000 upward.
			g.Time = (uint)(1000 + i);
			gifts.Add(g);
		}
		long gold = me.Gold;
		try
		{
			// Moves the server clock three days ahead, so accepts made earlier in the real day do
			// not count against this one.
			c.Server.ClockShift = System.TimeSpan.FromDays(3);
			GameSvrLogic.Instance().AcceptFriendGift(Uin, 0, 0, new Pocket.CFriendInteractGiftKey());
			Assert.True(c.RunUntil(delegate() { return gifts.Count == 2; }, 10), "the day's accepts taken: " + gifts.Count + " left");
			// Exact gold: the limit times the gold per gift, with nothing for the gifts left over.
			Assert.Equal(gold + GameServer.FriendGiftAcceptsPerDay * GameServer.FriendGiftGold, me.Gold);
			GameSvrLogic.Instance().AcceptFriendGift(Uin, 0, 0, new Pocket.CFriendInteractGiftKey());
			Assert.True(c.RunUntil(delegate() { return c.Label(Dialog + "Content") == "领取失败"; }, 10), "the accept-failed dialog");
			// Dismisses the failure dialog before the next step.
			c.Tap(Dialog + "Button_1");
			Assert.Equal(2, gifts.Count);
			// A further day ahead resets the count, so the two remaining gifts can be taken.
			c.Server.ClockShift = System.TimeSpan.FromDays(4);
			GameSvrLogic.Instance().AcceptFriendGift(Uin, 0, 0, new Pocket.CFriendInteractGiftKey());
			Assert.True(c.RunUntil(delegate() { return gifts.Count == 0; }, 10), "the next day's accepts");
		}
		finally
		{
			// The clock shift is shared server state, so it is reset even when an assert fails.
			c.Server.ClockShift = System.TimeSpan.Zero;
		}
	}

	/// <summary>
	/// An award popup's share button (the proxy signal it dispatches) opens the share view; QQ
	/// shares a screenshot file (PrintScreen) through the SNS service, which answers success.
	/// </summary>
	[Fact]
	public void ShareAScreenshotToQQGoesThroughTheSnsService()
	{
		c.AtHome();
		const string share = "GlobalObject/UI Root(2D)/ShareFrontendUI(Clone)/";
		pocket.tencent.com.ShareUIInfo info = new pocket.tencent.com.ShareUIInfo();
		info.Scene = pocket.tencent.com.ShareUIInfo.ShareScene.COMPOSE_CUE;
		// Dispatches the proxy signal directly instead of opening an award popup.
		pocket.tencent.com.SignalProxyMediator.ProxySharePhotoUiSignal.Dispatch(info);
		Assert.True(c.RunUntil(delegate() { return c.Active(share + "BottomAnchor/QQSessionBtn"); }, 10), "the share view");
		// This share view offers the session button tested below and hides the other one.
		Assert.False(c.Active(share + "BottomAnchor/WechatSessionBtn"));
		string shots = Application.persistentDataPath + "/CameraImag";
		// Counts existing screenshots first, treating a missing folder as zero, so the check below
		// asks for exactly one new file.
		int had = System.IO.Directory.Exists(shots) ? System.IO.Directory.GetFiles(shots).Length : 0;
		c.Tap(share + "BottomAnchor/QQSessionBtn");
		Assert.True(c.RunUntil(delegate() { return Shown("分享成功"); }, 10), "the shared toast");
		// Sharing must have written exactly one screenshot file into the folder.
		Assert.Equal(had + 1, System.IO.Directory.GetFiles(shots).Length);
		c.Tap(share + "TopLeftAnchor/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find(share) == null; }, 10), "the share view closed");
	}
}
