// Stand-in for the game server's BlackJack tables (TO room 29100+room): one table a player with two robots, run on timers.
using System;
using System.Collections.Generic;
using System.Threading;
using Pocket;

namespace PocketServer
{
	/// <summary>
	/// A seat at a BlackJack table: the player or a robot, its bids and its cards.
	/// </summary>
	public class BJackSeat
	{
		public uint Uin;
		public bool Robot;
		public long Coin;
		public short QZMulti = -1;
		public short XZMulti;
		public List<byte> Cards = new List<byte>();
		public bool Done;
		public int Won;
	}

	/// <summary>
	/// One table: countdown, first card and grab the bank (106), bet (107), second card, then every
	/// seat asks for cards at once (108), settle by the 21 rule, then the next round; each phase ends
	/// when every seat has acted or on its timer.
	/// </summary>
	public class BJackTable
	{
		public int Room;
		public int TableId;
		public Session Session;
		public byte Status;
		public byte Round;
		public uint Banker;
		public byte BankerMulti;
		public List<BJackSeat> Seats = new List<BJackSeat>();
		public List<byte> Deck = new List<byte>();
		public Timer Timer;
		public uint PhaseStart;

		public BJackSeat Seat(uint uin)
		{
			foreach (BJackSeat s in Seats)
			{
				if (s.Uin == uin)
				{
					return s;
				}
			}
			return null;
		}
	}

	public partial class GameServer
	{
		public const int BJackBasicScore = 50;
		public const int BJackWaitSeconds = 1;
		public const int BJackPhaseSeconds = 8;
		public const int BJackResultRefused = 609;

		readonly Dictionary<ulong, BJackTable> _bjackTables = new Dictionary<ulong, BJackTable>();
		readonly Random _bjackRandom = new Random();
		int _bjackTableCount;

		/// <summary>
		/// The table the player sits at, null when none.
		/// </summary>
		public BJackTable BJackTableOf(ulong uin)
		{
			lock (_bjackTables)
			{
				BJackTable t;
				return _bjackTables.TryGetValue(uin, out t) ? t : null;
			}
		}

		[Answers(29101, 29102, 29103, 29104, 29105, 29106, 29107, 29108, 29109, 29110)]
		frame_encode_decode_interface BJackRoom(Session session, int id, frame_encode_decode_interface request)
		{
			CReqTORoomProtocol req = (CReqTORoomProtocol)request;
			CRspTORoomProtocol rsp = new CRspTORoomProtocol();
			rsp.nMsgID = req.nMsgID;
			rsp.stTORoomRspMsg.construct(req.nMsgID);
			BJackTable t = BJackTableOf(session.Uin);
			switch (req.nMsgID)
			{
			case 100:
				if (t != null)
				{
					lock (t)
					{
						rsp.stTORoomRspMsg.stCRspTOUserFetchRoomMsgPara.bOnTable = 1;
						BJackFillTable(t, rsp.stTORoomRspMsg.stCRspTOUserFetchRoomMsgPara.stTableData, session.Uin);
						BJackFillConfig(rsp.stTORoomRspMsg.stCRspTOUserFetchRoomMsgPara.stGameConfig);
					}
				}
				break;
			case 101:
			case 103:
				{
					Player p = session.Player;
					if (p == null || p.Gold < BJackBasicScore * 10)
					{
						rsp.iResult = BJackResultRefused;
						break;
					}
					BJackLeave(session.Uin);
					t = BJackSit(session, id - 29100);
					lock (t)
					{
						if (req.nMsgID == 101)
						{
							BJackFillTable(t, rsp.stTORoomRspMsg.stCRspTOUserEnterRoomMsgPara.stTableData, session.Uin);
							BJackFillConfig(rsp.stTORoomRspMsg.stCRspTOUserEnterRoomMsgPara.stGameConfig);
						}
						else
						{
							BJackFillTable(t, rsp.stTORoomRspMsg.stCRspTOUserSwitchTableMsgPara.stTableData, session.Uin);
							BJackFillConfig(rsp.stTORoomRspMsg.stCRspTOUserSwitchTableMsgPara.stGameConfig);
						}
						BJackLater(t, 500, BJackCountDown);
					}
				}
				break;
			case 102:
				BJackLeave(session.Uin);
				break;
			case 106:
				rsp.iResult = t == null ? BJackResultRefused : BJackAct(t, (uint)session.Uin, 106, req.stTORoomReqMsg.stCReqTOUserQiangZhuangMsgPara.iQZMulti);
				break;
			case 107:
				rsp.iResult = t == null ? BJackResultRefused : BJackAct(t, (uint)session.Uin, 107, req.stTORoomReqMsg.stCReqTOUserXiaZhuMsgPara.iXZMulti);
				break;
			case 108:
				rsp.iResult = t == null ? BJackResultRefused : BJackAct(t, (uint)session.Uin, 108, req.stTORoomReqMsg.stCReqTOUserRequestCardMsgPara.iReqType);
				break;
			case 110:
				if (t == null)
				{
					rsp.iResult = BJackResultRefused;
					break;
				}
				// The table's players hear the phrase or emote (the sender too).
				lock (t)
				{
					CRspTORoomProtocol talk = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_PLAYER_TALK);
					CTONotifyTableTalkPara para = Detail(talk).stPlayerTalk;
					para.nRoomID = (short)t.Room;
					para.nTableID = (short)t.TableId;
					para.iSrcUin = (int)session.Uin;
					para.nType = req.stTORoomReqMsg.stCRequestTOTalkOnTable.nType;
					para.nTalkID = req.stTORoomReqMsg.stCRequestTOTalkOnTable.nTalkID;
					para.iDstUin = (int)req.stTORoomReqMsg.stCRequestTOTalkOnTable.dwDstUin;
					BJackSend(t, talk);
				}
				break;
			}
			return rsp;
		}

		// ---- the table ----

		BJackTable BJackSit(Session session, int room)
		{
			BJackTable t = new BJackTable();
			t.Room = room;
			t.TableId = Interlocked.Increment(ref _bjackTableCount);
			t.Session = session;
			BJackSeat me = new BJackSeat();
			me.Uin = (uint)session.Uin;
			me.Coin = session.Player.Gold;
			t.Seats.Add(me);
			for (int i = 1; i <= 2; i++)
			{
				BJackSeat robot = new BJackSeat();
				robot.Uin = 900000 + (uint)i;
				robot.Robot = true;
				robot.Coin = 100000;
				t.Seats.Add(robot);
			}
			t.PhaseStart = Now();
			lock (_bjackTables)
			{
				_bjackTables[session.Uin] = t;
			}
			Log("[Server] BlackJack: uin " + session.Uin + " sits at room " + room + " table " + t.TableId);
			return t;
		}

		void BJackLeave(ulong uin)
		{
			BJackTable t = BJackTableOf(uin);
			if (t == null)
			{
				return;
			}
			lock (t)
			{
				if (t.Timer != null)
				{
					t.Timer.Dispose();
					t.Timer = null;
				}
			}
			lock (_bjackTables)
			{
				_bjackTables.Remove(uin);
			}
		}

		static uint Now()
		{
			return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>
		/// Runs step on the table after ms (replacing the step pending), unless the table is left.
		/// </summary>
		void BJackLater(BJackTable t, int ms, Action<BJackTable> step)
		{
			if (t.Timer != null)
			{
				t.Timer.Dispose();
			}
			t.Timer = new Timer(delegate(object o)
			{
				lock (t)
				{
					if (BJackTableOf(t.Session.Uin) != t)
					{
						return;
					}
					try
					{
						step(t);
					}
					catch (Exception e)
					{
						Log("[Server] BlackJack table step failed: " + e);
					}
				}
			}, null, ms, Timeout.Infinite);
		}

		void BJackFillConfig(CTOGameConfig cfg)
		{
			cfg.iMaxGameRound = 1;
			cfg.iBasicScore = BJackBasicScore;
			cfg.dwWaitCountTime = BJackWaitSeconds;
			cfg.dwGameStartCountTime = BJackWaitSeconds;
			cfg.dwQiangZhuangCountDownTime = BJackPhaseSeconds;
			cfg.dwXiaZhuCountDownTime = BJackPhaseSeconds;
			cfg.dwGiveCardCountDownTime = BJackPhaseSeconds;
			int[] qz = { 1, 2, 3 };
			int[] xz = { 1, 2, 3, 5 };
			cfg.bQiangZhuangMultiCount = (byte)qz.Length;
			Array.Copy(qz, cfg.QiangZhuangMultiArray, qz.Length);
			cfg.bXiaZhuMultiCount = (byte)xz.Length;
			Array.Copy(xz, cfg.XiaZhuMultiArray, xz.Length);
		}

		/// <summary>
		/// The table as viewer sees it: the other seats' first card stays hidden until the end.
		/// </summary>
		void BJackFillTable(BJackTable t, CTOTableData d, ulong viewer)
		{
			d.iRoomID = t.Room;
			d.iTableID = t.TableId;
			d.bTableStatus = t.Status;
			d.bRoundIdx = t.Round;
			d.dwTime = t.PhaseStart;
			d.bLeftCardCount = (byte)t.Deck.Count;
			d.dwBankerUin = t.Banker;
			d.bBankerMulti = t.BankerMulti;
			d.bPlayerCount = (byte)t.Seats.Count;
			for (int i = 0; i < t.Seats.Count; i++)
			{
				BJackSeat s = t.Seats[i];
				CTOPlayerInfo p = d.astPlayer[i];
				p.dwUin = s.Uin;
				p.bSeatNum = (byte)i;
				p.bStatus = (byte)(t.Status < (byte)TO_GAME_STATE.TO_GAME_QIANGZHUANG ? TO_PLAYER_STATE.TO_PLAYER_NOT_IN_GAME
					: (s.Done ? TO_PLAYER_STATE.TO_PLAYER_OK : TO_PLAYER_STATE.TO_PLAYER_IN_GAME_NORMAL));
				p.bNoNeedCard = (byte)(s.Done ? 1 : 0);
				p.llCoinNum = s.Coin;
				p.nQZMulti = s.QZMulti;
				p.nXZMulti = s.XZMulti;
				p.bIsQiangZhuang = (byte)(s.QZMulti > 0 ? 1 : 0);
				p.bCardCount = (byte)s.Cards.Count;
				for (int c = 0; c < s.Cards.Count; c++)
				{
					p.szCardCharArray[c] = (c == 0 && s.Uin != viewer && t.Status != (byte)TO_GAME_STATE.TO_GAME_SETTLE) ? (byte)0 : s.Cards[c];
				}
			}
		}

		CRspTORoomProtocol BJackNotify(TO_GAME_NOTIFY type)
		{
			CRspTORoomProtocol msg = new CRspTORoomProtocol();
			msg.nMsgID = 105;
			msg.stTORoomRspMsg.construct(105);
			msg.stTORoomRspMsg.stCNotifyTOGameNotify.bNotifyType = (byte)type;
			msg.stTORoomRspMsg.stCNotifyTOGameNotify.stDetail.construct((long)type);
			return msg;
		}

		CNotifyTOGameNotifyDetail Detail(CRspTORoomProtocol msg)
		{
			return msg.stTORoomRspMsg.stCNotifyTOGameNotify.stDetail;
		}

		void BJackSend(BJackTable t, CRspTORoomProtocol msg)
		{
			Log("[Server] BlackJack -> " + (TO_GAME_NOTIFY)msg.stTORoomRspMsg.stCNotifyTOGameNotify.bNotifyType);
			t.Session.Push(29100 + t.Room, msg);
		}

		// ---- the phases ----

		void BJackCountDown(BJackTable t)
		{
			foreach (BJackSeat s in t.Seats)
			{
				s.QZMulti = -1;
				s.XZMulti = 0;
				s.Cards.Clear();
				s.Done = false;
				s.Won = 0;
			}
			t.Banker = 0;
			t.BankerMulti = 0;
			t.Status = (byte)TO_GAME_STATE.TO_GAME_COUNTDOWN;
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_COUNTDOWN);
			Detail(msg).stGameStartCountDown.dwStartCountDownTime = t.PhaseStart;
			BJackSend(t, msg);
			BJackLater(t, BJackWaitSeconds * 1000, BJackStart);
		}

		void BJackStart(BJackTable t)
		{
			t.Status = (byte)TO_GAME_STATE.TO_GAME_QIANGZHUANG;
			t.Round++;
			t.PhaseStart = Now();
			t.Deck.Clear();
			for (int c = 1; c <= 52; c++)
			{
				t.Deck.Insert(_bjackRandom.Next(t.Deck.Count + 1), (byte)c);
			}
			foreach (BJackSeat s in t.Seats)
			{
				s.Cards.Add(BJackDraw(t));
			}
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_START);
			Detail(msg).stGameStart.dwStartCountDownTime = t.PhaseStart;
			BJackFillTable(t, Detail(msg).stGameStart.stTableData, t.Session.Uin);
			BJackSend(t, msg);
			foreach (BJackSeat s in t.Seats)
			{
				if (s.Robot)
				{
					BJackBid(t, s, 106, 1 + _bjackRandom.Next(2));
				}
			}
			BJackLater(t, BJackPhaseSeconds * 1000, BJackQZEnd);
		}

		/// <summary>
		/// A seat's move: grab the bank (106, multi), bet (107, multi) or ask for a card (108, 1
		/// hit / 0 stand). Answers the result code for the request.
		/// </summary>
		int BJackAct(BJackTable t, uint uin, int cmd, int value)
		{
			lock (t)
			{
				BJackSeat s = t.Seat(uin);
				if (cmd == 106 && t.Status == (byte)TO_GAME_STATE.TO_GAME_QIANGZHUANG && s.QZMulti < 0 && value >= 0 && value <= 3)
				{
					BJackBid(t, s, cmd, value);
				}
				else if (cmd == 107 && t.Status == (byte)TO_GAME_STATE.TO_GAME_XIAZHU && uin != t.Banker && s.XZMulti == 0 && value > 0)
				{
					if ((long)value * BJackBasicScore * t.BankerMulti * 3 > s.Coin)
					{
						return BJackResultRefused;
					}
					BJackBid(t, s, cmd, value);
				}
				else if (cmd == 108 && t.Status == (byte)TO_GAME_STATE.TO_GAME_GIVECARD && !s.Done)
				{
					BJackGive(t, s, value == 1);
				}
				else
				{
					return BJackResultRefused;
				}
				return 0;
			}
		}

		void BJackBid(BJackTable t, BJackSeat s, int cmd, int multi)
		{
			CRspTORoomProtocol msg;
			if (cmd == 106)
			{
				s.QZMulti = (short)multi;
				msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_PLAYER_QIANGZHUANG);
				Detail(msg).stPlayerQiangZhuang.dwUin = s.Uin;
				Detail(msg).stPlayerQiangZhuang.iQZMulti = multi;
			}
			else
			{
				s.XZMulti = (short)multi;
				msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_PLAYER_XIAZHU);
				Detail(msg).stPlayerXiaZhu.dwUin = s.Uin;
				Detail(msg).stPlayerXiaZhu.iXZMulti = multi;
			}
			BJackSend(t, msg);
			foreach (BJackSeat o in t.Seats)
			{
				if (cmd == 106 ? o.QZMulti < 0 : (o.XZMulti == 0 && o.Uin != t.Banker))
				{
					return;
				}
			}
			// Everyone has acted: the phase ends at once.
			BJackLater(t, 300, cmd == 106 ? (Action<BJackTable>)BJackQZEnd : BJackXZEnd);
		}

		void BJackQZEnd(BJackTable t)
		{
			int top = 0;
			foreach (BJackSeat s in t.Seats)
			{
				s.QZMulti = Math.Max(s.QZMulti, (short)0);
				top = Math.Max(top, s.QZMulti);
			}
			List<BJackSeat> candidates = new List<BJackSeat>();
			foreach (BJackSeat s in t.Seats)
			{
				if (s.QZMulti == top)
				{
					candidates.Add(s);
				}
			}
			t.Banker = candidates[_bjackRandom.Next(candidates.Count)].Uin;
			t.BankerMulti = (byte)Math.Max(top, 1);
			t.Status = (byte)TO_GAME_STATE.TO_GAME_XIAZHU;
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_QIANGZHUANG_END);
			CTOQiangZhuangEndNotify end = Detail(msg).stQiangZhuangEnd;
			end.dwStartCountDownTime = t.PhaseStart;
			end.dwBankerUin = t.Banker;
			end.bBankerMulti = t.BankerMulti;
			end.bCandidateCount = (byte)candidates.Count;
			for (int i = 0; i < candidates.Count; i++)
			{
				end.CandidateArray[i] = candidates[i].Uin;
			}
			BJackSend(t, msg);
			BJackLater(t, BJackPhaseSeconds * 1000, BJackXZEnd);
			foreach (BJackSeat s in t.Seats)
			{
				if (s.Robot && s.Uin != t.Banker)
				{
					BJackBid(t, s, 107, 1 + _bjackRandom.Next(2));
				}
			}
		}

		void BJackXZEnd(BJackTable t)
		{
			foreach (BJackSeat s in t.Seats)
			{
				if (s.Uin != t.Banker && s.XZMulti == 0)
				{
					s.XZMulti = 1;
				}
				s.Cards.Add(BJackDraw(t));
			}
			t.Status = (byte)TO_GAME_STATE.TO_GAME_GIVECARD;
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_XIAZHU_END);
			Detail(msg).stXiaZhuEnd.dwStartCountDownTime = t.PhaseStart;
			BJackFillTable(t, Detail(msg).stXiaZhuEnd.stTableData, t.Session.Uin);
			BJackSend(t, msg);
			BJackLater(t, 1000, BJackNeedCards);
		}

		byte BJackDraw(BJackTable t)
		{
			byte card = t.Deck[t.Deck.Count - 1];
			t.Deck.RemoveAt(t.Deck.Count - 1);
			return card;
		}

		/// <summary>
		/// Every seat asks for cards at once; robots draw to 17, the player until standing, a bust,
		/// five cards or the phase's end.
		/// </summary>
		void BJackNeedCards(BJackTable t)
		{
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_PLAYER_NEEDREQCARD);
			Detail(msg).stPlayerNeedReqCard.dwUin = (uint)t.Session.Uin;
			BJackFillTable(t, Detail(msg).stPlayerNeedReqCard.stTableData, t.Session.Uin);
			BJackSend(t, msg);
			foreach (BJackSeat s in t.Seats)
			{
				while (s.Robot && !s.Done)
				{
					BJackGive(t, s, BJackPoints(s.Cards) != 0 && BJackPoints(s.Cards) < 17);
				}
			}
			// A player who does not ask in time stands.
			BJackLater(t, BJackPhaseSeconds * 1000, delegate(BJackTable tt) { BJackGive(tt, tt.Seats[0], false); });
		}

		void BJackGive(BJackTable t, BJackSeat s, bool hit)
		{
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_GAME_GIVE_CARD);
			CTOGameGiveCardNotify give = Detail(msg).stGameGiveCard;
			give.dwUin = s.Uin;
			if (hit)
			{
				byte card = BJackDraw(t);
				s.Cards.Add(card);
				give.bIsGiveCard = 1;
				give.bNewCardChar = card;
				give.bIsExplosion = (byte)(BJackPoints(s.Cards) == 0 ? 1 : 0);
			}
			s.Done = !hit || give.bIsExplosion != 0 || s.Cards.Count >= 5;
			BJackSend(t, msg);
			foreach (BJackSeat o in t.Seats)
			{
				if (!o.Done)
				{
					return;
				}
			}
			BJackLater(t, 1000, BJackEnd);
		}

		/// <summary>
		/// The hand's points by the 21 rule: aces 11, lowered to 1 while over 21; a bust counts 0.
		/// </summary>
		public static int BJackPoints(List<byte> cards)
		{
			int points = 0;
			int aces = 0;
			foreach (byte c in cards)
			{
				int num = c % 13 == 0 ? 13 : c % 13;
				if (num == 1)
				{
					aces++;
					points += 11;
				}
				else
				{
					points += Math.Min(num, 10);
				}
			}
			for (int i = 0; i < aces && points > 21; i++)
			{
				points -= 10;
			}
			return points > 21 ? 0 : points;
		}

		/// <summary>
		/// What the banker pays other (a loss is negative): the higher hand wins, 3 times at 21, 2 at
		/// 20; on equal points more cards win for the player, else (and on two busts) the banker.
		/// </summary>
		public static int BJackPayout(List<byte> banker, List<byte> other, int bet)
		{
			int b = BJackPoints(banker);
			int o = BJackPoints(other);
			if (b == o)
			{
				return (b != 0 && other.Count > banker.Count) ? bet : -bet;
			}
			int top = Math.Max(b, o);
			int multi = top == 21 ? 3 : (top == 20 ? 2 : 1);
			return (o > b ? bet : -bet) * multi;
		}

		void BJackEnd(BJackTable t)
		{
			BJackSeat banker = t.Seat(t.Banker);
			foreach (BJackSeat s in t.Seats)
			{
				if (s != banker)
				{
					s.Won = BJackPayout(banker.Cards, s.Cards, BJackBasicScore * s.XZMulti * t.BankerMulti);
					banker.Won -= s.Won;
				}
			}
			t.Status = (byte)TO_GAME_STATE.TO_GAME_SETTLE;
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_GAME_END);
			CTOGameEndNotify end = Detail(msg).stGameEnd;
			end.bCount = (byte)t.Seats.Count;
			for (int i = 0; i < t.Seats.Count; i++)
			{
				BJackSeat s = t.Seats[i];
				s.Coin += s.Won;
				end.astGameRes[i].dwUin = s.Uin;
				end.astGameRes[i].iCoinNum = s.Won;
				end.astGameRes[i].bHiddenCardChar = s.Cards[0];
				if (!s.Robot)
				{
					Player p = t.Session.Player;
					lock (_lock)
					{
						p.Gold += s.Won;
					}
					PushGold(t.Session, p);
					AdvanceQuests(t.Session.Uin, CondRounds, 1);
					Log("[Server] BlackJack: uin " + s.Uin + " " + (s.Won >= 0 ? "wins " : "loses ") + Math.Abs(s.Won) + ", gold " + p.Gold);
				}
			}
			BJackSend(t, msg);
			// The client's end sequence (cards shown, result, gold flown, each seat's gold change) takes about 11 s.
			BJackLater(t, 11000, BJackWait);
		}

		void BJackWait(BJackTable t)
		{
			t.Status = (byte)TO_GAME_STATE.TO_GAME_WAIT;
			t.PhaseStart = Now();
			CRspTORoomProtocol msg = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_WAIT);
			Detail(msg).stWaitCountDown.dwStartCountDownTime = t.PhaseStart;
			BJackSend(t, msg);
			// The client keeps only its own seat on the wait notice: the robots sit down again.
			foreach (BJackSeat s in t.Seats)
			{
				if (s.Robot)
				{
					CRspTORoomProtocol enter = BJackNotify(TO_GAME_NOTIFY.TO_GAME_NOTIFY_PLAYER_ENTER);
					Detail(enter).stPlayerEnter.dwUin = s.Uin;
					BJackFillTable(t, Detail(enter).stPlayerEnter.stTableData, t.Session.Uin);
					BJackSend(t, enter);
				}
			}
			BJackLater(t, BJackWaitSeconds * 1000, BJackCountDown);
		}
	}
}
