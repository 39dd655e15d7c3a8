// Stand-in for the game server: the client package config files (19914, ClientPkgSync); anti-cheat data pushed to a player (19970) and the reports his client answers with (19969).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Pocket;

namespace PocketServer
{
	public partial class GameServer
	{
		/// <summary>
		/// Client package files: 1 the room list (none sent: every room open), 3 the game modes
		/// (gameMode.ini: mode, state, order a line; all open). A file whose MD5 the client already
		/// holds is not sent again.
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
				byte[] hash = MD5.HashData(text);
				byte[] held = new byte[Math.Min((int)req.stHashInfo.wCount, req.stHashInfo.szHash.Length)];
				Array.Copy(req.stHashInfo.szHash, held, held.Length);
				if (!hash.AsSpan().SequenceEqual(held))
				{
					Buffer.BlockCopy(text, 0, rsp.stCfgInfo.szBuf, 0, text.Length);
					rsp.stCfgInfo.wCount = (ushort)text.Length;
				}
			}
			return rsp;
		}

		readonly Dictionary<ulong, List<byte[]>> _tssReports = new Dictionary<ulong, List<byte[]>>();

		/// <summary>
		/// Sends anti-cheat data to the player's client (19970); false when he is not online.
		/// </summary>
		public bool PushTssData(ulong uin, byte[] data)
		{
			Session s = Online(uin);
			if (s == null)
			{
				return false;
			}
			CNotifyTssMessage push = new CNotifyTssMessage();
			push.iTssLength = data.Length;
			Buffer.BlockCopy(data, 0, push.szTssBody, 0, data.Length);
			s.Push(19970, push);
			return true;
		}

		/// <summary>
		/// The anti-cheat reports the player's client sent, oldest first.
		/// </summary>
		public List<byte[]> TssReportsOf(ulong uin)
		{
			lock (_lock)
			{
				List<byte[]> list;
				return _tssReports.TryGetValue(uin, out list) ? new List<byte[]>(list) : new List<byte[]>();
			}
		}

		/// <summary>
		/// Keeps a report (19969) for the player logged in on the link; refused (1) from a link
		/// nobody logged in on or with a length the body cannot hold.
		/// </summary>
		[Answers(19969)]
		frame_encode_decode_interface TssReport(Session session, int id, frame_encode_decode_interface request)
		{
			CReqTssMessage req = (CReqTssMessage)request;
			CRspTssMessage rsp = new CRspTssMessage();
			if (session.Player == null || req.iTssLength < 0 || req.iTssLength > req.szTssBody.Length)
			{
				rsp.iResult = 1;
				return rsp;
			}
			byte[] body = new byte[req.iTssLength];
			Buffer.BlockCopy(req.szTssBody, 0, body, 0, body.Length);
			lock (_lock)
			{
				List<byte[]> list;
				if (!_tssReports.TryGetValue(session.Uin, out list))
				{
					list = new List<byte[]>();
					_tssReports[session.Uin] = list;
				}
				list.Add(body);
			}
			rsp.iResult = 0;
			return rsp;
		}
	}
}
