// Stand-in for the game server: the client's stored tutorial progress (19981, the "freshman" bits) and the lesson reward (19996).
using System.Collections.Generic;
using Pocket;

namespace PocketServer
{
	public partial class GameServer
	{
		readonly Dictionary<ulong, ulong> _freshman = new Dictionary<ulong, ulong>();

		/// <summary>
		/// GET answers the stored bits; SET stores the value the client sends and answers it back.
		/// </summary>
		[Answers(19981)]
		frame_encode_decode_interface ClientCommonStore(Session session, int id, frame_encode_decode_interface request)
		{
			CReqClientCommonStore req = (CReqClientCommonStore)request;
			CRspClientCommonStore rsp = new CRspClientCommonStore();
			lock (_lock)
			{
				if (req.chOperType == (sbyte)ClientCommonOperType.CLIENTCOMMON_OPER_SET)
				{
					_freshman[session.Uin] = req.ullOperValue;
				}
				ulong bits;
				_freshman.TryGetValue(session.Uin, out bits);
				rsp.stCClientCommonData.ullFreshmanData = bits;
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>
		/// The lesson reward: the gold is paid once, when the lesson's freshman bit
		/// (chSetFreshManFlag) is not yet set; the answer carries the stored bits.
		/// </summary>
		[Answers(19996)]
		frame_encode_decode_interface ClientOperItem(Session session, int id, frame_encode_decode_interface request)
		{
			CReqClientOperItem req = (CReqClientOperItem)request;
			CRspClientOperItem rsp = new CRspClientOperItem();
			CNotifyPlayerDataChange gold = null;
			lock (_lock)
			{
				ulong bits;
				_freshman.TryGetValue(session.Uin, out bits);
				ulong flag = (ulong)1 << req.chSetFreshManFlag;
				if (req.chOperType == (sbyte)ItemOper.ITEM_OPER_INC && (bits & flag) == 0)
				{
					session.Player.Gold += req.iItemCnt;
					bits |= flag;
					_freshman[session.Uin] = bits;
					gold = new CNotifyPlayerDataChange();
					gold.ullUin = session.Uin;
					gold.nType = (ushort)EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD;
					gold.llValue = session.Player.Gold;
				}
				rsp.ullFreshmanData = bits;
			}
			if (gold != null)
			{
				session.Push(19923, gold);
			}
			rsp.iResult = 0;
			return rsp;
		}

		/// <summary>
		/// The stored tutorial bits of a player (tests look at them).
		/// </summary>
		public ulong FreshmanOf(ulong uin)
		{
			lock (_lock)
			{
				ulong bits;
				_freshman.TryGetValue(uin, out bits);
				return bits;
			}
		}
	}
}
