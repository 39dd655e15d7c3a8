// Stand-in for the game server: the StuffyBrand table (FB room process 27100+room).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Pocket;

namespace PocketServer
{
	/// <summary>
	/// One seat at a StuffyBrand table: the logged-in player or a stand-in opponent.
	/// </summary>
	public class FBSeat
	{
		public uint Uin;
		public byte Seat;
		public long Coin;
		public long Bet;
		public byte[] Cards = new byte[2];
		public bool Seen;
		public bool Out;
	}

	/// <summary>
	/// A player's table: seats, the prize pool, the round.
	/// </summary>
	public class FBTable
	{
		public int Room;
		public int TableId;
		public List<FBSeat> Seats = new List<FBSeat>();
		public long Pool;
		public byte Round;
		public bool Playing;
		public Random Deck = new Random();
	}

	public partial class GameServer
	{
		public const int FBRoomBase = 27100;
		public const int FBAnte = 100;
		public const uint FBOpponentUin = 900001;
		public const int FBResultCoinNotEnough = 641;
		const int FBBetListCount = 3;
		/// <summary>Milliseconds from a round's end to the next deal.</summary>
		public static int FBNextRoundMs = 10000;

		readonly Dictionary<ulong, FBTable> _fbTables = new Dictionary<ulong, FBTable>();
		int _fbTableCount;

		/// <summary>
		/// Deals the next round's cards by hand instead of from the shuffled deck (uin -> two cards).
		/// </summary>
		public Dictionary<uint, byte[]> FBNextDeal = new Dictionary<uint, byte[]>();

		public FBTable GetFBTable(ulong uin)
		{
			lock (_lock)
			{
				FBTable t;
				return _fbTables.TryGetValue(uin, out t) ? t : null;
			}
		}

		[Answers(27101, 27102, 27103, 27104, 27105, 27106, 27107, 27108, 27109, 27110)]
		frame_encode_decode_interface FBRoom(Session session, int id, frame_encode_decode_interface request)
		{
			CReqFBRoomProtocol req = (CReqFBRoomProtocol)request;
			CRspFBRoomProtocol rsp = new CRspFBRoomProtocol();
			rsp.nMsgID = req.nMsgID;
			rsp.stFBRoomRspMsg.construct(req.nMsgID);
			CFBRoomRspMsg msg = rsp.stFBRoomRspMsg;
			CFBRoomReqMsg r = req.stFBRoomReqMsg;
			uint me = (uint)session.Uin;
			lock (_lock)
			{
				FBTable t;
				_fbTables.TryGetValue(session.Uin, out t);
				switch (req.nMsgID)
				{
				case 100:
					msg.stCRspFBUserFetchRoomMsgPara.bOnTable = (byte)(t != null ? 1 : 0);
					if (t != null)
					{
						FBFill(t, msg.stCRspFBUserFetchRoomMsgPara.stTableData);
						FBConfig(msg.stCRspFBUserFetchRoomMsgPara.stGameConfig);
					}
					break;
				case 101:
				case 103:
					if (session.Player.Gold < FBAnte * 10)
					{
						rsp.iResult = FBResultCoinNotEnough;
						break;
					}
					if (t != null)
					{
						FBStand(session, t);
					}
					t = FBSit(session, id - FBRoomBase);
					if (req.nMsgID == 101)
					{
						FBFill(t, msg.stCRspFBUserEnterRoomMsgPara.stTableData);
						FBConfig(msg.stCRspFBUserEnterRoomMsgPara.stGameConfig);
					}
					else
					{
						FBFill(t, msg.stCRspFBUserSwitchTableMsgPara.stTableData);
					}
					FBLater(session, t, 1000, FBDeal);
					break;
				case 102:
					if (t != null)
					{
						FBStand(session, t);
					}
					break;
				case 107:
					if (t == null || !t.Playing)
					{
						rsp.iResult = 1;
						break;
					}
					FBSeat mine = FBSeatOf(t, me);
					mine.Seen = true;
					Buffer.BlockCopy(mine.Cards, 0, msg.stCRspFBSeeCardMsgPara.szCardCharArray, 0, 2);
					FBLater(session, t, 0, delegate(Session s, FBTable tt)
					{
						CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_SEE_CARD);
						n.stDetail.stPlayerSeeCard.dwUin = me;
						FBPush(s, tt, n);
					});
					break;
				case 108:
					rsp.iResult = FBBet(session, t, r.stCReqFBUserXiaZhuMsgPara.iXZNum, r.stCReqFBUserXiaZhuMsgPara.chIsXuePin != 0);
					break;
				case 106:
					if (t == null || !t.Playing || FBSeatOf(t, r.stCReqFBCompareCardMsgPara.dwDstUin) == null)
					{
						rsp.iResult = 1;
						break;
					}
					msg.stCRspFBCompareCardMsgPara.dwDstUin = r.stCReqFBCompareCardMsgPara.dwDstUin;
					msg.stCRspFBCompareCardMsgPara.bHasWin = (byte)(FBCompare(t, me, r.stCReqFBCompareCardMsgPara.dwDstUin) == me ? 1 : 0);
					uint dst = r.stCReqFBCompareCardMsgPara.dwDstUin;
					FBLater(session, t, 0, delegate(Session s, FBTable tt) { FBCompareRound(s, tt, me, dst); });
					break;
				case 109:
					if (t == null || !t.Playing)
					{
						rsp.iResult = 1;
						break;
					}
					FBSeatOf(t, me).Out = true;
					FBLater(session, t, 0, delegate(Session s, FBTable tt) { FBOut(s, tt, me); FBEndIfDone(s, tt); });
					break;
				case 111:
					if (t == null)
					{
						rsp.iResult = 1;
						break;
					}
					// The table's players hear the phrase or emote (the sender too).
					CRequestFBTalkOnTable talk = r.stCRequestFBTalkOnTable;
					FBLater(session, t, 0, delegate(Session s, FBTable tt)
					{
						CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_TALK);
						CFBNotifyTableTalkPara para = n.stDetail.stPlayerTalk;
						para.nRoomID = (short)tt.Room;
						para.nTableID = (short)tt.TableId;
						para.iSrcUin = (int)me;
						para.nType = talk.nType;
						para.nTalkID = talk.nTalkID;
						para.iDstUin = (int)talk.dwDstUin;
						FBPush(s, tt, n);
					});
					break;
				case 112:
					if (t == null)
					{
						rsp.iResult = 1;
						break;
					}
					FBLater(session, t, 0, delegate(Session s, FBTable tt)
					{
						CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_SHOW_CARDS);
						n.stDetail.stPlayerShowCards.dwUin = me;
						Buffer.BlockCopy(FBSeatOf(tt, me).Cards, 0, n.stDetail.stPlayerShowCards.szCardCharArray, 0, 2);
						FBPush(s, tt, n);
					});
					break;
				}
			}
			return rsp;
		}

		// ---- the table ----

		FBTable FBSit(Session session, int room)
		{
			FBTable t = new FBTable();
			t.Room = room;
			t.TableId = ++_fbTableCount;
			FBSeat mine = new FBSeat();
			mine.Uin = (uint)session.Uin;
			mine.Coin = session.Player.Gold;
			t.Seats.Add(mine);
			for (int i = 1; i <= 2; i++)
			{
				FBSeat other = new FBSeat();
				other.Uin = FBOpponentUin + (uint)i - 1;
				other.Seat = (byte)i;
				other.Coin = 50000;
				t.Seats.Add(other);
			}
			_fbTables[session.Uin] = t;
			return t;
		}

		void FBStand(Session session, FBTable t)
		{
			FBSeat mine = FBSeatOf(t, (uint)session.Uin);
			if (t.Playing && !mine.Out)
			{
				// Leaving mid-round forfeits what is already bet.
				mine.Out = true;
			}
			session.Player.Gold = mine.Coin;
			_fbTables.Remove(session.Uin);
		}

		static FBSeat FBSeatOf(FBTable t, uint uin)
		{
			foreach (FBSeat s in t.Seats)
			{
				if (s.Uin == uin)
				{
					return s;
				}
			}
			return null;
		}

		static void FBConfig(CFBGameConfig cfg)
		{
			cfg.iMaxGameRound = 10;
			cfg.iTicket = FBAnte;
			cfg.dwWaitCountTime = 5;
			cfg.dwGameStartCountTime = 3;
			cfg.dwXiaZhuCountDownTime = 15;
			cfg.iMinCanCompareRound = 1;
			cfg.bBetListTypeNum = FBBetListCount;
			for (int i = 0; i < FBBetListCount; i++)
			{
				cfg.astBetListArray[i].bMultiCount = 4;
				for (int k = 0; k < 4; k++)
				{
					cfg.astBetListArray[i].MultiArray[k] = FBAnte * (1 << k);
				}
			}
		}

		static void FBFill(FBTable t, CFBTableData d)
		{
			d.iRoomID = t.Room;
			d.iTableID = t.TableId;
			d.bTableStatus = (byte)(t.Playing ? FB_GAME_STATE.FB_GAME_XIAZHU : FB_GAME_STATE.FB_GAME_WAIT);
			d.bRoundIdx = t.Round;
			d.dwTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			d.chLastXPSeat = -1;
			d.bPrizePoolCount = 1;
			d.PrizePoolInfo[0] = t.Pool;
			d.bPlayerCount = (byte)t.Seats.Count;
			for (int i = 0; i < t.Seats.Count; i++)
			{
				FBSeat s = t.Seats[i];
				CFBPlayerInfo p = d.astPlayer[i];
				p.dwUin = s.Uin;
				p.bSeatNum = s.Seat;
				p.llCoinNum = s.Coin;
				p.llAlreadyXZNum = s.Bet;
				p.bHasSeeCard = (byte)(s.Seen ? 1 : 0);
				p.bStatus = (byte)(!t.Playing ? FB_PLAYER_STATE.FB_PLAYER_NOT_IN_GAME : s.Out ? FB_PLAYER_STATE.FB_PLAYER_IN_GAME_OUT : FB_PLAYER_STATE.FB_PLAYER_IN_GAME_NORMAL);
			}
		}

		static CNotifyFBGameNotify FBNotify(FB_GAME_NOTIFY type)
		{
			CNotifyFBGameNotify n = new CNotifyFBGameNotify();
			n.bNotifyType = (byte)type;
			n.stDetail.construct((long)type);
			return n;
		}

		void FBPush(Session session, FBTable t, CNotifyFBGameNotify n)
		{
			CRspFBRoomProtocol push = new CRspFBRoomProtocol();
			push.nMsgID = 105;
			push.stFBRoomRspMsg.construct(105);
			push.stFBRoomRspMsg.stCNotifyFBGameNotify = n;
			session.Push(FBRoomBase + t.Room, push);
		}

		/// <summary>
		/// Runs step on the table after delay ms (after the answer has gone out), while the player still sits there.
		/// </summary>
		void FBLater(Session session, FBTable t, int delay, Action<Session, FBTable> step)
		{
			ThreadPool.QueueUserWorkItem(delegate(object o)
			{
				Thread.Sleep(Math.Max(delay, 50));
				lock (_lock)
				{
					if (GetFBTableLocked(session.Uin) == t)
					{
						step(session, t);
					}
				}
			});
		}

		FBTable GetFBTableLocked(ulong uin)
		{
			FBTable t;
			return _fbTables.TryGetValue(uin, out t) ? t : null;
		}

		/// <summary>
		/// A new round: everyone pays the ante into the pool and gets two cards; the player bets first.
		/// </summary>
		void FBDeal(Session session, FBTable t)
		{
			List<byte> deck = new List<byte>();
			for (byte c = 1; c <= 40; c++)
			{
				deck.Add(c);
			}
			t.Pool = 0;
			t.Round = 1;
			t.Playing = true;
			foreach (FBSeat s in t.Seats)
			{
				byte[] cards;
				if (FBNextDeal.TryGetValue(s.Uin, out cards))
				{
					Buffer.BlockCopy(cards, 0, s.Cards, 0, 2);
					deck.Remove(cards[0]);
					deck.Remove(cards[1]);
				}
			}
			foreach (FBSeat s in t.Seats)
			{
				if (!FBNextDeal.ContainsKey(s.Uin))
				{
					for (int k = 0; k < 2; k++)
					{
						int i = t.Deck.Next(deck.Count);
						s.Cards[k] = deck[i];
						deck.RemoveAt(i);
					}
				}
				s.Seen = false;
				s.Out = false;
				s.Bet = FBAnte;
				s.Coin -= FBAnte;
				t.Pool += FBAnte;
			}
			FBNextDeal.Clear();
			CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_GAME_START);
			n.stDetail.stGameStart.wTicket = FBAnte;
			n.stDetail.stGameStart.dwStartCountDownTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			FBFill(t, n.stDetail.stGameStart.stTableData);
			FBPush(session, t, n);
			FBToBet(session, t, (uint)session.Uin);
		}

		void FBToBet(Session session, FBTable t, uint uin)
		{
			CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_TO_XIAZHU);
			n.stDetail.stPlayerToXiaZhu.dwUin = uin;
			FBFill(t, n.stDetail.stPlayerToXiaZhu.stTableData);
			n.stDetail.stPlayerToXiaZhu.stTableData.bCurXZSeat = FBSeatOf(t, uin).Seat;
			FBPush(session, t, n);
		}

		/// <summary>
		/// The player's bet (108); the opponents still in follow it and the turn comes back. A bet over
		/// the player's gold is refused (641).
		/// </summary>
		int FBBet(Session session, FBTable t, int amount, bool xuePin)
		{
			if (t == null || !t.Playing || amount <= 0)
			{
				return 1;
			}
			FBSeat mine = FBSeatOf(t, (uint)session.Uin);
			if (amount > mine.Coin)
			{
				return FBResultCoinNotEnough;
			}
			FBLater(session, t, 0, delegate(Session s, FBTable tt)
			{
				foreach (FBSeat seat in tt.Seats)
				{
					if (!seat.Out && seat.Coin >= amount)
					{
						seat.Coin -= amount;
						seat.Bet += amount;
						tt.Pool += amount;
						CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_XIAZHU);
						CFBPlayerXiaZhuNotify x = n.stDetail.stPlayerXiaZhu;
						x.dwUin = seat.Uin;
						x.iXZNum = amount;
						x.bIsXuePin = (byte)(xuePin ? 1 : 0);
						x.llCoinNum = seat.Coin;
						x.bRoundIdx = tt.Round;
						x.bPrizePoolCount = 1;
						x.PrizePoolInfo[0] = tt.Pool;
						FBPush(s, tt, n);
					}
				}
				tt.Round++;
				FBToBet(s, tt, (uint)s.Uin);
			});
			return 0;
		}

		/// <summary>
		/// The winner of src against dst by the client's own card rule (the higher GetCardPoint; src loses ties).
		/// </summary>
		static uint FBCompare(FBTable t, uint src, uint dst)
		{
			return FBPoint(FBSeatOf(t, src).Cards) > FBPoint(FBSeatOf(t, dst).Cards) ? src : dst;
		}

		public static int FBPoint(byte[] cards)
		{
			StuffyBrandCardPair pair = new StuffyBrandCardPair();
			pair.AddOneCard(cards[0]);
			pair.AddOneCard(cards[1]);
			return pair.GetCardPoint();
		}

		void FBCompareRound(Session session, FBTable t, uint src, uint dst)
		{
			uint win = FBCompare(t, src, dst);
			uint lose = win == src ? dst : src;
			FBSeatOf(t, lose).Out = true;
			CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_COMPARE_CARD);
			n.stDetail.stPlayerCompareCard.dwSrcUin = src;
			n.stDetail.stPlayerCompareCard.dwDstUin = dst;
			n.stDetail.stPlayerCompareCard.dwWinUin = win;
			FBFill(t, n.stDetail.stPlayerCompareCard.stTableData);
			FBPush(session, t, n);
			FBOut(session, t, lose);
			if (!FBEndIfDone(session, t))
			{
				FBToBet(session, t, (uint)session.Uin);
			}
		}

		void FBOut(Session session, FBTable t, uint uin)
		{
			CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_PLAYER_OUT);
			n.stDetail.stPlayerOut.dwUin = uin;
			n.stDetail.stPlayerOut.bOutType = 1;
			Buffer.BlockCopy(FBSeatOf(t, uin).Cards, 0, n.stDetail.stPlayerOut.szCardCharArray, 0, 2);
			FBPush(session, t, n);
		}

		/// <summary>
		/// Once the player is out or alone, the round ends: the best hand still in takes the pool (its
		/// result carries what it takes, added to the coins left after the bets); the player's gold is stored
		/// and the next round is dealt a little later.
		/// </summary>
		bool FBEndIfDone(Session session, FBTable t)
		{
			FBSeat mine = FBSeatOf(t, (uint)session.Uin);
			int left = 0;
			FBSeat best = null;
			foreach (FBSeat s in t.Seats)
			{
				if (!s.Out)
				{
					left++;
					if (best == null || FBPoint(s.Cards) > FBPoint(best.Cards))
					{
						best = s;
					}
				}
			}
			if (left > 1 && !mine.Out)
			{
				return false;
			}
			best.Coin += t.Pool;
			CNotifyFBGameNotify n = FBNotify(FB_GAME_NOTIFY.FB_GAME_NOTIFY_GAME_END);
			CFBGameEndNotify end = n.stDetail.stGameEnd;
			end.bCount = (byte)t.Seats.Count;
			end.bPrizePoolCount = 1;
			end.PrizePoolInfo[0] = t.Pool;
			for (int i = 0; i < t.Seats.Count; i++)
			{
				FBSeat s = t.Seats[i];
				end.astGameRes[i].dwUin = s.Uin;
				end.astGameRes[i].llCoinNum = s == best ? t.Pool : 0;
				Buffer.BlockCopy(s.Cards, 0, end.astGameRes[i].szCardCharArray, 0, 2);
				s.Bet = 0;
			}
			t.Pool = 0;
			t.Playing = false;
			session.Player.Gold = mine.Coin;
			FBPush(session, t, n);
			AdvanceQuests(session.Uin, CondRounds, 1);
			FBLater(session, t, FBNextRoundMs, FBDeal);
			return true;
		}
	}
}
