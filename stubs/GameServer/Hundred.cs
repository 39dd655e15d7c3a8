// Stand-in for the game server's Hundred tables (HP rooms, ids 31100+room): one table per player, round phases on a timer, tiles from a shuffled set.
using System;
using System.Collections.Generic;
using System.Threading;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	/// <summary>
	/// A player's Hundred table: the round's phase, its tiles and dice, the player's bets.
	/// </summary>
	public class HundredTable
	{
		public int Room;
		public int TableId;
		public HP_GAME_STATE Phase;
		public uint PhaseStart;
		public List<byte> Wall = new List<byte>();
		public byte[] Dice = new byte[2];
		public List<CXZPara> Bets = new List<CXZPara>();
		/// <summary>
		/// The last round's tiles (banker first, then the three hands) and each hand's result.
		/// </summary>
		public byte[][] Tiles;
		public byte[] Results;
		public long LastWin;
		public long PrizePool = 500000;
		public Timer Timer;
		/// <summary>
		/// Auto betting: the bets placed again each round while it is set.
		/// </summary>
		public bool AutoBet;
		public List<CXZPara> AutoBets = new List<CXZPara>();
		/// <summary>
		/// Each settled round's results (one per hand), newest first.
		/// </summary>
		public List<byte[]> Trend = new List<byte[]>();
	}

	public partial class GameServer
	{
		/// <summary>
		/// Seconds of the waiting, start countdown, betting and settlement phases (the table config).
		/// </summary>
		public static readonly uint[] HundredPhaseSeconds = { 1, 2, 10, 22 };
		public static readonly int[] HundredChips = { 100, 1000, 5000, 10000, 50000 };
		/// <summary>
		/// The pool's share (per cent) for 28杠, two whites, two nines, two eights (HPEnumSpecialCardType 1-4).
		/// </summary>
		public static readonly byte[] HundredSpecialPairs = { 20, 10, 5, 5 };
		public const int HundredResultNoGold = 63;
		public const int HundredResultNotBetting = 64;
		const int HundredBaseId = 31100;
		const int HundredHands = 3;
		const int HundredTrendLength = 12;

		readonly Dictionary<ulong, HundredTable> _hundredTables = new Dictionary<ulong, HundredTable>();
		readonly Random _hundredRandom = new Random();
		int _hundredTableIds;

		public HundredTable GetHundredTable(ulong uin)
		{
			lock (_hundredTables)
			{
				HundredTable table;
				return _hundredTables.TryGetValue(uin, out table) ? table : null;
			}
		}

		[Answers(31101, 31102, 31103, 31104, 31105, 31106, 31107, 31108, 31109, 31110)]
		frame_encode_decode_interface HundredRoom(Session session, int id, frame_encode_decode_interface request)
		{
			CReqHPRoomProtocol req = (CReqHPRoomProtocol)request;
			CRspHPRoomProtocol rsp = new CRspHPRoomProtocol();
			rsp.iResult = 0;
			rsp.nMsgID = req.nMsgID;
			rsp.stHPRoomRspMsg.construct(req.nMsgID);
			HundredTable table = GetHundredTable(session.Uin);
			switch (req.nMsgID)
			{
			case 101:
			case 100:
				if (table == null)
				{
					table = NewHundredTable(session, id - HundredBaseId);
				}
				lock (table)
				{
					if (req.nMsgID == 100)
					{
						rsp.stHPRoomRspMsg.stCRspHPUserFetchRoomMsgPara.bOnTable = 1;
						rsp.stHPRoomRspMsg.stCRspHPUserFetchRoomMsgPara.stGameConfig = HundredConfig();
						rsp.stHPRoomRspMsg.stCRspHPUserFetchRoomMsgPara.stTableData = TableData(session, table);
					}
					else
					{
						rsp.stHPRoomRspMsg.stCRspHPUserEnterRoomMsgPara.stGameConfig = HundredConfig();
						rsp.stHPRoomRspMsg.stCRspHPUserEnterRoomMsgPara.stTableData = TableData(session, table);
					}
				}
				break;
			case 102:
				if (table != null)
				{
					LeaveHundred(session, table);
				}
				break;
			case 103:
				if (table == null)
				{
					rsp.iResult = 627;
					break;
				}
				LeaveHundred(session, table);
				table = NewHundredTable(session, table.Room);
				lock (table)
				{
					rsp.stHPRoomRspMsg.stCRspHPUserSwitchTableMsgPara.stTableData = TableData(session, table);
				}
				break;
			case 106:
				rsp.iResult = table == null ? 627 : Bet(session, table, req.stHPRoomReqMsg.stCReqHPUserXiaZhuMsgPara);
				rsp.stHPRoomRspMsg.stCRspHPUserXiaZhuMsgPara.bIsAutoXZ = (byte)(table != null && table.AutoBet ? 1 : 0);
				break;
			case 108:
				rsp.iResult = table == null ? 627 : Talk(session, req.stHPRoomReqMsg.stCRequestHPTalkOnTable);
				break;
			case 110:
				if (table != null)
				{
					lock (table)
					{
						CRspHPGetXianJiaTrend trend = rsp.stHPRoomRspMsg.stCRspHPGetXianJiaTrend;
						trend.nXianJiaCount = HundredHands;
						for (int i = 0; i < HundredHands; i++)
						{
							trend.astXianJiaTrend[i].nTrendCount = (short)table.Trend.Count;
							for (int k = 0; k < table.Trend.Count; k++)
							{
								trend.astXianJiaTrend[i].szTrendArray[k] = (sbyte)table.Trend[k][i];
							}
						}
					}
				}
				break;
			case 111:
				rsp.iResult = table == null ? 627 : AutoBet(session, table, (HPEnumOperAutoXZ)req.stHPRoomReqMsg.stCReqHPOperAutoXZ.chOperType);
				rsp.stHPRoomRspMsg.stCRspHPOperAutoXZ.bIsAutoXZ = (byte)(table != null && table.AutoBet ? 1 : 0);
				break;
			case 109:
				if (table != null)
				{
					lock (table)
					{
						CResponseHPGetXZInfo info = rsp.stHPRoomRspMsg.stCResponseHPGetXZInfo;
						info.nAllXZCount = (short)PoolTotals(table, info.astAllXZArray);
					}
				}
				break;
			}
			return rsp;
		}

		/// <summary>
		/// Seats the player at a new table of the room; its rounds start.
		/// </summary>
		HundredTable NewHundredTable(Session session, int room)
		{
			HundredTable table = new HundredTable();
			table.Room = room;
			lock (_hundredTables)
			{
				table.TableId = ++_hundredTableIds;
				_hundredTables[session.Uin] = table;
			}
			lock (table)
			{
				Shuffle(table);
				EnterPhase(session, table, HP_GAME_STATE.HP_GAME_WAIT, false);
			}
			return table;
		}

		/// <summary>
		/// The player leaves the table: its rounds stop, bets of a round left before its settlement
		/// go back to the player.
		/// </summary>
		void LeaveHundred(Session session, HundredTable table)
		{
			lock (table)
			{
				table.Timer.Dispose();
				foreach (CXZPara bet in table.Bets)
				{
					session.Player.Gold += bet.llXZNum;
				}
				table.Bets.Clear();
			}
			lock (_hundredTables)
			{
				_hundredTables.Remove(session.Uin);
			}
		}

		/// <summary>
		/// A bet on one hand's big or small pool, only while betting is open and within the player's gold.
		/// </summary>
		int Bet(Session session, HundredTable table, CReqHPUserXiaZhuMsgPara req)
		{
			CXZPara bet = req.astXZDataArray[0];
			lock (table)
			{
				if (table.Phase != HP_GAME_STATE.HP_GAME_XZ || bet.nXZPlayerIndex < 0 || bet.nXZPlayerIndex >= HundredHands || bet.llXZNum <= 0)
				{
					return HundredResultNotBetting;
				}
				if (bet.llXZNum > session.Player.Gold)
				{
					return HundredResultNoGold;
				}
				AddBet(session, table, bet);
			}
			return 0;
		}

		/// <summary>
		/// Takes a bet's stake, adds it to the player's bet on that pool and tells the table.
		/// </summary>
		void AddBet(Session session, HundredTable table, CXZPara bet)
		{
			session.Player.Gold -= bet.llXZNum;
			CXZPara mine = null;
			foreach (CXZPara b in table.Bets)
			{
				if (b.nXZPlayerIndex == bet.nXZPlayerIndex && b.nXZBigOrSmall == bet.nXZBigOrSmall)
				{
					mine = b;
				}
			}
			if (mine == null)
			{
				mine = new CXZPara();
				mine.nXZPlayerIndex = bet.nXZPlayerIndex;
				mine.nXZBigOrSmall = bet.nXZBigOrSmall;
				table.Bets.Add(mine);
			}
			mine.llXZNum += bet.llXZNum;

			CNotifyHPGameNotify n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_PLAYER_XZ);
			n.stDetail.stPlayerXiaZhu.dwUin = (uint)session.Uin;
			n.stDetail.stPlayerXiaZhu.nXZCount = 1;
			n.stDetail.stPlayerXiaZhu.astXZDataArray[0] = bet;
			n.stDetail.stPlayerXiaZhu.bIsAutoXZ = (byte)(table.AutoBet ? 1 : 0);
			PushHundred(session, table, n);
		}

		/// <summary>
		/// Sets auto betting (the bets of this round, else of the last, placed again each round) or
		/// cancels it; refused when there are no bets to repeat or not the gold for them.
		/// </summary>
		int AutoBet(Session session, HundredTable table, HPEnumOperAutoXZ op)
		{
			lock (table)
			{
				if (op != HPEnumOperAutoXZ.HP_ENUM_SET_AUTO_XZ)
				{
					table.AutoBet = false;
					return 0;
				}
				List<CXZPara> repeat = table.Bets.Count > 0 ? table.Bets : table.AutoBets;
				if (repeat.Count == 0)
				{
					return HundredResultNotBetting;
				}
				if (Staked(repeat) > session.Player.Gold)
				{
					return HundredResultNoGold;
				}
				table.AutoBets = Copy(repeat);
				table.AutoBet = true;
			}
			return 0;
		}

		/// <summary>
		/// A chat line is free; a magic emote (type 3, the dealer's tip among them) costs the table's
		/// iCostMagicCoin.
		/// </summary>
		int Talk(Session session, CRequestHPTalkOnTable req)
		{
			if (req.nType != 3)
			{
				return 0;
			}
			int cost = HundredConfig().iCostMagicCoin;
			Player player = session.Player;
			if (player.Gold < cost)
			{
				return HundredResultNoGold;
			}
			player.Gold -= cost;
			PushGold(session, player);
			return 0;
		}

		static long Staked(List<CXZPara> bets)
		{
			long sum = 0;
			foreach (CXZPara bet in bets)
			{
				sum += bet.llXZNum;
			}
			return sum;
		}

		static List<CXZPara> Copy(List<CXZPara> bets)
		{
			List<CXZPara> copy = new List<CXZPara>();
			foreach (CXZPara bet in bets)
			{
				CXZPara c = new CXZPara();
				c.nXZPlayerIndex = bet.nXZPlayerIndex;
				c.nXZBigOrSmall = bet.nXZBigOrSmall;
				c.llXZNum = bet.llXZNum;
				copy.Add(c);
			}
			return copy;
		}

		/// <summary>
		/// Starts a phase and sets the timer for the next one. The betting phase deals the round (dice,
		/// tiles), its end settles it.
		/// </summary>
		void EnterPhase(Session session, HundredTable table, HP_GAME_STATE phase, bool push)
		{
			if (table.Timer != null)
			{
				table.Timer.Dispose();
			}
			table.Phase = phase;
			table.PhaseStart = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			if (phase == HP_GAME_STATE.HP_GAME_XZ)
			{
				Deal(table);
			}
			if (push)
			{
				CNotifyHPGameNotify n;
				switch (phase)
				{
				case HP_GAME_STATE.HP_GAME_WAIT:
					n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_WAIT_COUNTDOWN);
					n.stDetail.stWaitCountDown.dwStartCountDownTime = table.PhaseStart;
					break;
				case HP_GAME_STATE.HP_GAME_COUNTDOWN:
					n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_GAME_START_COUNTDOWN);
					n.stDetail.stGameStartCountDown.dwStartCountDownTime = table.PhaseStart;
					break;
				case HP_GAME_STATE.HP_GAME_XZ:
					n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_GAME_START);
					n.stDetail.stGameStart.dwStartCountDownTime = table.PhaseStart;
					n.stDetail.stGameStart.stTableData = TableData(session, table);
					break;
				default:
					n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_XZ_END);
					n.stDetail.stXiaZhuEnd.bIsAutoXZ = (byte)(table.AutoBet ? 1 : 0);
					PushHundred(session, table, n);
					n = Settle(session, table);
					break;
				}
				PushHundred(session, table, n);
				// Auto betting places the bets again as betting opens, while the gold lasts.
				if (phase == HP_GAME_STATE.HP_GAME_XZ && table.AutoBet)
				{
					table.AutoBet = Staked(table.AutoBets) <= session.Player.Gold;
					if (table.AutoBet)
					{
						foreach (CXZPara bet in table.AutoBets)
						{
							AddBet(session, table, bet);
						}
					}
				}
			}
			HP_GAME_STATE next = phase == HP_GAME_STATE.HP_GAME_SETTLE ? HP_GAME_STATE.HP_GAME_WAIT : phase + 1;
			table.Timer = new Timer(delegate(object state)
			{
				lock (table)
				{
					if (GetHundredTable(session.Uin) == table && table.Phase == phase)
					{
						EnterPhase(session, table, next, true);
					}
				}
			}, null, (int)HundredPhaseSeconds[(int)phase] * 1000, Timeout.Infinite);
		}

		/// <summary>
		/// A round's dice; its tiles are the wall's next stack.
		/// </summary>
		void Deal(HundredTable table)
		{
			table.Dice[0] = (byte)_hundredRandom.Next(1, 7);
			table.Dice[1] = (byte)_hundredRandom.Next(1, 7);
			table.Tiles = null;
			table.Results = null;
		}

		/// <summary>
		/// A round takes one stack of the wall (8 tiles: 1 to 9 and the white 10, four of each, 40 in
		/// all, shuffled anew for a new table and when used up): a pair for the banker and one for each hand.
		/// </summary>
		void Shuffle(HundredTable table)
		{
			if (table.Wall.Count < 2 * (HundredHands + 1))
			{
				table.Wall.Clear();
				for (byte t = 1; t <= 10; t++)
				{
					for (int k = 0; k < 4; k++)
					{
						table.Wall.Add(t);
					}
				}
				for (int i = table.Wall.Count - 1; i > 0; i--)
				{
					int j = _hundredRandom.Next(i + 1);
					byte swap = table.Wall[i];
					table.Wall[i] = table.Wall[j];
					table.Wall[j] = swap;
				}
			}
		}

		/// <summary>
		/// What a pair (lower tile first) is worth, as the client labels it: 2 and 8 (28杠) above every
		/// pair of equal tiles (豹子, the higher tile the better), above the rest by their sum's last digit.
		/// </summary>
		static int PairRank(byte a, byte b)
		{
			if (a == 2 && b == 8)
			{
				return 100;
			}
			if (a == b)
			{
				return 10 + a;
			}
			return (a + b) % 10;
		}

		/// <summary>
		/// Opens the tiles: each hand against the banker is big (it wins), small (it loses) or a draw.
		/// A bet on the winning side gets twice its stake back, a draw its stake, the losing side nothing.
		/// </summary>
		CNotifyHPGameNotify Settle(Session session, HundredTable table)
		{
			table.Tiles = new byte[HundredHands + 1][];
			for (int i = 0; i <= HundredHands; i++)
			{
				// Each pair is shown lower tile first.
				table.Tiles[i] = new byte[] { Math.Min(table.Wall[0], table.Wall[1]), Math.Max(table.Wall[0], table.Wall[1]) };
				table.Wall.RemoveRange(0, 2);
			}
			Shuffle(table);
			table.Results = new byte[HundredHands];
			int banker = PairRank(table.Tiles[0][0], table.Tiles[0][1]);
			for (int i = 0; i < HundredHands; i++)
			{
				int hand = PairRank(table.Tiles[i + 1][0], table.Tiles[i + 1][1]);
				table.Results[i] = (byte)(hand > banker ? EHundredGameResult.BIG : hand < banker ? EHundredGameResult.SMALL : (EHundredGameResult)2);
			}
			CNotifyHPGameNotify n = Notify(HP_GAME_NOTIFY.HP_GAME_NOTIFY_GAME_END);
			CHPGameEndNotify end = n.stDetail.stGameEnd;
			long staked = 0;
			long back = HundredPrizes(session, table, end);
			foreach (CXZPara bet in table.Bets)
			{
				staked += bet.llXZNum;
				byte result = table.Results[bet.nXZPlayerIndex];
				if (result == 2)
				{
					back += bet.llXZNum;
				}
				else if (result == bet.nXZBigOrSmall)
				{
					back += 2 * bet.llXZNum;
				}
			}
			Player player = session.Player;
			player.Gold += back;
			table.LastWin = back - staked;
			if (table.Bets.Count > 0)
			{
				table.AutoBets = Copy(table.Bets);
				AdvanceQuests(session.Uin, CondRounds, 1);
			}
			table.Bets.Clear();
			table.Trend.Insert(0, table.Results);
			if (table.Trend.Count > HundredTrendLength)
			{
				table.Trend.RemoveAt(HundredTrendLength);
			}

			CHPAllCardList cards = end.stAllCardArray;
			cards.stZJCardArray.bCardCount = 2;
			Array.Copy(table.Tiles[0], cards.stZJCardArray.szCardCharArray, 2);
			cards.bPlayerCount = HundredHands;
			for (int i = 0; i < HundredHands; i++)
			{
				cards.astPlayerCardArray[i].bCardCount = 2;
				Array.Copy(table.Tiles[i + 1], cards.astPlayerCardArray[i].szCardCharArray, 2);
				cards.szPlayerResultArray[i] = table.Results[i];
			}
			end.stPlayerResInfo.dwUin = (uint)session.Uin;
			end.stPlayerResInfo.llWinCoinNum = table.LastWin;
			end.stPlayerResInfo.llCoinNum = player.Gold;
			end.llPrizePool = table.PrizePool;
			// The player sits at the table: the result shown at the seat too.
			end.iDeskShowPlayerCount = 1;
			end.astDeskShowPlayerResArray[0].dwUin = end.stPlayerResInfo.dwUin;
			end.astDeskShowPlayerResArray[0].llWinCoinNum = table.LastWin;
			end.astDeskShowPlayerResArray[0].llCoinNum = player.Gold;

			PushGold(session, player);
			return n;
		}

		/// <summary>
		/// A hand with a special pair (28杠, two whites, two nines, two eights) hits the prize pool: its
		/// share of the pool (HundredSpecialPairs) goes to the player's bets on that hand. The prizes won.
		/// </summary>
		long HundredPrizes(Session session, HundredTable table, CHPGameEndNotify end)
		{
			long won = 0;
			for (int i = 0; i < HundredHands; i++)
			{
				byte[] pair = table.Tiles[i + 1];
				int special = pair[0] == 2 && pair[1] == 8 ? 1 : pair[0] != pair[1] || pair[0] < 8 ? 0 : 12 - pair[0];
				if (special == 0)
				{
					continue;
				}
				long prize = 0;
				foreach (CXZPara bet in table.Bets)
				{
					if (bet.nXZPlayerIndex == i)
					{
						prize = table.PrizePool * HundredSpecialPairs[special - 1] / 100;
					}
				}
				HitPrizeTopNData hit = end.astHitPrizeDataArray[end.nHitPrizeRegionCount++];
				hit.nHitPrizeRegion = (short)i;
				hit.llTotalPrizeNum = prize;
				if (prize > 0)
				{
					table.PrizePool -= prize;
					won += prize;
					hit.iTopNCount = 1;
					hit.astTopNData[0].dwUin = (uint)session.Uin;
					hit.astTopNData[0].iRankPlace = 1;
					hit.astTopNData[0].llPrizeNum = prize;
					MyPrizeDataUnit mine = end.stPlayerResInfo.astMyPrizeDataArray[end.stPlayerResInfo.nHitPrizeRegionCount++];
					mine.nHitPrizeRegion = (short)i;
					mine.llPrizeNum = prize;
				}
			}
			return won;
		}

		static CNotifyHPGameNotify Notify(HP_GAME_NOTIFY type)
		{
			CNotifyHPGameNotify n = new CNotifyHPGameNotify();
			n.bNotifyType = (byte)type;
			n.stDetail.construct((long)type);
			return n;
		}

		void PushHundred(Session session, HundredTable table, CNotifyHPGameNotify notify)
		{
			CRspHPRoomProtocol push = new CRspHPRoomProtocol();
			push.iResult = 0;
			push.nMsgID = (short)HPROOM_PROTOCOL_CMD_ID.HP_ROOM_PROTOCOL_GAME_NOTIFY_DETAIL;
			push.stHPRoomRspMsg.stCNotifyHPGameNotify = notify;
			session.Push(HundredBaseId + table.Room, push);
		}

		static CHPGameConfig HundredConfig()
		{
			CHPGameConfig config = new CHPGameConfig();
			config.dwWaitCountTime = HundredPhaseSeconds[0];
			config.dwGameStartCountTime = HundredPhaseSeconds[1];
			config.dwXiaZhuCountDownTime = HundredPhaseSeconds[2];
			config.dwGiveCardCountDownTime = HundredPhaseSeconds[3];
			config.bXiaZhuCount = (byte)HundredChips.Length;
			Array.Copy(HundredChips, config.XiaZhuArray, HundredChips.Length);
			config.bDeskShowPlayerNum = PocketMacros.MAX_HP_DESK_PLAYER_NUM;
			config.iCostMagicCoin = 100;
			config.llXZUpLimit = 1000000;
			// The special pairs the prize pool pays for, and the share of the pool each pays (per cent).
			config.bSpecialCardCount = (byte)HundredSpecialPairs.Length;
			for (int i = 0; i < HundredSpecialPairs.Length; i++)
			{
				config.astSpecialCardArray[i].bCardType = (byte)(i + 1);
				config.astSpecialCardArray[i].bChance = HundredSpecialPairs[i];
			}
			return config;
		}

		/// <summary>
		/// The table as the client keeps it: its phase, the wall and dice, the player (alone at it) and
		/// the player's bets.
		/// </summary>
		CHPTableData TableData(Session session, HundredTable table)
		{
			CHPTableData data = new CHPTableData();
			data.iRoomID = table.Room;
			data.iTableID = table.TableId;
			data.bTableStatus = (byte)table.Phase;
			data.dwTime = table.PhaseStart;
			data.llPrizePool = table.PrizePool;
			data.bLeftCardCount = (byte)table.Wall.Count;
			data.bDiceCount = 2;
			Array.Copy(table.Dice, data.szDiceArray, 2);
			data.bIsAutoXZ = (byte)(table.AutoBet ? 1 : 0);
			data.iPlayerCount = 1;
			CHPPlayerInfo me = data.astAllPlayerData[0];
			me.dwUin = (uint)session.Uin;
			me.bStatus = 1;
			me.llCoinNum = session.Player.Gold;
			me.nXZCount = (short)table.Bets.Count;
			data.nMyXZCount = (short)table.Bets.Count;
			for (int i = 0; i < table.Bets.Count; i++)
			{
				me.astXZArray[i] = table.Bets[i];
				data.astMyXZArray[i] = table.Bets[i];
			}
			data.nAllXZCount = (short)PoolTotals(table, data.astAllXZArray);
			return data;
		}

		/// <summary>
		/// Every pool of the table (each hand's big and small) with the bets on it; the count of pools.
		/// </summary>
		static int PoolTotals(HundredTable table, CXZPara[] pools)
		{
			for (int i = 0; i < 2 * HundredHands; i++)
			{
				pools[i] = new CXZPara();
				pools[i].nXZPlayerIndex = (short)(i / 2);
				pools[i].nXZBigOrSmall = (short)(i % 2);
				foreach (CXZPara bet in table.Bets)
				{
					if (bet.nXZPlayerIndex == pools[i].nXZPlayerIndex && bet.nXZBigOrSmall == pools[i].nXZBigOrSmall)
					{
						pools[i].llXZNum += bet.llXZNum;
					}
				}
			}
			return 2 * HundredHands;
		}
	}
}
