/*
 * Holds one request payload chosen by an integer selector, and encodes, decodes and prints it
 * through the TDR buffer types. Each selector from 100 to 112, except 105, maps to exactly one
 * member field. Every operation takes the selector again, because the class does not record which
 * member is live. construct, unpack and load create the chosen member on demand, while pack and
 * visualize need it to exist and return TDR_ERR_ARG_IS_NULL if it does not. The byte-array
 * overloads check the buffer, wrap it, and delegate to the buffer-object overloads, which clamp
 * the version and dispatch to the member; an unmatched selector does nothing and returns
 * TDR_NO_ERROR.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// Works like a union: each call uses only the member its selector picks. Switching selectors
    /// leaves members created by earlier calls in place, and nothing here clears them.
    /// </summary>
    public class CFBRoomReqMsg
    {
        /// <summary>
        /// Payload for selector 100. The fields below pair with selectors in declaration order, 100
        /// to 104 and then 106 to 112. Each stays null until construct, unpack or load is called
        /// with its selector.
        /// </summary>
        public CReqFBUserFetchRoomMsgPara stCReqFBUserFetchRoomMsgPara;
        public CReqFBUserEnterRoomMsgPara stCReqFBUserEnterRoomMsgPara;
        public CReqFBUserLeaveRoomMsgPara stCReqFBUserLeaveRoomMsgPara;
        public CReqFBUserSwitchTableMsgPara stCReqFBUserSwitchTableMsgPara;
        public CReqFBUserHeartBeatMsgPara stCReqFBUserHeartBeatMsgPara;
        public CReqFBCompareCardMsgPara stCReqFBCompareCardMsgPara;
        public CReqFBSeeCardMsgPara stCReqFBSeeCardMsgPara;
        public CReqFBUserXiaZhuMsgPara stCReqFBUserXiaZhuMsgPara;
        public CReqFBUserGiveUpMsgPara stCReqFBUserGiveUpMsgPara;
        public CReqGetPlayerFBGameInfo stCReqGetPlayerFBGameInfo;
        public CRequestFBTalkOnTable stCRequestFBTalkOnTable;
        public CReqFBShowCards stCReqFBShowCards;

        /// <summary>
        /// Oldest version accepted. A cutVer still below this after clamping makes pack, unpack and
        /// load return TDR_ERR_CUTVER_TOO_SMALL.
        /// </summary>
        public static readonly uint BASEVERSION=1;
        /// <summary>
        /// Newest version. A cutVer of 0, or any value above this, is replaced by it before any
        /// member is touched. With both constants at 1, every cutVer that passes the checks ends up
        /// as 1.
        /// </summary>
        public static readonly uint CURRVERSION=1;

        /// <summary>
        /// Starts with every member null, so pack and visualize fail with TDR_ERR_ARG_IS_NULL for
        /// any selector until construct, unpack or load has made that selector's member.
        /// </summary>
        public CFBRoomReqMsg()
        {
            stCReqFBUserFetchRoomMsgPara=null;
            stCReqFBUserEnterRoomMsgPara=null;
            stCReqFBUserLeaveRoomMsgPara=null;
            stCReqFBUserSwitchTableMsgPara=null;
            stCReqFBUserHeartBeatMsgPara=null;
            stCReqFBCompareCardMsgPara=null;
            stCReqFBSeeCardMsgPara=null;
            stCReqFBUserXiaZhuMsgPara=null;
            stCReqFBUserGiveUpMsgPara=null;
            stCReqGetPlayerFBGameInfo=null;
            stCRequestFBTalkOnTable=null;
            stCReqFBShowCards=null;
        }

        /// <summary>
        /// Prepares only the member picked by selector: it creates the member if the field is null,
        /// then calls the member's construct to reset it. An existing instance is reused, not
        /// replaced. The member's error code is passed straight back. An unknown selector, e.g. 105
        /// or 113, changes nothing and returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct(Int64 selector)
        {
            // Stays TDR_NO_ERROR when no branch matches, which is the result callers get for an
            // unrecognised selector.
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // The values tested in this chain are the only ones any method recognises, and each
            // one maps to the same field in pack, unpack, load and visualize. The chain stops at
            // the first match.
            if(100 == selector)
            {
                // Lazy creation: a member left by an earlier unpack or load is reset in place by
                // its construct rather than reallocated.
                if (null == stCReqFBUserFetchRoomMsgPara)
                {
                    stCReqFBUserFetchRoomMsgPara = new CReqFBUserFetchRoomMsgPara();
                }
                ret = stCReqFBUserFetchRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(101 == selector)
            {
                if (null == stCReqFBUserEnterRoomMsgPara)
                {
                    stCReqFBUserEnterRoomMsgPara = new CReqFBUserEnterRoomMsgPara();
                }
                ret = stCReqFBUserEnterRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(102 == selector)
            {
                if (null == stCReqFBUserLeaveRoomMsgPara)
                {
                    stCReqFBUserLeaveRoomMsgPara = new CReqFBUserLeaveRoomMsgPara();
                }
                ret = stCReqFBUserLeaveRoomMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(103 == selector)
            {
                if (null == stCReqFBUserSwitchTableMsgPara)
                {
                    stCReqFBUserSwitchTableMsgPara = new CReqFBUserSwitchTableMsgPara();
                }
                ret = stCReqFBUserSwitchTableMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(104 == selector)
            {
                if (null == stCReqFBUserHeartBeatMsgPara)
                {
                    stCReqFBUserHeartBeatMsgPara = new CReqFBUserHeartBeatMsgPara();
                }
                ret = stCReqFBUserHeartBeatMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(106 == selector)
            {
                // Selector 105 reaches no branch in this or any other method, so construct returns
                // TDR_NO_ERROR for it and leaves every member as it was.
                if (null == stCReqFBCompareCardMsgPara)
                {
                    stCReqFBCompareCardMsgPara = new CReqFBCompareCardMsgPara();
                }
                ret = stCReqFBCompareCardMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(107 == selector)
            {
                if (null == stCReqFBSeeCardMsgPara)
                {
                    stCReqFBSeeCardMsgPara = new CReqFBSeeCardMsgPara();
                }
                ret = stCReqFBSeeCardMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(108 == selector)
            {
                if (null == stCReqFBUserXiaZhuMsgPara)
                {
                    stCReqFBUserXiaZhuMsgPara = new CReqFBUserXiaZhuMsgPara();
                }
                ret = stCReqFBUserXiaZhuMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(109 == selector)
            {
                if (null == stCReqFBUserGiveUpMsgPara)
                {
                    stCReqFBUserGiveUpMsgPara = new CReqFBUserGiveUpMsgPara();
                }
                ret = stCReqFBUserGiveUpMsgPara.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(110 == selector)
            {
                if (null == stCReqGetPlayerFBGameInfo)
                {
                    stCReqGetPlayerFBGameInfo = new CReqGetPlayerFBGameInfo();
                }
                ret = stCReqGetPlayerFBGameInfo.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(111 == selector)
            {
                if (null == stCRequestFBTalkOnTable)
                {
                    stCRequestFBTalkOnTable = new CRequestFBTalkOnTable();
                }
                ret = stCRequestFBTalkOnTable.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(112 == selector)
            {
                // Last selector handled. Anything below 100 or above 112 falls through to the
                // final return untouched.
                if (null == stCReqFBShowCards)
                {
                    stCReqFBShowCards = new CReqFBShowCards();
                }
                ret = stCReqFBShowCards.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            // Reached when the chosen member's construct succeeded or when no selector matched.
            return ret;
        }

        /// <summary>
        /// Byte-array entry point for encoding. size is how many bytes of buffer may be written and
        /// must not exceed buffer's length. Example: a 64-byte array passes with size 64, while
        /// size 65 or an empty array returns TDR_ERR_INVALID_BUFFER_PARAMETER before anything is
        /// written.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref Int32 usedSize, UInt32 cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // Wraps the caller's array with the permitted size, so the member's pack writes into
            // those bytes through the buffer object.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            // The buffer-object overload does the version clamp and selector dispatch, so both
            // entry points behave the same apart from the buffer checks.
            TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                // buffer and usedSize are updated only on success. On failure usedSize keeps
                // whatever value the caller passed in, so it must not be read as a partial length.
                buffer = destBuf.getBeginPtr();
                // usedSize becomes the byte count the write buffer reports after the member has
                // packed, e.g. 12 if the payload encoded to 12 bytes.
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Encodes the selected member into destBuf at version cutVer. Unlike unpack and load, it
        /// never creates a member. The caller must already have filled the matching field, either
        /// directly or through construct, unpack or load.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            // Version clamp: 0 and any value newer than this class knows are both lowered to
            // CURRVERSION. Example: cutVer 0 or 7 becomes 1, and cutVer 1 stays 1.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            // Rejects a cutVer older than this message supports. The same clamp and check open
            // unpack and load.
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // The selector must be the one the payload was built for. Packing with a different
            // selector either hits a null member and fails, or encodes a member left over from an
            // earlier call.
            if(100 == selector) {
                // A null member means this selector's payload was never set. pack returns before
                // the member writes anything into destBuf.
                if (null == stCReqFBUserFetchRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                // The member writes at destBuf's current position and receives the already-clamped
                // cutVer.
                ret = stCReqFBUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(101 == selector) {
                if (null == stCReqFBUserEnterRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(102 == selector) {
                if (null == stCReqFBUserLeaveRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(103 == selector) {
                if (null == stCReqFBUserSwitchTableMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(104 == selector) {
                if (null == stCReqFBUserHeartBeatMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(106 == selector) {
                if (null == stCReqFBCompareCardMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBCompareCardMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(107 == selector) {
                if (null == stCReqFBSeeCardMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBSeeCardMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(108 == selector) {
                if (null == stCReqFBUserXiaZhuMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserXiaZhuMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(109 == selector) {
                if (null == stCReqFBUserGiveUpMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBUserGiveUpMsgPara.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(110 == selector) {
                if (null == stCReqGetPlayerFBGameInfo)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqGetPlayerFBGameInfo.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(111 == selector) {
                if (null == stCRequestFBTalkOnTable)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCRequestFBTalkOnTable.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(112 == selector) {
                // Last branch. For any selector beyond it, pack returns TDR_NO_ERROR having
                // written nothing.
                if (null == stCReqFBShowCards)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = stCReqFBShowCards.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            // TDR_NO_ERROR here covers both a successful member pack and an unmatched selector.
            return ret;
        }

        /// <summary>
        /// Byte-array entry point for decoding, with the same buffer and size check as pack. Unlike
        /// pack, it sets usedSize whether or not decoding succeeded, so after a failure usedSize
        /// reports what the read buffer had consumed when decoding stopped.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref Int32 usedSize, UInt32 cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // Only the first size bytes of buffer are offered to the decoder.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
            // Set before returning, so it is set for the error case too, where it reflects the
            // position at which decoding stopped.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Decodes into the selected member, creating it if the field is null, otherwise
        /// overwriting the existing instance in place. Other members are left as they were, so a
        /// caller reusing this object should read only the field matching the selector it decoded
        /// with.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // The selector tells which payload type the bytes hold and must come from outside,
            // since the bytes are read as the chosen member's type without any check here.
            if(100 == selector) {
                if (null == stCReqFBUserFetchRoomMsgPara)
                {
                    stCReqFBUserFetchRoomMsgPara = new CReqFBUserFetchRoomMsgPara();
                }
                // On failure the newly created member stays in its field and the error code is
                // returned at once, with no further reads.
                ret = stCReqFBUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(101 == selector) {
                if (null == stCReqFBUserEnterRoomMsgPara)
                {
                    stCReqFBUserEnterRoomMsgPara = new CReqFBUserEnterRoomMsgPara();
                }
                ret = stCReqFBUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(102 == selector) {
                if (null == stCReqFBUserLeaveRoomMsgPara)
                {
                    stCReqFBUserLeaveRoomMsgPara = new CReqFBUserLeaveRoomMsgPara();
                }
                ret = stCReqFBUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(103 == selector) {
                if (null == stCReqFBUserSwitchTableMsgPara)
                {
                    stCReqFBUserSwitchTableMsgPara = new CReqFBUserSwitchTableMsgPara();
                }
                ret = stCReqFBUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(104 == selector) {
                if (null == stCReqFBUserHeartBeatMsgPara)
                {
                    stCReqFBUserHeartBeatMsgPara = new CReqFBUserHeartBeatMsgPara();
                }
                ret = stCReqFBUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(106 == selector) {
                if (null == stCReqFBCompareCardMsgPara)
                {
                    stCReqFBCompareCardMsgPara = new CReqFBCompareCardMsgPara();
                }
                ret = stCReqFBCompareCardMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(107 == selector) {
                if (null == stCReqFBSeeCardMsgPara)
                {
                    stCReqFBSeeCardMsgPara = new CReqFBSeeCardMsgPara();
                }
                ret = stCReqFBSeeCardMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(108 == selector) {
                if (null == stCReqFBUserXiaZhuMsgPara)
                {
                    stCReqFBUserXiaZhuMsgPara = new CReqFBUserXiaZhuMsgPara();
                }
                ret = stCReqFBUserXiaZhuMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(109 == selector) {
                if (null == stCReqFBUserGiveUpMsgPara)
                {
                    stCReqFBUserGiveUpMsgPara = new CReqFBUserGiveUpMsgPara();
                }
                ret = stCReqFBUserGiveUpMsgPara.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(110 == selector) {
                if (null == stCReqGetPlayerFBGameInfo)
                {
                    stCReqGetPlayerFBGameInfo = new CReqGetPlayerFBGameInfo();
                }
                ret = stCReqGetPlayerFBGameInfo.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(111 == selector) {
                if (null == stCRequestFBTalkOnTable)
                {
                    stCRequestFBTalkOnTable = new CRequestFBTalkOnTable();
                }
                ret = stCRequestFBTalkOnTable.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(112 == selector) {
                // As with every other selector, a member is created only when the field is null,
                // so repeated unpacks on one object reuse a single instance.
                if (null == stCReqFBShowCards)
                {
                    stCReqFBShowCards = new CReqFBShowCards();
                }
                ret = stCReqFBShowCards.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            // TDR_NO_ERROR also results from an unmatched selector, in which case nothing was read
            // and the read buffer's position is unchanged.
            return ret;
        }

        /// <summary>
        /// Same shape as the unpack byte-array overload, including setting usedSize after a
        /// failure, but it decodes through load.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref Int32 usedSize, UInt32 cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
            // As in unpack, usedSize is set regardless of ret.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Decodes like unpack, creating the selected member if it is null, but calls each member's
        /// load instead of unpack.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // The one extra step compared with unpack. It runs before the version check, so it
            // takes effect even when TDR_ERR_CUTVER_TOO_SMALL is returned, and it is applied to
            // the caller's read buffer, which keeps that state after this method returns.
            srcBuf.disableEndian();
            // Same clamp as pack and unpack: 0 or any value above CURRVERSION becomes CURRVERSION.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Each branch passes the same srcBuf to the member's load, so the disableEndian call
            // above applies to every nested read.
            if(100 == selector) {
                if (null == stCReqFBUserFetchRoomMsgPara)
                {
                    stCReqFBUserFetchRoomMsgPara = new CReqFBUserFetchRoomMsgPara();
                }
                // On failure the created member stays in place and the error returns immediately.
                ret = stCReqFBUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(101 == selector) {
                if (null == stCReqFBUserEnterRoomMsgPara)
                {
                    stCReqFBUserEnterRoomMsgPara = new CReqFBUserEnterRoomMsgPara();
                }
                ret = stCReqFBUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(102 == selector) {
                if (null == stCReqFBUserLeaveRoomMsgPara)
                {
                    stCReqFBUserLeaveRoomMsgPara = new CReqFBUserLeaveRoomMsgPara();
                }
                ret = stCReqFBUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(103 == selector) {
                if (null == stCReqFBUserSwitchTableMsgPara)
                {
                    stCReqFBUserSwitchTableMsgPara = new CReqFBUserSwitchTableMsgPara();
                }
                ret = stCReqFBUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(104 == selector) {
                if (null == stCReqFBUserHeartBeatMsgPara)
                {
                    stCReqFBUserHeartBeatMsgPara = new CReqFBUserHeartBeatMsgPara();
                }
                ret = stCReqFBUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(106 == selector) {
                if (null == stCReqFBCompareCardMsgPara)
                {
                    stCReqFBCompareCardMsgPara = new CReqFBCompareCardMsgPara();
                }
                ret = stCReqFBCompareCardMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(107 == selector) {
                if (null == stCReqFBSeeCardMsgPara)
                {
                    stCReqFBSeeCardMsgPara = new CReqFBSeeCardMsgPara();
                }
                ret = stCReqFBSeeCardMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(108 == selector) {
                if (null == stCReqFBUserXiaZhuMsgPara)
                {
                    stCReqFBUserXiaZhuMsgPara = new CReqFBUserXiaZhuMsgPara();
                }
                ret = stCReqFBUserXiaZhuMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(109 == selector) {
                if (null == stCReqFBUserGiveUpMsgPara)
                {
                    stCReqFBUserGiveUpMsgPara = new CReqFBUserGiveUpMsgPara();
                }
                ret = stCReqFBUserGiveUpMsgPara.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(110 == selector) {
                if (null == stCReqGetPlayerFBGameInfo)
                {
                    stCReqGetPlayerFBGameInfo = new CReqGetPlayerFBGameInfo();
                }
                ret = stCReqGetPlayerFBGameInfo.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(111 == selector) {
                if (null == stCRequestFBTalkOnTable)
                {
                    stCRequestFBTalkOnTable = new CRequestFBTalkOnTable();
                }
                ret = stCRequestFBTalkOnTable.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(112 == selector) {
                if (null == stCReqFBShowCards)
                {
                    stCReqFBShowCards = new CReqFBShowCards();
                }
                ret = stCReqFBShowCards.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            // Reached after a successful member load or when no selector matched.
            return ret;
        }

        /// <summary>
        /// Text-dump convenience overload. It has no access modifier, so it is private to this
        /// class. It always starts from a fresh TdrVisualBuf and hands back its text even when
        /// visualize fails, in which case buffer holds only what was printed before the error.
        /// </summary>
        TdrError.ErrorType visualize(Int64 selector, ref string buffer, Int32 indent, Char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);
            // Assigned on every path, so the caller's string is replaced even on error.
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Writes a header naming the selected field, followed by the member's own dump. Like pack,
        /// it needs the member to exist and never creates it, so calling this before construct,
        /// unpack or load for the selector returns TDR_ERR_ARG_IS_NULL and prints nothing.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, Int32 indent, Char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if(100 == selector) {
                if (null == stCReqFBUserFetchRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                // The header is the field name in square brackets, e.g.
                // [stCReqFBUserFetchRoomMsgPara], printed at the caller's indent before any member
                // output.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserFetchRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                // A negative indent is passed through unchanged, while a non-negative one is
                // raised by one so the member's lines sit one level under the header. Example:
                // indent 0 prints the header at 0 and the member at 1, while indent -1 passes -1
                // to both.
                if (indent < 0)
                {
                    ret =stCReqFBUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    // The member receives the same separator and writes into the same destBuf
                    // right after the header.
                    ret =stCReqFBUserFetchRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(101 == selector) {
                if (null == stCReqFBUserEnterRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserEnterRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserEnterRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(102 == selector) {
                if (null == stCReqFBUserLeaveRoomMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserLeaveRoomMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserLeaveRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(103 == selector) {
                if (null == stCReqFBUserSwitchTableMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserSwitchTableMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserSwitchTableMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(104 == selector) {
                if (null == stCReqFBUserHeartBeatMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserHeartBeatMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserHeartBeatMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(106 == selector) {
                if (null == stCReqFBCompareCardMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBCompareCardMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBCompareCardMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBCompareCardMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(107 == selector) {
                if (null == stCReqFBSeeCardMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBSeeCardMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBSeeCardMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBSeeCardMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(108 == selector) {
                if (null == stCReqFBUserXiaZhuMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserXiaZhuMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserXiaZhuMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserXiaZhuMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(109 == selector) {
                if (null == stCReqFBUserGiveUpMsgPara)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBUserGiveUpMsgPara]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBUserGiveUpMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBUserGiveUpMsgPara.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(110 == selector) {
                if (null == stCReqGetPlayerFBGameInfo)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqGetPlayerFBGameInfo]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqGetPlayerFBGameInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqGetPlayerFBGameInfo.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(111 == selector) {
                if (null == stCRequestFBTalkOnTable)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRequestFBTalkOnTable]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCRequestFBTalkOnTable.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCRequestFBTalkOnTable.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            else if(112 == selector) {
                // Last selector with output. Any other unmatched value prints nothing and returns
                // TDR_NO_ERROR.
                if (null == stCReqFBShowCards)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; // class initialize error
                }
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCReqFBShowCards]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (indent < 0)
                {
                    ret =stCReqFBShowCards.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret =stCReqFBShowCards.visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            // TDR_NO_ERROR here also covers an unmatched selector, which leaves destBuf unchanged.
            return ret;
        }
    }
}
