// Stand-in for the game server's player store parts behind profile, titles and backpack: a per-player bag of items.
using System;
using System.Collections.Generic;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	public partial class GameServer
	{
		readonly Dictionary<ulong, Dictionary<int, int>> _bags = new Dictionary<ulong, Dictionary<int, int>>();

		Dictionary<int, int> BagOf(ulong uin)
		{
			Dictionary<int, int> bag;
			if (!_bags.TryGetValue(uin, out bag))
			{
				bag = new Dictionary<int, int>();
				_bags[uin] = bag;
			}
			return bag;
		}

		/// <summary>
		/// Puts count of an item into the player's bag (a negative count takes them out).
		/// </summary>
		public void BagAdd(ulong uin, int id, int count)
		{
			lock (_lock)
			{
				Dictionary<int, int> bag = BagOf(uin);
				int have;
				bag.TryGetValue(id, out have);
				if (have + count > 0)
				{
					bag[id] = have + count;
				}
				else
				{
					bag.Remove(id);
				}
			}
		}

		public int BagCount(ulong uin, int id)
		{
			lock (_lock)
			{
				int have;
				BagOf(uin).TryGetValue(id, out have);
				return have;
			}
		}

		/// <summary>Result of using an item the player does not own (enough of).</summary>
		public const int ResultItemNotOwned = 1994101;

		/// <summary>The prop, the gift pack and the title of the welcome mail; a gift pack opens into GiftPackGold gold.</summary>
		public const int LuckyCharm = 2003010001;
		public const int GiftPack = 2011010001;
		public const int Newcomer = 2015000001;
		public const int GiftPackGold = 2000;

		/// <summary>The store (19918): every item in the player's bag.</summary>
		[Answers(19918)]
		frame_encode_decode_interface ItemStore(Session session, int id, frame_encode_decode_interface request)
		{
			CRspGetItemStorePara rsp = new CRspGetItemStorePara();
			rsp.iResult = 0;
			lock (_lock)
			{
				foreach (KeyValuePair<int, int> item in BagOf(session.Uin))
				{
					CItemStoreElement e = rsp.stItemStore.astArray[rsp.stItemStore.wCount++];
					e.iId = item.Key;
					e.iCount = item.Value;
				}
			}
			FillQuota(session.Uin, rsp);
			return rsp;
		}

		/// <summary>
		/// Using items (19941): refused unless the bag holds them all; gift packs pay their gold (19923),
		/// the new counts are pushed (19940).
		/// </summary>
		[Answers(19941)]
		frame_encode_decode_interface UseItem(Session session, int id, frame_encode_decode_interface request)
		{
			CReqCostItem req = (CReqCostItem)request;
			CRspCostItem rsp = new CRspCostItem();
			for (int i = 0; i < req.iDetailsCnt; i++)
			{
				if (req.astDetails[i].iItemCnt <= 0 || BagCount(session.Uin, req.astDetails[i].iItemID) < req.astDetails[i].iItemCnt)
				{
					rsp.iResult = ResultItemNotOwned;
					return rsp;
				}
			}
			CNotifyBagItemsChange change = new CNotifyBagItemsChange();
			change.ullUin = session.Uin;
			for (int i = 0; i < req.iDetailsCnt; i++)
			{
				BagAdd(session.Uin, req.astDetails[i].iItemID, -req.astDetails[i].iItemCnt);
				if (req.astDetails[i].iItemID == GiftPack)
				{
					Grant(session.Uin, PocketMacros.SPEC_ITEM_ID_GOLD, GiftPackGold * req.astDetails[i].iItemCnt);
				}
				rsp.astDetails[rsp.iDetailsCnt++] = req.astDetails[i];
				CItemStoreElement e = change.stItems.astArray[change.stItems.wCount++];
				e.iId = req.astDetails[i].iItemID;
				e.iCount = BagCount(session.Uin, e.iId);
			}
			session.Push(19940, change);
			return rsp;
		}

		/// <summary>
		/// Puts items into the player's bag and tells the client (19940), as a grant from mail or an activity does.
		/// </summary>
		public void GiveItem(ulong uin, int itemId, int count)
		{
			BagAdd(uin, itemId, count);
			Session session = Online(uin);
			if (session == null)
			{
				return;
			}
			CNotifyBagItemsChange change = new CNotifyBagItemsChange();
			change.ullUin = uin;
			change.stItems.wCount = 1;
			change.stItems.astArray[0].iId = itemId;
			change.stItems.astArray[0].iCount = BagCount(uin, itemId);
			session.Push(19940, change);
		}

		// ---- titles (items of type 15 in the bag; one equipped a player) ----

		/// <summary>uin -> the title the player wears (0 none).</summary>
		public readonly Dictionary<ulong, int> Titles = new Dictionary<ulong, int>();

		public int TitleOf(ulong uin)
		{
			lock (_lock)
			{
				int title;
				Titles.TryGetValue(uin, out title);
				return title;
			}
		}

		/// <summary>Equip (op 0) a title the bag holds, or take it off (op 1); refused for a title not owned.</summary>
		[Answers(19963)]
		frame_encode_decode_interface EquipTitle(Session session, int id, frame_encode_decode_interface request)
		{
			CReqUpdateEquip req = (CReqUpdateEquip)request;
			CRspUpdateEquip rsp = new CRspUpdateEquip();
			rsp.bOpType = req.bOpType;
			rsp.iItemID = req.iItemID;
			if (BagCount(session.Uin, req.iItemID) <= 0)
			{
				rsp.iResult = ResultItemNotOwned;
				return rsp;
			}
			lock (_lock)
			{
				Titles[session.Uin] = req.bOpType == 0 ? req.iItemID : 0;
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>The titles the asked players wear (19997).</summary>
		[Answers(19997)]
		frame_encode_decode_interface WornTitles(Session session, int id, frame_encode_decode_interface request)
		{
			CReqBatchGetTitlePara req = (CReqBatchGetTitlePara)request;
			CRspBatchGetTitlePara rsp = new CRspBatchGetTitlePara();
			for (int i = 0; i < req.nNum && i < rsp.astTitleInfo.Length; i++)
			{
				rsp.astTitleInfo[i].dwUin = req.BatchUin[i];
				rsp.astTitleInfo[i].iTitle = TitleOf(req.BatchUin[i]);
				rsp.nNum++;
			}
			rsp.iResult = 0;
			return rsp;
		}
	}
}
