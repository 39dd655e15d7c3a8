// Stand-in for the game server's social services: mail (19909-19917), ranks, broadcast, friends and friend gifts, from a small per-player store.
using System;
using System.Collections.Generic;
using System.Text;
using BestRankSvr;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	/// <summary>
	/// One mail as the stand-in keeps it; Items holds { item id, number, duration } per attachment
	/// and is emptied once they are collected.
	/// </summary>
	public class Mail
	{
		public int Id;
		public ulong Sender;
		public string Title;
		public string Text;
		public ulong Time;
		public bool Read;
		public List<int[]> Items = new List<int[]>();
	}

	public partial class GameServer
	{
		public const int ResultNoMail = 1990901;
		public const int ResultNoAttachment = 1991201;

		readonly Dictionary<ulong, List<Mail>> _mails = new Dictionary<ulong, List<Mail>>();
		readonly Dictionary<ulong, Dictionary<int, int>> _mailBags = new Dictionary<ulong, Dictionary<int, int>>();
		int _nextMailId = 1;
		ulong _lastMailTime;

		/// <summary>
		/// A player's mails, newest last; a player seen for the first time finds a welcome mail
		/// with two attachments and a notice without.
		/// </summary>
		public List<Mail> MailsOf(ulong uin)
		{
			lock (_lock)
			{
				List<Mail> list;
				if (!_mails.TryGetValue(uin, out list))
				{
					list = new List<Mail>();
					_mails[uin] = list;
					ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					list.Add(NewMail(0, "Server notice", "Welcome to the tables.", now - 7200));
					Mail gift = NewMail(0, "Welcome gift", "Two items for you, " + uin + ".", now - 3600);
					gift.Items.Add(new int[] { 1, 2, 0 });
					gift.Items.Add(new int[] { 2, 1, 0 });
					list.Add(gift);
				}
				return list;
			}
		}

		Mail NewMail(ulong sender, string title, string text, ulong time)
		{
			Mail m = new Mail();
			// Each new mail is later than the last, so the inbox order (newest first) is fixed.
			if (time <= _lastMailTime)
			{
				time = _lastMailTime + 1;
			}
			_lastMailTime = time;
			m.Id = _nextMailId++;
			m.Sender = sender;
			m.Title = title;
			m.Text = text;
			m.Time = time;
			return m;
		}

		/// <summary>
		/// Puts a new mail in the player's box and pushes the unread count (19917) when the player
		/// is online.
		/// </summary>
		public Mail DeliverMail(ulong uin, ulong sender, string title, string text, params int[][] items)
		{
			Mail m;
			lock (_lock)
			{
				m = NewMail(sender, title, text, (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
				m.Items.AddRange(items);
				MailsOf(uin).Add(m);
			}
			PushUnreadMails(uin);
			return m;
		}

		/// <summary>
		/// Tells the player's client how many mails are unread (19917).
		/// </summary>
		public void PushUnreadMails(ulong uin)
		{
			CNotifyNewMailNumPara push = new CNotifyNewMailNumPara();
			push.ullUin = uin;
			lock (_lock)
			{
				push.bNewMailNum = UnreadMails(uin);
			}
			PushTo(uin, 19917, push);
		}

		/// <summary>
		/// What the player holds of an item from collected attachments.
		/// </summary>
		public int MailItemCount(ulong uin, int itemId)
		{
			lock (_lock)
			{
				Dictionary<int, int> bag;
				int n;
				return _mailBags.TryGetValue(uin, out bag) && bag.TryGetValue(itemId, out n) ? n : 0;
			}
		}

		byte UnreadMails(ulong uin)
		{
			int n = 0;
			foreach (Mail m in MailsOf(uin))
			{
				if (!m.Read)
				{
					n++;
				}
			}
			return (byte)n;
		}

		void PushTo(ulong uin, int id, frame_encode_decode_interface msg)
		{
			Session s = Online(uin);
			if (s == null)
			{
				return;
			}
			s.Push(id, msg);
		}

		static byte[] SocialBytes(string s, int size)
		{
			byte[] b = new byte[size];
			byte[] text = Encoding.UTF8.GetBytes(s);
			Buffer.BlockCopy(text, 0, b, 0, Math.Min(text.Length, size - 1));
			return b;
		}

		static void FillAccessory(MailAccessoryInfo info, int[] item)
		{
			info.dwID = (uint)item[0];
			info.iNumber = item[1];
			info.iDuration = item[2];
		}

		[Answers(19916)]
		frame_encode_decode_interface MailUnread(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetNewMailNumPara rsp = new CRspGetNewMailNumPara();
			lock (_lock)
			{
				rsp.bNewMailNum = UnreadMails(session.Uin);
			}
			return rsp;
		}

		[Answers(19909)]
		frame_encode_decode_interface MailList(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetMailListPara rsp = new CRspGetMailListPara();
			lock (_lock)
			{
				List<Mail> mails = MailsOf(session.Uin);
				rsp.stMails.bMailNum = (byte)Math.Min(mails.Count, PocketMacros.MAX_DBMAIL_NUM);
				for (int i = 0; i < rsp.stMails.bMailNum; i++)
				{
					Mail m = mails[i];
					DBMailBrief b = rsp.stMails.astMailList[i];
					b.iMailID = m.Id;
					b.ullSenderUin = m.Sender;
					b.szMailTitle = SocialBytes(m.Title, PocketMacros.MAX_MAIL_TITLE_LENGTH);
					b.ullTimestamp = m.Time;
					b.bReadFlag = (byte)(m.Read ? 1 : 0);
					b.bHasAccessory = (byte)(m.Items.Count > 0 ? 1 : 0);
					if (m.Items.Count > 0)
					{
						FillAccessory(b.stFirstAccessory, m.Items[0]);
					}
				}
			}
			return rsp;
		}

		Mail FindMail(ulong uin, int mailId)
		{
			foreach (Mail m in MailsOf(uin))
			{
				if (m.Id == mailId)
				{
					return m;
				}
			}
			return null;
		}

		[Answers(19910)]
		frame_encode_decode_interface MailDetail(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetMailDetailPara req = (CReqGetMailDetailPara)request;
			CRspGetMailDetailPara rsp = new CRspGetMailDetailPara();
			lock (_lock)
			{
				Mail m = FindMail(session.Uin, req.iMailID);
				if (m == null)
				{
					rsp.iResult = ResultNoMail;
					return rsp;
				}
				m.Read = true;
				DBMailInfo info = rsp.stMailInfo;
				info.ullUin = session.Uin;
				info.iMailID = m.Id;
				info.ullTimestamp = m.Time;
				info.stContent.szMailTitle = SocialBytes(m.Title, PocketMacros.MAX_MAIL_TITLE_LENGTH);
				info.stContent.szMailText = SocialBytes(m.Text, PocketMacros.MAX_MAIL_TEXT_LENGTH);
				info.stAccessory.bAccessoryNumber = (byte)m.Items.Count;
				for (int i = 0; i < m.Items.Count; i++)
				{
					FillAccessory(info.stAccessory.astAccessoryInfo[i], m.Items[i]);
				}
			}
			return rsp;
		}

		/// <summary>
		/// Mails that still hold attachments are kept, as the client never offers them for deletion.
		/// </summary>
		[Answers(19911)]
		frame_encode_decode_interface MailDelete(Session session, int id, frame_encode_decode_interface request)
		{
			CReqDelMailsPara req = (CReqDelMailsPara)request;
			lock (_lock)
			{
				List<Mail> mails = MailsOf(session.Uin);
				for (int i = 0; i < req.stMails.bMailNum; i++)
				{
					Mail m = FindMail(session.Uin, req.stMails.MailID[i]);
					if (m != null && m.Items.Count == 0)
					{
						mails.Remove(m);
					}
				}
			}
			return new CRspDelMailsPara();
		}

		/// <summary>
		/// Moves one mail's attachments (or every mail's, bRecvAll 1) into the player's items, then
		/// pushes the changed items (19940).
		/// </summary>
		[Answers(19912)]
		frame_encode_decode_interface MailCollect(Session session, int id, frame_encode_decode_interface request)
		{
			CReqRecvMailAccessoryPara req = (CReqRecvMailAccessoryPara)request;
			CRspRecvMailAccessoryPara rsp = new CRspRecvMailAccessoryPara();
			CNotifyBagItemsChange change = new CNotifyBagItemsChange();
			change.ullUin = session.Uin;
			lock (_lock)
			{
				Dictionary<int, int> bag;
				if (!_mailBags.TryGetValue(session.Uin, out bag))
				{
					bag = new Dictionary<int, int>();
					_mailBags[session.Uin] = bag;
				}
				List<int[]> got = new List<int[]>();
				foreach (Mail m in MailsOf(session.Uin))
				{
					if (req.bRecvAll == 1 || m.Id == req.iMailID)
					{
						m.Read = true;
						got.AddRange(m.Items);
						m.Items.Clear();
					}
				}
				if (got.Count == 0)
				{
					rsp.iResult = ResultNoAttachment;
					return rsp;
				}
				rsp.bGetAccessoryNumber = (byte)Math.Min(got.Count, PocketMacros.MAX_GET_ACCESSORY_NUM);
				List<int> changed = new List<int>();
				for (int i = 0; i < got.Count; i++)
				{
					if (i < rsp.bGetAccessoryNumber)
					{
						FillAccessory(rsp.astGetAccessoryInfo[i], got[i]);
					}
					int n;
					bag.TryGetValue(got[i][0], out n);
					bag[got[i][0]] = n + got[i][1];
					if (!changed.Contains(got[i][0]))
					{
						changed.Add(got[i][0]);
					}
				}
				change.stItems.wCount = (ushort)changed.Count;
				for (int i = 0; i < changed.Count; i++)
				{
					change.stItems.astArray[i].iId = changed[i];
					change.stItems.astArray[i].iCount = bag[changed[i]];
					change.stItems.astArray[i].ullCreateTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				}
			}
			session.Push(19940, change);
			return rsp;
		}
	
		// ---- other players and the world rank ----

		/// <summary>
		/// The other players every social list can show (made once): uin, name, gold, level.
		/// </summary>
		public static readonly object[][] People =
		{
			new object[] { 90001UL, "Alice", 880000L, 12 },
			new object[] { 90002UL, "Bob", 56000L, 7 },
			new object[] { 90003UL, "Carol", 9000L, 3 },
			new object[] { 90004UL, "Dave", 150L, 1 },
		};

		void EnsurePeople()
		{
			lock (_lock)
			{
				foreach (object[] row in People)
				{
					ulong uin = (ulong)row[0];
					if (!_players.ContainsKey(uin))
					{
						Player p = new Player();
						p.Uin = uin;
						p.Name = (string)row[1];
						p.Gold = (long)row[2];
						p.Level = (int)row[3];
						_players[uin] = p;
					}
				}
			}
		}

		/// <summary>
		/// Everyone, richest first (the score of every world rank here is the gold held).
		/// </summary>
		public List<Player> WorldRank()
		{
			EnsurePeople();
			List<Player> all;
			lock (_lock)
			{
				all = new List<Player>(_players.Values);
			}
			all.Sort(delegate(Player a, Player b) { return b.Gold.CompareTo(a.Gold); });
			return all;
		}

		static void FillRankInfo(TBestRankInfo_Int64 info, Player p, int rank)
		{
			info.dwUin = (uint)p.Uin;
			info.llBestScore = p.Gold;
			info.iRank = rank;
			CBestRankExtInfoSchema ext = new CBestRankExtInfoSchema();
			byte[] nick = Encoding.UTF8.GetBytes(p.Name ?? "");
			ext.nNickLen = (short)Math.Min(nick.Length, BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN);
			Buffer.BlockCopy(nick, 0, ext.szNick, 0, ext.nNickLen);
			ext.nRankParamCount = 1;
			ext.RankParamList[0] = 0;
			int used = 0;
			byte[] buffer = new byte[info.szExtInfo.Length];
			ext.pack(ref buffer, buffer.Length, ref used, 0);
			info.szExtInfo = buffer;
			info.nExtLen = (short)used;
		}

		[Answers(12814)]
		frame_encode_decode_interface TopRank(Session session, int id, frame_encode_decode_interface request)
		{
			CReqQueryTopRank_Int64 req = (CReqQueryTopRank_Int64)request;
			if (req.nRankID == WheelRank)
			{
				return WheelHistory(req);
			}
			CRspQueryTopRank_Int64 rsp = new CRspQueryTopRank_Int64();
			rsp.nRankID = req.nRankID;
			List<Player> all = WorldRank();
			int start = Math.Max(req.iRankStart, 1);
			int count = req.nTopCount > 0 ? req.nTopCount : 100;
			rsp.nTotalCount = (short)all.Count;
			for (int i = start - 1; i < all.Count && rsp.nFoundCount < count; i++)
			{
				FillRankInfo(rsp.astBestRankInfos[rsp.nFoundCount++], all[i], i + 1);
			}
			for (int i = 0; i < all.Count; i++)
			{
				if (all[i].Uin == session.Uin)
				{
					FillRankInfo(rsp.stPlayerBestRankInfo, all[i], i + 1);
				}
			}
			return rsp;
		}
	
		// ---- broadcast (marquee) ----

		public const int SystemBroadcast = 1001;

		/// <summary>
		/// The system notices the marquee rolls; a push (PushBroadcast) replaces them.
		/// </summary>
		public readonly List<string> Notices = new List<string>(new string[] { "Welcome to the tables!" });

		void FillBroadcast(CBroadCastCfgData cfg, CBulletinData bulletin)
		{
			cfg.iNum = 1;
			cfg.astBroadCastCfgOne[0].iID = SystemBroadcast;
			cfg.astBroadCastCfgOne[0].bPriority = 10;
			cfg.astBroadCastCfgOne[0].bIsRoll = 1;
			cfg.astBroadCastCfgOne[0].iBroadCastInterval = 2;
			cfg.astBroadCastCfgOne[0].iRollInterval = 60;
			lock (_lock)
			{
				bulletin.iNum = Math.Min(Notices.Count, bulletin.astDetails.Length);
				for (int i = 0; i < bulletin.iNum; i++)
				{
					bulletin.astDetails[i].szContent = SocialBytes(Notices[i], bulletin.astDetails[i].szContent.Length);
				}
			}
		}

		[Answers(19964)]
		frame_encode_decode_interface Bulletin(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetBulletinPara rsp = new CRspGetBulletinPara();
			rsp.iResult = 0;
			FillBroadcast(rsp.stBroadCastCfg, rsp.stBulletin);
			return rsp;
		}

		/// <summary>
		/// Adds a system notice and pushes the notices (19974) to every player seen online.
		/// </summary>
		public void PushBroadcast(string text)
		{
			List<ulong> online;
			lock (_lock)
			{
				Notices.Add(text);
				online = new List<ulong>(_online.Keys);
			}
			foreach (ulong uin in online)
			{
				CNotifyBroadCastPara push = new CNotifyBroadCastPara();
				push.iBroadCastType = SystemBroadcast;
				// The payload is a union chosen by the type: a system notice carries the bulletin only.
				push.stBroadCastData.stBulletin = new CBulletinData();
				FillBroadcast(new CBroadCastCfgData(), push.stBroadCastData.stBulletin);
				PushTo(uin, 19974, push);
			}
		}
	
		// ---- game friends and friend gifts (the friends are Home.cs's HomeState.Friends) ----

		public const int FriendGiftGold = 100;
		public const int ResultGiftSentToday = 1994501;

		readonly Dictionary<ulong, List<ulong>> _giftsSentToday = new Dictionary<ulong, List<ulong>>();

		/// <summary>
		/// Makes a and b game friends of each other.
		/// </summary>
		public void MakeFriends(ulong a, ulong b)
		{
			EnsurePeople();
			lock (_lock)
			{
				if (!Home(a).Friends.Contains(b))
				{
					Home(a).Friends.Add(b);
				}
				if (!Home(b).Friends.Contains(a))
				{
					Home(b).Friends.Add(a);
				}
			}
		}

		[Answers(19935)]
		frame_encode_decode_interface GameFriends(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetGameFriendPara rsp = new CRspGetGameFriendPara();
			rsp.iResult = 0;
			lock (_lock)
			{
				List<ulong> friends = Home(session.Uin).Friends;
				rsp.stGameUinList.nCount = (short)Math.Min(friends.Count, rsp.stGameUinList.UinList.Length);
				for (int i = 0; i < rsp.stGameUinList.nCount; i++)
				{
					rsp.stGameUinList.UinList[i] = (uint)friends[i];
				}
			}
			return rsp;
		}

		/// <summary>
		/// Name, level (as experience 0), gold and online state of the asked players.
		/// </summary>
		[Answers(19937)]
		frame_encode_decode_interface PlayerStates(Session session, int id, frame_encode_decode_interface request)
		{
			CReqQueryPlayerBaseStatePara req = (CReqQueryPlayerBaseStatePara)request;
			CRspQueryPlayerBaseStatePara rsp = new CRspQueryPlayerBaseStatePara();
			rsp.iResult = 0;
			rsp.iFetchType = req.iFetchType;
			for (int i = 0; i < req.iCount && rsp.iCount < rsp.astPlayerInfoList.Length; i++)
			{
				Player p = GetPlayer((ulong)req.UinList[i]);
				if (p == null)
				{
					continue;
				}
				CPlayerBaseState state = rsp.astPlayerInfoList[rsp.iCount++];
				state.ullUin = p.Uin;
				state.szNick = SocialBytes(p.Name ?? "", state.szNick.Length);
				state.iMoney = (int)Math.Min(p.Gold, int.MaxValue);
				lock (_lock)
				{
					state.iState = _online.ContainsKey(p.Uin) ? 1 : 0;
				}
			}
			return rsp;
		}

		/// <summary>
		/// One gift of FriendGiftGold gold a day from a player to each friend; the friend gets it
		/// at once.
		/// </summary>
		[Answers(19945)]
		frame_encode_decode_interface SendFriendGift(Session session, int id, frame_encode_decode_interface request)
		{
			CReqSendFriendGfitPara req = (CReqSendFriendGfitPara)request;
			CRspSendFriendGfitPara rsp = new CRspSendFriendGfitPara();
			lock (_lock)
			{
				List<ulong> sent;
				if (!_giftsSentToday.TryGetValue(session.Uin, out sent))
				{
					sent = new List<ulong>();
					_giftsSentToday[session.Uin] = sent;
				}
				Player friend = GetPlayer(req.ullFriendUin);
				if (friend == null || !Home(session.Uin).Friends.Contains(req.ullFriendUin))
				{
					rsp.iResult = 1;
					return rsp;
				}
				if (sent.Contains(req.ullFriendUin))
				{
					rsp.iResult = ResultGiftSentToday;
					return rsp;
				}
				sent.Add(req.ullFriendUin);
				friend.Gold += FriendGiftGold;
				rsp.iResult = 0;
				rsp.stSendItem.ullUin = req.ullFriendUin;
				rsp.stSendItem.dwLastSendTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				rsp.stSendItem.nSendCount = 1;
			}
			return rsp;
		}
	}
}
