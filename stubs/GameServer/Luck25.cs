// Stand-in for the game server: the Luck25/28 table server (TF rooms 28101-28112).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Pocket;

namespace PocketServer
{
	/// <summary>
	/// One player's table: the player in seat 0 with two stand-in opponents, the balls 1-15 still
	/// in the pool, whose turn it is and the seats that are out. Round counts every three turns.
	/// </summary>
	public class TFTable
	{
		public int Room;
		public int Game;
		public Session Session;
		public CTFTableData Data = new CTFTableData();
		public List<byte> Pool = new List<byte>();
		public int Turn;
		public int Steps;
		public bool[] Out = new bool[3];
		public long[] Bets = new long[3];
		public bool Playing;
		public long Settled;
		public DateTime LastTalk;
		/// <summary>A "relax" room (PVPMatchCfg RoomType 32): game mode 2, the seats bet nothing beyond the ante.</summary>
		public bool Relax;
	}

	public partial class GameServer
	{
		public const int TFBase = 28100;
		public const int TFAnte = 100;
		public const int TFMaxRound = 6;
		public const int TFBombPoint = 28;
		public const int TFNoGold = 410;
		public const int TFNotYourTurn = 411;
		public const int TFOverGold = 412;
		/// <summary>The client's ERET_TFSVR_TALK_TOO_MUCH: a chat sooner than TFTalkGapMs after the last one.</summary>
		public const int TFTalkTooMuch = 411;
		/// <summary>The chat panels' own _chatCD (5 s).</summary>
		public const int TFTalkGapMs = 5000;
		public const uint TFRobotUin = 900000;
		/// <summary>Milliseconds between the table's steps (start count-down, robot turns, next game).</summary>
		public static int TFStepMs = 1000;
		static readonly int[] TFBetList = new int[] { 100, 300, 500 };

		readonly Dictionary<ulong, TFTable> _tfTables = new Dictionary<ulong, TFTable>();
		/// <summary>uin -> the player's round quest (a RandomQuestInTFCfg ID).</summary>
		readonly Dictionary<ulong, int> _tfQuests = new Dictionary<ulong, int>();
		readonly Random _tfRandom = new Random();

		public TFTable TableOf(ulong uin)
		{
			lock (_lock)
			{
				TFTable t;
				return _tfTables.TryGetValue(uin, out t) ? t : null;
			}
		}

		[Answers(28101, 28102, 28103, 28104, 28105, 28106, 28107, 28108, 28109, 28110, 28111, 28112)]
		frame_encode_decode_interface TFRoom(Session session, int id, frame_encode_decode_interface request)
		{
			CReqTFRoomProtocol req = (CReqTFRoomProtocol)request;
			CRspTFRoomProtocol rsp = new CRspTFRoomProtocol();
			rsp.nMsgID = req.nMsgID;
			rsp.iResult = 0;
			CTFRoomRspMsg msg = rsp.stTFRoomRspMsg;
			TFTable table = TableOf(session.Uin);
			Player p = session.Player;
			lock (_lock)
			{
				switch (req.nMsgID)
				{
				case 100:
					msg.stCRspTFUserFetchRoomMsgPara = new CRspTFUserFetchRoomMsgPara();
					if (table != null)
					{
						msg.stCRspTFUserFetchRoomMsgPara.bOnTable = 1;
						msg.stCRspTFUserFetchRoomMsgPara.stTableData = Masked(table.Data);
						TFConfig(table, msg.stCRspTFUserFetchRoomMsgPara.stGameConfig);
					}
					break;
				case 101:
				case 103:
					if (p == null || p.Gold < TFAnte + TFBetList[0])
					{
						rsp.iResult = TFNoGold;
						msg.stCRspTFUserEnterRoomMsgPara = new CRspTFUserEnterRoomMsgPara();
						msg.stCRspTFUserSwitchTableMsgPara = new CRspTFUserSwitchTableMsgPara();
						break;
					}
					if (table != null)
					{
						TFLeave(table, p);
					}
					table = TFSeat(session, p, id - TFBase);
					if (req.nMsgID == 101)
					{
						msg.stCRspTFUserEnterRoomMsgPara = new CRspTFUserEnterRoomMsgPara();
						msg.stCRspTFUserEnterRoomMsgPara.stTableData = Masked(table.Data);
						TFConfig(table, msg.stCRspTFUserEnterRoomMsgPara.stGameConfig);
					}
					else
					{
						msg.stCRspTFUserSwitchTableMsgPara = new CRspTFUserSwitchTableMsgPara();
						msg.stCRspTFUserSwitchTableMsgPara.stTableData = Masked(table.Data);
					}
					TFLater(table, 300, TFCountDown);
					break;
				case 102:
					msg.stCRspTFUserLeaveRoomMsgPara = new CRspTFUserLeaveRoomMsgPara();
					if (table != null)
					{
						TFLeave(table, p);
					}
					break;
				case 104:
					msg.stCRspTFUserHeartBeatMsgPara = new CRspTFUserHeartBeatMsgPara();
					msg.stCRspTFUserHeartBeatMsgPara.dwNowTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					break;
				case 106:
					msg.stCRspTFUserBetMsgPara = new CRspTFUserBetMsgPara();
					rsp.iResult = TFBet(table, 0, req.stTFRoomReqMsg.stCReqTFUserBetMsgPara.iBetNum, req.stTFRoomReqMsg.stCReqTFUserBetMsgPara.bWantBall != 0);
					break;
				case 107:
					msg.stCRspTFUserGiveUpMsgPara = new CRspTFUserGiveUpMsgPara();
					if (table == null || !table.Playing || table.Turn != 0)
					{
						rsp.iResult = TFNotYourTurn;
					}
					else
					{
						TFGiveUp(table, 0);
					}
					break;
				case 109:
					msg.stCResponseTalkOnTable = new CResponseTalkOnTable();
					if (table == null || (DateTime.UtcNow - table.LastTalk).TotalMilliseconds < TFTalkGapMs)
					{
						rsp.iResult = TFTalkTooMuch;
					}
					else
					{
						// The table's players hear the phrase or emote (the sender too).
						table.LastTalk = DateTime.UtcNow;
						CRequestTalkOnTable said = req.stTFRoomReqMsg.stCRequestTalkOnTable;
						CNotifyTFGameNotify talk = TFNotify(10);
						talk.stDetail.stPlayerTalk = new CNotifyTableTalkPara();
						talk.stDetail.stPlayerTalk.nRoomID = (short)table.Room;
						talk.stDetail.stPlayerTalk.nTableID = (short)table.Data.iTableID;
						talk.stDetail.stPlayerTalk.iSrcUin = (int)session.Uin;
						talk.stDetail.stPlayerTalk.nType = said.nType;
						talk.stDetail.stPlayerTalk.nTalkID = said.nTalkID;
						talk.stDetail.stPlayerTalk.iDstUin = (int)said.dwDstUin;
						TFPush(table, talk);
					}
					break;
				case 110:
					msg.stCResponseTFShowBalls = new CRspTFShowBalls();
					if (table != null && table.Playing)
					{
						CNotifyTFGameNotify show = TFNotify(11);
						show.stDetail.stShowBalls = new CTFGameShowBallsNotify();
						show.stDetail.stShowBalls.dwUin = table.Data.astPlayer[0].dwUin;
						show.stDetail.stShowBalls.bHiddenBall = table.Data.astPlayer[0].szBall[0];
						TFPush(table, show);
					}
					break;
				default:
					return null;
				}
			}
			Log("[Server] TF room " + (id - TFBase) + " msg " + req.nMsgID + " -> result " + rsp.iResult);
			return rsp;
		}

		static void TFConfig(TFTable t, CTFGameConfig config)
		{
			config.iGameModeID = t.Data.iGameModeID;
			config.iMaxGameRound = TFMaxRound;
			config.iTicket = TFAnte;
			config.dwWaitCountTime = 60;
			config.dwGameStartCountTime = 3;
			config.dwGameBetCountDownTime = 15;
			config.bMaxPassBallNum = 99;
			config.bBetCount = (byte)TFBetList.Length;
			for (int i = 0; i < TFBetList.Length; i++)
			{
				config.BetList[i] = TFBetList[i];
			}
		}

		TFTable TFSeat(Session session, Player p, int room)
		{
			TFTable t = new TFTable();
			t.Room = room;
			t.Session = session;
			foreach (Dictionary<string, string> r in Table("PVPMatchCfg"))
			{
				t.Relax |= r["RoomType"] == "32" && r["SceneId"] == room.ToString();
			}
			t.Data.iGameModeID = t.Relax ? 2 : 1;
			t.Data.iRoomID = room;
			t.Data.iTableID = _tfRandom.Next(1, 1000);
			t.Data.bRoundIdx = 1;
			t.Data.dwTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			t.Data.bPlayerCount = 3;
			for (int i = 0; i < 3; i++)
			{
				CTFPlayerInfo seat = t.Data.astPlayer[i];
				seat.nPlatID = 1;
				seat.dwUin = i == 0 ? (uint)p.Uin : TFRobotUin + (uint)i;
				seat.bSeatNum = (byte)i;
				seat.llCoinNum = i == 0 ? p.Gold : 50000;
			}
			t.Settled = p.Gold;
			_tfTables[session.Uin] = t;
			return t;
		}

		/// <summary>
		/// Leaving mid-game loses what the player has bet; the store keeps the table's count.
		/// </summary>
		void TFLeave(TFTable t, Player p)
		{
			t.Game = -1;
			if (p != null && t.Playing)
			{
				p.Gold = t.Settled - t.Bets[0];
			}
			_tfTables.Remove(t.Session.Uin);
		}

		/// <summary>
		/// Runs a step of the table later, unless the table has left or moved on to another game.
		/// </summary>
		void TFLater(TFTable t, int ms, Action<TFTable> step)
		{
			int game = t.Game;
			ThreadPool.QueueUserWorkItem(delegate(object o)
			{
				Thread.Sleep(ms);
				lock (_lock)
				{
					if (t.Game != game || TableOf(t.Session.Uin) != t)
					{
						return;
					}
					try
					{
						step(t);
					}
					catch (Exception e)
					{
						Log("[Server] TF table step failed: " + e);
					}
				}
			});
		}

		static CNotifyTFGameNotify TFNotify(byte type)
		{
			CNotifyTFGameNotify n = new CNotifyTFGameNotify();
			n.bNotifyType = type;
			return n;
		}

		void TFPush(TFTable t, CNotifyTFGameNotify n)
		{
			CRspTFRoomProtocol rsp = new CRspTFRoomProtocol();
			rsp.iResult = 0;
			rsp.nMsgID = 105;
			rsp.stTFRoomRspMsg.stCNotifyTFGameNotify = n;
			Log("[Server] TF room " + t.Room + " push " + (TF_GAME_NOTIFY)n.bNotifyType);
			t.Session.Push(TFBase + t.Room, rsp);
		}

		/// <summary>
		/// The table as the player may see it: the opponents' first ball hidden.
		/// </summary>
		static CTFTableData Masked(CTFTableData src)
		{
			CTFTableData d = new CTFTableData();
			byte[] buffer = new byte[8192];
			int used = 0;
			src.pack(ref buffer, buffer.Length, ref used, 0);
			int read = 0;
			d.unpack(ref buffer, used, ref read, 0);
			for (int i = 1; i < d.bPlayerCount; i++)
			{
				d.astPlayer[i].szBall[0] = 0;
			}
			return d;
		}

		void TFCountDown(TFTable t)
		{
			CNotifyTFGameNotify n = TFNotify(1);
			n.stDetail.stGameStartCountDown = new CTFCountDownNotify();
			n.stDetail.stGameStartCountDown.dwStartCountDownTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			n.stDetail.stGameStartCountDown.iQuestID = TFQuest(t.Session.Uin);
			TFPush(t, n);
			TFLater(t, 3 * TFStepMs, TFStart);
		}

		/// <summary>
		/// A new game: the pool shuffled, every seat pays the ante and draws its hidden first ball.
		/// </summary>
		void TFStart(TFTable t)
		{
			t.Game++;
			t.Playing = true;
			t.Pool.Clear();
			for (byte b = 1; b <= 15; b++)
			{
				t.Pool.Insert(_tfRandom.Next(t.Pool.Count + 1), b);
			}
			t.Turn = 0;
			t.Steps = 0;
			t.Data.bRoundIdx = 1;
			t.Data.chCurBetIndex = 0;
			t.Data.PrizePoolInfo[0] = 3 * TFAnte;
			t.Data.PrizePoolInfo[1] = 0;
			CNotifyTFGameNotify n = TFNotify(2);
			n.stDetail.stGameStart = new CTFGameStartNotify();
			CTFGameStartNotify start = n.stDetail.stGameStart;
			start.wTicket = TFAnte;
			start.iFirstBet = TFBetList[0];
			start.PrizePoolInfo[0] = t.Data.PrizePoolInfo[0];
			start.bPlayerCount = 3;
			for (int i = 0; i < 3; i++)
			{
				CTFPlayerInfo seat = t.Data.astPlayer[i];
				t.Out[i] = false;
				t.Bets[i] = TFAnte;
				seat.llCoinNum -= TFAnte;
				seat.iCurBetNum = TFAnte;
				seat.iLastBetNum = 0;
				seat.bPassBallNum = 0;
				seat.bStatus = (byte)(i == 0 ? 2 : 1);
				seat.bBallCount = 1;
				seat.szBall[0] = TFDraw(t);
			}
			t.Data.bBallCount = (byte)t.Pool.Count;
			t.Data.szBall = new byte[15];
			t.Pool.CopyTo(t.Data.szBall);
			t.Data.astPlayer[0].iQuestID = TFQuest(t.Session.Uin);
			CTFTableData shown = Masked(t.Data);
			for (int i = 0; i < 3; i++)
			{
				start.astPlayer[i] = shown.astPlayer[i];
			}
			TFPush(t, n);
			TFToBet(t);
		}

		byte TFDraw(TFTable t)
		{
			byte b = t.Pool[0];
			t.Pool.RemoveAt(0);
			return b;
		}

		void TFToBet(TFTable t)
		{
			CNotifyTFGameNotify n = TFNotify(4);
			n.stDetail.stPlayerToBet = new CTFPlayerToBetNotify();
			n.stDetail.stPlayerToBet.dwUin = t.Data.astPlayer[t.Turn].dwUin;
			t.Data.dwTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			n.stDetail.stPlayerToBet.stTableData = Masked(t.Data);
			TFPush(t, n);
			if (t.Turn != 0)
			{
				TFLater(t, TFStepMs, TFRobot);
			}
		}

		/// <summary>
		/// A stand-in opponent draws while its open balls sum below 20, else passes.
		/// </summary>
		void TFRobot(TFTable t)
		{
			CTFPlayerInfo seat = t.Data.astPlayer[t.Turn];
			TFBet(t, t.Turn, t.Relax ? 0 : TFBetList[0], TFOpenSum(seat) < 20 && t.Pool.Count > 0);
		}

		static int TFOpenSum(CTFPlayerInfo seat)
		{
			int sum = 0;
			for (int i = 1; i < seat.bBallCount; i++)
			{
				sum += seat.szBall[i];
			}
			return sum;
		}

		/// <summary>
		/// A bet (and a ball if wanted) by the seat whose turn it is; refused when it is not that
		/// seat's turn or the bet is over its gold.
		/// </summary>
		int TFBet(TFTable t, int seatIdx, int bet, bool wantBall)
		{
			if (t == null || !t.Playing || t.Turn != seatIdx)
			{
				return TFNotYourTurn;
			}
			CTFPlayerInfo seat = t.Data.astPlayer[seatIdx];
			if (bet < 0 || bet > seat.llCoinNum)
			{
				return TFOverGold;
			}
			byte ball = 0;
			if (wantBall && t.Pool.Count > 0 && seat.bBallCount < seat.szBall.Length)
			{
				ball = TFDraw(t);
				seat.szBall[seat.bBallCount++] = ball;
				t.Data.bBallCount = (byte)t.Pool.Count;
				t.Data.szBall = new byte[15];
				t.Pool.CopyTo(t.Data.szBall);
			}
			else
			{
				seat.bPassBallNum++;
			}
			seat.llCoinNum -= bet;
			seat.iCurBetNum += bet;
			seat.iLastBetNum = bet;
			t.Bets[seatIdx] += bet;
			t.Data.PrizePoolInfo[0] += bet;
			CNotifyTFGameNotify n = TFNotify(3);
			n.stDetail.stPlayerBet = new CTFPlayerPlayerBet();
			CTFPlayerPlayerBet b = n.stDetail.stPlayerBet;
			b.dwUin = seat.dwUin;
			b.chCurBetIndex = (sbyte)Array.IndexOf(TFBetList, bet);
			b.iBetNum = bet;
			b.llCoinNum = seat.llCoinNum;
			b.bNewBall = ball;
			b.bPassBallNum = seat.bPassBallNum;
			b.PrizePoolInfo[0] = t.Data.PrizePoolInfo[0];
			b.PrizePoolInfo[1] = t.Data.PrizePoolInfo[1];
			if (TFOpenSum(seat) >= TFBombPoint)
			{
				b.bIsBomb = 1;
				t.Out[seatIdx] = true;
			}
			TFPush(t, n);
			TFNext(t);
			return 0;
		}

		void TFGiveUp(TFTable t, int seatIdx)
		{
			t.Out[seatIdx] = true;
			t.Data.astPlayer[seatIdx].bStatus = 3;
			CNotifyTFGameNotify n = TFNotify(6);
			n.stDetail.stPlayerOut = new CTFPlayerOutNotify();
			n.stDetail.stPlayerOut.dwUin = t.Data.astPlayer[seatIdx].dwUin;
			n.stDetail.stPlayerOut.bOutType = 0;
			TFPush(t, n);
			TFNext(t);
		}

		/// <summary>
		/// The turn passes to the next seat still in; the game ends after the last round or when
		/// one seat is left.
		/// </summary>
		void TFNext(TFTable t)
		{
			int active = 0;
			for (int i = 0; i < 3; i++)
			{
				if (!t.Out[i])
				{
					active++;
				}
			}
			do
			{
				t.Turn = (t.Turn + 1) % 3;
				if (++t.Steps % 3 == 0)
				{
					t.Data.bRoundIdx++;
				}
			}
			while (t.Out[t.Turn] && active > 0);
			if (active <= 1 || t.Data.bRoundIdx > TFMaxRound)
			{
				TFEnd(t);
				return;
			}
			TFToBet(t);
		}

		/// <summary>
		/// The 28 rule (as the client's practice table ranks two hands, all balls counted): a hand
		/// over 28 loses to one at or under; of two under, the higher sum wins; else the higher top
		/// ball; a tie goes to the second hand.
		/// </summary>
		public static int TFCompare(byte[] first, int firstCount, byte[] second, int secondCount)
		{
			int firstSum = 0, firstMax = 0, secondSum = 0, secondMax = 0;
			for (int i = 0; i < firstCount; i++)
			{
				firstSum += first[i];
				firstMax = Math.Max(firstMax, first[i]);
			}
			for (int i = 0; i < secondCount; i++)
			{
				secondSum += second[i];
				secondMax = Math.Max(secondMax, second[i]);
			}
			if (firstSum > TFBombPoint && secondSum <= TFBombPoint)
			{
				return 1;
			}
			if (firstSum <= TFBombPoint && secondSum > TFBombPoint)
			{
				return 0;
			}
			if (firstSum <= TFBombPoint && firstSum != secondSum)
			{
				return firstSum > secondSum ? 0 : 1;
			}
			return firstMax > secondMax ? 0 : 1;
		}

		/// <summary>
		/// The winner among the seats still in takes the pool; the player's gold in the store
		/// changes by the pool less the player's bets (or loses them), and the client is told.
		/// </summary>
		void TFEnd(TFTable t)
		{
			int winner = -1;
			for (int i = 0; i < 3; i++)
			{
				if (t.Out[i])
				{
					continue;
				}
				if (winner < 0)
				{
					winner = i;
					continue;
				}
				CTFPlayerInfo a = t.Data.astPlayer[winner];
				CTFPlayerInfo b = t.Data.astPlayer[i];
				if (TFCompare(a.szBall, a.bBallCount, b.szBall, b.bBallCount) == 1)
				{
					winner = i;
				}
			}
			CNotifyTFGameNotify n = TFNotify(7);
			n.stDetail.stGameEnd = new CTFGameEndNotify();
			CTFGameEndNotify end = n.stDetail.stGameEnd;
			end.bCount = 3;
			for (int i = 0; i < 3; i++)
			{
				CTFPlayerInfo seat = t.Data.astPlayer[i];
				CTFPlayerResInfo res = end.astGameRes[i];
				res.dwUin = seat.dwUin;
				res.iExp = i == winner ? 10 : 5;
				res.iCoinNum = i == winner ? t.Data.PrizePoolInfo[0] : 0;
				res.bHiddenBall = t.Out[i] ? (byte)0 : seat.szBall[0];
				if (i == winner)
				{
					seat.llCoinNum += t.Data.PrizePoolInfo[0];
				}
				seat.bStatus = 0;
			}
			t.Playing = false;
			Player p = t.Session.Player;
			if (p != null)
			{
				TFQuestDone(t, p, winner == 0, end.astGameRes[0]);
				p.Gold = t.Data.astPlayer[0].llCoinNum;
				t.Settled = p.Gold;
				Log("[Server] TF room " + t.Room + " game over, winner seat " + winner + ", " + p.Name + " gold " + p.Gold);
			}
			TFPush(t, n);
			if (p != null)
			{
				PushGold(t.Session, p);
				AdvanceQuests(t.Session.Uin, CondRounds, 1);
			}
			TFLater(t, 8 * TFStepMs, TFCountDown);
		}

		/// <summary>
		/// The player's round quest, drawn at random from RandomQuestInTFCfg when there is none.
		/// </summary>
		int TFQuest(ulong uin)
		{
			int id;
			if (!_tfQuests.TryGetValue(uin, out id))
			{
				List<Dictionary<string, string>> rows = Table("RandomQuestInTFCfg");
				id = int.Parse(rows[_tfRandom.Next(rows.Count)]["ID"]);
				_tfQuests[uin] = id;
			}
			return id;
		}

		/// <summary>
		/// A won game finishes the round quest (the stand-in's rule for every quest type: the client
		/// does not define their QUEST_TYPE_ENUM): its prize for the room's scene, (room - 1) %
		/// SceneCount as the client shows it, goes to the player, and a new quest is drawn.
		/// </summary>
		void TFQuestDone(TFTable t, Player p, bool won, CTFPlayerResInfo res)
		{
			res.iQuestID = TFQuest(p.Uin);
			if (!won)
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(ResourcesDir, "XML/RandomQuestInTFCfg.xml"));
			foreach (XmlNode row in doc.DocumentElement.ChildNodes)
			{
				if (row["ID"] != null && row["ID"].InnerText == res.iQuestID.ToString())
				{
					XmlNodeList counts = row.SelectNodes("ScenePrize/PrizeItemCnt");
					res.astPrizeArray[0].iID = int.Parse(row["PrizeItem"].InnerText);
					res.astPrizeArray[0].iPara = int.Parse(counts[(t.Room - 1) % int.Parse(row["SceneCount"].InnerText)].InnerText);
				}
			}
			if (res.astPrizeArray[0].iID == PocketMacros.SPEC_ITEM_ID_GOLD)
			{
				t.Data.astPlayer[0].llCoinNum += res.astPrizeArray[0].iPara;
			}
			else if (res.astPrizeArray[0].iID == PocketMacros.SPEC_ITEM_ID_JEWEL)
			{
				p.Diamonds += res.astPrizeArray[0].iPara;
			}
			res.chHasQuestFinished = 1;
			res.nPrizeNum = 1;
			_tfQuests.Remove(p.Uin);
			res.iQuestID = TFQuest(p.Uin);
		}
	}
}
