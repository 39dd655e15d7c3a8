// Stand-in for the game server: the client package config files (19914, ClientPkgSync).
using System;
using System.Text;
using Pocket;

namespace PocketServer
{
	public partial class GameServer
	{
		/// <summary>
		/// Client package files: 1 the room list (none sent: every room open), 3 the game modes
		/// (gameMode.ini: mode, state, order a line; all open).
		/// </summary>
		[Answers(19914)]
		frame_encode_decode_interface ClientPackCfg(Session session, int id, frame_encode_decode_interface request)
		{
			CReqGetClientPackCfgPara req = (CReqGetClientPackCfgPara)request;
			CRspGetClientPackCfgPara rsp = new CRspGetClientPackCfgPara();
			rsp.iResult = 0;
			rsp.stCfgInfo.wID = req.stHashInfo.wID;
			if (req.stHashInfo.wID == 3)
			{
				byte[] text = Encoding.ASCII.GetBytes("1 0 1\n2 0 2\n3 0 3\n4 0 4\n5 0 5\n");
				Buffer.BlockCopy(text, 0, rsp.stCfgInfo.szBuf, 0, text.Length);
				rsp.stCfgInfo.wCount = (ushort)text.Length;
			}
			return rsp;
		}
	}
}
