// Stand-in for the game server's quest service (daily/weekly tasks, achievements): per-player progress from QuestCfg, claims granted into the store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	/// <summary>
	/// One quest as a player's store keeps it: state 1 going, 2 done (prize waiting), 3 claimed.
	/// </summary>
	public class QuestRecord
	{
		public int Id;
		public int Cond;
		public int Need;
		public int Done;
		public byte State = 1;
		public int PrizeId;
		public int PrizeCount;
		/// <summary>An achievement's second prize (its gold; the first is its points).</summary>
		public int Prize2Id;
		public int Prize2Count;
	}

	public partial class GameServer
	{
		/// <summary>Condition types of the QuestCfg rows the stand-in counts.</summary>
		public const int CondLogin = 1;
		public const int CondRounds = 2;

		/// <summary>Result of a claim the server refuses (not done yet, or already claimed).</summary>
		public const int ResultQuestNotDone = 1970301;

		const int QuestSmallDaily = 1;
		const int QuestSmallWeekly = 2;
		const int QuestSmallAchieve = 9;

		readonly Dictionary<ulong, List<QuestRecord>> _quests = new Dictionary<ulong, List<QuestRecord>>();
		readonly Dictionary<ulong, int> _achieveExp = new Dictionary<ulong, int>();
		List<QuestRecord> _questTable;

		static string ResourcesDir
		{
			get { return Path.GetDirectoryName(Path.GetDirectoryName(DefaultMsgconfig)); }
		}

		static int SmallType(int id)
		{
			string s = id.ToString();
			return s.Length == 10 ? int.Parse(s.Substring(4, 2)) : 0;
		}

		/// <summary>
		/// The rows of QuestCfg the stand-in serves: daily, weekly and achievement quests.
		/// </summary>
		List<QuestRecord> QuestTable()
		{
			if (_questTable != null)
			{
				return _questTable;
			}
			_questTable = new List<QuestRecord>();
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(ResourcesDir, "XML/QuestCfg.xml"));
			foreach (XmlNode row in doc.SelectNodes("QuestCfg/TQuestCfg"))
			{
				QuestRecord q = new QuestRecord();
				q.Id = int.Parse(row["ID"].InnerText);
				int type = SmallType(q.Id);
				if (type != QuestSmallDaily && type != QuestSmallWeekly && type != QuestSmallAchieve)
				{
					continue;
				}
				q.Cond = int.Parse(row["ConditionList"]["Type"].InnerText);
				q.Need = int.Parse(row["ConditionList"]["Value"].InnerText);
				q.PrizeId = int.Parse(row["PrizeList"]["ID"].InnerText);
				q.PrizeCount = int.Parse(row["PrizeList"]["Count"].InnerText);
				XmlNodeList prizes = row.SelectNodes("PrizeList");
				if (prizes.Count > 1)
				{
					q.Prize2Id = int.Parse(prizes[1]["ID"].InnerText);
					q.Prize2Count = int.Parse(prizes[1]["Count"].InnerText);
				}
				_questTable.Add(q);
			}
			return _questTable;
		}

		/// <summary>
		/// The player's quests (made from the table on first use, the login counted once).
		/// </summary>
		public List<QuestRecord> QuestsOf(ulong uin)
		{
			lock (_lock)
			{
				List<QuestRecord> list;
				if (!_quests.TryGetValue(uin, out list))
				{
					list = new List<QuestRecord>();
					foreach (QuestRecord t in QuestTable())
					{
						QuestRecord q = new QuestRecord();
						q.Id = t.Id;
						q.Cond = t.Cond;
						q.Need = t.Need;
						q.PrizeId = t.PrizeId;
						q.PrizeCount = t.PrizeCount;
						q.Prize2Id = t.Prize2Id;
						q.Prize2Count = t.Prize2Count;
						list.Add(q);
					}
					_quests[uin] = list;
					Count(list, CondLogin, 1);
				}
				return list;
			}
		}

		static List<QuestRecord> Count(List<QuestRecord> list, int cond, int n)
		{
			List<QuestRecord> changed = new List<QuestRecord>();
			foreach (QuestRecord q in list)
			{
				if (q.Cond == cond && q.State == 1)
				{
					q.Done = Math.Min(q.Need, q.Done + n);
					if (q.Done >= q.Need)
					{
						q.State = 2;
					}
					changed.Add(q);
				}
			}
			return changed;
		}

		/// <summary>
		/// Advances the player's quests of a condition type (rounds played ...) and pushes the change (19702).
		/// </summary>
		public void AdvanceQuests(ulong uin, int cond, int n)
		{
			List<QuestRecord> changed;
			Session session;
			lock (_lock)
			{
				changed = Count(QuestsOf(uin), cond, n);
			}
			session = Online(uin);
			if (session == null || changed.Count == 0)
			{
				return;
			}
			CNotifyUpdateQuest note = new CNotifyUpdateQuest();
			note.ullUin = uin;
			foreach (QuestRecord q in changed)
			{
				Detail(note.astQuestInfoList[note.nCount++], q);
			}
			session.Push(19702, note);
			foreach (QuestRecord q in changed)
			{
				if (q.State == 2 && SmallType(q.Id) == QuestSmallAchieve)
				{
					CAchieveFinishNotify done = new CAchieveFinishNotify();
					done.iQuestID = q.Id;
					done.iAddedExp = q.PrizeCount;
					CAchievePrizeInfo info = new CAchievePrizeInfo();
					AchieveLevel(uin, info);
					done.iLv = info.iLv;
					done.iNowExp = info.iExp;
					done.iNextLvExp = info.iNexLvExp;
					session.Push(19711, done);
				}
			}
		}

		static void Detail(CQuestInfoDetail d, QuestRecord q)
		{
			d.iQuestID = q.Id;
			d.bQuestState = q.State;
			d.iCondCount = 1;
			d.astCondList[0].iExpectNum = q.Need;
			d.astCondList[0].iFinishedNum = q.Done;
			d.llProgressCur = q.Done;
			d.llProgressMax = q.Need;
		}

		/// <summary>
		/// Gold and diamonds go to the player (and are pushed to it, 19923), anything else into the item store.
		/// </summary>
		public void Grant(ulong uin, int id, int count)
		{
			Player p = GetPlayer(uin);
			lock (_lock)
			{
				if (id == PocketMacros.SPEC_ITEM_ID_GOLD && p != null)
				{
					p.Gold += count;
				}
				else if (id == PocketMacros.SPEC_ITEM_ID_JEWEL && p != null)
				{
					p.Diamonds += count;
				}
				else if (id == PocketMacros.SPEC_ITEM_ID_ACHIEVE)
				{
					int exp;
					_achieveExp.TryGetValue(uin, out exp);
					_achieveExp[uin] = exp + count;
				}
				else
				{
					BagAdd(uin, id, count);
				}
			}
			Session session = Online(uin);
			if (session != null && p != null && (id == PocketMacros.SPEC_ITEM_ID_GOLD || id == PocketMacros.SPEC_ITEM_ID_JEWEL))
			{
				PushMoney(session, p);
			}
		}

		[Answers(19700)]
		frame_encode_decode_interface QuestInfo(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetQuestInfoPara rsp = new CRspGetQuestInfoPara();
			rsp.iResult = 0;
			AchieveLevel(session.Uin, rsp.stAchievePrizeInfo);
			lock (_lock)
			{
				foreach (QuestRecord q in QuestsOf(session.Uin))
				{
					switch (SmallType(q.Id))
					{
					case QuestSmallDaily:
						Detail(rsp.astDailyList[rsp.nDailyCnt++], q);
						break;
					case QuestSmallWeekly:
						Detail(rsp.astWeeklyList[rsp.nWeeklyCnt++], q);
						break;
					default:
						if (q.State == 3)
						{
							rsp.FinishAchieveList[rsp.nFinishAchieveCnt++] = q.Id;
						}
						else
						{
							Detail(rsp.astAchieveList[rsp.nAchieveCnt++], q);
						}
						break;
					}
				}
			}
			return rsp;
		}

		[Answers(19703)]
		frame_encode_decode_interface QuestPrize(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetQuestPrizePara req = (CReqGetQuestPrizePara)request;
			CRspGetQuestPrizePara rsp = new CRspGetQuestPrizePara();
			rsp.iQuestID = req.iQuestID;
			QuestRecord q = QuestsOf(session.Uin).Find(delegate(QuestRecord r) { return r.Id == req.iQuestID; });
			if (q == null || q.State != 2)
			{
				rsp.iResult = ResultQuestNotDone;
				return rsp;
			}
			q.State = 3;
			Grant(session.Uin, q.PrizeId, q.PrizeCount);
			rsp.nPrizeCount = 1;
			rsp.astPrizeList[0].iID = q.PrizeId;
			rsp.astPrizeList[0].iPara = q.PrizeCount;
			if (q.Prize2Id != 0)
			{
				Grant(session.Uin, q.Prize2Id, q.Prize2Count);
				rsp.astPrizeList[rsp.nPrizeCount].iID = q.Prize2Id;
				rsp.astPrizeList[rsp.nPrizeCount++].iPara = q.Prize2Count;
			}
			return rsp;
		}

		[Answers(19709)]
		frame_encode_decode_interface QuestPrizeAll(Session session, int id, frame_encode_decode_interface request)
		{
			CRspOneKeyGetQuestPrizePara rsp = new CRspOneKeyGetQuestPrizePara();
			foreach (QuestRecord q in QuestsOf(session.Uin))
			{
				if (q.State == 2 && SmallType(q.Id) != QuestSmallAchieve)
				{
					q.State = 3;
					Grant(session.Uin, q.PrizeId, q.PrizeCount);
					rsp.FinishQuestIDList[rsp.nFinishQuestCnt++] = q.Id;
					rsp.astPrizeList[rsp.nPrizeCount].iID = q.PrizeId;
					rsp.astPrizeList[rsp.nPrizeCount++].iPara = q.PrizeCount;
				}
			}
			return rsp;
		}

		// ---- achievement levels (AchievePrizeCfg: a level's exp is the points it needs) ----

		/// <summary>Result of a level prize refused (level not reached, or claimed before).</summary>
		public const int ResultAchievePrizeRefused = 1971001;

		readonly Dictionary<ulong, long> _achievePrizeFlags = new Dictionary<ulong, long>();

		/// <summary>Each level of AchievePrizeCfg: { level, exp, prize id, count, prize id, count ... }.</summary>
		static List<int[]> AchieveLevels()
		{
			List<int[]> levels = new List<int[]>();
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(ResourcesDir, "XML/AchievePrizeCfg.xml"));
			foreach (XmlNode row in doc.SelectNodes("AchievePrizeCfg/TAchievePrizeCfg"))
			{
				List<int> l = new List<int>();
				l.Add(int.Parse(row["Level"].InnerText));
				l.Add(int.Parse(row["exp"].InnerText));
				foreach (XmlNode prize in row.SelectNodes("PrizeList"))
				{
					l.Add(int.Parse(prize["ID"].InnerText));
					l.Add(int.Parse(prize["Count"].InnerText));
				}
				levels.Add(l.ToArray());
			}
			return levels;
		}

		/// <summary>
		/// The player's achievement points, the level they reach, the next level's points and the claimed level prizes.
		/// </summary>
		public void AchieveLevel(ulong uin, CAchievePrizeInfo info)
		{
			lock (_lock)
			{
				int exp;
				long flags;
				_achieveExp.TryGetValue(uin, out exp);
				_achievePrizeFlags.TryGetValue(uin, out flags);
				info.iExp = exp;
				info.llPrizeFlag = flags;
				info.iLv = 1;
				info.iNexLvExp = 0;
				foreach (int[] l in AchieveLevels())
				{
					info.iNexLvExp = l[1];
					if (exp < l[1])
					{
						break;
					}
					info.iLv = l[0];
				}
			}
		}

		/// <summary>A level's prizes (19710): refused unless the level is reached and its prize not yet taken.</summary>
		[Answers(19710)]
		frame_encode_decode_interface AchievePrize(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetAchievePrize req = (CReqGetAchievePrize)request;
			CRspGetAchievePrize rsp = new CRspGetAchievePrize();
			rsp.iLv = req.iLv;
			CAchievePrizeInfo info = new CAchievePrizeInfo();
			AchieveLevel(session.Uin, info);
			int[] level = AchieveLevels().Find(delegate(int[] l) { return l[0] == req.iLv; });
			long bit = 1L << (req.iLv - 1);
			lock (_lock)
			{
				if (level == null || level.Length < 4 || req.iLv > info.iLv || (info.llPrizeFlag & bit) != 0)
				{
					rsp.iResult = ResultAchievePrizeRefused;
					return rsp;
				}
				_achievePrizeFlags[session.Uin] = info.llPrizeFlag | bit;
			}
			for (int i = 2; i + 1 < level.Length; i += 2)
			{
				Grant(session.Uin, level[i], level[i + 1]);
				rsp.astPrizeList[rsp.nPrizeCount].iID = level[i];
				rsp.astPrizeList[rsp.nPrizeCount++].iPara = level[i + 1];
			}
			return rsp;
		}

		/// <summary>Another player's achievements (19707): the claimed ones by id, the others in detail, and the level.</summary>
		[Answers(19707)]
		frame_encode_decode_interface OtherAchievements(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetOtherPlayerQuestInfoPara req = (CReqGetOtherPlayerQuestInfoPara)request;
			CRspGetOtherPlayerQuestInfoPara rsp = new CRspGetOtherPlayerQuestInfoPara();
			AchieveLevel(req.ullUin, rsp.stAchievePrizeInfo);
			lock (_lock)
			{
				foreach (QuestRecord q in QuestsOf(req.ullUin))
				{
					if (SmallType(q.Id) != QuestSmallAchieve)
					{
						continue;
					}
					if (q.State == 3)
					{
						rsp.FinishAchieveList[rsp.nFinishAchieveCnt++] = q.Id;
					}
					else
					{
						Detail(rsp.astAchieveList[rsp.nAchieveCnt++], q);
					}
				}
			}
			rsp.iResult = 0;
			return rsp;
		}

		// ---- activities: login days (11, info type 7) and top-up gifts (6, info type 5), tiers from ActivityCfg ----

		public const int LoginDaysActivity = 11;
		public const int TopUpActivity = 6;
		/// <summary>Result of a tier prize refused (not reached, or taken before).</summary>
		public const int ResultActivityPrizeRefused = 1993001;

		/// <summary>uin -> { first login (unix seconds), login days, day of the last login, tiers taken (mask) }.</summary>
		readonly Dictionary<ulong, long[]> _loginDays = new Dictionary<ulong, long[]>();
		/// <summary>uin -> { diamonds topped up, tiers taken (mask) }.</summary>
		public readonly Dictionary<ulong, long[]> TopUps = new Dictionary<ulong, long[]>();

		/// <summary>The player's login days, today counted once.</summary>
		public long[] LoginDaysOf(ulong uin)
		{
			lock (_lock)
			{
				long[] d;
				if (!_loginDays.TryGetValue(uin, out d))
				{
					d = new long[] { DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 0, -1, 0 };
					_loginDays[uin] = d;
				}
				if (d[2] != Today)
				{
					d[2] = Today;
					d[1]++;
				}
				return d;
			}
		}

		public long[] TopUpOf(ulong uin)
		{
			lock (_lock)
			{
				long[] t;
				if (!TopUps.TryGetValue(uin, out t))
				{
					t = new long[2];
					TopUps[uin] = t;
				}
				return t;
			}
		}

		/// <summary>An activity's tiers: { what it needs (ExpectNum), then its ActivityPrizeCfg items: id, count ... }.</summary>
		static List<int[]> ActivityTiers(int activityId)
		{
			List<int[]> tiers = new List<int[]>();
			XmlDocument cfg = new XmlDocument();
			cfg.Load(Path.Combine(ResourcesDir, "XML/ActivityCfg.xml"));
			XmlDocument prizes = new XmlDocument();
			prizes.Load(Path.Combine(ResourcesDir, "XML/ActivityPrizeCfg.xml"));
			XmlNode row = cfg.SelectSingleNode("ActivityCfg/TActivityCfg[ID='" + activityId + "']");
			XmlNodeList conds = row.SelectNodes("ActFinishCond");
			string[] ids = row["PrizeIDArray"].InnerText.Split(' ');
			for (int i = 0; i < conds.Count && i < ids.Length; i++)
			{
				List<int> tier = new List<int>();
				tier.Add(int.Parse(conds[i]["ExpectNum"].InnerText));
				foreach (XmlNode item in prizes.SelectNodes("ActivityPrizeCfg/TActivityPrizeCfg[ID='" + ids[i] + "']/PrizeArray"))
				{
					tier.Add(int.Parse(item["ID"].InnerText));
					tier.Add(int.Parse(item["Count"].InnerText));
				}
				tiers.Add(tier.ToArray());
			}
			return tiers;
		}

		void LoginDaysInfo(ulong uin, CAccumLoginActData data)
		{
			long[] d = LoginDaysOf(uin);
			int tiers = ActivityTiers(LoginDaysActivity).Count;
			data.dwFirstLoginTime = (uint)d[0];
			data.chAccumLoginCount = (sbyte)d[1];
			data.chRewardedCount = (sbyte)tiers;
			for (int i = 0; i < tiers; i++)
			{
				data.szRewardedList[i] = (byte)((d[3] >> i) & 1);
			}
		}

		void TopUpInfo(ulong uin, CTotalChargeData data)
		{
			long[] t = TopUpOf(uin);
			int tiers = ActivityTiers(TopUpActivity).Count;
			data.iTotalChargeNum = (int)t[0];
			data.bCount = (byte)tiers;
			for (int i = 0; i < tiers; i++)
			{
				data.szGetPrizeFlag[i] = (byte)((t[1] >> i) & 1);
			}
		}

		/// <summary>
		/// A tier of the login-days or top-up activity (AddedParaArray[0]): paid into the store unless not reached or taken before.
		/// </summary>
		CRspGetActivityPrizePara TierPrize(ulong uin, CReqGetActivityPrizePara req, CRspGetActivityPrizePara rsp)
		{
			bool login = req.iActivityID == LoginDaysActivity;
			long[] state = login ? LoginDaysOf(uin) : TopUpOf(uin);
			int taken = login ? 3 : 1;
			List<int[]> tiers = ActivityTiers(req.iActivityID);
			int tier = req.AddedParaArray[0];
			lock (_lock)
			{
				if (tier < 0 || tier >= tiers.Count || state[login ? 1 : 0] < tiers[tier][0] || ((state[taken] >> tier) & 1) != 0)
				{
					rsp.iResult = ResultActivityPrizeRefused;
					return rsp;
				}
				state[taken] |= 1L << tier;
			}
			for (int i = 1; i + 1 < tiers[tier].Length; i += 2)
			{
				Grant(uin, tiers[tier][i], tiers[tier][i + 1]);
				rsp.astPrizeArray[rsp.nPrizeNum].iID = tiers[tier][i];
				rsp.astPrizeArray[rsp.nPrizeNum++].iPara = tiers[tier][i + 1];
			}
			rsp.iResult = 0;
			return rsp;
		}

		// ---- the online box (prize 35, info type 18): PackageOnline gives each box's wait, ActivityCfg 35 its gift ----

		public const int OnlineBoxActivity = 35;

		/// <summary>uin -> { day, boxes opened that day, when the box now waiting started (unix seconds) }.</summary>
		readonly Dictionary<ulong, long[]> _onlineBoxes = new Dictionary<ulong, long[]>();

		public long[] OnlineBoxOf(ulong uin)
		{
			lock (_lock)
			{
				long[] b;
				if (!_onlineBoxes.TryGetValue(uin, out b) || b[0] != Today)
				{
					b = new long[] { Today, 0, DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
					_onlineBoxes[uin] = b;
				}
				return b;
			}
		}

		/// <summary>Box n's wait in seconds, -1 past the last box.</summary>
		static int BoxWait(int box)
		{
			Dictionary<string, string> row = Row("PackageOnline", box);
			return row == null ? -1 : int.Parse(row["CountDown"]);
		}

		/// <summary>State 1 waiting, 2 ready to open, 3 all opened today.</summary>
		int OnlineBoxState(long[] b)
		{
			int wait = BoxWait((int)b[1] + 1);
			return wait < 0 ? 3 : DateTimeOffset.UtcNow.ToUnixTimeSeconds() - b[2] >= wait ? 2 : 1;
		}

		void OnlineBoxInfo(ulong uin, COnlineRewardBox data)
		{
			long[] b = OnlineBoxOf(uin);
			data.iOpenBoxCountToday = (int)b[1];
			data.llCurrentBoxBeginTime = b[2];
			data.iCurrentBoxState = OnlineBoxState(b);
		}

		/// <summary>Opening box AddedParaArray[0] (1 the first): refused unless it is the next one and its wait is over.</summary>
		CRspGetActivityPrizePara OnlineBoxPrize(ulong uin, CReqGetActivityPrizePara req, CRspGetActivityPrizePara rsp)
		{
			long[] b = OnlineBoxOf(uin);
			List<int[]> gifts = ActivityTiers(OnlineBoxActivity);
			int box = req.AddedParaArray[0];
			lock (_lock)
			{
				if (box != b[1] + 1 || box > gifts.Count || OnlineBoxState(b) != 2)
				{
					rsp.iResult = ResultActivityPrizeRefused;
					return rsp;
				}
				b[1]++;
				b[2] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			int[] gift = gifts[box - 1];
			for (int i = 1; i + 1 < gift.Length; i += 2)
			{
				Grant(uin, gift[i], gift[i + 1]);
				rsp.astPrizeArray[rsp.nPrizeNum].iID = gift[i];
				rsp.astPrizeArray[rsp.nPrizeNum++].iPara = gift[i + 1];
			}
			rsp.iResult = 0;
			return rsp;
		}

		// ---- day login (sign-in): 19950 aux info, 19951 claim ----

		/// <summary>Result of a second sign-in the same day (the client's "already claimed").</summary>
		public const int ResultAlreadyClaimed = 20;
		public const int SignInGold = 1000;

		/// <summary>uin -> { day of the last sign-in (days since 1970), week mask, signs this month }.</summary>
		readonly Dictionary<ulong, long[]> _signIns = new Dictionary<ulong, long[]>();

		public long[] SignInOf(ulong uin)
		{
			lock (_lock)
			{
				long[] s;
				if (!_signIns.TryGetValue(uin, out s))
				{
					s = new long[] { -1, 0, 0 };
					_signIns[uin] = s;
				}
				return s;
			}
		}

		static long Today
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400; }
		}

		[Answers(19950)]
		frame_encode_decode_interface AuxInfo(Session session, int id, frame_encode_decode_interface request)
		{
			CRspFetchPlayerAuxInfoPara rsp = new CRspFetchPlayerAuxInfoPara();
			long[] s = SignInOf(session.Uin);
			rsp.iResult = 0;
			rsp.stSignInInfo.dwWeekSignMask = (uint)s[1];
			rsp.stSignInInfo.iMonthSignCount = (int)s[2];
			rsp.stSignInInfo.ch7DaysSignFlag = (sbyte)(s[0] == Today ? 1 : 0);
			rsp.stBankruptInfo.nTodayRewardLeft = (short)ReliefsLeft(session.Uin);
			return rsp;
		}

		[Answers(19951)]
		frame_encode_decode_interface ClaimReward(Session session, int id, frame_encode_decode_interface request)
		{
			CReqClaimRewardPara req = (CReqClaimRewardPara)request;
			CRspClaimRewardPara rsp = new CRspClaimRewardPara();
			rsp.iRewardType = req.iRewardType;
			rsp.iRewardPara = req.iRewardPara;
			if (req.iRewardType == (int)EnumClaimRewardType.ECRT_DAILY_BANKRUPT)
			{
				return Relief(session, rsp);
			}
			long[] s = SignInOf(session.Uin);
			lock (_lock)
			{
				if (req.iRewardType != (int)EnumClaimRewardType.ECRT_WEEK_SIGN_IN || s[0] == Today || req.iRewardPara < 1 || req.iRewardPara > 7)
				{
					rsp.iResult = ResultAlreadyClaimed;
					rsp.chParaCount = 2;
					return rsp;
				}
				s[0] = Today;
				s[1] |= 1L << (req.iRewardPara - 1);
				s[2]++;
			}
			Grant(session.Uin, PocketMacros.SPEC_ITEM_ID_GOLD, SignInGold);
			rsp.chRewardCount = 1;
			rsp.astRewardList[0].iID = PocketMacros.SPEC_ITEM_ID_GOLD;
			rsp.astRewardList[0].iPara = SignInGold;
			return rsp;
		}
	}
}
