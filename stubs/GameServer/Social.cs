// Stand-in for the game server's social services: mail (19909-19917), ranks, broadcast, friends, applications and friend gifts (19935-19949), from a small per-player store.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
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
		int _nextMailId = 1;
		ulong _lastMailTime;

		/// <summary>
		/// A player's mails, newest last; a player seen for the first time finds a welcome mail
		/// with three attachments (a prop, a gift pack, a title) and a notice without.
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
					Mail gift = NewMail(0, "Welcome gift", "Three items for you, " + uin + ".", now - 3600);
					gift.Items.Add(new int[] { LuckyCharm, 1, 0 });
					gift.Items.Add(new int[] { GiftPack, 1, 0 });
					gift.Items.Add(new int[] { Newcomer, 1, 0 });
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
				Dictionary<int, int> bag = BagOf(session.Uin);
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
		/// The other players every social list can show (made once): uin, name, gold, level, picture
		/// URL (QQ or WX players; Dave a guest, none).
		/// </summary>
		public static readonly object[][] People =
		{
			new object[] { 90001UL, "Alice", 880000L, 12, "http://q.qlogo.cn/qqapp/ALICE/100" },
			new object[] { 90002UL, "Bob", 56000L, 7, "http://wx.qlogo.cn/mmopen/BOB/0" },
			new object[] { 90003UL, "Carol", 9000L, 3, "http://q.qlogo.cn/qqapp/CAROL/100" },
			new object[] { 90004UL, "Dave", 150L, 1, "" },
			new object[] { 90005UL, "Erin", 4000L, 2, "http://q.qlogo.cn/qqapp/ERIN/100" },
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
						p.HeadUrl = (string)row[4];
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
			byte[] album = Encoding.UTF8.GetBytes(p.HeadUrl);
			ext.nAlbumURLLen = (short)Math.Min(album.Length, BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN);
			Buffer.BlockCopy(album, 0, ext.szAlbumURL, 0, ext.nAlbumURLLen);
			ext.iExpValue = ExpOfLevel(p.Level);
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
			cfg.iNum = 2;
			cfg.astBroadCastCfgOne[0].iID = SystemBroadcast;
			cfg.astBroadCastCfgOne[0].bPriority = 10;
			cfg.astBroadCastCfgOne[0].bIsRoll = 1;
			cfg.astBroadCastCfgOne[0].iBroadCastInterval = 2;
			cfg.astBroadCastCfgOne[0].iRollInterval = 60;
			// The wheel's wins (Wheel.cs) take their turn after the notices.
			cfg.astBroadCastCfgOne[1].iID = WheelWinBroadcast;
			cfg.astBroadCastCfgOne[1].bPriority = 5;
			cfg.astBroadCastCfgOne[1].iBroadCastInterval = 2;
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
	
		// ---- game friends, applications and friend gifts (the friends are Home.cs's HomeState.Friends) ----

		public const int FriendGiftGold = 1000;
		public const int FriendGiftAcceptsPerDay = 10;
		public const int ResultGiftSentToday = 1994501;
		public const int ResultNoGiftToAccept = 1994801;
		public const int ResultFriendOperRefused = 1993601;

		/// <summary>
		/// A gift waiting in its receiver's list until accepted.
		/// </summary>
		public class FriendGift
		{
			public ulong From;
			public uint Time;
		}

		// sender -> (friend -> day of the last gift); receiver -> gifts waiting; receiver -> (day, accepted that day)
		readonly Dictionary<ulong, Dictionary<ulong, long>> _giftsSent = new Dictionary<ulong, Dictionary<ulong, long>>();
		readonly Dictionary<ulong, List<FriendGift>> _giftsIn = new Dictionary<ulong, List<FriendGift>>();
		readonly Dictionary<ulong, long[]> _giftsAccepted = new Dictionary<ulong, long[]>();
		// player -> the players who applied to be his game friends
		readonly Dictionary<ulong, List<ulong>> _applications = new Dictionary<ulong, List<ulong>>();
		uint _lastGiftTime;

		long GiftDay()
		{
			return (DateTimeOffset.UtcNow + ClockShift).ToUnixTimeSeconds() / 86400;
		}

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

		/// <summary>
		/// Who applied to be uin's game friend; a player (not one of People) seen for the first time
		/// finds Alice's and Bob's applications.
		/// </summary>
		public List<ulong> ApplicationsTo(ulong uin)
		{
			EnsurePeople();
			lock (_lock)
			{
				List<ulong> list;
				if (!_applications.TryGetValue(uin, out list))
				{
					list = new List<ulong>();
					_applications[uin] = list;
					bool person = false;
					foreach (object[] row in People)
					{
						person |= (ulong)row[0] == uin;
					}
					if (!person)
					{
						list.Add((ulong)People[0][0]);
						list.Add((ulong)People[1][0]);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// The gifts waiting for uin, oldest first.
		/// </summary>
		public List<FriendGift> GiftsFor(ulong uin)
		{
			lock (_lock)
			{
				List<FriendGift> list;
				if (!_giftsIn.TryGetValue(uin, out list))
				{
					list = new List<FriendGift>();
					_giftsIn[uin] = list;
				}
				return list;
			}
		}

		/// <summary>
		/// The platform friends the sign-in's profile lists (auth /profile): the player's PlatformFriends.
		/// </summary>
		string ProfileFriends(string body)
		{
			ulong uin = 0;
			using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrEmpty(body) ? "{}" : body))
			{
				JsonElement e;
				if (doc.RootElement.TryGetProperty("uin", out e) && e.ValueKind == JsonValueKind.Number)
				{
					uin = e.GetUInt64();
				}
			}
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			lock (_lock)
			{
				foreach (ulong f in Home(uin).PlatformFriends)
				{
					Player p = GetPlayer(f);
					string openId = f.ToString();
					foreach (KeyValuePair<string, ulong> kv in _uinByOpenId)
					{
						if (kv.Value == f)
						{
							openId = kv.Key;
						}
					}
					Dictionary<string, object> row = new Dictionary<string, object>();
					row["uin"] = (long)f;
					row["openid"] = openId;
					row["nickname"] = p != null ? p.Name ?? "" : "";
					row["albumurl"] = p != null ? p.HeadUrl : "";
					list.Add(row);
				}
			}
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["ret"] = 0;
			answer["friendlist"] = list;
			return JsonSerializer.Serialize(answer);
		}

		static void FillUins(CProtoGameUinList list, List<ulong> uins)
		{
			list.nCount = (short)Math.Min(uins.Count, list.UinList.Length);
			for (int i = 0; i < list.nCount; i++)
			{
				list.UinList[i] = (uint)uins[i];
			}
		}

		List<ulong> SentApplications(ulong uin)
		{
			List<ulong> sent = new List<ulong>();
			foreach (KeyValuePair<ulong, List<ulong>> kv in _applications)
			{
				if (kv.Value.Contains(uin))
				{
					sent.Add(kv.Key);
				}
			}
			return sent;
		}

		[Answers(19935)]
		frame_encode_decode_interface GameFriends(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetGameFriendPara rsp = new CRspGetGameFriendPara();
			rsp.iResult = 0;
			List<ulong> applied = ApplicationsTo(session.Uin);
			lock (_lock)
			{
				FillUins(rsp.stGameUinList, Home(session.Uin).Friends);
				FillUins(rsp.stSentApplyList, SentApplications(session.Uin));
				FillUins(rsp.stRecvApplyList, applied);
			}
			return rsp;
		}

		[Answers(19936)]
		frame_encode_decode_interface GameFriendOper(Session session, int id, frame_encode_decode_interface request)
		{
			CReqOperGameFriendPara req = (CReqOperGameFriendPara)request;
			CRspOperGameFriendPara rsp = new CRspOperGameFriendPara();
			rsp.chOperMode = (sbyte)GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE;
			rsp.nOperType = req.nOperType;
			rsp.dwPeerUin = req.dwPeerUin;
			rsp.iResult = FriendOper(session.Uin, req.dwPeerUin, (GameFriendOperType)req.nOperType);
			return rsp;
		}

		/// <summary>
		/// What player me does to a friendship (19936): apply, grant or reject applications (one or
		/// all), delete a friend; the peers hear of it (pushed, mode passive). Full lists (friends,
		/// sent and received applications) take no new application.
		/// </summary>
		public int FriendOper(ulong me, ulong peer, GameFriendOperType type)
		{
			int result = 0;
			List<ulong> told = new List<ulong>();
			lock (_lock)
			{
				List<ulong> applied = ApplicationsTo(me);
				List<ulong> friends = Home(me).Friends;
				switch (type)
				{
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
					if (GetPlayer(peer) == null || peer == me || friends.Contains(peer))
					{
						result = ResultFriendOperRefused;
					}
					else if (friends.Count + applied.Count + SentApplications(me).Count >= PocketMacros.MAX_GAME_FRIEND_COUNT)
					{
						result = (int)EResultIDDefine.RET_GAME_FRIEND_TOP_LIMIT;
					}
					else if (!ApplicationsTo(peer).Contains(me))
					{
						ApplicationsTo(peer).Add(me);
						told.Add(peer);
					}
					break;
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
					if (!applied.Remove(peer))
					{
						result = ResultFriendOperRefused;
						break;
					}
					if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY)
					{
						MakeFriends(me, peer);
					}
					told.Add(peer);
					break;
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
					foreach (ulong u in applied)
					{
						if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL)
						{
							MakeFriends(me, u);
						}
						told.Add(u);
					}
					applied.Clear();
					break;
				case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
					if (!friends.Remove(peer))
					{
						result = ResultFriendOperRefused;
						break;
					}
					Home(peer).Friends.Remove(me);
					told.Add(peer);
					break;
				default:
					result = ResultFriendOperRefused;
					break;
				}
			}
			foreach (ulong u in told)
			{
				CRspOperGameFriendPara push = new CRspOperGameFriendPara();
				push.chOperMode = (sbyte)GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE;
				push.nOperType = (short)type;
				push.dwPeerUin = (uint)me;
				PushTo(u, 19936, push);
			}
			return result;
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
				state.szHeadUrl = SocialBytes(p.HeadUrl, state.szHeadUrl.Length);
				state.iMoney = (int)Math.Min(p.Gold, int.MaxValue);
				lock (_lock)
				{
					state.iState = _online.ContainsKey(p.Uin) ? 1 : 0;
				}
			}
			return rsp;
		}

		[Answers(19945)]
		frame_encode_decode_interface SendFriendGift(Session session, int id, frame_encode_decode_interface request)
		{
			CReqSendFriendGfitPara req = (CReqSendFriendGfitPara)request;
			CRspSendFriendGfitPara rsp = new CRspSendFriendGfitPara();
			rsp.iResult = SendGift(session.Uin, req.ullFriendUin);
			if (rsp.iResult == 0)
			{
				FillSendOut(rsp.stSendItem, req.ullFriendUin);
			}
			return rsp;
		}

		/// <summary>
		/// One gift a day from a player to each friend (19945); it waits in the friend's list
		/// (pushed, 19949) until accepted.
		/// </summary>
		public int SendGift(ulong from, ulong to)
		{
			lock (_lock)
			{
				Dictionary<ulong, long> sent;
				if (!_giftsSent.TryGetValue(from, out sent))
				{
					sent = new Dictionary<ulong, long>();
					_giftsSent[from] = sent;
				}
				long last;
				if (GetPlayer(to) == null || !Home(from).Friends.Contains(to))
				{
					return 1;
				}
				if (sent.TryGetValue(to, out last) && last == GiftDay())
				{
					return ResultGiftSentToday;
				}
				sent[to] = GiftDay();
				FriendGift gift = new FriendGift();
				gift.From = from;
				// Each gift's time is its key on the receiving side, so no two are the same.
				gift.Time = Math.Max((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), _lastGiftTime + 1);
				_lastGiftTime = gift.Time;
				GiftsFor(to).Add(gift);
			}
			CNotifyFriendGiftPara push = new CNotifyFriendGiftPara();
			push.ullUin = to;
			push.ullSenderUin = from;
			PushTo(to, 19949, push);
			return 0;
		}

		// dwLastSendTime is when the next gift may go: the client counts down to it.
		void FillSendOut(CFriendInteractSendOutItem item, ulong friend)
		{
			item.ullUin = friend;
			item.dwLastSendTime = (uint)((GiftDay() + 1) * 86400 - (long)ClockShift.TotalSeconds);
			item.nSendCount = 1;
		}

		/// <summary>
		/// The gifts the player sent today (interact active).
		/// </summary>
		[Answers(19946)]
		frame_encode_decode_interface GiftsSent(Session session, int id, frame_encode_decode_interface request)
		{
			CRspFetchFriendInteractActivePara rsp = new CRspFetchFriendInteractActivePara();
			rsp.iResult = 0;
			lock (_lock)
			{
				Dictionary<ulong, long> sent;
				if (_giftsSent.TryGetValue(session.Uin, out sent))
				{
					foreach (KeyValuePair<ulong, long> kv in sent)
					{
						if (kv.Value == GiftDay() && rsp.iCount < rsp.astSendOutList.Length)
						{
							FillSendOut(rsp.astSendOutList[rsp.iCount++], kv.Key);
						}
					}
				}
				rsp.iTodayTotalSend = rsp.iCount;
			}
			return rsp;
		}

		int AcceptsLeft(ulong uin)
		{
			long[] accepted;
			if (!_giftsAccepted.TryGetValue(uin, out accepted) || accepted[0] != GiftDay())
			{
				return FriendGiftAcceptsPerDay;
			}
			return FriendGiftAcceptsPerDay - (int)accepted[1];
		}

		/// <summary>
		/// The gifts waiting for the player and how many more he may accept today (interact passive).
		/// </summary>
		[Answers(19947)]
		frame_encode_decode_interface GiftsWaiting(Session session, int id, frame_encode_decode_interface request)
		{
			CRspFetchFriendInteractPassivePara rsp = new CRspFetchFriendInteractPassivePara();
			lock (_lock)
			{
				rsp.iTodayAcceptLeft = AcceptsLeft(session.Uin);
				foreach (FriendGift g in GiftsFor(session.Uin))
				{
					if (rsp.iCount < rsp.astRecvInList.Length)
					{
						CFriendInteractRecvInItem item = rsp.astRecvInList[rsp.iCount++];
						item.ullUin = g.From;
						item.dwSendTime = g.Time;
						Player p = GetPlayer(g.From);
						item.szNick = SocialBytes(p != null ? p.Name ?? "" : "", item.szNick.Length);
						item.szHeadUrl = SocialBytes(p != null ? p.HeadUrl : "", item.szHeadUrl.Length);
					}
				}
			}
			return rsp;
		}

		/// <summary>
		/// Accepts one gift (by its key) or all (count 0), up to the day's accepts left; each
		/// brings FriendGiftGold gold (pushed, 19923).
		/// </summary>
		[Answers(19948)]
		frame_encode_decode_interface AcceptGifts(Session session, int id, frame_encode_decode_interface request)
		{
			CReqAcceptFriendGiftPara req = (CReqAcceptFriendGiftPara)request;
			CRspAcceptFriendGiftPara rsp = new CRspAcceptFriendGiftPara();
			Player me = session.Player;
			lock (_lock)
			{
				List<FriendGift> gifts = GiftsFor(session.Uin);
				int left = AcceptsLeft(session.Uin);
				for (int i = 0; i < gifts.Count && rsp.iCount < left; i++)
				{
					FriendGift g = gifts[i];
					if (req.iAcceptCount != 0 && (g.From != req.stGiftKey.ullUin || g.Time != req.stGiftKey.dwTimeStamp))
					{
						continue;
					}
					rsp.astAcceptList[rsp.iCount].ullUin = g.From;
					rsp.astAcceptList[rsp.iCount++].dwTimeStamp = g.Time;
					gifts.RemoveAt(i--);
					me.Gold += FriendGiftGold;
				}
				if (rsp.iCount == 0)
				{
					rsp.iResult = ResultNoGiftToAccept;
					return rsp;
				}
				_giftsAccepted[session.Uin] = new long[] { GiftDay(), FriendGiftAcceptsPerDay - left + rsp.iCount };
			}
			PushGold(session, me);
			return rsp;
		}
	}
}
