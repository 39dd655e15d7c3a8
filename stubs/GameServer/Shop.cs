// Stand-in for the game server: the shop (buy 19957: market items, diamonds exchanged for gold) priced from the client's own config tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	public partial class GameServer
	{
		/// <summary>Refusals of a buy; the client shows them as the toast "#code".</summary>
		public const int ResultNoMoney = 1108;
		public const int ResultOverQuota = 1109;
		public const int ResultNoSuchItem = 1101;

		/// <summary>uin -> item id -> { count owned, bought ever, bought today }.</summary>
		readonly Dictionary<ulong, Dictionary<int, int[]>> _shop = new Dictionary<ulong, Dictionary<int, int[]>>();

		/// <summary>
		/// The rows of a config table (Assets/Resources/XML/name.xml): each row's child elements by name.
		/// </summary>
		public static List<Dictionary<string, string>> Table(string name)
		{
			string file = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(DefaultMsgconfig)), "XML/" + name + ".xml");
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlNode row in doc.DocumentElement.ChildNodes)
			{
				Dictionary<string, string> r = new Dictionary<string, string>();
				foreach (XmlNode field in row.ChildNodes)
				{
					if (field.NodeType == XmlNodeType.Element && !r.ContainsKey(field.Name))
					{
						r[field.Name] = field.InnerText;
					}
				}
				rows.Add(r);
			}
			return rows;
		}

		static Dictionary<string, string> Row(string table, int id)
		{
			foreach (Dictionary<string, string> r in Table(table))
			{
				if (r.ContainsKey("ID") && r["ID"] == id.ToString())
				{
					return r;
				}
			}
			return null;
		}

		/// <summary>The shop's record of one item for a player (owned, bought ever, bought today).</summary>
		public int[] ShopRecord(ulong uin, int itemId)
		{
			lock (_shop)
			{
				Dictionary<int, int[]> items;
				if (!_shop.TryGetValue(uin, out items))
				{
					items = new Dictionary<int, int[]>();
					_shop[uin] = items;
				}
				int[] rec;
				if (!items.TryGetValue(itemId, out rec))
				{
					rec = new int[3];
					items[itemId] = rec;
				}
				return rec;
			}
		}

		/// <summary>The player's purchase counts (the quotas) for the item store's answer (19918).</summary>
		void FillQuota(ulong uin, CRspGetItemStorePara rsp)
		{
			lock (_shop)
			{
				Dictionary<int, int[]> items;
				if (!_shop.TryGetValue(uin, out items))
				{
					return;
				}
				foreach (KeyValuePair<int, int[]> item in items)
				{
					if (rsp.iMarketQuotaCnt < rsp.astMarketQuota.Length)
					{
						CMarketQuota q = rsp.astMarketQuota[rsp.iMarketQuotaCnt++];
						q.iId = item.Key;
						q.iCount = item.Value[1];
						q.iTodayCnt = item.Value[2];
					}
				}
			}
		}

		/// <summary>Sets a player's gold and diamonds in the store and tells the client, as a GM tool would.</summary>
		public void SetMoney(ulong uin, long gold, int diamonds)
		{
			Player p = GetPlayer(uin);
			Session session = Online(uin);
			lock (_lock)
			{
				p.Gold = gold;
				p.Diamonds = diamonds;
			}
			if (session != null)
			{
				PushMoney(session, p);
			}
		}

		/// <summary>Pushes the player's gold and diamonds (19923), as the server does after every change.</summary>
		public void PushMoney(Session session, Player p)
		{
			PushGold(session, p);
			CNotifyPlayerDataChange jewel = new CNotifyPlayerDataChange();
			jewel.ullUin = p.Uin;
			jewel.nType = (ushort)EnumNotifyDataType.NOTIFY_DATA_TYPE_JEWEL;
			jewel.llValue = p.Diamonds;
			session.Push(19923, jewel);
		}

		/// <summary>
		/// A buy. GOLD_ITEM: dwItemID is the ExchangeGoldCfg row, its Diamond paid for its Gold.
		/// Any other type: a MarketCfg item, dwCount of them at Price1 each (PriceType1 2 gold, else
		/// diamonds; types 1, 2, 7 price a count 1-4 by Price1-4), within CountLimit / DayLimit.
		/// Slot and wheel tickets (IDUtil.IsSpecialItem) are spun by the activity answers.
		/// </summary>
		[Answers(19957)]
		frame_encode_decode_interface Buy(Session session, int id, frame_encode_decode_interface request)
		{
			CReqBuyItem req = (CReqBuyItem)request;
			CRspBuyItem rsp = new CRspBuyItem();
			rsp.iItemID = (int)req.dwItemID;
			Player p = session.Player;
			if (p == null)
			{
				rsp.iResult = ResultNoSuchItem;
				return rsp;
			}
			if (IsSpinTicket((int)req.dwItemID))
			{
				return Spin(session, p, req, rsp);
			}
			lock (_lock)
			{
				if (req.iItemType == (int)ENUM_ITEM_TYPE.GOLD_ITEM)
				{
					Dictionary<string, string> ex = Row("ExchangeGoldCfg", (int)req.dwItemID);
					if (ex == null)
					{
						rsp.iResult = ResultNoSuchItem;
						return rsp;
					}
					int cost = int.Parse(ex["Diamond"]);
					if (p.Diamonds < cost)
					{
						rsp.iResult = ResultNoMoney;
						return rsp;
					}
					p.Diamonds -= cost;
					p.Gold += long.Parse(ex["Gold"]);
					rsp.iItemID = PocketMacros.SPEC_ITEM_ID_GOLD;
					rsp.dwJewelCost = (uint)cost;
					rsp.iItemCnt = int.Parse(ex["Gold"]);
				}
				else
				{
					Dictionary<string, string> cfg = Row("MarketCfg", (int)req.dwItemID);
					if (cfg == null || req.dwCount == 0)
					{
						rsp.iResult = ResultNoSuchItem;
						return rsp;
					}
					int count = (int)req.dwCount;
					int[] rec = ShopRecord(p.Uin, (int)req.dwItemID);
					int countLimit = int.Parse(cfg["CountLimit"]);
					int dayLimit = int.Parse(cfg["DayLimit"]);
					if ((countLimit > 0 && rec[1] + count > countLimit) || (countLimit <= 0 && dayLimit > 0 && rec[2] + count > dayLimit))
					{
						rsp.iResult = ResultOverQuota;
						return rsp;
					}
					int type = (int)(req.dwItemID / 1000000 % 100);
					int price = int.Parse(cfg["Price1"]) * count;
					if (type == 1 || type == 2 || type == 7)
					{
						price = count >= 1 && count <= 4 ? int.Parse(cfg["Price" + count]) : 0;
					}
					bool gold = cfg["PriceType1"] == "2";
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
					rec[0] += count;
					rec[1] += count;
					rec[2] += count;
					rsp.iItemCnt = count;
					rsp.iEverBuyCnt = rec[1];
					rsp.iTodayBuyCnt = rec[2];
				}
			}
			if (req.iItemType != (int)ENUM_ITEM_TYPE.GOLD_ITEM)
			{
				GiveItem(p.Uin, (int)req.dwItemID, (int)req.dwCount);
			}
			Log("[Server] " + p.Name + " bought " + req.dwCount + " x " + req.dwItemID + " (type " + req.iItemType + "): gold " + p.Gold + ", diamonds " + p.Diamonds);
			rsp.iResult = 0;
			PushMoney(session, p);
			return rsp;
		}

		/// <summary>Bankruptcy reliefs a day (the client's own default when MiscKeyValueCfg 21 is absent).</summary>
		public const int ReliefsADay = 3;

		/// <summary>uin -> { day (days since 1970), reliefs left that day }.</summary>
		readonly Dictionary<ulong, long[]> _reliefs = new Dictionary<ulong, long[]>();

		/// <summary>The reliefs a player has left today.</summary>
		public int ReliefsLeft(ulong uin)
		{
			lock (_reliefs)
			{
				long[] r;
				if (!_reliefs.TryGetValue(uin, out r) || r[0] != Today)
				{
					r = new long[] { Today, ReliefsADay };
					_reliefs[uin] = r;
				}
				return (int)r[1];
			}
		}

		/// <summary>Sets the reliefs a player has left today, as a GM tool would.</summary>
		public void SetReliefsLeft(ulong uin, int left)
		{
			ReliefsLeft(uin);
			lock (_reliefs)
			{
				_reliefs[uin][1] = left;
			}
		}

		/// <summary>
		/// Bankruptcy relief (claim 19951, type 4): below the line (NumberCfg 1) with a relief left
		/// today, NumberCfg 2 gold; else "already claimed" (20). ParaList: reliefs left, 1 (not a
		/// first bankruptcy).
		/// </summary>
		frame_encode_decode_interface Relief(Session session, CRspClaimRewardPara rsp)
		{
			Player p = session.Player;
			int left = ReliefsLeft(session.Uin);
			int give = int.Parse(Row("NumberCfg", 2)["Value"]);
			rsp.chParaCount = 2;
			rsp.ParaList[1] = 1;
			if (p == null || left <= 0 || p.Gold >= int.Parse(Row("NumberCfg", 1)["Value"]))
			{
				rsp.iResult = ResultAlreadyClaimed;
				rsp.ParaList[0] = left;
				return rsp;
			}
			SetReliefsLeft(session.Uin, left - 1);
			rsp.ParaList[0] = left - 1;
			Grant(session.Uin, PocketMacros.SPEC_ITEM_ID_GOLD, give);
			rsp.chRewardCount = 1;
			rsp.astRewardList[0].iID = PocketMacros.SPEC_ITEM_ID_GOLD;
			rsp.astRewardList[0].iPara = give;
			Log("[Server] " + p.Name + " bankruptcy relief " + give + ", " + (left - 1) + " left today: gold " + p.Gold);
			return rsp;
		}

		/// <summary>uin -> the platform's VIP state (0 none, 1 QQ VIP, 2 super VIP), which billing sets.</summary>
		readonly Dictionary<ulong, int> _vip = new Dictionary<ulong, int>();

		/// <summary>Sets a player's VIP state, as the billing side does once a subscription is paid.</summary>
		public void SetVip(ulong uin, int stat)
		{
			lock (_vip)
			{
				_vip[uin] = stat;
			}
		}

		/// <summary>The VIP refresh (19972): the player's VIP state as billing left it.</summary>
		[Answers(19972)]
		frame_encode_decode_interface RefreshVip(Session session, int id, frame_encode_decode_interface request)
		{
			CRspRefreshVIPInfoPara rsp = new CRspRefreshVIPInfoPara();
			int stat;
			lock (_vip)
			{
				_vip.TryGetValue(session.Uin, out stat);
			}
			rsp.stPlatVIPInfo.chVIPStat = (sbyte)stat;
			rsp.iResult = 0;
			return rsp;
		}
	}
}
