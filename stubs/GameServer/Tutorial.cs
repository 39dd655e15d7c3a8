// Stand-in for the game server: the client's stored tutorial progress (19981, the "freshman" bits).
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
	}
}
