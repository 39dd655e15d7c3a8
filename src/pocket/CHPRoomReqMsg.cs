/*
 * Holds one request payload, chosen by a numeric selector, and moves it between objects and TDR
 * binary buffers or readable text. Each public operation takes the selector, picks the one
 * matching member field and hands the work to that member's own construct, load, pack, unpack or
 * visualize. The class keeps no record of which member is active, so the caller must pass the same
 * selector on both sides of a round trip. Byte-array overloads check the array, wrap it in a
 * TdrReadBuf or TdrWriteBuf, and call the buffer-object overloads, which clamp the version before
 * dispatching.
 */
namespace Pocket
{
    using tsf4g_tdr_csharp;

    /// <summary>
    /// Eleven payload fields share this class, but each call touches only the field whose selector
    /// matches. Branches exist for 100 to 104 and 106 to 111; several are written in hex, so 0x65
    /// is 101. Any other value, 105 included, matches no branch, and the call returns TDR_NO_ERROR
    /// without reading, writing or creating anything.
    /// </summary>
    public class CHPRoomReqMsg
    {
        /// <summary>
        /// Lowest version that load, pack and unpack accept after clamping; a clamped cutVer below
        /// it yields TDR_ERR_CUTVER_TOO_SMALL.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Used in place of cutVer when the caller passes 0 or a value above it, so with both
        /// constants at 1, a cutVer of 0, 1 or 7 ends up as 1.
        /// </summary>
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Each field below is the payload for one selector and stays null until construct, load or
        /// unpack creates it or the caller assigns it; pack and visualize return
        /// TDR_ERR_ARG_IS_NULL instead of creating it.
        /// </summary>
        public CReqGetPlayerHPGameInfo stCReqGetPlayerHPGameInfo;
        public CReqHPOperAutoXZ stCReqHPOperAutoXZ;
        public CReqHPGetXianJiaTrend stCReqHPGetXianJiaTrend;
        public CReqHPUserEnterRoomMsgPara stCReqHPUserEnterRoomMsgPara;
        public CReqHPUserFetchRoomMsgPara stCReqHPUserFetchRoomMsgPara;
        public CReqHPUserHeartBeatMsgPara stCReqHPUserHeartBeatMsgPara;
        public CReqHPUserLeaveRoomMsgPara stCReqHPUserLeaveRoomMsgPara;
        public CReqHPUserSwitchTableMsgPara stCReqHPUserSwitchTableMsgPara;
        public CReqHPUserXiaZhuMsgPara stCReqHPUserXiaZhuMsgPara;
        public CRequestHPGetXZInfo stCRequestHPGetXZInfo;
        public CRequestHPTalkOnTable stCRequestHPTalkOnTable;

        /// <summary>
        /// Starts every payload as null, so the first pack or visualize for any selector fails with
        /// TDR_ERR_ARG_IS_NULL unless construct, load, unpack or the caller fills that field first.
        /// </summary>
        public CHPRoomReqMsg()
        {
            this.stCReqHPUserFetchRoomMsgPara = null;
            this.stCReqHPUserEnterRoomMsgPara = null;
            this.stCReqHPUserLeaveRoomMsgPara = null;
            this.stCReqHPUserSwitchTableMsgPara = null;
            this.stCReqHPUserHeartBeatMsgPara = null;
            this.stCReqHPUserXiaZhuMsgPara = null;
            this.stCReqGetPlayerHPGameInfo = null;
            this.stCRequestHPTalkOnTable = null;
            this.stCRequestHPGetXZInfo = null;
            this.stCReqHPGetXianJiaTrend = null;
            this.stCReqHPOperAutoXZ = null;
        }

        /// <summary>
        /// Prepares only the payload for the given selector: it creates the object if the field is
        /// null, then calls that object's construct and returns the result. Fields for other
        /// selectors are left exactly as they were.
        /// </summary>
        public TdrError.ErrorType construct(long selector)
        {
            // Stays TDR_NO_ERROR when the selector matches no branch, so an unknown selector is
            // reported as success.
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 maps to stCReqHPUserFetchRoomMsgPara; the branches below compare
            // against 0x65 (101) through 111 in the same way, each tied to one field.
            if (selector == 100L)
            {
                if (this.stCReqHPUserFetchRoomMsgPara == null)
                {
                    // Allocating only when the field is null keeps any object the caller assigned
                    // earlier, so construct runs on that same instance.
                    this.stCReqHPUserFetchRoomMsgPara = new CReqHPUserFetchRoomMsgPara();
                }
                type = this.stCReqHPUserFetchRoomMsgPara.construct();
                // A failing construct is returned at once; because it is the branch's last step,
                // this gives the same value as falling through to the final return.
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x65L)
            {
                if (this.stCReqHPUserEnterRoomMsgPara == null)
                {
                    this.stCReqHPUserEnterRoomMsgPara = new CReqHPUserEnterRoomMsgPara();
                }
                type = this.stCReqHPUserEnterRoomMsgPara.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x66L)
            {
                if (this.stCReqHPUserLeaveRoomMsgPara == null)
                {
                    this.stCReqHPUserLeaveRoomMsgPara = new CReqHPUserLeaveRoomMsgPara();
                }
                type = this.stCReqHPUserLeaveRoomMsgPara.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x67L)
            {
                if (this.stCReqHPUserSwitchTableMsgPara == null)
                {
                    this.stCReqHPUserSwitchTableMsgPara = new CReqHPUserSwitchTableMsgPara();
                }
                type = this.stCReqHPUserSwitchTableMsgPara.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x68L)
            {
                if (this.stCReqHPUserHeartBeatMsgPara == null)
                {
                    this.stCReqHPUserHeartBeatMsgPara = new CReqHPUserHeartBeatMsgPara();
                }
                type = this.stCReqHPUserHeartBeatMsgPara.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6aL)
            {
                // Selector 0x6a is 106; no branch tests 105, so that value is handled like any
                // other unmatched selector.
                if (this.stCReqHPUserXiaZhuMsgPara == null)
                {
                    this.stCReqHPUserXiaZhuMsgPara = new CReqHPUserXiaZhuMsgPara();
                }
                type = this.stCReqHPUserXiaZhuMsgPara.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6bL)
            {
                if (this.stCReqGetPlayerHPGameInfo == null)
                {
                    this.stCReqGetPlayerHPGameInfo = new CReqGetPlayerHPGameInfo();
                }
                type = this.stCReqGetPlayerHPGameInfo.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6cL)
            {
                if (this.stCRequestHPTalkOnTable == null)
                {
                    this.stCRequestHPTalkOnTable = new CRequestHPTalkOnTable();
                }
                type = this.stCRequestHPTalkOnTable.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6dL)
            {
                if (this.stCRequestHPGetXZInfo == null)
                {
                    this.stCRequestHPGetXZInfo = new CRequestHPGetXZInfo();
                }
                type = this.stCRequestHPGetXZInfo.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 110L)
            {
                // Selector 110 is written in decimal while its neighbours use hex; 0x6d is 109, so
                // the branches cover every value from 106 to 111.
                if (this.stCReqHPGetXianJiaTrend == null)
                {
                    this.stCReqHPGetXianJiaTrend = new CReqHPGetXianJiaTrend();
                }
                type = this.stCReqHPGetXianJiaTrend.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
			else if (selector == 111L)
            {
                if (this.stCReqHPOperAutoXZ == null)
                {
                    this.stCReqHPOperAutoXZ = new CReqHPOperAutoXZ();
                }
                type = this.stCReqHPOperAutoXZ.construct();
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            // Always TDR_NO_ERROR at this point, because every branch returns early when its
            // construct fails.
            return type;
        }

        /// <summary>
        /// Reads a payload from the first size bytes of buffer. An empty array, or a size larger
        /// than the array, gets TDR_ERR_INVALID_BUFFER_PARAMETER; otherwise the bytes are wrapped
        /// in a TdrReadBuf and passed to the buffer-object overload. A null array throws
        /// NullReferenceException at GetLength instead of returning an error code.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            TdrError.ErrorType type;
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // size, not the array length, is what is handed to TdrReadBuf as the readable extent.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type2 = type = this.load(selector, ref srcBuf, cutVer);
            // usedSize is written whether or not the read succeeded, so after a failure it holds
            // the count the read buffer reports at the point it stopped.
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// Buffer-object form of load. Unlike unpack, it first calls disableEndian on the read
        /// buffer; that call is the only difference between the two reading paths in this class,
        /// and its effect is decided inside TdrReadBuf.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            // Clamps the version: 0 means "use the current version", and anything newer than
            // CURRVERSION is lowered to it, so a cutVer of 0 or 3 becomes 1 while 1 stays 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // With BASEVERSION and CURRVERSION both at 1, the clamped value is always 1 and this
            // check passes; it rejects only a clamped value below BASEVERSION.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            // The selector picks which payload is read; a missing payload is created first so its
            // load has an object to fill.
            if (selector == 100L)
            {
                if (this.stCReqHPUserFetchRoomMsgPara == null)
                {
                    this.stCReqHPUserFetchRoomMsgPara = new CReqHPUserFetchRoomMsgPara();
                }
                // The payload's own load reads from srcBuf and the same buffer object is carried
                // through, so getUsedSize in the byte-array overload reflects what this call
                // consumed.
                type = this.stCReqHPUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x65L)
            {
                if (this.stCReqHPUserEnterRoomMsgPara == null)
                {
                    this.stCReqHPUserEnterRoomMsgPara = new CReqHPUserEnterRoomMsgPara();
                }
                type = this.stCReqHPUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x66L)
            {
                if (this.stCReqHPUserLeaveRoomMsgPara == null)
                {
                    this.stCReqHPUserLeaveRoomMsgPara = new CReqHPUserLeaveRoomMsgPara();
                }
                type = this.stCReqHPUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x67L)
            {
                if (this.stCReqHPUserSwitchTableMsgPara == null)
                {
                    this.stCReqHPUserSwitchTableMsgPara = new CReqHPUserSwitchTableMsgPara();
                }
                type = this.stCReqHPUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x68L)
            {
                if (this.stCReqHPUserHeartBeatMsgPara == null)
                {
                    this.stCReqHPUserHeartBeatMsgPara = new CReqHPUserHeartBeatMsgPara();
                }
                type = this.stCReqHPUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6aL)
            {
                if (this.stCReqHPUserXiaZhuMsgPara == null)
                {
                    this.stCReqHPUserXiaZhuMsgPara = new CReqHPUserXiaZhuMsgPara();
                }
                type = this.stCReqHPUserXiaZhuMsgPara.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6bL)
            {
                if (this.stCReqGetPlayerHPGameInfo == null)
                {
                    this.stCReqGetPlayerHPGameInfo = new CReqGetPlayerHPGameInfo();
                }
                type = this.stCReqGetPlayerHPGameInfo.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6cL)
            {
                if (this.stCRequestHPTalkOnTable == null)
                {
                    this.stCRequestHPTalkOnTable = new CRequestHPTalkOnTable();
                }
                type = this.stCRequestHPTalkOnTable.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6dL)
            {
                if (this.stCRequestHPGetXZInfo == null)
                {
                    this.stCRequestHPGetXZInfo = new CRequestHPGetXZInfo();
                }
                type = this.stCRequestHPGetXZInfo.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 110L)
            {
                if (this.stCReqHPGetXianJiaTrend == null)
                {
                    this.stCReqHPGetXianJiaTrend = new CReqHPGetXianJiaTrend();
                }
                type = this.stCReqHPGetXianJiaTrend.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
			else if (selector == 111L)
            {
                if (this.stCReqHPOperAutoXZ == null)
                {
                    this.stCReqHPOperAutoXZ = new CReqHPOperAutoXZ();
                }
                type = this.stCReqHPOperAutoXZ.load(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            // TDR_NO_ERROR here means either the chosen payload loaded without error, or the
            // selector had no branch and no payload bytes were read.
            return type;
        }

        /// <summary>
        /// Writes the selected payload into buffer, using at most size bytes, with the same
        /// empty-array and oversize checks as load. On success, buffer is replaced with
        /// destBuf.getBeginPtr() and usedSize is set from the write buffer; on any failure, both
        /// keep the values the caller passed in.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            TdrError.ErrorType type;
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // size, not the array length, is the capacity handed to TdrWriteBuf.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType type2 = type = this.pack(selector, ref destBuf, cutVer);
            if (type2 == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // Callers should take the result from buffer and usedSize after the call, since
                // buffer is reassigned through ref to the array the write buffer returns.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return type;
        }

        /// <summary>
        /// Buffer-object form of pack. It applies the same version clamp as load before writing,
        /// and unlike the reading paths it never creates a payload.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Same clamp as load: a cutVer of 0 or above 1 is treated as 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            // A null payload for the chosen selector is an error here, because there is nothing to
            // write. A caller must set the field or call construct with the same selector first,
            // for example construct(0x68) and then pack(0x68, ...) for
            // stCReqHPUserHeartBeatMsgPara.
            if (selector == 100L)
            {
                if (this.stCReqHPUserFetchRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // Writes only this payload; this method writes no selector value, so the reading
                // side must get the selector another way and pass it to load or unpack.
                type = this.stCReqHPUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x65L)
            {
                if (this.stCReqHPUserEnterRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x66L)
            {
                if (this.stCReqHPUserLeaveRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x67L)
            {
                if (this.stCReqHPUserSwitchTableMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x68L)
            {
                if (this.stCReqHPUserHeartBeatMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6aL)
            {
                // Selector 106 follows 104 here too; as in every method of this class, 105 has no
                // branch.
                if (this.stCReqHPUserXiaZhuMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPUserXiaZhuMsgPara.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6bL)
            {
                if (this.stCReqGetPlayerHPGameInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqGetPlayerHPGameInfo.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6cL)
            {
                if (this.stCRequestHPTalkOnTable == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCRequestHPTalkOnTable.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6dL)
            {
                if (this.stCRequestHPGetXZInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCRequestHPGetXZInfo.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 110L)
            {
                if (this.stCReqHPGetXianJiaTrend == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPGetXianJiaTrend.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
			else if (selector == 111L)
            {
                if (this.stCReqHPOperAutoXZ == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = this.stCReqHPOperAutoXZ.pack(ref destBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            // A selector with no branch returns TDR_NO_ERROR without calling any payload's pack,
            // so a wrong selector shows up as nothing written rather than as an error.
            return type;
        }

        /// <summary>
        /// Same checks and wrapping as the byte-array load, but it dispatches to unpack, so
        /// disableEndian is never called on the read buffer; usedSize is again set whatever the
        /// result.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            TdrError.ErrorType type;
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // As in load, size bounds the TdrReadBuf instead of the full array length.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type2 = type = this.unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// Reads the selected payload with its unpack after the same version clamp as load and
        /// pack, creating the payload when its field is null.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            // cutVer of 0 or above CURRVERSION becomes CURRVERSION, which is 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            // An existing payload object is reused instead of reallocated, so unpacking twice into
            // the same instance calls unpack on the object already held in the field.
            if (selector == 100L)
            {
                if (this.stCReqHPUserFetchRoomMsgPara == null)
                {
                    this.stCReqHPUserFetchRoomMsgPara = new CReqHPUserFetchRoomMsgPara();
                }
                type = this.stCReqHPUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x65L)
            {
                if (this.stCReqHPUserEnterRoomMsgPara == null)
                {
                    this.stCReqHPUserEnterRoomMsgPara = new CReqHPUserEnterRoomMsgPara();
                }
                type = this.stCReqHPUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x66L)
            {
                if (this.stCReqHPUserLeaveRoomMsgPara == null)
                {
                    this.stCReqHPUserLeaveRoomMsgPara = new CReqHPUserLeaveRoomMsgPara();
                }
                type = this.stCReqHPUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x67L)
            {
                if (this.stCReqHPUserSwitchTableMsgPara == null)
                {
                    this.stCReqHPUserSwitchTableMsgPara = new CReqHPUserSwitchTableMsgPara();
                }
                type = this.stCReqHPUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x68L)
            {
                if (this.stCReqHPUserHeartBeatMsgPara == null)
                {
                    this.stCReqHPUserHeartBeatMsgPara = new CReqHPUserHeartBeatMsgPara();
                }
                type = this.stCReqHPUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6aL)
            {
                if (this.stCReqHPUserXiaZhuMsgPara == null)
                {
                    this.stCReqHPUserXiaZhuMsgPara = new CReqHPUserXiaZhuMsgPara();
                }
                type = this.stCReqHPUserXiaZhuMsgPara.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6bL)
            {
                if (this.stCReqGetPlayerHPGameInfo == null)
                {
                    this.stCReqGetPlayerHPGameInfo = new CReqGetPlayerHPGameInfo();
                }
                type = this.stCReqGetPlayerHPGameInfo.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6cL)
            {
                if (this.stCRequestHPTalkOnTable == null)
                {
                    this.stCRequestHPTalkOnTable = new CRequestHPTalkOnTable();
                }
                type = this.stCRequestHPTalkOnTable.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6dL)
            {
                if (this.stCRequestHPGetXZInfo == null)
                {
                    this.stCRequestHPGetXZInfo = new CRequestHPGetXZInfo();
                }
                type = this.stCRequestHPGetXZInfo.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 110L)
            {
                if (this.stCReqHPGetXianJiaTrend == null)
                {
                    this.stCReqHPGetXianJiaTrend = new CReqHPGetXianJiaTrend();
                }
                type = this.stCReqHPGetXianJiaTrend.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
			else if (selector == 111L)
            {
                if (this.stCReqHPOperAutoXZ == null)
                {
                    this.stCReqHPOperAutoXZ = new CReqHPOperAutoXZ();
                }
                type = this.stCReqHPOperAutoXZ.unpack(ref srcBuf, cutVer);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            // TDR_NO_ERROR here covers both a payload that unpacked without error and a selector
            // that matched no branch and read nothing.
            return type;
        }

        /// <summary>
        /// Private text form: it renders into a new TdrVisualBuf and copies that buffer's text into
        /// buffer even when rendering failed, so buffer then holds whatever was produced before the
        /// error.
        /// </summary>
        private TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            TdrError.ErrorType type;
            // A new visual buffer per call means the returned string never contains text from an
            // earlier call.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType type2 = type = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return type;
        }

        /// <summary>
        /// Writes a header line naming the selected field in brackets, then the payload's own text
        /// one level deeper. It never creates a payload, returning TDR_ERR_ARG_IS_NULL for a null
        /// one, and it applies no version clamp.
        /// </summary>
        public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType type = TdrError.ErrorType.TDR_NO_ERROR;
            if (selector == 100L)
            {
                if (this.stCReqHPUserFetchRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // The header is written before any payload text, so a failure here ends the method
                // before the payload adds anything to destBuf.
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserFetchRoomMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                // A negative indent is passed through unchanged, while zero or more is deepened by
                // one. For example, indent 2 prints the header at 2 and the payload at 3, and
                // indent -1 prints both at -1; how a negative value is laid out is left to
                // TdrBufUtil and the payload.
                if (0 > indent)
                {
                    type = this.stCReqHPUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserFetchRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x65L)
            {
                if (this.stCReqHPUserEnterRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserEnterRoomMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserEnterRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x66L)
            {
                if (this.stCReqHPUserLeaveRoomMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserLeaveRoomMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserLeaveRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x67L)
            {
                if (this.stCReqHPUserSwitchTableMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserSwitchTableMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserSwitchTableMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x68L)
            {
                // Selector 0x68 (104) follows the same header-then-payload order as every branch
                // here.
                if (this.stCReqHPUserHeartBeatMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserHeartBeatMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserHeartBeatMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6aL)
            {
                if (this.stCReqHPUserXiaZhuMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPUserXiaZhuMsgPara]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPUserXiaZhuMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPUserXiaZhuMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6bL)
            {
                if (this.stCReqGetPlayerHPGameInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqGetPlayerHPGameInfo]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqGetPlayerHPGameInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqGetPlayerHPGameInfo.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6cL)
            {
                if (this.stCRequestHPTalkOnTable == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestHPTalkOnTable]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCRequestHPTalkOnTable.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCRequestHPTalkOnTable.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 0x6dL)
            {
                if (this.stCRequestHPGetXZInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestHPGetXZInfo]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCRequestHPGetXZInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCRequestHPGetXZInfo.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            else if (selector == 110L)
            {
                if (this.stCReqHPGetXianJiaTrend == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPGetXianJiaTrend]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPGetXianJiaTrend.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPGetXianJiaTrend.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
			else if (selector == 111L)
            {
                // Selector 111 is the last branch; any higher value falls through with
                // TDR_NO_ERROR.
                if (this.stCReqHPOperAutoXZ == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                type = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqHPOperAutoXZ]", true);
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
                if (0 > indent)
                {
                    type = this.stCReqHPOperAutoXZ.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    type = this.stCReqHPOperAutoXZ.visualize(ref destBuf, indent + 1, separator);
                }
                if (type != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return type;
                }
            }
            // TDR_NO_ERROR here means either the chosen payload was rendered, or the selector had
            // no branch and nothing was written to destBuf.
            return type;
        }
    }
}
