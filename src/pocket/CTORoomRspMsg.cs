/*
 * Treats eleven message-body fields as a union keyed by an Int64 selector from 100 to 110. The
 * construct, pack, unpack, load and visualize methods each test the selector in order and forward
 * to the matching field's method of the same name, returning its error code. Byte-array overloads
 * of pack, unpack and load check the array, wrap it in a TdrWriteBuf or TdrReadBuf and call the
 * buffer overloads. Fields start null: construct, unpack and load create the selected one when
 * needed, while pack and visualize require it to exist. A selector outside 100 to 110 matches no
 * branch and returns TDR_NO_ERROR without touching any field.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
	public class CTORoomRspMsg
	{
		
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cut version that pack, unpack and load accept.
		/// Both are 1, so after normalisation the only version these methods ever pass down to a
		/// field is 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// A cutVer above CURRVERSION is lowered to it rather than rejected, so raising this
		/// constant widens what callers may request without making older values fail.
		/// </summary>
		public static readonly uint CURRVERSION = 1;
		
		/// <summary>
		/// Leaves every union member null, so nothing can be packed or visualized until construct,
		/// unpack, load or a direct assignment fills the member for the chosen selector.
		/// </summary>
		public CTORoomRspMsg()
		{
			stCRspTOUserFetchRoomMsgPara = null;
			stCRspTOUserEnterRoomMsgPara = null;
			stCRspTOUserLeaveRoomMsgPara = null;
			stCRspTOUserSwitchTableMsgPara = null;
			stCRspTOUserHeartBeatMsgPara = null;
			stCNotifyTOGameNotify = null;
			stCRspTOUserQiangZhuangMsgPara = null;
			stCRspTOUserXiaZhuMsgPara = null;
			stCRspTOUserRequestCardMsgPara = null;
			stCRspGetPlayerTOGameInfo = null;
			stCResponseTOTalkOnTable = null;
		}
		
		/// <summary>
		/// Prepares only the member chosen by selector. It allocates that member if it is null,
		/// otherwise reuses the existing instance, then calls the member's own construct and passes
		/// back its result. Members for other selectors are left as they are, so a member set
		/// earlier stays non-null after construct is called with a different selector.
		/// </summary>
		public TdrError.ErrorType construct(Int64 selector)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Selectors are tested in order from 100 to 110, and each value selects exactly one
			// field: for example, 103 reaches stCRspTOUserSwitchTableMsgPara and 110 reaches
			// stCResponseTOTalkOnTable.
			if (selector == 100)
			{
				if (null == stCRspTOUserFetchRoomMsgPara)
				{
					stCRspTOUserFetchRoomMsgPara = new CRspTOUserFetchRoomMsgPara();
				}
				// An error from the member's construct is returned at once. On success control
				// falls through the rest of the chain to the final return, still holding
				// TDR_NO_ERROR.
				iRet = stCRspTOUserFetchRoomMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 101)
			{
				if (null == stCRspTOUserEnterRoomMsgPara)
				{
					stCRspTOUserEnterRoomMsgPara = new CRspTOUserEnterRoomMsgPara();
				}
				iRet = stCRspTOUserEnterRoomMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 102)
			{
				if (null == stCRspTOUserLeaveRoomMsgPara)
				{
					stCRspTOUserLeaveRoomMsgPara = new CRspTOUserLeaveRoomMsgPara();
				}
				iRet = stCRspTOUserLeaveRoomMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 103)
			{
				if (null == stCRspTOUserSwitchTableMsgPara)
				{
					stCRspTOUserSwitchTableMsgPara = new CRspTOUserSwitchTableMsgPara();
				}
				iRet = stCRspTOUserSwitchTableMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 104)
			{
				if (null == stCRspTOUserHeartBeatMsgPara)
				{
					stCRspTOUserHeartBeatMsgPara = new CRspTOUserHeartBeatMsgPara();
				}
				iRet = stCRspTOUserHeartBeatMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 105)
			{
				if (null == stCNotifyTOGameNotify)
				{
					stCNotifyTOGameNotify = new CNotifyTOGameNotify();
				}
				iRet = stCNotifyTOGameNotify.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 106)
			{
				if (null == stCRspTOUserQiangZhuangMsgPara)
				{
					stCRspTOUserQiangZhuangMsgPara = new CRspTOUserQiangZhuangMsgPara();
				}
				iRet = stCRspTOUserQiangZhuangMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 107)
			{
				if (null == stCRspTOUserXiaZhuMsgPara)
				{
					stCRspTOUserXiaZhuMsgPara = new CRspTOUserXiaZhuMsgPara();
				}
				iRet = stCRspTOUserXiaZhuMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 108)
			{
				if (null == stCRspTOUserRequestCardMsgPara)
				{
					stCRspTOUserRequestCardMsgPara = new CRspTOUserRequestCardMsgPara();
				}
				iRet = stCRspTOUserRequestCardMsgPara.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 109)
			{
				if (null == stCRspGetPlayerTOGameInfo)
				{
					stCRspGetPlayerTOGameInfo = new CRspGetPlayerTOGameInfo();
				}
				iRet = stCRspGetPlayerTOGameInfo.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 110)
			{
				if (null == stCResponseTOTalkOnTable)
				{
					stCResponseTOTalkOnTable = new CResponseTOTalkOnTable();
				}
				iRet = stCResponseTOTalkOnTable.construct();
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			// Reached after the chosen member succeeds, or directly when selector is outside 100
			// to 110; in that case iRet still holds TDR_NO_ERROR and no member was created.
			return iRet;
		}
		
		/// <summary>
		/// Checks the caller's array before wrapping it. A zero-length array, or a size larger than
		/// the array, is rejected with TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written.
		/// For example, a 64-byte array with size 128 fails here, while size 32 passes the check.
		/// </summary>
		public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			// The array and size go to TdrWriteBuf, and the buffer overload below does the
			// normalisation and dispatch.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);
			// buffer and usedSize are written back only when packing succeeds. On any error the
			// caller's usedSize keeps whatever value it had, so it must not be read as a byte
			// count after a failure.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// Replaces the caller's array reference with the one the writer reports as its
				// beginning, which is why buffer is a ref parameter.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Normalises cutVer, then requires the selected member to exist. pack never allocates, so
		/// a null member yields TDR_ERR_ARG_IS_NULL and this call writes nothing for it.
		/// </summary>
		public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			// A cutVer of 0 means the current version, and any value newer than CURRVERSION is
			// lowered to it. With CURRVERSION at 1, requests of 0, 1 or 7 all become 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			// After the clamp, cutVer is at most CURRVERSION, so this rejects only values below
			// BASEVERSION. The order matters: checking this first would reject 0 instead of
			// treating it as the current version.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// The selector itself is not written to destBuf here. Whoever reads the bytes must get
			// the same selector some other way to pick the matching branch in unpack or load.
			if (selector == 100)
			{
				if (null == stCRspTOUserFetchRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// destBuf is passed by ref, so the member's writes and any state change it makes
				// to the writer are visible to the caller after return.
				iRet = stCRspTOUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 101)
			{
				if (null == stCRspTOUserEnterRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 102)
			{
				if (null == stCRspTOUserLeaveRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 103)
			{
				if (null == stCRspTOUserSwitchTableMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 104)
			{
				if (null == stCRspTOUserHeartBeatMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 105)
			{
				if (null == stCNotifyTOGameNotify)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// Selector 105 is handled like every other branch; only the field and its type
				// differ.
				iRet = stCNotifyTOGameNotify.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 106)
			{
				if (null == stCRspTOUserQiangZhuangMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserQiangZhuangMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 107)
			{
				if (null == stCRspTOUserXiaZhuMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserXiaZhuMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 108)
			{
				if (null == stCRspTOUserRequestCardMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspTOUserRequestCardMsgPara.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 109)
			{
				if (null == stCRspGetPlayerTOGameInfo)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCRspGetPlayerTOGameInfo.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 110)
			{
				if (null == stCResponseTOTalkOnTable)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stCResponseTOTalkOnTable.pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			// An unknown selector reaches here with TDR_NO_ERROR, and this method has written
			// nothing.
			return iRet;
		}
		
		/// <summary>
		/// Same buffer checks as the byte-array pack, but for reading: buffer and size are wrapped
		/// in a TdrReadBuf and passed to the reader overload.
		/// </summary>
		public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so after an error it holds the reader's used
			// size at the point of failure rather than the length of a complete message. This
			// differs from pack, which leaves usedSize alone on failure.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		/// <summary>
		/// Unlike pack, unpack allocates the selected member when it is null, so a freshly
		/// constructed CTORoomRspMsg can be unpacked directly. An existing member is reused and
		/// handed to its own unpack.
		/// </summary>
		public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Same cutVer normalisation as pack, so both directions pass members the same version
			// for the same request.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Only the chosen member is read. Members filled by earlier calls with other selectors
			// keep their old contents, so the selector, not which fields are non-null, tells which
			// member is current.
			if (selector == 100)
			{
				if (null == stCRspTOUserFetchRoomMsgPara)
				{
					stCRspTOUserFetchRoomMsgPara = new CRspTOUserFetchRoomMsgPara();
				}
				iRet = stCRspTOUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
				// On error the member stays allocated and is not reset here before the code is
				// returned.
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 101)
			{
				if (null == stCRspTOUserEnterRoomMsgPara)
				{
					stCRspTOUserEnterRoomMsgPara = new CRspTOUserEnterRoomMsgPara();
				}
				iRet = stCRspTOUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 102)
			{
				if (null == stCRspTOUserLeaveRoomMsgPara)
				{
					stCRspTOUserLeaveRoomMsgPara = new CRspTOUserLeaveRoomMsgPara();
				}
				iRet = stCRspTOUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 103)
			{
				if (null == stCRspTOUserSwitchTableMsgPara)
				{
					stCRspTOUserSwitchTableMsgPara = new CRspTOUserSwitchTableMsgPara();
				}
				iRet = stCRspTOUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 104)
			{
				if (null == stCRspTOUserHeartBeatMsgPara)
				{
					stCRspTOUserHeartBeatMsgPara = new CRspTOUserHeartBeatMsgPara();
				}
				iRet = stCRspTOUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 105)
			{
				if (null == stCNotifyTOGameNotify)
				{
					stCNotifyTOGameNotify = new CNotifyTOGameNotify();
				}
				iRet = stCNotifyTOGameNotify.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 106)
			{
				if (null == stCRspTOUserQiangZhuangMsgPara)
				{
					stCRspTOUserQiangZhuangMsgPara = new CRspTOUserQiangZhuangMsgPara();
				}
				iRet = stCRspTOUserQiangZhuangMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 107)
			{
				if (null == stCRspTOUserXiaZhuMsgPara)
				{
					stCRspTOUserXiaZhuMsgPara = new CRspTOUserXiaZhuMsgPara();
				}
				iRet = stCRspTOUserXiaZhuMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 108)
			{
				if (null == stCRspTOUserRequestCardMsgPara)
				{
					stCRspTOUserRequestCardMsgPara = new CRspTOUserRequestCardMsgPara();
				}
				// Selector 108 follows the same allocate-then-unpack pattern; a failure here
				// leaves the other members untouched.
				iRet = stCRspTOUserRequestCardMsgPara.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 109)
			{
				if (null == stCRspGetPlayerTOGameInfo)
				{
					stCRspGetPlayerTOGameInfo = new CRspGetPlayerTOGameInfo();
				}
				iRet = stCRspGetPlayerTOGameInfo.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 110)
			{
				if (null == stCResponseTOTalkOnTable)
				{
					stCResponseTOTalkOnTable = new CResponseTOTalkOnTable();
				}
				iRet = stCResponseTOTalkOnTable.unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			// An unknown selector reaches here having read nothing and created no member.
			return iRet;
		}
		
		/// <summary>
		/// Byte-array entry for load, with the same buffer checks as unpack. usedSize is likewise
		/// written whether or not load succeeds.
		/// </summary>
		public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		/// <summary>
		/// Works like unpack, except that it first calls srcBuf.disableEndian() and then calls each
		/// member's load instead of its unpack.
		/// </summary>
		public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Called before the version check, so srcBuf's state changes even when the method
			// returns TDR_ERR_CUTVER_TOO_SMALL. Because srcBuf is passed by ref, the caller's
			// reader keeps that state after load returns.
			srcBuf.disableEndian();
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Selector dispatch and allocation on demand mirror unpack, so data for a given
			// selector must be loaded with that same selector.
			if (selector == 100)
			{
				if (null == stCRspTOUserFetchRoomMsgPara)
				{
					stCRspTOUserFetchRoomMsgPara = new CRspTOUserFetchRoomMsgPara();
				}
				iRet = stCRspTOUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 101)
			{
				if (null == stCRspTOUserEnterRoomMsgPara)
				{
					stCRspTOUserEnterRoomMsgPara = new CRspTOUserEnterRoomMsgPara();
				}
				iRet = stCRspTOUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 102)
			{
				if (null == stCRspTOUserLeaveRoomMsgPara)
				{
					stCRspTOUserLeaveRoomMsgPara = new CRspTOUserLeaveRoomMsgPara();
				}
				iRet = stCRspTOUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 103)
			{
				if (null == stCRspTOUserSwitchTableMsgPara)
				{
					stCRspTOUserSwitchTableMsgPara = new CRspTOUserSwitchTableMsgPara();
				}
				iRet = stCRspTOUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 104)
			{
				if (null == stCRspTOUserHeartBeatMsgPara)
				{
					stCRspTOUserHeartBeatMsgPara = new CRspTOUserHeartBeatMsgPara();
				}
				iRet = stCRspTOUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 105)
			{
				if (null == stCNotifyTOGameNotify)
				{
					stCNotifyTOGameNotify = new CNotifyTOGameNotify();
				}
				iRet = stCNotifyTOGameNotify.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 106)
			{
				if (null == stCRspTOUserQiangZhuangMsgPara)
				{
					stCRspTOUserQiangZhuangMsgPara = new CRspTOUserQiangZhuangMsgPara();
				}
				iRet = stCRspTOUserQiangZhuangMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 107)
			{
				if (null == stCRspTOUserXiaZhuMsgPara)
				{
					stCRspTOUserXiaZhuMsgPara = new CRspTOUserXiaZhuMsgPara();
				}
				iRet = stCRspTOUserXiaZhuMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 108)
			{
				if (null == stCRspTOUserRequestCardMsgPara)
				{
					stCRspTOUserRequestCardMsgPara = new CRspTOUserRequestCardMsgPara();
				}
				iRet = stCRspTOUserRequestCardMsgPara.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 109)
			{
				if (null == stCRspGetPlayerTOGameInfo)
				{
					stCRspGetPlayerTOGameInfo = new CRspGetPlayerTOGameInfo();
				}
				iRet = stCRspGetPlayerTOGameInfo.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			else if (selector == 110)
			{
				if (null == stCResponseTOTalkOnTable)
				{
					stCResponseTOTalkOnTable = new CResponseTOTalkOnTable();
				}
				iRet = stCResponseTOTalkOnTable.load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			// An unknown selector reaches here with TDR_NO_ERROR, although disableEndian has
			// already been applied to srcBuf.
			return iRet;
		}
		
		/// <summary>
		/// Private wrapper that renders into a new TdrVisualBuf and copies the text into buffer
		/// even when visualize returns an error. In that case buffer receives whatever text the
		/// visual buffer holds at that point.
		/// </summary>
		private TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
		{
			
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		/// <summary>
		/// Writes a header naming the selected field in brackets, then the member's own dump. No
		/// version check is done, and as with pack, a null member gives TDR_ERR_ARG_IS_NULL rather
		/// than being created.
		/// </summary>
		public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (selector == 100)
			{
				if (null == stCRspTOUserFetchRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The header is printed at the caller's indent before the member is asked for
				// anything, so a member failure still leaves this header in destBuf.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserFetchRoomMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged, while a non-negative one is
				// increased by one for the nested dump. Indent 2 prints the header at 2 and the
				// member at 3; indent -1 passes -1 to both.
				if (0 > indent)
				{
					iRet = stCRspTOUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserFetchRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 101)
			{
				if (null == stCRspTOUserEnterRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserEnterRoomMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserEnterRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 102)
			{
				if (null == stCRspTOUserLeaveRoomMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserLeaveRoomMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserLeaveRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 103)
			{
				if (null == stCRspTOUserSwitchTableMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserSwitchTableMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserSwitchTableMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 104)
			{
				if (null == stCRspTOUserHeartBeatMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserHeartBeatMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserHeartBeatMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 105)
			{
				if (null == stCNotifyTOGameNotify)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The bracketed label is the field name written out as a string, so renaming a
				// field without updating its label leaves dumps showing the old name.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCNotifyTOGameNotify]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCNotifyTOGameNotify.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCNotifyTOGameNotify.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 106)
			{
				if (null == stCRspTOUserQiangZhuangMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserQiangZhuangMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserQiangZhuangMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserQiangZhuangMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 107)
			{
				if (null == stCRspTOUserXiaZhuMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserXiaZhuMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserXiaZhuMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserXiaZhuMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 108)
			{
				if (null == stCRspTOUserRequestCardMsgPara)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTOUserRequestCardMsgPara]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspTOUserRequestCardMsgPara.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspTOUserRequestCardMsgPara.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 109)
			{
				if (null == stCRspGetPlayerTOGameInfo)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspGetPlayerTOGameInfo]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCRspGetPlayerTOGameInfo.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCRspGetPlayerTOGameInfo.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if (selector == 110)
			{
				if (null == stCResponseTOTalkOnTable)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The last branch uses the same header-then-member order and the same indent rule
				// as the others.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCResponseTOTalkOnTable]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stCResponseTOTalkOnTable.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stCResponseTOTalkOnTable.visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// An unknown selector reaches here having printed nothing.
			return iRet;
		}
		
		/// <summary>
		/// Union members, all public and null until filled. Field order matches selector order,
		/// from stCRspTOUserFetchRoomMsgPara for 100 to stCResponseTOTalkOnTable for 110, and
		/// callers may assign a member directly before pack or visualize.
		/// </summary>
		public CRspTOUserFetchRoomMsgPara stCRspTOUserFetchRoomMsgPara;
		public CRspTOUserEnterRoomMsgPara stCRspTOUserEnterRoomMsgPara;
		public CRspTOUserLeaveRoomMsgPara stCRspTOUserLeaveRoomMsgPara;
		public CRspTOUserSwitchTableMsgPara stCRspTOUserSwitchTableMsgPara;
		public CRspTOUserHeartBeatMsgPara stCRspTOUserHeartBeatMsgPara;
		public CNotifyTOGameNotify stCNotifyTOGameNotify;
		public CRspTOUserQiangZhuangMsgPara stCRspTOUserQiangZhuangMsgPara;
		public CRspTOUserXiaZhuMsgPara stCRspTOUserXiaZhuMsgPara;
		public CRspTOUserRequestCardMsgPara stCRspTOUserRequestCardMsgPara;
		public CRspGetPlayerTOGameInfo stCRspGetPlayerTOGameInfo;
		public CResponseTOTalkOnTable stCResponseTOTalkOnTable;
	}
}
