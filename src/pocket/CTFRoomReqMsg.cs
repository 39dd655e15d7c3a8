/*
 * Holds one request payload out of a fixed set of room and table requests, and picks which one is
 * meant by a numeric selector: 100–104 and 106–110, with no field for 105. Each of construct,
 * pack, unpack, load and visualize compares the selector against these values in turn and forwards
 * to the matching field's method of the same name. The byte-array overloads wrap the array in a
 * TDR read or write buffer and call the buffer overloads. pack writes only the chosen payload and
 * not the selector, so the receiver must already know the selector to call unpack or load. A
 * selector with no branch runs none of the calls and returns TDR_NO_ERROR.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
public class CTFRoomReqMsg
{
	/// <summary>
	/// Each field belongs to exactly one selector. A field stays null until construct, unpack or
	/// load runs with its selector. Using a new selector leaves the other fields as they were, so
	/// several fields can be non-null at once; only the selector passed to each call decides which
	/// one is used.
	/// </summary>
	public CReqTFUserFetchRoomMsgPara stCReqTFUserFetchRoomMsgPara;
	public CReqTFUserEnterRoomMsgPara stCReqTFUserEnterRoomMsgPara;
	public CReqTFUserLeaveRoomMsgPara stCReqTFUserLeaveRoomMsgPara;
	public CReqTFUserSwitchTableMsgPara stCReqTFUserSwitchTableMsgPara;
	public CReqTFUserHeartBeatMsgPara stCReqTFUserHeartBeatMsgPara;
	public CReqTFUserBetMsgPara stCReqTFUserBetMsgPara;
	public CReqTFUserGiveUpMsgPara stCReqTFUserGiveUpMsgPara;
	public CReqGetPlayerTFGameInfo stCReqGetPlayerTFGameInfo;
	public CRequestTalkOnTable stCRequestTalkOnTable;
	/// <summary>
	/// Selector 110 maps to this field, whose name differs from its type CReqTFShowBalls; the
	/// visualize label uses the field name.
	/// </summary>
	public CReqTFShowBalls stCRequestTFShowBalls;



	/// <summary>
	/// With every field null, pack and visualize return TDR_ERR_ARG_IS_NULL for any known selector.
	/// The field must first be filled by construct, unpack, load or direct assignment.
	/// </summary>
	public CTFRoomReqMsg()
	{
		stCReqTFUserFetchRoomMsgPara = null;
		stCReqTFUserEnterRoomMsgPara = null;
		stCReqTFUserLeaveRoomMsgPara = null;
		stCReqTFUserSwitchTableMsgPara = null;
		stCReqTFUserHeartBeatMsgPara = null;
		stCReqTFUserBetMsgPara = null;
		stCReqTFUserGiveUpMsgPara = null;
		stCReqGetPlayerTFGameInfo = null;
		stCRequestTalkOnTable = null;
		stCRequestTFShowBalls = null;
	}

	/// <summary>
	/// Both limits are 1, so the clamp in pack, unpack and load turns every cutVer into 1: 0
	/// becomes 1, 1 stays 1, and 7 becomes 1. After that the BASEVERSION comparison never returns
	/// TDR_ERR_CUTVER_TOO_SMALL.
	/// </summary>
	public static readonly uint BASEVERSION = (uint)(1);
	public static readonly uint CURRVERSION = (uint)(1);

	/// <summary>
	/// Creates the selected field if it is null, then calls its construct. An existing instance is
	/// reused and passed to construct again. Returns the first non-success code, or TDR_NO_ERROR
	/// when the selector matches no branch and nothing is created.
	/// </summary>
	public TdrError.ErrorType construct(long selector)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (selector == 100)
		{
			if (stCReqTFUserFetchRoomMsgPara == null)
			{
				stCReqTFUserFetchRoomMsgPara = new CReqTFUserFetchRoomMsgPara();
			}
			// Runs on both newly created and reused instances, so calling construct again on the
			// same selector goes through the payload's own construct each time.
			iRet = stCReqTFUserFetchRoomMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 101)
		{
			if (stCReqTFUserEnterRoomMsgPara == null)
			{
				stCReqTFUserEnterRoomMsgPara = new CReqTFUserEnterRoomMsgPara();
			}
			iRet = stCReqTFUserEnterRoomMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 102)
		{
			if (stCReqTFUserLeaveRoomMsgPara == null)
			{
				stCReqTFUserLeaveRoomMsgPara = new CReqTFUserLeaveRoomMsgPara();
			}
			iRet = stCReqTFUserLeaveRoomMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 103)
		{
			if (stCReqTFUserSwitchTableMsgPara == null)
			{
				stCReqTFUserSwitchTableMsgPara = new CReqTFUserSwitchTableMsgPara();
			}
			iRet = stCReqTFUserSwitchTableMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 104)
		{
			if (stCReqTFUserHeartBeatMsgPara == null)
			{
				stCReqTFUserHeartBeatMsgPara = new CReqTFUserHeartBeatMsgPara();
			}
			iRet = stCReqTFUserHeartBeatMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 106)
		{
			if (stCReqTFUserBetMsgPara == null)
			{
				stCReqTFUserBetMsgPara = new CReqTFUserBetMsgPara();
			}
			iRet = stCReqTFUserBetMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 107)
		{
			if (stCReqTFUserGiveUpMsgPara == null)
			{
				stCReqTFUserGiveUpMsgPara = new CReqTFUserGiveUpMsgPara();
			}
			iRet = stCReqTFUserGiveUpMsgPara.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 108)
		{
			if (stCReqGetPlayerTFGameInfo == null)
			{
				stCReqGetPlayerTFGameInfo = new CReqGetPlayerTFGameInfo();
			}
			iRet = stCReqGetPlayerTFGameInfo.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 109)
		{
			if (stCRequestTalkOnTable == null)
			{
				stCRequestTalkOnTable = new CRequestTalkOnTable();
			}
			iRet = stCRequestTalkOnTable.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 110)
		{
			if (stCRequestTFShowBalls == null)
			{
				stCRequestTFShowBalls = new CReqTFShowBalls();
			}
			iRet = stCRequestTFShowBalls.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		}
		// Reached with the last payload's success code, or with the initial TDR_NO_ERROR when the
		// selector, for example 105, matched no branch.
		return iRet;
	}

	/// <summary>
	/// Rejects an empty array, or a size larger than the array: a 64-byte array with size 128
	/// returns TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written. The buffer and usedSize
	/// outputs change only when packing succeeds and are left as they were on error.
	/// </summary>
	public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// buffer is a ref parameter, so the caller's variable is reassigned to whatever the
			// write buffer reports as its start, and usedSize is set to the bytes it reports as
			// written.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	/// <summary>
	/// Unlike unpack and load, this path never creates a missing payload. A null field for the
	/// chosen selector returns TDR_ERR_ARG_IS_NULL, and nothing for that payload is written to
	/// destBuf.
	/// </summary>
	public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
	{
		// A cutVer of 0 means use the current version, and anything above CURRVERSION is lowered
		// to it. The clamped value is passed on to the payload's pack.
		if(cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		if(BASEVERSION > cutVer){ return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (selector == 100)
		{
			// This null check is what makes an earlier construct or assignment necessary before
			// packing.
			if (stCReqTFUserFetchRoomMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 101)
		{
			if (stCReqTFUserEnterRoomMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 102)
		{
			if (stCReqTFUserLeaveRoomMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 103)
		{
			if (stCReqTFUserSwitchTableMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 104)
		{
			if (stCReqTFUserHeartBeatMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 106)
		{
			if (stCReqTFUserBetMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserBetMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 107)
		{
			if (stCReqTFUserGiveUpMsgPara == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqTFUserGiveUpMsgPara.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 108)
		{
			if (stCReqGetPlayerTFGameInfo == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCReqGetPlayerTFGameInfo.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 109)
		{
			if (stCRequestTalkOnTable == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCRequestTalkOnTable.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 110)
		{
			if (stCRequestTFShowBalls == null) 
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			iRet = stCRequestTFShowBalls.pack(ref destBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		}
		// An unmatched selector returns success here without touching destBuf.
		return iRet;
	}

	/// <summary>
	/// Same buffer checks as the pack overload. Unlike pack, usedSize is set whether or not unpack
	/// succeeds, so after an error it holds the read buffer's used count at the point of failure.
	/// </summary>
	public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
		// Runs on both success and failure paths, and runs before iRet is returned.
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Creates the selected payload if it is null and hands it the shared read buffer, so its
	/// unpack reads from srcBuf's current position. An existing instance is reused rather than
	/// replaced. An unmatched selector reads nothing and returns TDR_NO_ERROR.
	/// </summary>
	public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
	{
		if(cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		if(BASEVERSION > cutVer){ return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (selector == 100)
		{
			// Allocating here lets a freshly constructed message be unpacked directly, without a
			// construct call first.
			if (stCReqTFUserFetchRoomMsgPara == null)
			{
				stCReqTFUserFetchRoomMsgPara = new CReqTFUserFetchRoomMsgPara();
			}
			iRet = stCReqTFUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 101)
		{
			if (stCReqTFUserEnterRoomMsgPara == null)
			{
				stCReqTFUserEnterRoomMsgPara = new CReqTFUserEnterRoomMsgPara();
			}
			iRet = stCReqTFUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 102)
		{
			if (stCReqTFUserLeaveRoomMsgPara == null)
			{
				stCReqTFUserLeaveRoomMsgPara = new CReqTFUserLeaveRoomMsgPara();
			}
			iRet = stCReqTFUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 103)
		{
			if (stCReqTFUserSwitchTableMsgPara == null)
			{
				stCReqTFUserSwitchTableMsgPara = new CReqTFUserSwitchTableMsgPara();
			}
			iRet = stCReqTFUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 104)
		{
			if (stCReqTFUserHeartBeatMsgPara == null)
			{
				stCReqTFUserHeartBeatMsgPara = new CReqTFUserHeartBeatMsgPara();
			}
			iRet = stCReqTFUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 106)
		{
			if (stCReqTFUserBetMsgPara == null)
			{
				stCReqTFUserBetMsgPara = new CReqTFUserBetMsgPara();
			}
			iRet = stCReqTFUserBetMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 107)
		{
			if (stCReqTFUserGiveUpMsgPara == null)
			{
				stCReqTFUserGiveUpMsgPara = new CReqTFUserGiveUpMsgPara();
			}
			iRet = stCReqTFUserGiveUpMsgPara.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 108)
		{
			if (stCReqGetPlayerTFGameInfo == null)
			{
				stCReqGetPlayerTFGameInfo = new CReqGetPlayerTFGameInfo();
			}
			iRet = stCReqGetPlayerTFGameInfo.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 109)
		{
			if (stCRequestTalkOnTable == null)
			{
				stCRequestTalkOnTable = new CRequestTalkOnTable();
			}
			iRet = stCRequestTalkOnTable.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 110)
		{
			if (stCRequestTFShowBalls == null)
			{
				stCRequestTFShowBalls = new CReqTFShowBalls();
			}
			iRet = stCRequestTFShowBalls.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		}
		// Only the first failing payload code is returned. Success means the chosen payload's
		// unpack returned TDR_NO_ERROR, or no branch ran.
		return iRet;
	}

	/// <summary>
	/// Mirrors the unpack byte-array overload: the same parameter checks, and usedSize is copied
	/// back even when load fails.
	/// </summary>
	public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Follows the same selector dispatch and lazy creation as unpack, but calls each payload's
	/// load instead of unpack. It also changes the read buffer's state first.
	/// </summary>
	public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Called on the caller's buffer, since srcBuf is passed by ref, before the version check.
		// The call therefore stays in effect on that buffer even when load returns an error, and
		// any later reads from it see the changed state.
		srcBuf.disableEndian();
		// The same clamp as pack and unpack, applied after the buffer call above.
		if(cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		if(BASEVERSION > cutVer){ return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (selector == 100)
		{
			if (stCReqTFUserFetchRoomMsgPara == null)
			{
				stCReqTFUserFetchRoomMsgPara = new CReqTFUserFetchRoomMsgPara();
			}
			iRet = stCReqTFUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 101)
		{
			if (stCReqTFUserEnterRoomMsgPara == null)
			{
				stCReqTFUserEnterRoomMsgPara = new CReqTFUserEnterRoomMsgPara();
			}
			iRet = stCReqTFUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 102)
		{
			if (stCReqTFUserLeaveRoomMsgPara == null)
			{
				stCReqTFUserLeaveRoomMsgPara = new CReqTFUserLeaveRoomMsgPara();
			}
			iRet = stCReqTFUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 103)
		{
			if (stCReqTFUserSwitchTableMsgPara == null)
			{
				stCReqTFUserSwitchTableMsgPara = new CReqTFUserSwitchTableMsgPara();
			}
			iRet = stCReqTFUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 104)
		{
			if (stCReqTFUserHeartBeatMsgPara == null)
			{
				stCReqTFUserHeartBeatMsgPara = new CReqTFUserHeartBeatMsgPara();
			}
			iRet = stCReqTFUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 106)
		{
			if (stCReqTFUserBetMsgPara == null)
			{
				stCReqTFUserBetMsgPara = new CReqTFUserBetMsgPara();
			}
			iRet = stCReqTFUserBetMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 107)
		{
			if (stCReqTFUserGiveUpMsgPara == null)
			{
				stCReqTFUserGiveUpMsgPara = new CReqTFUserGiveUpMsgPara();
			}
			iRet = stCReqTFUserGiveUpMsgPara.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 108)
		{
			if (stCReqGetPlayerTFGameInfo == null)
			{
				stCReqGetPlayerTFGameInfo = new CReqGetPlayerTFGameInfo();
			}
			iRet = stCReqGetPlayerTFGameInfo.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 109)
		{
			if (stCRequestTalkOnTable == null)
			{
				stCRequestTalkOnTable = new CRequestTalkOnTable();
			}
			iRet = stCRequestTalkOnTable.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 110)
		{
			if (stCRequestTFShowBalls == null)
			{
				stCRequestTFShowBalls = new CReqTFShowBalls();
			}
			iRet = stCRequestTFShowBalls.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		}
		// As in unpack, an unmatched selector returns TDR_NO_ERROR and leaves srcBuf unread apart
		// from the call above.
		return iRet;
	}

	/// <summary>
	/// Has no access modifier, so it is private to this class. It starts from a new, empty
	/// TdrVisualBuf and assigns its text to buffer even when visualize returns an error, so the
	/// caller may receive partial output.
	/// </summary>
	TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(selector, ref visualBuf, indent, separator);
		buffer = visualBuf.getVisualBuf();
		return iRet;
	}

	/// <summary>
	/// Writes the selected field's name in brackets at the given indent, then the payload's own
	/// text. Returns TDR_ERR_ARG_IS_NULL when that field is null. No version clamp is applied here,
	/// and an unmatched selector writes nothing and returns TDR_NO_ERROR.
	/// </summary>
	public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (selector == 100)
		{
			if (stCReqTFUserFetchRoomMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		// The label is the field name in brackets and is written before the payload, so a failure
		// in the payload's visualize leaves the label already in destBuf.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserFetchRoomMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		// A negative indent is passed on unchanged rather than incremented. With indent 2 the
		// label is at 2 and the payload at 3, while with indent -1 both use -1, so adding 1 cannot
		// turn a negative indent into 0.
		if (0 > indent) 
		{
			iRet = stCReqTFUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserFetchRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 101)
		{
			if (stCReqTFUserEnterRoomMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		// Same shape as the selector 100 branch: null check, bracketed label, then the payload at
		// indent + 1 when indent is zero or more.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserEnterRoomMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserEnterRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 102)
		{
			if (stCReqTFUserLeaveRoomMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserLeaveRoomMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserLeaveRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 103)
		{
			if (stCReqTFUserSwitchTableMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserSwitchTableMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserSwitchTableMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 104)
		{
			if (stCReqTFUserHeartBeatMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserHeartBeatMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserHeartBeatMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 106)
		{
			// The selector 106 branch, for stCReqTFUserBetMsgPara. As in every branch here, the
			// label is printed before the nested payload is visualized.
			if (stCReqTFUserBetMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserBetMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserBetMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserBetMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 107)
		{
			if (stCReqTFUserGiveUpMsgPara == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTFUserGiveUpMsgPara]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqTFUserGiveUpMsgPara.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqTFUserGiveUpMsgPara.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 108)
		{
			if (stCReqGetPlayerTFGameInfo == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqGetPlayerTFGameInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCReqGetPlayerTFGameInfo.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCReqGetPlayerTFGameInfo.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 109)
		{
			if (stCRequestTalkOnTable == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestTalkOnTable]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		if (0 > indent) 
		{
			iRet = stCRequestTalkOnTable.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCRequestTalkOnTable.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		} else
		if (selector == 110)
		{
			// The selector 110 label uses the field name stCRequestTFShowBalls, not the type name.
			if (stCRequestTFShowBalls == null)
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestTFShowBalls]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
		// The same indent rule as the other branches: a negative indent is kept and a non-negative
		// one is increased by one for the nested payload.
		if (0 > indent) 
		{
			iRet = stCRequestTFShowBalls.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stCRequestTFShowBalls.visualize(ref destBuf, indent + 1, separator);
		}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
		}
		// Returns the chosen payload's visualize result. With an unmatched selector, destBuf is
		// left untouched and the result is still TDR_NO_ERROR.
		return iRet;
	}

}

}
