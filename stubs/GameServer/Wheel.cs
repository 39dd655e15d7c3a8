// Stand-in for the game server: the wheel (activity 32: free spin 19930, paid tickets 19957, its rounds 30001/30002 and history rank 5001) and the slot machine (activity 11, tickets 19957), per player.
using System;
using System.Collections.Generic;
using BestRankSvr;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	public partial class GameServer
	{
		public const int WheelActivity = 32;
		public const int ResultNoFreeSpin = 1110;
		const int WheelInfoType = 12;
		const int SlotsInfoType = 11;

		/// <summary>uin -> the day (unix seconds) of the last free wheel spin; 0 none yet.</summary>
		readonly Dictionary<ulong, long> _lastFreeSpin = new Dictionary<ulong, long>();
		readonly Random _draw = new Random();
		/// <summary>The current round's balls (one a paid spin), ball i + 1 held by _roundBalls[i].</summary>
		readonly List<ulong> _roundBalls = new List<ulong>();
		/// <summary>The balls a round holds: when the last is bought, a lucky ball wins WheelRoundReward.</summary>
		public int WheelRoundBalls = 1000;

		public int WheelBallsBought
		{
			get { lock (_roundBalls) { return _roundBalls.Count; } }
		}
		public const int WheelRoundReward = 1000000;
		public const int WheelRank = 5001;
		public const int WheelWinBroadcast = 1014;
		ulong _wheelRound = 1;
		/// <summary>The closed rounds, newest first, with the players who held balls in each.</summary>
		public readonly List<CWheelSvrHistoryRoundInfo> WheelRounds = new List<CWheelSvrHistoryRoundInfo>();
		readonly Dictionary<ulong, List<ulong>> _roundPlayers = new Dictionary<ulong, List<ulong>>();

		public long LastFreeSpin(ulong uin)
		{
			lock (_lastFreeSpin)
			{
				long t;
				return _lastFreeSpin.TryGetValue(uin, out t) ? t : 0;
			}
		}

		/// <summary>Wheel tickets 2099030201-203 (1, 10, 50 spins) and slot bets 2099030101-105.</summary>
		static bool IsSpinTicket(int itemId)
		{
			return (itemId >= 2099030201 && itemId <= 2099030203) || (itemId >= 2099030101 && itemId <= 2099030105);
		}

		/// <summary>Activity info: the wheel's last free spin (12), the slot machine's state (11).</summary>
		[Answers(19929)]
		frame_encode_decode_interface ActivityInfo(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetPlayerActivityInfoPara req = (CReqGetPlayerActivityInfoPara)request;
			CRspGetPlayerActivityInfoPara rsp = new CRspGetPlayerActivityInfoPara();
			// The wheel is asked for by its activity id (32) or its info type (12), the slots by 11.
			rsp.nActivityType = req.nActivityType == WheelActivity ? (short)WheelInfoType : req.nActivityType;
			rsp.stDetail.construct(rsp.nActivityType);
			if (rsp.nActivityType == WheelInfoType)
			{
				rsp.stDetail.stWheelActData.llLastFreeTime = LastFreeSpin(session.Uin);
			}
			else if (rsp.nActivityType == SlotsInfoType)
			{
				// The bets are the slot tickets' MarketCfg prices, each with its prize pool.
				CSlotData data = rsp.stDetail.stSlotActData.stSlotData;
				data.construct(0);
				CSlotInfo info = data.stSlotInfo;
				for (int i = 0; i < 5; i++)
				{
					int bet = int.Parse(Row("MarketCfg", 2099030101 + i)["Price1"]);
					info.astPrizePool[i].dwGoldCost = (uint)bet;
					info.astPrizePool[i].dwGoldNum = (uint)(bet * 100);
				}
				info.bCount = 5;
			}
			else if (rsp.nActivityType == (short)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_LOGIN)
			{
				LoginDaysInfo(session.Uin, rsp.stDetail.stAccumLoginActData);
			}
			else if (rsp.nActivityType == (short)EACTIVITY_TYPE.ACTIVITY_TYPE_TOTAL_CHARGE)
			{
				TopUpInfo(session.Uin, rsp.stDetail.stTotalChargeData);
			}
			else if (rsp.nActivityType == (short)EACTIVITY_TYPE.ACTIVITY_TYPE_ONLINE_REWARD)
			{
				OnlineBoxInfo(session.Uin, rsp.stDetail.stOnlineRewardBox);
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>The relax pop-up (ActivityCfg 40, its importance and picture from there).</summary>
		public const int RelaxActivity = 40;
		/// <summary>Its goto: a jump of 200 or more is a relax room (PVPMatchCfg 3201), entered from the home screen.</summary>
		public const short RelaxRoomGoto = 3201;

		/// <summary>The activity entries: the slots (31) and the wheel (32), both open; the login days, the top-ups and the relax pop-up.</summary>
		[Answers(19952)]
		frame_encode_decode_interface ActivityEntries(Session session, int id, frame_encode_decode_interface request)
		{
			CRspActivityEntryPara rsp = new CRspActivityEntryPara();
			int[] ids = new int[] { 31, WheelActivity, LoginDaysActivity, TopUpActivity, RelaxActivity };
			rsp.chNum = (sbyte)ids.Length;
			for (int i = 0; i < ids.Length; i++)
			{
				rsp.astActivityEntry[i].iID = ids[i];
				// The listed activities by their ActivityCfg row: name, type, order.
				Dictionary<string, string> cfg = Row("ActivityCfg", ids[i]);
				if (cfg != null)
				{
					byte[] name = System.Text.Encoding.UTF8.GetBytes(cfg["Name"]);
					Buffer.BlockCopy(name, 0, rsp.astActivityEntry[i].szName, 0, Math.Min(name.Length, 39));
					rsp.astActivityEntry[i].chActivityType = sbyte.Parse(cfg["Type"]);
					rsp.astActivityEntry[i].nSort = short.Parse(cfg["Sort"]);
				}
				if (ids[i] == RelaxActivity)
				{
					rsp.astActivityEntry[i].nEntry = RelaxRoomGoto;
					rsp.astActivityEntry[i].nPriority = short.Parse(cfg["Importance"]);
					byte[] pic = System.Text.Encoding.UTF8.GetBytes(cfg["BackgroundPic"]);
					Buffer.BlockCopy(pic, 0, rsp.astActivityEntry[i].szBackgroundPic, 0, Math.Min(pic.Length, 39));
				}
				rsp.astActivityEntry[i].llBeginTime = 0;
				rsp.astActivityEntry[i].llEndTime = DateTimeOffset.UtcNow.AddYears(1).ToUnixTimeSeconds();
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>Activity prize: activity 32 is the day's free wheel spin, refused once used.</summary>
		[Answers(19930)]
		frame_encode_decode_interface ActivityPrize(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetActivityPrizePara req = (CReqGetActivityPrizePara)request;
			CRspGetActivityPrizePara rsp = new CRspGetActivityPrizePara();
			rsp.iActivityID = req.iActivityID;
			Player p = session.Player;
			if (req.iActivityID == LoginDaysActivity || req.iActivityID == TopUpActivity)
			{
				return TierPrize(session.Uin, req, rsp);
			}
			if (req.iActivityID == OnlineBoxActivity)
			{
				return OnlineBoxPrize(session.Uin, req, rsp);
			}
			if (req.iActivityID != WheelActivity || p == null)
			{
				return rsp;
			}
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			lock (_lastFreeSpin)
			{
				long last;
				if (_lastFreeSpin.TryGetValue(p.Uin, out last) && last / 86400 == now / 86400)
				{
					rsp.iResult = ResultNoFreeSpin;
					return rsp;
				}
				_lastFreeSpin[p.Uin] = now;
			}
			DrawWheel(p, 0, 1, rsp);
			PushMoney(session, p);
			return rsp;
		}

		/// <summary>
		/// count draws from the WheelActivity rows of that FeeType (0 free, 1 paid); each row's
		/// PacketID is its packet of gold, credited at once. AddedParaArray[1] is the first stop.
		/// </summary>
		void DrawWheel(Player p, int feeType, int count, CRspGetActivityPrizePara rsp)
		{
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			foreach (Dictionary<string, string> r in Table("WheelActivity"))
			{
				if (r["FeeType"] == feeType.ToString())
				{
					rows.Add(r);
				}
			}
			// Draws past the message's room (MAX_ACTIVITY_PRIZE_COUNT) add to the earlier entries.
			rsp.nPrizeNum = (short)Math.Min(count, rsp.astPrizeArray.Length);
			for (int i = 0; i < count; i++)
			{
				Dictionary<string, string> r = rows[_draw.Next(rows.Count)];
				CPrizeItem prize = rsp.astPrizeArray[i % rsp.astPrizeArray.Length];
				prize.iID = PocketMacros.SPEC_ITEM_ID_GOLD;
				prize.iPara += int.Parse(r["PacketID"]);
				lock (_lock)
				{
					p.Gold += int.Parse(r["PacketID"]);
				}
				if (i == 0)
				{
					rsp.AddedParaArray[1] = int.Parse(r["ID"]);
				}
			}
			rsp.iResult = 0;
			Log("[Server] " + p.Name + " wheel " + count + " spin(s), first stop " + rsp.AddedParaArray[1] + ": gold " + p.Gold);
		}

		/// <summary>The wheel's round (30002): its balls bought out of WheelRoundBalls, by how many players.</summary>
		[Answers(30002)]
		frame_encode_decode_interface WheelRound(Session session, int id, frame_encode_decode_interface request)
		{
			CRspWheelSvrFetchRoundInfoPara rsp = new CRspWheelSvrFetchRoundInfoPara();
			rsp.iCoinRewardCount = WheelRoundReward;
			rsp.nSyncInterval = 10;
			lock (_roundBalls)
			{
				rsp.ullCurRoundID = _wheelRound;
				rsp.iMaxBallCount = WheelRoundBalls;
				rsp.iCurBallCount = _roundBalls.Count;
				rsp.iCurPlayerCount = new HashSet<ulong>(_roundBalls).Count;
				rsp.iMyBallCount = _roundBalls.FindAll(delegate(ulong u) { return u == session.Uin; }).Count;
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>The player's balls (30001): their numbers in this round, and the closed rounds they held balls in.</summary>
		[Answers(30001)]
		frame_encode_decode_interface WheelBalls(Session session, int id, frame_encode_decode_interface request)
		{
			CRspWheelSvrFetchPlayerBallInfoPara rsp = new CRspWheelSvrFetchPlayerBallInfoPara();
			lock (_roundBalls)
			{
				CWheelSvrPlayerBallInfo mine = rsp.stCurRoundBallInfo;
				for (int i = 0; i < _roundBalls.Count && mine.nBallCount < mine.BallSeqs.Length; i++)
				{
					if (_roundBalls[i] == session.Uin)
					{
						mine.BallSeqs[mine.nBallCount++] = (short)(i + 1);
					}
				}
				CHistoryRoundList joined = rsp.stHistRoundInfo;
				foreach (CWheelSvrHistoryRoundInfo round in WheelRounds)
				{
					if (joined.nCount < joined.astRoundList.Length && _roundPlayers[round.ullRoundID].Contains(session.Uin))
					{
						joined.astRoundList[joined.nCount++] = round;
					}
				}
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>
		/// Paid spins add their balls to the round; the last ball closes it: a ball drawn at random
		/// wins its holder WheelRoundReward gold, the round goes into the history and the next begins.
		/// </summary>
		void AddWheelBalls(Player p, int spins)
		{
			Player lucky = null;
			List<CWheelSvrHistoryRoundInfo> closed = new List<CWheelSvrHistoryRoundInfo>();
			lock (_roundBalls)
			{
				for (int i = 0; i < spins; i++)
				{
					_roundBalls.Add(p.Uin);
					if (_roundBalls.Count < WheelRoundBalls)
					{
						continue;
					}
					CWheelSvrHistoryRoundInfo round = new CWheelSvrHistoryRoundInfo();
					round.ullRoundID = _wheelRound++;
					round.dwBalanceTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					round.iCoinReward = WheelRoundReward;
					round.iLuckySeq = _draw.Next(_roundBalls.Count) + 1;
					round.dwLuckyUin = (uint)_roundBalls[round.iLuckySeq - 1];
					lucky = GetPlayer(round.dwLuckyUin);
					round.stProfile.dwUin = round.dwLuckyUin;
					byte[] nick = System.Text.Encoding.UTF8.GetBytes(lucky.Name ?? "");
					Buffer.BlockCopy(nick, 0, round.stProfile.szNick, 0, Math.Min(nick.Length, round.stProfile.szNick.Length - 1));
					round.stProfile.szHeadUrl = SocialBytes(lucky.HeadUrl, round.stProfile.szHeadUrl.Length);
					WheelRounds.Insert(0, round);
					closed.Add(round);
					_roundPlayers[round.ullRoundID] = new List<ulong>(new HashSet<ulong>(_roundBalls));
					_roundBalls.Clear();
					lock (_lock)
					{
						lucky.Gold += WheelRoundReward;
					}
					Log("[Server] wheel round " + round.ullRoundID + " closed: ball " + round.iLuckySeq + " of " + lucky.Name + " wins " + WheelRoundReward);
				}
			}
			if (lucky != null && Online(lucky.Uin) != null)
			{
				PushMoney(Online(lucky.Uin), lucky);
			}
			List<ulong> online;
			lock (_lock)
			{
				online = new List<ulong>(_online.Keys);
			}
			// The win is broadcast (19974, type 1014) to everyone online, for the wheel's strip and the marquee.
			foreach (CWheelSvrHistoryRoundInfo round in closed)
			{
				foreach (ulong uin in online)
				{
					CNotifyBroadCastPara push = new CNotifyBroadCastPara();
					push.iBroadCastType = WheelWinBroadcast;
					push.stBroadCastData.construct(WheelWinBroadcast);
					CWheelWinBroadCast win = push.stBroadCastData.stWheelWinBroadCast;
					Buffer.BlockCopy(round.stProfile.szNick, 0, win.szNick, 0, Math.Min(win.szNick.Length, round.stProfile.szNick.Length));
					win.ullRoundID = round.ullRoundID;
					win.iGoldCoin = round.iCoinReward;
					PushTo(uin, 19974, push);
				}
			}
		}

		/// <summary>The wheel rank (world rank 5001): the closed rounds, newest first, each packed in a row's ext info.</summary>
		CRspQueryTopRank_Int64 WheelHistory(CReqQueryTopRank_Int64 req)
		{
			CRspQueryTopRank_Int64 rsp = new CRspQueryTopRank_Int64();
			rsp.nRankID = req.nRankID;
			lock (_roundBalls)
			{
				rsp.nTotalCount = (short)WheelRounds.Count;
				for (int i = 0; i < WheelRounds.Count && rsp.nFoundCount < rsp.astBestRankInfos.Length; i++)
				{
					TBestRankInfo_Int64 row = rsp.astBestRankInfos[rsp.nFoundCount++];
					row.iRank = i + 1;
					row.dwUin = WheelRounds[i].dwLuckyUin;
					int used = 0;
					WheelRounds[i].Encode(ref row.szExtInfo, ref used);
					row.nExtLen = (short)used;
				}
			}
			return rsp;
		}

		/// <summary>
		/// A ticket bought: its MarketCfg Price1 paid (PriceType1 2 gold, else diamonds), then the
		/// wheel spins (prizes pushed as 19930) or the reels roll (state pushed as 19929 type 11):
		/// three equal numbers pay ten times the bet, two equal twice.
		/// </summary>
		frame_encode_decode_interface Spin(Session session, Player p, CReqBuyItem req, CRspBuyItem rsp)
		{
			int item = (int)req.dwItemID;
			Dictionary<string, string> cfg = Row("MarketCfg", item);
			if (cfg == null)
			{
				rsp.iResult = ResultNoSuchItem;
				return rsp;
			}
			int price = int.Parse(cfg["Price1"]);
			bool gold = cfg["PriceType1"] == "2";
			lock (_lock)
			{
				if (gold ? p.Gold < price : p.Diamonds < price)
				{
					rsp.iResult = ResultNoMoney;
					return rsp;
				}
				if (gold)
				{
					p.Gold -= price;
					rsp.dwGoldCost = (uint)price;
				}
				else
				{
					p.Diamonds -= price;
					rsp.dwJewelCost = (uint)price;
				}
			}
			rsp.iResult = 0;
			rsp.iItemCnt = 1;
			if (item >= 2099030201)
			{
				CRspGetActivityPrizePara prize = new CRspGetActivityPrizePara();
				prize.iActivityID = WheelActivity;
				int spins = item == 2099030201 ? 1 : item == 2099030202 ? 10 : 50;
				DrawWheel(p, 1, spins, prize);
				AddWheelBalls(p, spins);
				session.Push(19930, prize);
			}
			else
			{
				CRspGetPlayerActivityInfoPara info = new CRspGetPlayerActivityInfoPara();
				info.iResult = 0;
				info.nActivityType = SlotsInfoType;
				info.stDetail.construct(SlotsInfoType);
				CSlotActData slot = info.stDetail.stSlotActData;
				slot.bType = 1;
				slot.stSlotData.construct(1);
				byte[] n = slot.stSlotData.stDoSlot.szNumber;
				for (int i = 0; i < 3; i++)
				{
					n[i] = (byte)_draw.Next(1, 8);
				}
				int times = n[0] == n[1] && n[1] == n[2] ? 10 : (n[0] == n[1] || n[1] == n[2] || n[0] == n[2]) ? 2 : 0;
				slot.stSlotData.stDoSlot.dwGoldNum = (uint)(price * times);
				slot.stSlotData.stDoSlot.dwPoolGoldNum = (uint)(price * 100);
				lock (_lock)
				{
					p.Gold += price * times;
				}
				Log("[Server] " + p.Name + " slots bet " + price + ": " + n[0] + n[1] + n[2] + " wins " + price * times + ", gold " + p.Gold);
				session.Push(19929, info);
			}
			PushMoney(session, p);
			return rsp;
		}
	}
}
