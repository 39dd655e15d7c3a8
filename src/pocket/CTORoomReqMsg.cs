/*
 * Holds one request message for a room and card-table protocol as a union: a caller-supplied
 * selector chooses which one of ten request members is built, serialized, read back or printed.
 * Every public operation takes that selector, branches on it to one member field, and hands the
 * real work to that member's own construct, pack, unpack, load or visualize. The selector is never
 * stored, so a caller has to pass the same value to pack or visualize that it used for construct,
 * unpack or load. Otherwise pack and visualize return TDR_ERR_ARG_IS_NULL. The byte-array
 * overloads wrap the caller's array in a TDR read or write buffer and forward to the buffer-based
 * overloads, which also clamp the cut version before dispatching.
 */
using System;
using tsf4g_tdr_csharp;
using scg = global::System.Collections.Generic;
namespace Pocket
{
    /// <summary>
    /// Union-style container: at most one member is meant to be active per call, chosen by the
    /// selector. Nothing ever clears the other members, so after calls with different selectors
    /// several fields can be non-null at once. Each call reads or writes only the field its
    /// selector names.
    /// </summary>
    public  class CTORoomReqMsg
    {
        /// <summary>
        /// Lowest cut version the buffer-based pack, unpack and load accept after clamping. A
        /// cutVer below this returns TDR_ERR_CUTVER_TOO_SMALL.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        /// <summary>
        /// Version that pack, unpack and load substitute when cutVer is 0 or larger than this. With
        /// both constants at 1, every incoming cutVer ends up as 1: 0 becomes 1 and 7 becomes 1.
        /// </summary>
        public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// One field per selector value, in the same order as the branches below: 100 fetch room,
        /// 101 enter room, 102 leave room, 103 switch table, 104 heartbeat, then 106 through 110
        /// for the remaining five. A field stays null until construct, unpack or load creates it
        /// for its selector, or until the caller assigns it.
        /// </summary>
        public  CReqTOUserFetchRoomMsgPara stCReqTOUserFetchRoomMsgPara;
        public  CReqTOUserEnterRoomMsgPara stCReqTOUserEnterRoomMsgPara;
        public  CReqTOUserLeaveRoomMsgPara stCReqTOUserLeaveRoomMsgPara;
        public  CReqTOUserSwitchTableMsgPara stCReqTOUserSwitchTableMsgPara;
        public  CReqTOUserHeartBeatMsgPara stCReqTOUserHeartBeatMsgPara;
        public  CReqTOUserQiangZhuangMsgPara stCReqTOUserQiangZhuangMsgPara;
        public  CReqTOUserXiaZhuMsgPara stCReqTOUserXiaZhuMsgPara;
        public  CReqTOUserRequestCardMsgPara stCReqTOUserRequestCardMsgPara;
        public  CReqGetPlayerTOGameInfo stCReqGetPlayerTOGameInfo;
        public  CRequestTOTalkOnTable stCRequestTOTalkOnTable;
        /// <summary>
        /// Starts with every member null, so pack or visualize called before any construct, unpack
        /// or load returns TDR_ERR_ARG_IS_NULL whatever the selector.
        /// </summary>
        public CTORoomReqMsg()
        {
            stCReqTOUserFetchRoomMsgPara = null;
            stCReqTOUserEnterRoomMsgPara = null;
            stCReqTOUserLeaveRoomMsgPara = null;
            stCReqTOUserSwitchTableMsgPara = null;
            stCReqTOUserHeartBeatMsgPara = null;
            stCReqTOUserQiangZhuangMsgPara = null;
            stCReqTOUserXiaZhuMsgPara = null;
            stCReqTOUserRequestCardMsgPara = null;
            stCReqGetPlayerTOGameInfo = null;
            stCRequestTOTalkOnTable = null;
        }
        /// <summary>
        /// Prepares only the member chosen by selector. It creates the member if it is null, or
        /// reuses the existing instance, then calls that member's construct to reset it. Any
        /// selector value other than the ten handled below matches no branch and returns
        /// TDR_NO_ERROR without creating anything. The caller must check the result before packing,
        /// because a failed member construct is returned as is.
        /// </summary>
        public TdrError.ErrorType construct(Int64 selector){
            // Starts as success, so an unmatched selector falls through to the final return with
            // TDR_NO_ERROR.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 maps to the fetch-room member. The same lazy create, then construct,
            // pattern repeats in each branch below.
            if (100 == selector) {
                // An instance left by an earlier construct, unpack or load is kept rather than
                // replaced, so callers holding a reference to it still see the reset values.
                if (null == stCReqTOUserFetchRoomMsgPara) {
                    stCReqTOUserFetchRoomMsgPara = new CReqTOUserFetchRoomMsgPara();
                }
                // The member's construct sets its own default values. Its error code is passed
                // straight back to the caller.
                iRet = stCReqTOUserFetchRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (101 == selector) {
                // Selector 101 handles the enter-room member exactly as 100 handles fetch-room.
                if (null == stCReqTOUserEnterRoomMsgPara) {
                    stCReqTOUserEnterRoomMsgPara = new CReqTOUserEnterRoomMsgPara();
                }
                iRet = stCReqTOUserEnterRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (102 == selector) {
                if (null == stCReqTOUserLeaveRoomMsgPara) {
                    stCReqTOUserLeaveRoomMsgPara = new CReqTOUserLeaveRoomMsgPara();
                }
                iRet = stCReqTOUserLeaveRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (103 == selector) {
                if (null == stCReqTOUserSwitchTableMsgPara) {
                    stCReqTOUserSwitchTableMsgPara = new CReqTOUserSwitchTableMsgPara();
                }
                iRet = stCReqTOUserSwitchTableMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (104 == selector) {
                // Selector 104 is the heartbeat member. The next branch tests 106, so a selector
                // of 105 matches no branch here and returns success untouched.
                if (null == stCReqTOUserHeartBeatMsgPara) {
                    stCReqTOUserHeartBeatMsgPara = new CReqTOUserHeartBeatMsgPara();
                }
                iRet = stCReqTOUserHeartBeatMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (106 == selector) {
                if (null == stCReqTOUserQiangZhuangMsgPara) {
                    stCReqTOUserQiangZhuangMsgPara = new CReqTOUserQiangZhuangMsgPara();
                }
                iRet = stCReqTOUserQiangZhuangMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (107 == selector) {
                if (null == stCReqTOUserXiaZhuMsgPara) {
                    stCReqTOUserXiaZhuMsgPara = new CReqTOUserXiaZhuMsgPara();
                }
                iRet = stCReqTOUserXiaZhuMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (108 == selector) {
                if (null == stCReqTOUserRequestCardMsgPara) {
                    stCReqTOUserRequestCardMsgPara = new CReqTOUserRequestCardMsgPara();
                }
                iRet = stCReqTOUserRequestCardMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (109 == selector) {
                if (null == stCReqGetPlayerTOGameInfo) {
                    stCReqGetPlayerTOGameInfo = new CReqGetPlayerTOGameInfo();
                }
                iRet = stCReqGetPlayerTOGameInfo.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (110 == selector) {
                // Selector 110 is the last value handled. Anything above it, or below 100, matches
                // no branch.
                if (null == stCRequestTOTalkOnTable) {
                    stCRequestTOTalkOnTable = new CRequestTOTalkOnTable();
                }
                iRet = stCRequestTOTalkOnTable.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            // Reached either by success in one branch or by an unmatched selector. The two cases
            // cannot be told apart from the return code.
            return iRet;
        }
        /// <summary>
        /// Serializes the selected member into a byte array. The array must be non-empty and at
        /// least size bytes long, or TDR_ERR_INVALID_BUFFER_PARAMETER comes back before anything is
        /// written. On success, buffer is reassigned from the write buffer and usedSize receives
        /// the bytes written. On failure, both ref arguments keep the values the caller passed in.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector,ref byte[] buffer,Int32 size,ref Int32 usedSize,UInt32 cutVer){
            // GetLength(0) is the array's length. For example, a 64-byte array with size 80 fails
            // here, while size 64 or less passes. A size of 0 with a non-empty array is not
            // rejected by this check.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // Wraps the caller's array with size as the writable limit. The buffer-based overload
            // below does the actual writing.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
            // Results are copied out only on success, so a partial write leaves usedSize untouched
            // and gives the caller no byte count for it.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// Writes the selected member into destBuf at the clamped cut version. The member must
        /// already exist, through construct, unpack, load or direct assignment, or the method
        /// returns TDR_ERR_ARG_IS_NULL without writing. An unmatched selector writes nothing and
        /// returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector,ref TdrWriteBuf destBuf,UInt32 cutVer){
            // Clamps the requested version: 0 means use the current version, and anything newer
            // than CURRVERSION is reduced to it. The clamped cutVer is what the member's pack
            // receives.
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            // Checked after clamping, so it rejects only a cutVer that is still below BASEVERSION
            // once 0 and oversized values have become CURRVERSION.
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 packs the fetch-room member. Each later branch follows the same null
            // check, then pack, for its own field.
            if (100 == selector) {
                // Unlike construct and unpack, pack never creates a missing member, because there
                // would be no data to write.
                if (null == stCReqTOUserFetchRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // The member appends its encoding to destBuf. If it fails, the error is returned
                // at once and any bytes it already wrote stay in destBuf.
                iRet = stCReqTOUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (101 == selector) {
                if (null == stCReqTOUserEnterRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (102 == selector) {
                if (null == stCReqTOUserLeaveRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (103 == selector) {
                if (null == stCReqTOUserSwitchTableMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (104 == selector) {
                if (null == stCReqTOUserHeartBeatMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (106 == selector) {
                if (null == stCReqTOUserQiangZhuangMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserQiangZhuangMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (107 == selector) {
                if (null == stCReqTOUserXiaZhuMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserXiaZhuMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (108 == selector) {
                if (null == stCReqTOUserRequestCardMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqTOUserRequestCardMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (109 == selector) {
                if (null == stCReqGetPlayerTOGameInfo) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCReqGetPlayerTOGameInfo.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (110 == selector) {
                if (null == stCRequestTOTalkOnTable) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stCRequestTOTalkOnTable.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            // Success from the selected member, or TDR_NO_ERROR for a selector that matched no
            // branch.
            return iRet;
        }
        /// <summary>
        /// Reads the selected member from the first size bytes of buffer, after the same array
        /// checks as the byte-array pack. Unlike pack, usedSize is set even when decoding fails, so
        /// it then reports how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector,ref byte[] buffer,Int32 size,ref Int32 usedSize,UInt32 cutVer){
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
            // Set before returning the result, so on an error the caller can still see the
            // consumed byte count.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Decodes the selected member from srcBuf at the clamped cut version, creating the member
        /// first if it is null. An existing member is decoded in place, so fields the member's
        /// unpack does not overwrite keep their earlier values. The cut-version handling matches
        /// pack.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector,ref TdrReadBuf srcBuf,UInt32 cutVer){
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 decodes into the fetch-room member. The other branches differ only in
            // which field they fill.
            if (100 == selector) {
                // Lazy creation lets a freshly built message be unpacked without a prior construct
                // call.
                if (null == stCReqTOUserFetchRoomMsgPara) {
                    stCReqTOUserFetchRoomMsgPara = new CReqTOUserFetchRoomMsgPara();
                }
                // Reads from srcBuf's current position and advances it. An error is returned at
                // once, and the member may be left partly filled.
                iRet = stCReqTOUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (101 == selector) {
                if (null == stCReqTOUserEnterRoomMsgPara) {
                    stCReqTOUserEnterRoomMsgPara = new CReqTOUserEnterRoomMsgPara();
                }
                iRet = stCReqTOUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (102 == selector) {
                if (null == stCReqTOUserLeaveRoomMsgPara) {
                    stCReqTOUserLeaveRoomMsgPara = new CReqTOUserLeaveRoomMsgPara();
                }
                iRet = stCReqTOUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (103 == selector) {
                if (null == stCReqTOUserSwitchTableMsgPara) {
                    stCReqTOUserSwitchTableMsgPara = new CReqTOUserSwitchTableMsgPara();
                }
                iRet = stCReqTOUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (104 == selector) {
                if (null == stCReqTOUserHeartBeatMsgPara) {
                    stCReqTOUserHeartBeatMsgPara = new CReqTOUserHeartBeatMsgPara();
                }
                iRet = stCReqTOUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (106 == selector) {
                if (null == stCReqTOUserQiangZhuangMsgPara) {
                    stCReqTOUserQiangZhuangMsgPara = new CReqTOUserQiangZhuangMsgPara();
                }
                iRet = stCReqTOUserQiangZhuangMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (107 == selector) {
                if (null == stCReqTOUserXiaZhuMsgPara) {
                    stCReqTOUserXiaZhuMsgPara = new CReqTOUserXiaZhuMsgPara();
                }
                iRet = stCReqTOUserXiaZhuMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (108 == selector) {
                if (null == stCReqTOUserRequestCardMsgPara) {
                    stCReqTOUserRequestCardMsgPara = new CReqTOUserRequestCardMsgPara();
                }
                iRet = stCReqTOUserRequestCardMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (109 == selector) {
                if (null == stCReqGetPlayerTOGameInfo) {
                    stCReqGetPlayerTOGameInfo = new CReqGetPlayerTOGameInfo();
                }
                iRet = stCReqGetPlayerTOGameInfo.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (110 == selector) {
                if (null == stCRequestTOTalkOnTable) {
                    stCRequestTOTalkOnTable = new CRequestTOTalkOnTable();
                }
                iRet = stCRequestTOTalkOnTable.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            // An unmatched selector consumes no bytes and still reports success.
            return iRet;
        }
        /// <summary>
        /// Byte-array form of load, with the same argument checks as unpack. usedSize is likewise
        /// set whatever the result.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector,ref byte[] buffer,Int32 size,ref Int32 usedSize,UInt32 cutVer){
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
            // Copied out on both success and failure, as in unpack.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Same selector dispatch and lazy member creation as unpack, but each member is read
        /// through its load method after endian handling on srcBuf has been disabled.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer) {
            // Called before the version check, so even a call that then fails with
            // TDR_ERR_CUTVER_TOO_SMALL has already changed srcBuf. Because srcBuf is passed by
            // ref, the caller's buffer keeps this setting after return, and nothing here turns it
            // back on.
            srcBuf.disableEndian();
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 loads the fetch-room member. The remaining branches repeat the pattern
            // for their own fields.
            if (100 == selector) {
                if (null == stCReqTOUserFetchRoomMsgPara) {
                    stCReqTOUserFetchRoomMsgPara = new CReqTOUserFetchRoomMsgPara();
                }
                // Delegates to the member's load rather than unpack, so reading matches the endian
                // setting made above.
                iRet = stCReqTOUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (101 == selector) {
                if (null == stCReqTOUserEnterRoomMsgPara) {
                    stCReqTOUserEnterRoomMsgPara = new CReqTOUserEnterRoomMsgPara();
                }
                iRet = stCReqTOUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (102 == selector) {
                if (null == stCReqTOUserLeaveRoomMsgPara) {
                    stCReqTOUserLeaveRoomMsgPara = new CReqTOUserLeaveRoomMsgPara();
                }
                iRet = stCReqTOUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (103 == selector) {
                if (null == stCReqTOUserSwitchTableMsgPara) {
                    stCReqTOUserSwitchTableMsgPara = new CReqTOUserSwitchTableMsgPara();
                }
                iRet = stCReqTOUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (104 == selector) {
                if (null == stCReqTOUserHeartBeatMsgPara) {
                    stCReqTOUserHeartBeatMsgPara = new CReqTOUserHeartBeatMsgPara();
                }
                iRet = stCReqTOUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (106 == selector) {
                if (null == stCReqTOUserQiangZhuangMsgPara) {
                    stCReqTOUserQiangZhuangMsgPara = new CReqTOUserQiangZhuangMsgPara();
                }
                iRet = stCReqTOUserQiangZhuangMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (107 == selector) {
                if (null == stCReqTOUserXiaZhuMsgPara) {
                    stCReqTOUserXiaZhuMsgPara = new CReqTOUserXiaZhuMsgPara();
                }
                iRet = stCReqTOUserXiaZhuMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (108 == selector) {
                if (null == stCReqTOUserRequestCardMsgPara) {
                    stCReqTOUserRequestCardMsgPara = new CReqTOUserRequestCardMsgPara();
                }
                iRet = stCReqTOUserRequestCardMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (109 == selector) {
                if (null == stCReqGetPlayerTOGameInfo) {
                    stCReqGetPlayerTOGameInfo = new CReqGetPlayerTOGameInfo();
                }
                iRet = stCReqGetPlayerTOGameInfo.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (110 == selector) {
                if (null == stCRequestTOTalkOnTable) {
                    stCRequestTOTalkOnTable = new CRequestTOTalkOnTable();
                }
                iRet = stCRequestTOTalkOnTable.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            // As with unpack, an unmatched selector reads nothing and returns TDR_NO_ERROR.
            return iRet;
        }
        /// <summary>
        /// Private helper that renders the selected member into a new TdrVisualBuf and returns the
        /// text through buffer. buffer is assigned even when rendering fails, so it may hold
        /// partial output next to an error code.
        /// </summary>
        TdrError.ErrorType visualize(Int64 selector,ref String buffer,Int32 indent,Char separator){
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
            // Whatever has been rendered so far, including a label printed before a member's
            // visualize failed.
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints a bracketed label naming the selected field, then the member's own fields one
        /// level deeper. A null member returns TDR_ERR_ARG_IS_NULL before anything is printed. An
        /// unmatched selector prints nothing and returns success. No cut version is involved, so
        /// every field the member exposes is printed.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector,ref TdrVisualBuf destBuf,Int32 indent,Char separator){
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Selector 100 prints the fetch-room member. Each later branch repeats the
            // label-then-body sequence with its own field name.
            if (100 == selector) {
                if (null == stCReqTOUserFetchRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // The label is printed at the caller's indent. The final true argument is passed
                // for every label in this method.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserFetchRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                // A negative indent is passed to the member unchanged rather than incremented. For
                // example, indent -1 gives the member -1, while indent 2 prints the label at 2 and
                // the member at 3.
                if(0 > indent)
                {
                    iRet = stCReqTOUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    // Nesting by one level keeps the member's fields visually under the label
                    // printed just above.
                    iRet = stCReqTOUserFetchRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (101 == selector) {
                if (null == stCReqTOUserEnterRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserEnterRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserEnterRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (102 == selector) {
                if (null == stCReqTOUserLeaveRoomMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserLeaveRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserLeaveRoomMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (103 == selector) {
                if (null == stCReqTOUserSwitchTableMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserSwitchTableMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserSwitchTableMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (104 == selector) {
                if (null == stCReqTOUserHeartBeatMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserHeartBeatMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserHeartBeatMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (106 == selector) {
                if (null == stCReqTOUserQiangZhuangMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserQiangZhuangMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserQiangZhuangMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserQiangZhuangMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (107 == selector) {
                if (null == stCReqTOUserXiaZhuMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserXiaZhuMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserXiaZhuMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserXiaZhuMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (108 == selector) {
                if (null == stCReqTOUserRequestCardMsgPara) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqTOUserRequestCardMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqTOUserRequestCardMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqTOUserRequestCardMsgPara.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (109 == selector) {
                if (null == stCReqGetPlayerTOGameInfo) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqGetPlayerTOGameInfo]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCReqGetPlayerTOGameInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCReqGetPlayerTOGameInfo.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            else if (110 == selector) {
                if (null == stCRequestTOTalkOnTable) {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestTOTalkOnTable]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if(0 > indent)
                {
                    iRet = stCRequestTOTalkOnTable.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stCRequestTOTalkOnTable.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            // Success, or the first error from the label or the member, since each step returns
            // early on failure.
            return iRet;
        }
    }
}
