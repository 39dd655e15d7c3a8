/*
 * Holds one payload field per message kind and routes every operation to exactly one of them,
 * chosen by a selector compared against Clt_GameLogicSelector members. The selector is not stored
 * in the object: construct, pack, unpack, load and visualize each take it again, so the caller has
 * to keep it next to the object and pass the same value when writing, reading and printing. The
 * read paths (construct, unpack, load) create the chosen field when it is null, while pack and
 * visualize need it set already and return TDR_ERR_ARG_IS_NULL otherwise. The byte-array overloads
 * wrap the caller's array in a TdrWriteBuf or TdrReadBuf and delegate to the stream overloads,
 * which first normalise cutVer against the two version constants. A selector that matches no
 * branch leaves every field untouched and returns TDR_NO_ERROR.
 */
using System.Security.Cryptography;
using LorneDor;
using tsf4g_tdr_csharp;

namespace LorneDor
{
    /// <summary>
    /// An instance can hold up to seventeen payload references, but each call touches only the one
    /// its selector picks. The other fields keep whatever they held, so a reused instance can still
    /// carry payloads left from earlier selectors.
    /// </summary>
    public class CGameMsgPara
    {
        /// <summary>
        /// Payload for enGameMessageStart. pack and visualize need it set; construct, unpack and
        /// load create it when it is null.
        /// </summary>
        public CGameMessageStart stGameMessageStart;
        /// <summary>
        /// Payload for enGameLogicSubMsg, held as a CSubMsgPara and dispatched like every other
        /// arm.
        /// </summary>
        public CSubMsgPara stSubMsgPara;
        /// <summary>
        /// Eight fields share the CEmptyMessage type: this one and the chat, private-chat-denied,
        /// request-exit, exit-not-agree, exit-agree, offline-exit and comm-logic fields. They
        /// differ only in which selector reaches them, so the runtime type cannot tell which
        /// message was read.
        /// </summary>
        public CEmptyMessage stGameMessageResult;
        /// <summary>
        /// Chat arm, reached only through enGameMessageChat even though its type is the shared
        /// empty-message type.
        /// </summary>
        public CEmptyMessage stGameMessageChat;
        /// <summary>
        /// Payload for enGameMessageConfig, a CGameMessageConfig rather than an empty message.
        /// </summary>
        public CGameMessageConfig stGameMessageConfig;
        /// <summary>
        /// Reached through enGameMessageChatPrivateDenied; when created here it is a separate
        /// CEmptyMessage instance from the chat field.
        /// </summary>
        public CEmptyMessage stGameMessageChatPrivateDenied;
        /// <summary>
        /// Request-exit arm, selected by enGameMessageRequestExit.
        /// </summary>
        public CEmptyMessage stGameMessageRequestExit;
        /// <summary>
        /// Selected by enNotifyExitRequest. It is a CNotifyExitRequest, a different field and type
        /// from the empty request-exit field above.
        /// </summary>
        public CNotifyExitRequest stNotifyExitRequest;
        /// <summary>
        /// Selected by enGameMessageExitNotAgree.
        /// </summary>
        public CEmptyMessage stGameMessageExitNotAgree;
        /// <summary>
        /// Selected by enGameMessageExitAgree; an empty-message instance of its own.
        /// </summary>
        public CEmptyMessage stGameMessageExitAgree;
        /// <summary>
        /// Selected by enGameMessageOfflineExit.
        /// </summary>
        public CEmptyMessage stGameMessageOfflineExit;
        /// <summary>
        /// Selected by enGameMessageNotifyLuxuryInfo.
        /// </summary>
        public CGameMessageNotifyLuxuryInfo stGameMessageNotifyLuxuryInfo;
        /// <summary>
        /// Selected by enGameMessageCommLogic; the last of the eight empty-message arms.
        /// </summary>
        public CEmptyMessage stGameMessageCommLogic;
        /// <summary>
        /// Selected by enGameMessageBuyCueFlag.
        /// </summary>
        public CGameMessageBuyCueFlag stGameMessageBuyCueFlag;
        /// <summary>
        /// Selected by enNotifyDataChange.
        /// </summary>
        public CNotifyDataChange stNotifyDataChange;
        /// <summary>
        /// Selected by enReqAISimulationPara, paired with the response field below, but each is
        /// reached only through its own selector.
        /// </summary>
        public CReqAISimulationPara stReqAISimulationPara;
        /// <summary>
        /// Selected by enRspAISimulationPara.
        /// </summary>
        public CRspAISimulationPara stRspAISimulationPara;

        /// <summary>
        /// Leaves every payload unset, so pack and visualize fail with TDR_ERR_ARG_IS_NULL for any
        /// selector until construct, unpack, load or a direct assignment fills the matching field.
        /// </summary>
        public CGameMsgPara()
        {
            // These explicit nulls equal the field defaults; with every arm unset, the first
            // construct, unpack or load for a selector allocates that arm.
            stGameMessageStart = null;
            stSubMsgPara = null;
            stGameMessageResult = null;
            stGameMessageChat = null;
            stGameMessageConfig = null;
            stGameMessageChatPrivateDenied = null;
            stGameMessageRequestExit = null;
            stNotifyExitRequest = null;
            stGameMessageExitNotAgree = null;
            stGameMessageExitAgree = null;
            stGameMessageOfflineExit = null;
            stGameMessageNotifyLuxuryInfo = null;
            stGameMessageCommLogic = null;
            stGameMessageBuyCueFlag = null;
            stNotifyDataChange = null;
            stReqAISimulationPara = null;
            stRspAISimulationPara = null;
        }

        /// <summary>
        /// Oldest layout version accepted. Both constants are 1, so after the normalisation in
        /// pack, unpack and load, cutVer is always 1 and the too-small check cannot fire while the
        /// constants stay as they are.
        /// </summary>
        public static readonly uint BASEVERSION = 1u;
        /// <summary>
        /// Newest layout version. A cutVer of 0, or one above this value, is replaced by it: cutVer
        /// 0 becomes 1 and cutVer 7 becomes 1.
        /// </summary>
        public static readonly uint CURRVERSION = 1u;

        /// <summary>
        /// Creates the payload for the selector if it is absent, then calls that payload's
        /// construct and returns its error code. An existing payload object is reused, not
        /// replaced, so any other reference to it sees what that call does.
        /// </summary>
        public TdrError.ErrorType construct(long selector)
        {

            // Starts as success, so a selector matching none of the branches falls through and
            // reports TDR_NO_ERROR without allocating anything.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The enum members are cast to long to match the parameter. The branches form one
            // else-if chain, so at most one payload is touched per call.
            if( selector == (long)(Clt_GameLogicSelector.enGameMessageStart))
            {
                // A new object is made only when the field is null, which keeps a payload the
                // caller assigned earlier.
                if(stGameMessageStart == null)
                {
                    stGameMessageStart = new CGameMessageStart();
                }

                // The result of the payload's own construct becomes this method's result.
                iRet = stGameMessageStart.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    // Returning here gives the same value the final return would, since nothing
                    // else follows in the branch.
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameLogicSubMsg))
            {
                // Same pattern for the sub-message arm: allocate when null, then construct in
                // place.
                if(stSubMsgPara == null)
                {
                    stSubMsgPara = new CSubMsgPara();
                }

                iRet = stSubMsgPara.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageResult))
            {
                if(stGameMessageResult == null)
                {
                    // Each empty-message field gets its own new CEmptyMessage here, so the eight
                    // fields never share an instance created by this method.
                    stGameMessageResult = new CEmptyMessage();
                }

                iRet = stGameMessageResult.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChat))
            {
                if(stGameMessageChat == null)
                {
                    stGameMessageChat = new CEmptyMessage();
                }

                iRet = stGameMessageChat.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageConfig))
            {
                // The config arm uses its own type, CGameMessageConfig, but follows the same
                // allocate-then-construct order.
                if(stGameMessageConfig == null)
                {
                    stGameMessageConfig = new CGameMessageConfig();
                }

                iRet = stGameMessageConfig.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChatPrivateDenied))
            {
                if(stGameMessageChatPrivateDenied == null)
                {
                    stGameMessageChatPrivateDenied = new CEmptyMessage();
                }

                iRet = stGameMessageChatPrivateDenied.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageRequestExit))
            {
                if(stGameMessageRequestExit == null)
                {
                    stGameMessageRequestExit = new CEmptyMessage();
                }

                iRet = stGameMessageRequestExit.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyExitRequest))
            {
                // The exit-request notification is a distinct type, handled like the others.
                if(stNotifyExitRequest == null)
                {
                    stNotifyExitRequest = new CNotifyExitRequest();
                }

                iRet = stNotifyExitRequest.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitNotAgree))
            {
                if(stGameMessageExitNotAgree == null)
                {
                    stGameMessageExitNotAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitNotAgree.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitAgree))
            {
                if(stGameMessageExitAgree == null)
                {
                    stGameMessageExitAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitAgree.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageOfflineExit))
            {
                if(stGameMessageOfflineExit == null)
                {
                    stGameMessageOfflineExit = new CEmptyMessage();
                }

                iRet = stGameMessageOfflineExit.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageNotifyLuxuryInfo))
            {
                // Allocate-then-construct for the luxury-info arm.
                if(stGameMessageNotifyLuxuryInfo == null)
                {
                    stGameMessageNotifyLuxuryInfo = new CGameMessageNotifyLuxuryInfo();
                }

                iRet = stGameMessageNotifyLuxuryInfo.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageCommLogic))
            {
                if(stGameMessageCommLogic == null)
                {
                    stGameMessageCommLogic = new CEmptyMessage();
                }

                iRet = stGameMessageCommLogic.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageBuyCueFlag))
            {
                if(stGameMessageBuyCueFlag == null)
                {
                    stGameMessageBuyCueFlag = new CGameMessageBuyCueFlag();
                }

                iRet = stGameMessageBuyCueFlag.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyDataChange))
            {
                // Allocate-then-construct for the data-change arm.
                if(stNotifyDataChange == null)
                {
                    stNotifyDataChange = new CNotifyDataChange();
                }

                iRet = stNotifyDataChange.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enReqAISimulationPara))
            {
                // The AI request and response arms each get their own branch and field.
                if(stReqAISimulationPara == null)
                {
                    stReqAISimulationPara = new CReqAISimulationPara();
                }

                iRet = stReqAISimulationPara.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enRspAISimulationPara))
            {
                if(stRspAISimulationPara == null)
                {
                    stRspAISimulationPara = new CRspAISimulationPara();
                }

                iRet = stRspAISimulationPara.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }

            // Reached after the chosen branch succeeds or when no branch matched; both cases
            // report TDR_NO_ERROR.
            return iRet;

        }

        /// <summary>
        /// Serialises the chosen payload into a caller byte array. It wraps the array in a
        /// TdrWriteBuf of the given size, delegates to the stream overload of pack, and reports the
        /// byte count only on success.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            // Rejects an empty array or a size larger than the array before anything is written.
            // For example, a 64-byte array with size 100 returns TDR_ERR_INVALID_BUFFER_PARAMETER;
            // a size at or below the array length passes.
            if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // Wraps the caller's array, with size as the given length, for the stream overload.
            TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);

            // cutVer is passed through unchanged; the stream overload normalises it.
            TdrError.ErrorType iRet = this.pack(selector,ref hostWriteBuf, cutVer);

            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {

                // buffer and usedSize are updated from the write buffer only on success. After a
                // failure, usedSize keeps the caller's value and is not a byte count.
                buffer = hostWriteBuf.getBeginPtr();
                usedSize = hostWriteBuf.getUsedSize();
            }

            return iRet;

        }

        /// <summary>
        /// Reads the chosen payload from a byte array through the stream overload of unpack,
        /// creating the payload field if needed.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            // Same bounds rule as pack: an empty array, or a size beyond its length, fails before
            // any field is allocated.
            if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // The read buffer covers the caller's array with size as its given length.
            TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = this.unpack(selector,ref hostReadBuf, cutVer);
            // Unlike pack, usedSize is written whether or not unpack succeeded; it holds the read
            // buffer's used size at the moment of return.
            usedSize = hostReadBuf.getUsedSize();

            return iRet;

        }

        /// <summary>
        /// Same shape as the byte-array unpack but calls load, which turns off byte-order
        /// conversion on its read buffer before reading.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // A fresh TdrReadBuf is built per call, so the byte-order change load makes applies to
            // this wrapper only.
            TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = this.load(selector,ref hostReadBuf, cutVer);
            // As in unpack, usedSize is set even when load fails.
            usedSize = hostReadBuf.getUsedSize();

            return iRet;

        }

        /// <summary>
        /// Renders the chosen payload into a new text buffer and hands back its contents as a
        /// string.
        /// </summary>
        private TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hostVisualBuf = new TdrVisualBuf();
            
            TdrError.ErrorType iRet = this.visualize(selector, ref hostVisualBuf, indent, separator);
            
            // buffer is overwritten even when visualisation fails, so it then holds whatever text
            // was produced before the error.
            buffer = hostVisualBuf.getVisualBuf();
            
            return iRet;
        }

        /// <summary>
        /// Writes only the chosen payload to destBuf. The selector itself is not written, so a
        /// reader must obtain it separately before calling unpack or load with the same value.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            //统一处理cutVer
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; //cutVer没有指定，或大于当前版本，使用当前版本
            }

            // Traced through: cutVer 0 becomes 1, cutVer 3 becomes 1, and cutVer 1 stays 1. With
            // BASEVERSION also 1, this check passes for every input.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Stays success if no branch matches, so an unknown selector writes nothing here and
            // still reports TDR_NO_ERROR.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;//后续各个接口返回值类型均为TdrError.ErrorType
            if( selector == (long)(Clt_GameLogicSelector.enGameMessageStart))
            {

                // pack never allocates. An unset payload is an error here, unlike in unpack and
                // load, so the field for this selector must be filled, or construct called, first.
                if(stGameMessageStart == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // The normalised cutVer, not the caller's original value, is passed down, so the
                // payload always gets a version within the supported range.
                iRet = stGameMessageStart.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    // The first failing payload's code is returned as is; nothing else is written
                    // after it.
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameLogicSubMsg))
            {

                // The sub-message arm must be set before packing, exactly like the start arm.
                if(stSubMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stSubMsgPara.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageResult))
            {

                // Empty-message arms still need a non-null object even though no data type
                // separates them from the other seven.
                if(stGameMessageResult == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageResult.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChat))
            {

                if(stGameMessageChat == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageChat.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageConfig))
            {

                // Config must be filled before packing.
                if(stGameMessageConfig == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageConfig.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChatPrivateDenied))
            {

                if(stGameMessageChatPrivateDenied == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageChatPrivateDenied.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageRequestExit))
            {

                if(stGameMessageRequestExit == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageRequestExit.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyExitRequest))
            {

                // The exit-request notification must be set before packing.
                if(stNotifyExitRequest == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stNotifyExitRequest.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitNotAgree))
            {

                if(stGameMessageExitNotAgree == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageExitNotAgree.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitAgree))
            {

                if(stGameMessageExitAgree == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageExitAgree.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageOfflineExit))
            {

                if(stGameMessageOfflineExit == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageOfflineExit.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageNotifyLuxuryInfo))
            {

                // Luxury-info must be set before packing.
                if(stGameMessageNotifyLuxuryInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageNotifyLuxuryInfo.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageCommLogic))
            {

                if(stGameMessageCommLogic == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageCommLogic.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageBuyCueFlag))
            {

                if(stGameMessageBuyCueFlag == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stGameMessageBuyCueFlag.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyDataChange))
            {

                // Data-change must be set before packing.
                if(stNotifyDataChange == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stNotifyDataChange.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enReqAISimulationPara))
            {

                // The AI request must be set before packing; the response arm is checked only
                // under its own selector.
                if(stReqAISimulationPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stReqAISimulationPara.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enRspAISimulationPara))
            {

                if(stRspAISimulationPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = stRspAISimulationPara.pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            
            // Returns the chosen payload's result, or TDR_NO_ERROR when no branch matched.
            return iRet;;

        }

        /// <summary>
        /// Reads the chosen payload from srcBuf. It allocates the field when null and otherwise
        /// reads into the existing object, so data from an earlier read of the same arm is reused
        /// as the target.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            //统一处理cutVer
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; //cutVer没有指定，或大于当前版本，使用当前版本
            }

            // Same normalisation as pack, so a reader passing 0 and a writer passing 1 both end up
            // using version 1.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // An unknown selector reads nothing from srcBuf and still returns TDR_NO_ERROR.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;//后续各个接口返回值类型均为TdrError.ErrorType
            if( selector == (long)(Clt_GameLogicSelector.enGameMessageStart))
            {

                // Creating the payload here lets a freshly built wrapper be unpacked directly,
                // with no construct call first.
                if(stGameMessageStart == null)
                {
                    stGameMessageStart = new CGameMessageStart();
                }

                // On failure the newly allocated field is kept, so a non-null field does not mean
                // the read succeeded.
                iRet = stGameMessageStart.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameLogicSubMsg))
            {

                if(stSubMsgPara == null)
                {
                    // Sub-message arm, created on first read.
                    stSubMsgPara = new CSubMsgPara();
                }

                iRet = stSubMsgPara.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageResult))
            {

                if(stGameMessageResult == null)
                {
                    // A new empty-message object per field, as in construct.
                    stGameMessageResult = new CEmptyMessage();
                }

                iRet = stGameMessageResult.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChat))
            {

                if(stGameMessageChat == null)
                {
                    stGameMessageChat = new CEmptyMessage();
                }

                iRet = stGameMessageChat.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageConfig))
            {

                if(stGameMessageConfig == null)
                {
                    // Config arm, created on first read.
                    stGameMessageConfig = new CGameMessageConfig();
                }

                iRet = stGameMessageConfig.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChatPrivateDenied))
            {

                if(stGameMessageChatPrivateDenied == null)
                {
                    stGameMessageChatPrivateDenied = new CEmptyMessage();
                }

                iRet = stGameMessageChatPrivateDenied.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageRequestExit))
            {

                if(stGameMessageRequestExit == null)
                {
                    stGameMessageRequestExit = new CEmptyMessage();
                }

                iRet = stGameMessageRequestExit.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyExitRequest))
            {

                if(stNotifyExitRequest == null)
                {
                    // Exit-request notification arm, created on first read.
                    stNotifyExitRequest = new CNotifyExitRequest();
                }

                iRet = stNotifyExitRequest.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitNotAgree))
            {

                if(stGameMessageExitNotAgree == null)
                {
                    stGameMessageExitNotAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitNotAgree.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitAgree))
            {

                if(stGameMessageExitAgree == null)
                {
                    stGameMessageExitAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitAgree.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageOfflineExit))
            {

                if(stGameMessageOfflineExit == null)
                {
                    stGameMessageOfflineExit = new CEmptyMessage();
                }

                iRet = stGameMessageOfflineExit.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageNotifyLuxuryInfo))
            {

                if(stGameMessageNotifyLuxuryInfo == null)
                {
                    // Luxury-info arm, created on first read.
                    stGameMessageNotifyLuxuryInfo = new CGameMessageNotifyLuxuryInfo();
                }

                iRet = stGameMessageNotifyLuxuryInfo.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageCommLogic))
            {

                if(stGameMessageCommLogic == null)
                {
                    stGameMessageCommLogic = new CEmptyMessage();
                }

                iRet = stGameMessageCommLogic.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageBuyCueFlag))
            {

                if(stGameMessageBuyCueFlag == null)
                {
                    stGameMessageBuyCueFlag = new CGameMessageBuyCueFlag();
                }

                iRet = stGameMessageBuyCueFlag.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyDataChange))
            {

                if(stNotifyDataChange == null)
                {
                    // Data-change arm, created on first read.
                    stNotifyDataChange = new CNotifyDataChange();
                }

                iRet = stNotifyDataChange.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enReqAISimulationPara))
            {

                if(stReqAISimulationPara == null)
                {
                    // AI request arm, created on first read.
                    stReqAISimulationPara = new CReqAISimulationPara();
                }

                iRet = stReqAISimulationPara.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enRspAISimulationPara))
            {

                if(stRspAISimulationPara == null)
                {
                    // AI response arm, created on first read.
                    stRspAISimulationPara = new CRspAISimulationPara();
                }

                iRet = stRspAISimulationPara.unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            

            // Returns the payload's unpack result, or TDR_NO_ERROR when no branch matched.
            return iRet;;

        }

        /// <summary>
        /// Same dispatch and lazy allocation as unpack, but calls each payload's load and first
        /// changes srcBuf's byte-order handling.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            // This runs before the cutVer checks, so the buffer's byte-order setting changes even
            // if the call then fails, and nothing here restores it afterwards.
            srcBuf.disableEndian();//禁止字节序的转换

            //统一处理cutVer
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION; //cutVer没有指定，或大于当前版本，使用当前版本
            }

            // As in pack and unpack, with both version constants at 1 this check cannot fail after
            // the normalisation above.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // An unmatched selector leaves srcBuf unread apart from the byte-order change already
            // made.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;//后续各个接口返回值类型均为TdrError.ErrorType
            if( selector == (long)(Clt_GameLogicSelector.enGameMessageStart))
            {

                // Load creates a missing payload the same way unpack does.
                if(stGameMessageStart == null)
                {
                    stGameMessageStart = new CGameMessageStart();
                }

                // The payload's load receives srcBuf with conversion already disabled.
                iRet = stGameMessageStart.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameLogicSubMsg))
            {

                if(stSubMsgPara == null)
                {
                    stSubMsgPara = new CSubMsgPara();
                }

                iRet = stSubMsgPara.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageResult))
            {

                if(stGameMessageResult == null)
                {
                    stGameMessageResult = new CEmptyMessage();
                }

                iRet = stGameMessageResult.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChat))
            {

                if(stGameMessageChat == null)
                {
                    stGameMessageChat = new CEmptyMessage();
                }

                iRet = stGameMessageChat.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageConfig))
            {

                if(stGameMessageConfig == null)
                {
                    stGameMessageConfig = new CGameMessageConfig();
                }

                iRet = stGameMessageConfig.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChatPrivateDenied))
            {

                if(stGameMessageChatPrivateDenied == null)
                {
                    stGameMessageChatPrivateDenied = new CEmptyMessage();
                }

                iRet = stGameMessageChatPrivateDenied.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageRequestExit))
            {

                if(stGameMessageRequestExit == null)
                {
                    stGameMessageRequestExit = new CEmptyMessage();
                }

                iRet = stGameMessageRequestExit.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyExitRequest))
            {

                if(stNotifyExitRequest == null)
                {
                    stNotifyExitRequest = new CNotifyExitRequest();
                }

                iRet = stNotifyExitRequest.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitNotAgree))
            {

                if(stGameMessageExitNotAgree == null)
                {
                    stGameMessageExitNotAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitNotAgree.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitAgree))
            {

                if(stGameMessageExitAgree == null)
                {
                    stGameMessageExitAgree = new CEmptyMessage();
                }

                iRet = stGameMessageExitAgree.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageOfflineExit))
            {

                if(stGameMessageOfflineExit == null)
                {
                    stGameMessageOfflineExit = new CEmptyMessage();
                }

                iRet = stGameMessageOfflineExit.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageNotifyLuxuryInfo))
            {

                if(stGameMessageNotifyLuxuryInfo == null)
                {
                    stGameMessageNotifyLuxuryInfo = new CGameMessageNotifyLuxuryInfo();
                }

                iRet = stGameMessageNotifyLuxuryInfo.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageCommLogic))
            {

                if(stGameMessageCommLogic == null)
                {
                    stGameMessageCommLogic = new CEmptyMessage();
                }

                iRet = stGameMessageCommLogic.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageBuyCueFlag))
            {

                if(stGameMessageBuyCueFlag == null)
                {
                    stGameMessageBuyCueFlag = new CGameMessageBuyCueFlag();
                }

                iRet = stGameMessageBuyCueFlag.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyDataChange))
            {

                if(stNotifyDataChange == null)
                {
                    stNotifyDataChange = new CNotifyDataChange();
                }

                iRet = stNotifyDataChange.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enReqAISimulationPara))
            {

                if(stReqAISimulationPara == null)
                {
                    stReqAISimulationPara = new CReqAISimulationPara();
                }

                iRet = stReqAISimulationPara.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enRspAISimulationPara))
            {

                if(stRspAISimulationPara == null)
                {
                    stRspAISimulationPara = new CRspAISimulationPara();
                }

                // Last arm; the payload's load result is checked like the others.
                iRet = stRspAISimulationPara.load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            

            // Returns the payload's load result, or TDR_NO_ERROR when no branch matched.
            return iRet;;

        }



        /// <summary>
        /// Writes a bracketed field label such as "[stNotifyDataChange]", then the chosen payload's
        /// own text. There is no cutVer handling here, and like pack it fails with
        /// TDR_ERR_ARG_IS_NULL when the chosen field is unset.
        /// </summary>
        public TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            // An unmatched selector produces no text and returns success.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;//后续各个接口返回值类型均为TdrError.ErrorType
            if( selector == (long)(Clt_GameLogicSelector.enGameMessageStart))
            {

                // The null check comes before the label, so a missing payload leaves destBuf
                // untouched.
                if(stGameMessageStart == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // The label is printed at the caller's indent and the payload one level deeper.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageStart]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                // A negative indent is passed on unchanged, not incremented: -1 stays -1 instead
                // of becoming 0. A non-negative indent such as 2 becomes 3 for the payload.
                if(0 > indent)
                {
                    iRet = stGameMessageStart.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageStart.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameLogicSubMsg))
            {

                if(stSubMsgPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Sub-message label, then its body at the adjusted indent.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSubMsgPara]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stSubMsgPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stSubMsgPara.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageResult))
            {

                if(stGameMessageResult == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageResult]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                // Same indent rule for the empty-message arms: unchanged when negative, plus one
                // otherwise.
                if(0 > indent)
                {
                    iRet = stGameMessageResult.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageResult.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChat))
            {

                if(stGameMessageChat == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageChat]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageChat.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageChat.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageConfig))
            {

                if(stGameMessageConfig == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // The config label uses the field name, not the selector name.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageConfig]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageConfig.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageConfig.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageChatPrivateDenied))
            {

                if(stGameMessageChatPrivateDenied == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageChatPrivateDenied]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageChatPrivateDenied.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageChatPrivateDenied.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageRequestExit))
            {

                if(stGameMessageRequestExit == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageRequestExit]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageRequestExit.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageRequestExit.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyExitRequest))
            {

                if(stNotifyExitRequest == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Label and body for the exit-request notification.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stNotifyExitRequest]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stNotifyExitRequest.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stNotifyExitRequest.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitNotAgree))
            {

                if(stGameMessageExitNotAgree == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageExitNotAgree]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageExitNotAgree.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageExitNotAgree.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageExitAgree))
            {

                if(stGameMessageExitAgree == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageExitAgree]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageExitAgree.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageExitAgree.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageOfflineExit))
            {

                if(stGameMessageOfflineExit == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageOfflineExit]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageOfflineExit.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageOfflineExit.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageNotifyLuxuryInfo))
            {

                if(stGameMessageNotifyLuxuryInfo == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Label and body for the luxury-info arm.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageNotifyLuxuryInfo]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageNotifyLuxuryInfo.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageNotifyLuxuryInfo.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageCommLogic))
            {

                if(stGameMessageCommLogic == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageCommLogic]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageCommLogic.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageCommLogic.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enGameMessageBuyCueFlag))
            {

                if(stGameMessageBuyCueFlag == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameMessageBuyCueFlag]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stGameMessageBuyCueFlag.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameMessageBuyCueFlag.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enNotifyDataChange))
            {

                if(stNotifyDataChange == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Label and body for the data-change arm.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stNotifyDataChange]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stNotifyDataChange.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stNotifyDataChange.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enReqAISimulationPara))
            {

                if(stReqAISimulationPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Label and body for the AI request.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stReqAISimulationPara]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stReqAISimulationPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stReqAISimulationPara.visualize(ref destBuf, indent+1, separator);

                }

                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            else if( selector == (long)(Clt_GameLogicSelector.enRspAISimulationPara))
            {

                if(stRspAISimulationPara == null)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // Label and body for the AI response.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stRspAISimulationPara]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                if(0 > indent)
                {
                    iRet = stRspAISimulationPara.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stRspAISimulationPara.visualize(ref destBuf, indent+1, separator);

                }

                // A failure in the payload's own output is returned after the label has already
                // been written.
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            	{
                    return iRet;
            	}
            }
            

            // Returns the payload's visualize result, or TDR_NO_ERROR when no branch matched.
            return iRet;;

        }
    }
}
