using System.Collections.Generic;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 15-21 from the home screen: mail, ranks, broadcast, friends and gifts, share.
/// </summary>
[Collection("client")]
public class SocialTests
{
	const string Home = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/";
	const string MailUi = "UI Root/MailUI/";
	const string Rows = MailUi + "MailIndexPanel/Root/ItemRoot/Grid/";
	const string Detail = MailUi + "DetailPanel/";

	readonly ClientFixture c;

	public SocialTests(ClientFixture client)
	{
		c = client;
	}

	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	static string Text(string label)
	{
		return label == null ? null : label.TrimEnd('\0');
	}

	void OpenMail()
	{
		c.Tap(Home + "EmailBtn");
		Assert.True(c.RunUntil(delegate() { return c.Active(Rows + "0"); }, 10), "the inbox rows");
	}

	void CloseMail()
	{
		c.Tap(MailUi + "MailIndexPanel/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/MailUI") == null; }, 10), "the inbox closed");
	}

	[Fact]
	public void MailListReadAndCollectPutsTheItemsInTheBag()
	{
		c.AtHome();
		int had = c.Server.MailItemCount(Uin, 1);
		Mail gift = c.Server.DeliverMail(Uin, 0, "Birthday gift", "Two items for you.", new int[] { 1, 2, 0 }, new int[] { 2, 1, 0 });
		OpenMail();
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Birthday gift"; }, 10), "the newest mail first: " + c.Label(Rows + "0/TitleLbl"));
		Assert.True(c.Active(Rows + "1"), "older mails below it");

		c.Tap(Rows + "0");
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Detail + "TitleLbl")) == "标题：Birthday gift"; }, 10), "the mail's detail: " + c.Label(Detail + "TitleLbl"));
		Assert.Equal("Two items for you.", Text(c.Label(Detail + "ContentLbl")));
		Assert.Equal("Name 1", c.Label(Detail + "AnnexRoot/Annex0/NameLbl"));
		Assert.Equal("Name 2", c.Label(Detail + "AnnexRoot/Annex1/NameLbl"));
		Assert.True(c.Active(Detail + "ReceiveBtn"));
		Assert.True(gift.Read);

		c.Tap(Detail + "ReceiveBtn");
		Assert.True(c.RunUntil(delegate() { return c.Server.MailItemCount(Uin, 1) == had + 2; }, 10), "the attachments collected");
		Assert.Empty(gift.Items);
		CloseMail();
	}

	/// <summary>
	/// A toast (or any label) showing that text.
	/// </summary>
	static bool Shown(string text)
	{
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
		Mail news = c.Server.DeliverMail(Uin, 0, "Old news", "Nothing to keep.");
		OpenMail();
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Rows + "0/TitleLbl")) == "Old news"; }, 10), "the newest mail first: " + c.Label(Rows + "0/TitleLbl") + " / " + c.Label(Rows + "1/TitleLbl"));
		c.Tap(Rows + "0");
		Assert.True(c.RunUntil(delegate() { return Text(c.Label(Detail + "TitleLbl")) == "标题：Old news"; }, 10), "the mail's detail");
		Assert.True(c.Active(Detail + "DeleteBtn"), "the delete button of a mail without attachments");
		Assert.False(c.Active(Detail + "ReceiveBtn"));
		c.Tap(Detail + "DeleteBtn");
		Assert.True(c.RunUntil(delegate() { return !c.Server.MailsOf(Uin).Contains(news) && Text(c.Label(Rows + "0/TitleLbl")) != "Old news"; }, 10), "the mail gone from the box and the list");
		CloseMail();
	}

	[Fact]
	public void MailPushRaisesTheUnreadMarkOnTheHomeScreen()
	{
		c.AtHome();
		foreach (Mail m in c.Server.MailsOf(Uin))
		{
			m.Read = true;
		}
		c.Server.PushUnreadMails(Uin);
		Assert.True(c.RunUntil(delegate() { return !c.Active(Home + "EmailBtn/MsgSign"); }, 10), "no unread mark");
		c.Server.DeliverMail(Uin, 0, "Fresh", "Unread.");
		Assert.True(c.RunUntil(delegate() { return c.Active(Home + "EmailBtn/MsgSign"); }, 10), "the unread mark");
	}

	[Fact]
	public void MailBatchDeleteKeepsMailsWithAttachmentsAndNeedsATick()
	{
		c.AtHome();
		Mail gift = c.Server.DeliverMail(Uin, 0, "Coins", "Take them.", new int[] { 3, 5, 0 });
		int before = c.Server.MailsOf(Uin).Count;
		OpenMail();
		c.Tap(MailUi + "MailIndexPanel/Root/BatchDeleteBtn");
		Assert.True(c.Active(Rows + "0/UnableSelect"), "a mail with attachments cannot be ticked");
		c.Tap(MailUi + "MailIndexPanel/Root/ConfrimDeleteBtn");
		Assert.True(c.RunUntil(delegate() { return Shown("#30000"); }, 5), "the nothing-ticked toast");
		Assert.Equal(before, c.Server.MailsOf(Uin).Count);

		c.Find(Rows + "0").GetComponent<pocket.tencent.com.MailItemController>().CheckBox.value = true;
		c.Tap(MailUi + "MailIndexPanel/Root/ConfrimDeleteBtn");
		Assert.True(c.RunUntil(delegate() { return Shown("#30001"); }, 5), "the has-attachments toast");
		Assert.Contains(gift, c.Server.MailsOf(Uin));
		c.Tap(MailUi + "MailIndexPanel/Root/CancelBtn");
		CloseMail();
	}

	/// <summary>
	/// The names on the rank rows shown, in rank order.
	/// </summary>
	static List<string> RankNames()
	{
		List<pocket.tencent.com.RankItemInfo> rows = new List<pocket.tencent.com.RankItemInfo>();
		foreach (pocket.tencent.com.RankItemInfo r in Object.FindObjectsOfType<pocket.tencent.com.RankItemInfo>())
		{
			if (r.RankNode != null && r.gameObject.activeInHierarchy)
			{
				rows.Add(r);
			}
		}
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
		List<string> expected = new List<string>();
		foreach (Player p in c.Server.WorldRank())
		{
			expected.Add(p.Name);
		}
		c.Tap(Home + "RankBtn");
		// The grid makes rows only for what its panel shows: the top of the list.
		Assert.True(c.RunUntil(delegate() { return RankNames().Count >= 3; }, 10), "the world rank rows: " + string.Join(",", RankNames()));
		Assert.Equal(expected.GetRange(0, RankNames().Count), RankNames());
		Assert.Equal("Alice", RankNames()[0]);
		c.Tap("UI Root/RankUI/Root/CloseBtn");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/RankUI") == null; }, 10), "the rank closed");
	}

	/// <summary>
	/// The next line the marquee would roll (BroadcastInfo is the client's internal queue behind
	/// every table's marquee; the home screen has none), taken off the queue.
	/// </summary>
	static string NextMarqueeLine()
	{
		System.Type info = typeof(pocket.tencent.com.BroadcastUI).Assembly.GetType("pocket.tencent.com.BroadcastInfo");
		object queue = info.GetMethod("Instance").Invoke(null, null);
		string line = (string)info.GetMethod("PopMsg").Invoke(queue, null);
		info.GetMethod("ClearCurBroadcastMsg").Invoke(queue, null);
		return line;
	}

	[Fact]
	public void BroadcastPushQueuesTheNewNoticeForTheMarquee()
	{
		c.AtHome();
		c.Server.PushBroadcast("Jackpot tonight");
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

	/// <summary>
	/// What a friend row's coin button sends (19945): one gift a day to each friend, none to a
	/// stranger. (The friend list view itself does not open yet; see the report.)
	/// </summary>
	[Fact]
	public void FriendGiftGoesOncePerDayAndOnlyToFriends()
	{
		c.AtHome();
		c.Server.MakeFriends(Uin, 90003);
		Player carol = c.Server.GetPlayer(90003);
		Player dave = c.Server.GetPlayer(90004);
		long carolGold = carol.Gold;
		long daveGold = dave.Gold;
		GameSvrLogic.Instance().SendFriendGift(Uin, 90003, false);
		Assert.True(c.RunUntil(delegate() { return carol.Gold == carolGold + GameServer.FriendGiftGold; }, 10), "the gift reached the friend");
		GameSvrLogic.Instance().SendFriendGift(Uin, 90003, false);
		GameSvrLogic.Instance().SendFriendGift(Uin, 90004, false);
		c.Wait(1);
		Assert.Equal(carolGold + GameServer.FriendGiftGold, carol.Gold);
		Assert.Equal(daveGold, dave.Gold);
	}
}
