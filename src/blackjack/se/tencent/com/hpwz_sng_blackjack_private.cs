/*
 * Declares assembly-internal types: two code enums, a room record of server, room and scene ids,
 * and a block of per-mode settings bytes.
 */
using blackjack.se.tencent.com;
using ApolloTdr;
using UnityEngine;

namespace blackjack.se.tencent.com
{
	internal enum ClientPkgType
	{
		ROOM_INFO =		1, 
		GAME_MODE =		3,
	}
	
	internal enum enMsgType
	{
		Request = 0,
		Response = 1,
		Notify = 2,
		Ack = 3,
		Internal = 4,
	}
	
	internal struct RoomItem
	{
		public short shSvrID;
		public short shRoomID;
		public int nSceneID;
	}
	/// <summary>
	/// Holds a state byte and an order byte for each of five modes, each 0 to 255, and all are 0 in
	/// default(GameModeConfig).
	/// </summary>
	internal struct GameModeConfig
	{
		public byte byClassicModeState;
		public byte byRelaxModeState;
		public byte byBlackJackModeState;
		public byte byHundrenModeState;
		public byte byStuffyBrandModeState;
		public byte byClassicModeOrder;
		public byte byRelaxModeOrder;
		public byte byBlackJackModeOrder;
		public byte byHundrenModeOrder;
		public byte byStuffyBrandModeOrder;
		
	}
}
