/*
 * Holds eleven possible payloads of one message and sends construction, binary packing, unpacking,
 * loading and text visualization to the one payload that a selector picks. Selectors 100 through
 * 110 each map to one field, in the order the fields are declared. Any other selector makes every
 * method do nothing and report TDR_NO_ERROR. The object does not record which field is active, so
 * the caller keeps the selector and must pass the same value to each call. construct, unpack and
 * load create the chosen field when it is null, while pack and visualize need it to be set
 * already; the byte-array overloads only wrap the array and delegate to the buffer-object
 * overloads.
 */
using System;

namespace Pocket
{
    /// <summary>
    /// Works like a tagged union whose tag lives outside the object. Several fields can be non-null
    /// at once, for example after unpacking with two different selectors, but each call reads or
    /// writes only the field its selector names.
    /// </summary>
    public class CTFRoomRspMsg 
    {
        //Macros
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Highest version these methods serialize. A cutVer of 0, or any cutVer above this value,
        /// is replaced by it before the chosen payload sees it.
        /// </summary>
        public static readonly uint CURRVERSION = 4;
        //Members
        public CRspTFUserFetchRoomMsgPara stCRspTFUserFetchRoomMsgPara;
        /// <summary>
        /// Selector 101. Like the other payload fields, it stays null until construct, unpack or
        /// load is called with its selector, or until a caller assigns it directly.
        /// </summary>
        public CRspTFUserEnterRoomMsgPara stCRspTFUserEnterRoomMsgPara;
        public CRspTFUserLeaveRoomMsgPara stCRspTFUserLeaveRoomMsgPara;
        public CRspTFUserSwitchTableMsgPara stCRspTFUserSwitchTableMsgPara;
        public CRspTFUserHeartBeatMsgPara stCRspTFUserHeartBeatMsgPara;
        /// <summary>
        /// Selector 105. This field is handled exactly like its neighbours in every method, even
        /// though its type name differs in style from the others.
        /// </summary>
        public CNotifyTFGameNotify stCNotifyTFGameNotify;
        public CRspTFUserBetMsgPara stCRspTFUserBetMsgPara;
        public CRspTFUserGiveUpMsgPara stCRspTFUserGiveUpMsgPara;
        public CRspGetPlayerTFGameInfo stCRspGetPlayerTFGameInfo;
        public CResponseTalkOnTable stCResponseTalkOnTable;
        /// <summary>
        /// Selector 110. The field name and the type name use different prefixes, so search by the
        /// type name when tracing where this payload is built.
        /// </summary>
        public CRspTFShowBalls stCResponseTFShowBalls;
        //constructor
        public CTFRoomRspMsg()
        {
            // Every payload starts out null. Because of this, pack or visualize on a new object
            // returns TDR_ERR_ARG_IS_NULL for any selector from 100 to 110 until that field has
            // been filled.
            stCRspTFUserFetchRoomMsgPara = null;
            stCRspTFUserEnterRoomMsgPara = null;
            stCRspTFUserLeaveRoomMsgPara = null;
            stCRspTFUserSwitchTableMsgPara = null;
            stCRspTFUserHeartBeatMsgPara = null;
            stCNotifyTFGameNotify = null;
            stCRspTFUserBetMsgPara = null;
            stCRspTFUserGiveUpMsgPara = null;
            stCRspGetPlayerTFGameInfo = null;
            stCResponseTalkOnTable = null;
            stCResponseTFShowBalls = null;
        }
        //member method
        public tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector)
        {
            // Starts as success, so a selector outside 100 to 110 skips every branch and returns
            // TDR_NO_ERROR without touching any field.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Each branch creates its field only when it is null, so an existing instance is
            // reused and reset through its own construct rather than replaced. The pattern repeats
            // for every selector below.
            if (selector == 100)
            {
                // A non-null field keeps its object identity across calls, so any outside
                // reference to it still points at the live payload after construct.
                if (null == stCRspTFUserFetchRoomMsgPara)
                {
                    stCRspTFUserFetchRoomMsgPara = new CRspTFUserFetchRoomMsgPara();
                }
                    // Whatever the payload's construct returns becomes this method's result,
                    // whether the branch exits early on failure or falls through to the final
                    // return.
                    iRet = stCRspTFUserFetchRoomMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 101)
            {
                if (null == stCRspTFUserEnterRoomMsgPara)
                {
                    stCRspTFUserEnterRoomMsgPara = new CRspTFUserEnterRoomMsgPara();
                }
                    iRet = stCRspTFUserEnterRoomMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 102)
            {
                if (null == stCRspTFUserLeaveRoomMsgPara)
                {
                    stCRspTFUserLeaveRoomMsgPara = new CRspTFUserLeaveRoomMsgPara();
                }
                    iRet = stCRspTFUserLeaveRoomMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 103)
            {
                if (null == stCRspTFUserSwitchTableMsgPara)
                {
                    stCRspTFUserSwitchTableMsgPara = new CRspTFUserSwitchTableMsgPara();
                }
                    iRet = stCRspTFUserSwitchTableMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 104)
            {
                if (null == stCRspTFUserHeartBeatMsgPara)
                {
                    stCRspTFUserHeartBeatMsgPara = new CRspTFUserHeartBeatMsgPara();
                }
                    iRet = stCRspTFUserHeartBeatMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 105)
            {
                if (null == stCNotifyTFGameNotify)
                {
                    stCNotifyTFGameNotify = new CNotifyTFGameNotify();
                }
                    // Selector 105 follows the same create-then-construct steps as the other
                    // branches.
                    iRet = stCNotifyTFGameNotify.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 106)
            {
                if (null == stCRspTFUserBetMsgPara)
                {
                    stCRspTFUserBetMsgPara = new CRspTFUserBetMsgPara();
                }
                    iRet = stCRspTFUserBetMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 107)
            {
                if (null == stCRspTFUserGiveUpMsgPara)
                {
                    stCRspTFUserGiveUpMsgPara = new CRspTFUserGiveUpMsgPara();
                }
                    iRet = stCRspTFUserGiveUpMsgPara.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 108)
            {
                if (null == stCRspGetPlayerTFGameInfo)
                {
                    stCRspGetPlayerTFGameInfo = new CRspGetPlayerTFGameInfo();
                }
                    iRet = stCRspGetPlayerTFGameInfo.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 109)
            {
                if (null == stCResponseTalkOnTable)
                {
                    stCResponseTalkOnTable = new CResponseTalkOnTable();
                }
                    iRet = stCResponseTalkOnTable.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 110)
            {
                if (null == stCResponseTFShowBalls)
                {
                    stCResponseTFShowBalls = new CRspTFShowBalls();
                }
                    iRet = stCResponseTFShowBalls.construct();
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            // Reached on success or on an unmatched selector, and both cases return TDR_NO_ERROR.
            return iRet;
        }
        /// <summary>
        /// Wraps a caller array for pack. size is the usable byte count, and it must not be larger
        /// than the array: for a 64-byte array, size 64 passes and size 80 is rejected. On failure,
        /// buffer and usedSize keep the values they had on entry.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // A zero-length array is rejected even when size is 0. A size of 0 with a non-empty
            // array passes this check and is left to the write buffer to handle.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            //Init destBuf
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);

            // The overload with the write buffer does the version handling and the per-selector
            // work. This wrapper only adds the buffer checks and copies out the results.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);

            // The outputs are copied only on success, so a caller that ignores the return code
            // will see its old usedSize after a failed pack.
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The caller's reference is replaced with the array that the write buffer reports
                // as its start, and usedSize is set to the byte count it wrote.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// Writes only the payload chosen by the selector into destBuf and writes no selector
        /// value. The reading side must get the selector some other way before it calls unpack or
        /// load with the same value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
        {
            //Check cutObj version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                // Version normalization: cutVer 0 becomes 4, cutVer 7 becomes 4, and cutVer 3
                // stays 3. The value that results is passed on to the payload's own pack.
                cutVer = CURRVERSION;
            }

            // Only versions from BASEVERSION up to CURRVERSION reach the payload.
            if (BASEVERSION > cutVer)
            {
                //cutVer too small
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Starts as success, so an unmatched selector packs zero bytes and still reports
            // TDR_NO_ERROR.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Unlike construct, pack never creates a missing field. A null payload makes it return
            // TDR_ERR_ARG_IS_NULL before anything is written for that selector.
            if (selector == 100)
            {
                if (null != stCRspTFUserFetchRoomMsgPara)
                {
                    // destBuf is passed by ref, so the payload writes at the buffer's current
                    // position, and whatever it has written stays in the buffer even if it then
                    // fails.
                    iRet = stCRspTFUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    // The same null check guards every selector below. Call construct or assign
                    // the field before packing.
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 101)
            {
                if (null != stCRspTFUserEnterRoomMsgPara)
                {
                    iRet = stCRspTFUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 102)
            {
                if (null != stCRspTFUserLeaveRoomMsgPara)
                {
                    iRet = stCRspTFUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 103)
            {
                if (null != stCRspTFUserSwitchTableMsgPara)
                {
                    iRet = stCRspTFUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 104)
            {
                if (null != stCRspTFUserHeartBeatMsgPara)
                {
                    iRet = stCRspTFUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 105)
            {
                if (null != stCNotifyTFGameNotify)
                {
                    // Selector 105 packs through the same steps, and a null field gives the same
                    // error.
                    iRet = stCNotifyTFGameNotify.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 106)
            {
                if (null != stCRspTFUserBetMsgPara)
                {
                    iRet = stCRspTFUserBetMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 107)
            {
                if (null != stCRspTFUserGiveUpMsgPara)
                {
                    iRet = stCRspTFUserGiveUpMsgPara.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 108)
            {
                if (null != stCRspGetPlayerTFGameInfo)
                {
                    iRet = stCRspGetPlayerTFGameInfo.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 109)
            {
                if (null != stCResponseTalkOnTable)
                {
                    iRet = stCResponseTalkOnTable.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 110)
            {
                if (null != stCResponseTFShowBalls)
                {
                    iRet = stCResponseTFShowBalls.pack(ref destBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            // Holds the payload's result, or TDR_NO_ERROR if no selector matched.
            return iRet;
        }

        /// <summary>
        /// Wraps a caller array for unpack, using the same array and size checks as the pack
        /// wrapper. Despite the inout marker, usedSize is always overwritten, including after a
        /// failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, /*inout*/ref int usedSize, UInt32 cutVer)
        {
            // This rejection returns before usedSize is set, so only this error path leaves
            // usedSize unchanged.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }


            //Init srcBuf
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            // A selector outside 100 to 110 reads nothing, so usedSize comes back as whatever the
            // read buffer reports with no bytes consumed.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);

            
            // Set whatever the result was, unlike the pack wrapper. After a failure it reports how
            // far the read buffer got before the payload stopped.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Reads the payload chosen by the selector from srcBuf. Unlike pack, it creates the field
        /// when it is null, so a new object can be filled directly from bytes without calling
        /// construct first.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
        {

            //Check cutObj version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                // Uses the same normalization as pack. For example, a sender packing at version 3
                // and a receiver unpacking with cutVer 0 will read at version 4, so both sides
                // should pass the same cutVer.
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Each branch first makes sure its field exists, then hands srcBuf to that payload's
            // unpack. Fields for other selectors are not touched or cleared.
            if (selector == 100)
            {
                // An existing instance is reused as the target of the read instead of being
                // replaced.
                if (null == stCRspTFUserFetchRoomMsgPara)
                {
                    stCRspTFUserFetchRoomMsgPara = new CRspTFUserFetchRoomMsgPara();
                }
                    // srcBuf is passed by ref, so the read position moves forward by what this
                    // payload consumed, which the wrapper then reports as usedSize.
                    iRet = stCRspTFUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 101)
            {
                if (null == stCRspTFUserEnterRoomMsgPara)
                {
                    stCRspTFUserEnterRoomMsgPara = new CRspTFUserEnterRoomMsgPara();
                }
                    iRet = stCRspTFUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 102)
            {
                if (null == stCRspTFUserLeaveRoomMsgPara)
                {
                    stCRspTFUserLeaveRoomMsgPara = new CRspTFUserLeaveRoomMsgPara();
                }
                    iRet = stCRspTFUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 103)
            {
                if (null == stCRspTFUserSwitchTableMsgPara)
                {
                    stCRspTFUserSwitchTableMsgPara = new CRspTFUserSwitchTableMsgPara();
                }
                    iRet = stCRspTFUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 104)
            {
                if (null == stCRspTFUserHeartBeatMsgPara)
                {
                    stCRspTFUserHeartBeatMsgPara = new CRspTFUserHeartBeatMsgPara();
                }
                    iRet = stCRspTFUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 105)
            {
                if (null == stCNotifyTFGameNotify)
                {
                    stCNotifyTFGameNotify = new CNotifyTFGameNotify();
                }
                    // Selector 105 reads through the same create-if-null and unpack steps.
                    iRet = stCNotifyTFGameNotify.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 106)
            {
                if (null == stCRspTFUserBetMsgPara)
                {
                    stCRspTFUserBetMsgPara = new CRspTFUserBetMsgPara();
                }
                    iRet = stCRspTFUserBetMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 107)
            {
                if (null == stCRspTFUserGiveUpMsgPara)
                {
                    stCRspTFUserGiveUpMsgPara = new CRspTFUserGiveUpMsgPara();
                }
                    iRet = stCRspTFUserGiveUpMsgPara.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 108)
            {
                if (null == stCRspGetPlayerTFGameInfo)
                {
                    stCRspGetPlayerTFGameInfo = new CRspGetPlayerTFGameInfo();
                }
                    iRet = stCRspGetPlayerTFGameInfo.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 109)
            {
                if (null == stCResponseTalkOnTable)
                {
                    stCResponseTalkOnTable = new CResponseTalkOnTable();
                }
                    iRet = stCResponseTalkOnTable.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 110)
            {
                if (null == stCResponseTFShowBalls)
                {
                    stCResponseTFShowBalls = new CRspTFShowBalls();
                }
                    iRet = stCResponseTFShowBalls.unpack(ref srcBuf, cutVer);

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            // TDR_NO_ERROR when the payload read succeeded or when no selector matched.
            return iRet;
        }

        /// <summary>
        /// Wraps a caller array for load, with the same checks as the unpack wrapper, and again
        /// sets usedSize after both success and failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            //InitsrcBuf
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            // The overload with the read buffer calls disableEndian and does the version handling,
            // so this wrapper needs no more setup.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);

            // Reports the byte count from the read buffer even when load failed partway through.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Same flow as unpack: the chosen field is created when it is null and then read from
        /// srcBuf. It differs in two ways: disableEndian is called on the read buffer first, and
        /// each payload's load is called instead of its unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Called before the version check and before any branch, so the read buffer is
            // switched even when the method then returns an error or the selector matches nothing.
            srcBuf.disableEndian();

            //Check cutObj version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                // Uses the same cutVer normalization as pack and unpack, so 0 or any value above 4
                // becomes 4.
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A selector outside 100 to 110 loads nothing and reports success.
            if (selector == 100)
            {
                if (null == stCRspTFUserFetchRoomMsgPara)
                {
                    stCRspTFUserFetchRoomMsgPara = new CRspTFUserFetchRoomMsgPara();
                }
                    // The payload reads from the buffer that disableEndian was just called on, and
                    // moves its position forward.
                    iRet = stCRspTFUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 101)
            {
                if (null == stCRspTFUserEnterRoomMsgPara)
                {
                    stCRspTFUserEnterRoomMsgPara = new CRspTFUserEnterRoomMsgPara();
                }
                    iRet = stCRspTFUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 102)
            {
                if (null == stCRspTFUserLeaveRoomMsgPara)
                {
                    stCRspTFUserLeaveRoomMsgPara = new CRspTFUserLeaveRoomMsgPara();
                }
                    iRet = stCRspTFUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 103)
            {
                if (null == stCRspTFUserSwitchTableMsgPara)
                {
                    stCRspTFUserSwitchTableMsgPara = new CRspTFUserSwitchTableMsgPara();
                }
                    iRet = stCRspTFUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 104)
            {
                if (null == stCRspTFUserHeartBeatMsgPara)
                {
                    stCRspTFUserHeartBeatMsgPara = new CRspTFUserHeartBeatMsgPara();
                }
                    iRet = stCRspTFUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 105)
            {
                if (null == stCNotifyTFGameNotify)
                {
                    stCNotifyTFGameNotify = new CNotifyTFGameNotify();
                }
                    // Selector 105 loads through the same steps as the other branches.
                    iRet = stCNotifyTFGameNotify.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 106)
            {
                if (null == stCRspTFUserBetMsgPara)
                {
                    stCRspTFUserBetMsgPara = new CRspTFUserBetMsgPara();
                }
                    iRet = stCRspTFUserBetMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 107)
            {
                if (null == stCRspTFUserGiveUpMsgPara)
                {
                    stCRspTFUserGiveUpMsgPara = new CRspTFUserGiveUpMsgPara();
                }
                    iRet = stCRspTFUserGiveUpMsgPara.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 108)
            {
                if (null == stCRspGetPlayerTFGameInfo)
                {
                    stCRspGetPlayerTFGameInfo = new CRspGetPlayerTFGameInfo();
                }
                    iRet = stCRspGetPlayerTFGameInfo.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 109)
            {
                if (null == stCResponseTalkOnTable)
                {
                    stCResponseTalkOnTable = new CResponseTalkOnTable();
                }
                    iRet = stCResponseTalkOnTable.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            else if (selector == 110)
            {
                if (null == stCResponseTFShowBalls)
                {
                    stCResponseTFShowBalls = new CRspTFShowBalls();
                }
                    iRet = stCResponseTFShowBalls.load(ref srcBuf, cutVer);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
            }
            // The result of the selected payload's load, or TDR_NO_ERROR when no branch ran.
            return iRet;
        }



        /// <summary>
        /// Private string wrapper. It renders into a new visual buffer and assigns the text to
        /// buffer whatever the result, so after a failure buffer holds the partial output written
        /// before the error.
        /// </summary>
        private tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
        {
            // A new visual buffer for each call, so text from earlier calls is never carried over
            // into buffer.
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
            // Runs after both success and failure, unlike the pack wrapper, which copies out only
            // on success.
            buffer = destBuf.getVisualBuf();

            return iRet;
        }


        /// <summary>
        /// Appends a text form of the selected payload to destBuf: first a label line with the
        /// field name in brackets, then the payload's own output. Like pack, it never creates a
        /// missing field. An unmatched selector appends nothing and returns TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Each branch has the same four steps: check the field is non-null, print the label at
            // indent, render the payload at the nested indent, and return on any error.
            if (selector == 100)
            {
                if (null != stCRspTFUserFetchRoomMsgPara)
                {

                    // The label is the field name in brackets, not the selector number, so output
                    // from different selectors can be told apart by its label.
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserFetchRoomMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    // A negative indent is passed to the payload unchanged, while a zero or
                    // positive indent nests the payload one level deeper. For example, indent 2
                    // puts the label at 2 and the payload at 3, and indent -1 keeps both at -1.
                    if (0 > indent)
                    {

                        iRet = stCRspTFUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserFetchRoomMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    // Returned before any text is written for this selector, because the label is
                    // printed only after the null check passes.
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 101)
            {
                if (null != stCRspTFUserEnterRoomMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserEnterRoomMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserEnterRoomMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 102)
            {
                if (null != stCRspTFUserLeaveRoomMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserLeaveRoomMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserLeaveRoomMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 103)
            {
                if (null != stCRspTFUserSwitchTableMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserSwitchTableMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserSwitchTableMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 104)
            {
                if (null != stCRspTFUserHeartBeatMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserHeartBeatMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserHeartBeatMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 105)
            {
                if (null != stCNotifyTFGameNotify)
                {

                    // Selector 105 is labelled with its own field name and nested in the same way
                    // as the other branches.
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCNotifyTFGameNotify]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCNotifyTFGameNotify.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCNotifyTFGameNotify.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 106)
            {
                if (null != stCRspTFUserBetMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserBetMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserBetMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserBetMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 107)
            {
                if (null != stCRspTFUserGiveUpMsgPara)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspTFUserGiveUpMsgPara]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspTFUserGiveUpMsgPara.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspTFUserGiveUpMsgPara.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 108)
            {
                if (null != stCRspGetPlayerTFGameInfo)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspGetPlayerTFGameInfo]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCRspGetPlayerTFGameInfo.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCRspGetPlayerTFGameInfo.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 109)
            {
                if (null != stCResponseTalkOnTable)
                {

                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCResponseTalkOnTable]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    if (0 > indent)
                    {

                        iRet = stCResponseTalkOnTable.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCResponseTalkOnTable.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            else if (selector == 110)
            {
                if (null != stCResponseTFShowBalls)
                {

                    // Selector 110's label uses the field name, which differs from its type name,
                    // so the label will not match the type when reading the output.
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCResponseTFShowBalls]", true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    // The same negative-indent rule applies here: only an indent of zero or more
                    // is increased for the nested payload.
                    if (0 > indent)
                    {

                        iRet = stCResponseTFShowBalls.visualize(ref destBuf, indent, separator);

                    }
                    else
                    {

                        iRet = stCResponseTFShowBalls.visualize(ref destBuf, indent + 1, separator);

                    }

                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
                else
                {

                    // The last null check. The same error code is returned for every selector
                    // whose field is unset.
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
            }
            // The last call's result, or TDR_NO_ERROR when the selector matched no branch.
            return iRet;
        }
    };
};
