// Stand-in for the game server's home-screen and session answers (unread mail is Social.cs's): login with the table the player still sits at (19903), unlocking gold (19994), the friend-rank strip (19938), room online counts (19603), the gold-lock flag (19998), the heartbeat (19924), session renewal (19987) and system notices (push 19904).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	public partial class GameServer
	{
		/// <summary>
		/// What the home screen reads of a player beyond the Player record.
		/// </summary>
		public class HomeState
		{
			public uint GoldLockFlag;
			public int RoomId;
			public short GameType;
			public List<ulong> Friends = new List<ulong>();
			// His QQ/WX friends who play (none unless made: the stand-in has no platform's friend chain).
			public List<ulong> PlatformFriends = new List<ulong>();
			public int Heartbeats;
			public int SessionRenewals;
		}

		/// <summary>
		/// How far the server's clock runs ahead of the machine's (a test moves it to the next day).
		/// </summary>
		public TimeSpan ClockShift;

		readonly Dictionary<ulong, HomeState> _home = new Dictionary<ulong, HomeState>();

		public HomeState Home(ulong uin)
		{
			lock (_lock)
			{
				HomeState h;
				if (!_home.TryGetValue(uin, out h))
				{
					h = new HomeState();
					_home[uin] = h;
				}
				return h;
			}
		}

		/// <summary>
		/// The friend rank by gold: the player and his friends, richest first.
		/// </summary>
		[Answers(19938)]
		frame_encode_decode_interface RelationRank(Session session, int id, frame_encode_decode_interface request)
		{
			CReqFetchRelationRankPara req = (CReqFetchRelationRankPara)request;
			List<Player> players = new List<Player>();
			Player me = session.Player;
			if (me != null)
			{
				players.Add(me);
			}
			foreach (ulong f in Home(session.Uin).Friends)
			{
				Player p = GetPlayer(f);
				if (p != null)
				{
					players.Add(p);
				}
			}
			players.Sort(delegate(Player a, Player b) { return b.Gold.CompareTo(a.Gold); });
			CRspFetchRelationRankPara rsp = new CRspFetchRelationRankPara();
			rsp.iRankID = req != null ? req.iRankID : 0;
			rsp.iAllFriendsCount = players.Count;
			int start = req != null ? Math.Max(req.iStartIndex - 1, 0) : 0;
			for (int i = start; i < players.Count && rsp.iNodeCount < rsp.astRankNodeList.Length; i++)
			{
				TRankNode node = rsp.astRankNodeList[rsp.iNodeCount++];
				node.dwUin = (uint)players[i].Uin;
				node.iRankIndex = i + 1;
				node.llRankKeyVal = players[i].Gold;
				byte[] nick = Encoding.UTF8.GetBytes(players[i].Name ?? "");
				int n = Math.Min(nick.Length, node.szNick.Length - 1);
				Buffer.BlockCopy(nick, 0, node.szNick, 0, n);
				node.nNickLen = (short)(n + 1);
				node.szAlbumURL = SocialBytes(players[i].HeadUrl, node.szAlbumURL.Length);
				node.nAlbumURLLen = (short)(Encoding.UTF8.GetByteCount(players[i].HeadUrl) + 1);
				node.nRankParamCount = 1;
				node.RankParamList[0] = ExpOfLevel(players[i].Level);
				if (players[i].Uin == session.Uin)
				{
					rsp.iMyRank = i + 1;
				}
			}
			return rsp;
		}

		/// <summary>
		/// How many players sit in each asked room (HomeState.RoomId).
		/// </summary>
		[Answers(19603)]
		frame_encode_decode_interface SceneOnline(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetSceneOnlinePara req = (CReqGetSceneOnlinePara)request;
			CRspGetSceneOnlinePara rsp = new CRspGetSceneOnlinePara();
			rsp.iResult = 0;
			int num = req != null ? Math.Min((int)req.nNum, rsp.OnlineTypeID.Length) : 0;
			rsp.nNum = (short)num;
			for (int i = 0; i < num; i++)
			{
				int room = req.OnlineTypeID[i];
				int count = 0;
				lock (_lock)
				{
					foreach (HomeState h in _home.Values)
					{
						if (h.RoomId == room)
						{
							count++;
						}
					}
				}
				rsp.OnlineTypeID[i] = room;
				rsp.PlayerNum[i] = count;
			}
			return rsp;
		}

		/// <summary>
		/// Login as GameServer answers it, plus what a player coming back finds: the table he still
		/// sits at (the last game's type, room 0 when he left it) and the gold-lock flag.
		/// </summary>
		[Answers(19903)]
		frame_encode_decode_interface LoginWithSession(Session session, int id, frame_encode_decode_interface request)
		{
			CReqLoginPara req = (CReqLoginPara)request;
			session.Uin = req.ullUin;
			CRspLoginPara rsp = new CRspLoginPara();
			Player p = GetPlayer(req.ullUin);
			if (p == null)
			{
				rsp.iResult = ResultNewPlayer;
				rsp.stPlayerInfo.ullUin = req.ullUin;
				return rsp;
			}
			p.HeadUrl = HeadUrlOf(req.iAccountType, req.stPayInfo.szOpenId);
			rsp.iResult = 0;
			Fill(rsp.stPlayerInfo, p);
			HomeState h = Home(p.Uin);
			rsp.dwPlayerLockFlag = h.GoldLockFlag;
			rsp.stGameSession.nGameType = h.GameType;
			rsp.stGameSession.iRoomID = h.RoomId;
			return rsp;
		}

		[Answers(19994)]
		frame_encode_decode_interface UnlockGold(Session session, int id, frame_encode_decode_interface request)
		{
			Home(session.Uin).GoldLockFlag &= ~1u;
			CRspUnLockPlayerGoldPara rsp = new CRspUnLockPlayerGoldPara();
			rsp.iResult = 0;
			return rsp;
		}

		[Answers(19998)]
		frame_encode_decode_interface GoldLockFlag(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetPlayerLockFlagPara rsp = new CRspGetPlayerLockFlagPara();
			rsp.iResult = 0;
			rsp.dwPlayerLockFlag = Home(session.Uin).GoldLockFlag;
			return rsp;
		}

		/// <summary>
		/// The keep-alive: counted per player, answered with the server's clock.
		/// </summary>
		[Answers(19924)]
		frame_encode_decode_interface Heartbeat(Session session, int id, frame_encode_decode_interface request)
		{
			// A link opened again after a drop carries no login: the hello says whose it is.
			CNotifyJokerHello hello = (CNotifyJokerHello)request;
			if (session.Uin == 0 && hello != null)
			{
				session.Uin = hello.ullUin;
			}
			Home(session.Uin).Heartbeats++;
			CRspNotifyJokerHello rsp = new CRspNotifyJokerHello();
			rsp.iResult = 0;
			rsp.ullServerTime = (ulong)DateTimeOffset.UtcNow.Add(ClockShift).ToUnixTimeSeconds();
			return rsp;
		}

		/// <summary>
		/// The client renewed its sign-in after a long time away (19987); like the hello, it says whose link it is.
		/// </summary>
		[Answers(19987)]
		frame_encode_decode_interface SessionRenewal(Session session, int id, frame_encode_decode_interface request)
		{
			CReqUpdatePlayerSessionInfo req = (CReqUpdatePlayerSessionInfo)request;
			if (session.Uin == 0 && req != null)
			{
				session.Uin = req.ullUin;
			}
			Home(session.Uin).SessionRenewals++;
			CRspUpdatePlayerSessionInfo rsp = new CRspUpdatePlayerSessionInfo();
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>
		/// Drops the player's link, as a network fault would; the client opens it again.
		/// </summary>
		public bool DropLink(ulong uin)
		{
			Session s = Online(uin);
			NetworkStream stream = s != null ? s.Stream as NetworkStream : null;
			if (stream == null)
			{
				return false;
			}
			lock (_lock)
			{
				_online.Remove(uin);
			}
			stream.Socket.Shutdown(SocketShutdown.Both);
			return true;
		}

		/// <summary>
		/// A system notice (19904) to the player: 1 logged in elsewhere, 3 account frozen (desc the
		/// reason), 4 session expired.
		/// </summary>
		public bool PushSystemNotice(ulong uin, int noticeId, string desc)
		{
			Session s = Online(uin);
			if (s == null)
			{
				return false;
			}
			CSystemNotifyPara push = new CSystemNotifyPara();
			push.iID = noticeId;
			byte[] text = Encoding.UTF8.GetBytes(desc ?? "");
			Buffer.BlockCopy(text, 0, push.szDesc, 0, Math.Min(text.Length, push.szDesc.Length - 1));
			s.Push(19904, push);
			return true;
		}
	}
}
