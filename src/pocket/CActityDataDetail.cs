/*
 * Holds the payload of one activity kind as ten nullable member objects; the caller's selector
 * picks which one is used, and only that member goes through the TDR routines. construct builds
 * defaults, pack writes to a TdrWriteBuf, unpack and load read from a TdrReadBuf, and visualize
 * prints into a TdrVisualBuf. The selector is not stored in the object, so each call must get the
 * same selector that was used to fill or read the data, and members not chosen are left untouched.
 * The byte-array overloads wrap the buffer and hand off to the buffer overloads. pack, unpack and
 * load first clamp the cut version to the range this layout knows, and selector 18 only joins the
 * byte stream at cut version 3 or above.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// At most one member is meant to be live at a time, chosen by an external selector; nothing
    /// here stops several members from being non-null, and the methods simply ignore every member
    /// the given selector does not name.
    /// </summary>
    public class CActityDataDetail
    {
        /// <summary>
        /// Starts with every member null, so no member exists until construct, unpack or load
        /// creates the one that a selector names; calling pack or visualize before that returns
        /// TDR_ERR_ARG_IS_NULL.
        /// </summary>
        public CActityDataDetail()
        {
            stLotteryActData = null;
            stSingleChallengeActData = null;
            stTotalChargeData = null;
            stAccumLoginActData = null;
            stTreasureBoxActData = null;
            stSlotActData = null;
            stWheelActData = null;
            stQuestActData = null;
            stExchangeActData = null;
            stOnlineRewardBox = null;
        }

        /// <summary>
        /// Lowest cut version this layout accepts; pack, unpack and load return
        /// TDR_ERR_CUTVER_TOO_SMALL for any cut version below it, after clamping.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Newest layout version; a cut version of 0, or one above this, is treated as this value,
        /// so for example a cut version of 7 is handled as 3.
        /// </summary>
        public static readonly uint CURRVERSION = 3;
        /// <summary>
        /// Version at which the selector-18 member entered the layout; with cut version 1 or 2 that
        /// member is skipped when packing and default-built instead of read when unpacking or
        /// loading.
        /// </summary>
        public static readonly uint VERSION_stOnlineRewardBox = 3;
        /// <summary>
        /// Each member below belongs to exactly one selector value: 3, 4, 5, 7, 10, 11, 12, 13, 17
        /// and 18 in declaration order, matching the branches of every method.
        /// </summary>
        public CLotteryActData stLotteryActData;
        public CSingleChallengeActData stSingleChallengeActData;
        public CTotalChargeData stTotalChargeData;
        public CAccumLoginActData stAccumLoginActData;
        public CTreasureBoxActData stTreasureBoxActData;
        public CSlotActData stSlotActData;
        public CWheelActData stWheelActData;
        public CQuestActData stQuestActData;
        public CExchangeActData stExchangeActData;
        public COnlineRewardBox stOnlineRewardBox;

        /// <summary>
        /// Creates the member named by the selector if it is null, then calls its own construct to
        /// reset it to defaults, and returns that call's error. An existing member object is reused
        /// rather than replaced. A selector matching no branch touches nothing and returns
        /// TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct( Int64 selector )
        {

            // Stays TDR_NO_ERROR when the selector matches none of the ten branches, so an unknown
            // selector is reported as success.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (selector == 3)
            {
                // Allocation is lazy, so a member filled by an earlier call keeps the same object
                // and only has its values reset by construct.
                if ( null == stLotteryActData)
	            {
                    stLotteryActData = new CLotteryActData();
	            }
                
		        iRet = stLotteryActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 4)
            {
                if ( null == stSingleChallengeActData)
	            {
                    stSingleChallengeActData = new CSingleChallengeActData();
	            }
                
		        iRet = stSingleChallengeActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 5)
            {
                if ( null == stTotalChargeData)
	            {
                    stTotalChargeData = new CTotalChargeData();
	            }
                
		        iRet = stTotalChargeData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 7)
            {
                if ( null == stAccumLoginActData)
	            {
                    stAccumLoginActData = new CAccumLoginActData();
	            }
                
		        iRet = stAccumLoginActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 10)
            {
                if ( null == stTreasureBoxActData)
	            {
                    stTreasureBoxActData = new CTreasureBoxActData();
	            }
                
		        iRet = stTreasureBoxActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 11)
            {
                if ( null == stSlotActData)
	            {
                    stSlotActData = new CSlotActData();
	            }
                
		        iRet = stSlotActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 12)
            {
                if ( null == stWheelActData)
	            {
                    stWheelActData = new CWheelActData();
	            }
                
		        iRet = stWheelActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 13)
            {
                if ( null == stQuestActData)
	            {
                    stQuestActData = new CQuestActData();
	            }
                
		        iRet = stQuestActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 17)
            {
                if ( null == stExchangeActData)
	            {
                    stExchangeActData = new CExchangeActData();
	            }
                
		        iRet = stExchangeActData.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else if (selector == 18)
            {
                if ( null == stOnlineRewardBox)
	            {
                    stOnlineRewardBox = new COnlineRewardBox();
	            }
                
		        iRet = stOnlineRewardBox.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
                // Reached either with no branch taken or after a branch's construct succeeded; a
                // failed construct has already returned early.
                return iRet;
        }
       
        /// <summary>
        /// Byte-array entry point: checks the arguments, wraps the first size bytes of buffer in a
        /// TdrWriteBuf, and lets the buffer overload do the work. On success it writes back the
        /// buffer and the byte count used; on failure both ref arguments keep their input values.
        /// </summary>
        public TdrError.ErrorType pack ( Int64 selector, 
	                                     ref Byte[] buffer, 
	                                     Int32 size, 
	                                     ref Int32 usedSize, 
	                                     UInt32 cutVer )
        {
            
            // Rejects an empty array, and a size larger than the array, before any writing; a size
            // of 0 on a non-empty array is passed on to the write buffer.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                // buffer is updated from the write buffer only after a successful pack; on any
                // error the caller's reference is left as it came in.
                buffer   = destBuf.getBeginPtr();
                // usedSize is the number of bytes the member wrote, for example 0 when the
                // selector is unknown or when selector 18 is packed at a cut version below 3.
                usedSize = destBuf.getUsedSize();
            }

            return ret;
        }

         /// <summary>
         /// Writes only the selected member into destBuf at the clamped cut version and returns the
         /// first error met. The member must already exist, because pack never creates one: a null
         /// member gives TDR_ERR_ARG_IS_NULL.
         /// </summary>
         public TdrError.ErrorType pack ( Int64 selector, 
	                                      ref TdrWriteBuf destBuf,
	                                      UInt32 cutVer )
        {

            // Normalizes the cut version before it is passed down, so each member packs with a
            // value from 1 to CURRVERSION: 0 becomes 3, 5 becomes 3, and 2 stays 2.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer =CURRVERSION;
            }

            // Checked after the clamp, so only an explicit cut version between 1 and BASEVERSION
            // can be refused here.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            // Plain if/else chain on the selector; the first matching value wins, and any other
            // value falls through to the final return with TDR_NO_ERROR and nothing written.
            if (selector == 3)
            {
                // pack refuses a missing member instead of creating one, so the selected member
                // must have been filled by construct, unpack, load or direct assignment first.
                if (null == stLotteryActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                // The clamped cut version, not the caller's raw value, is passed to the member so
                // that nested fields apply the same cut.
                ret = stLotteryActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 4)
            {
                if (null == stSingleChallengeActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stSingleChallengeActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 5)
            {
                if (null == stTotalChargeData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stTotalChargeData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 7)
            {
                if (null == stAccumLoginActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stAccumLoginActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 10)
            {
                if (null == stTreasureBoxActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stTreasureBoxActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 11)
            {
                if (null == stSlotActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stSlotActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 12)
            {
                if (null == stWheelActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stWheelActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 13)
            {
                if (null == stQuestActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stQuestActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 17)
            {
                if (null == stExchangeActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = stExchangeActData.pack( ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 18)
            {
                // Below version 3 the selector-18 member is left out of the stream entirely,
                // without even a null check, so packing it at cut version 2 succeeds and writes
                // zero bytes.
                if ( VERSION_stOnlineRewardBox <= cutVer)
                {
                    if (null == stOnlineRewardBox)
                    {
                        return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                    }
                    
                    ret = stOnlineRewardBox.pack( ref destBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;               
                    }
                }
            }
            // Holds the last member's result, or TDR_NO_ERROR when no branch ran or selector 18
            // was skipped by version.
            return ret;
        }

       /// <summary>
       /// Byte-array entry point for reading: validates the array and size the same way pack does,
       /// wraps them in a TdrReadBuf, and decodes through the buffer overload.
       /// </summary>
       public TdrError.ErrorType unpack ( Int64 selector, 
		                                  ref Byte[] buffer, 
		                                  Int32 size, 
		                                  ref Int32 usedSize, 
		                                  UInt32 cutVer )
        {
            
            // Same guard as pack: an empty array or a size larger than the array is rejected
            // before any reading.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
            // usedSize is taken from the read buffer whether or not the decode succeeded, so on an
            // error it reflects how far reading got before the failure.
            usedSize = srcBuf.getUsedSize();
            
            return ret;

        }

        /// <summary>
        /// Decodes the selected member from srcBuf, creating it first when it is null, so unpack is
        /// a valid first call on a fresh object. It uses the same version clamp and selector chain
        /// as pack. An unknown selector reads nothing and succeeds.
        /// </summary>
        public TdrError.ErrorType unpack ( Int64 selector, 
	                                       ref TdrReadBuf	srcBuf, 
		                                   UInt32 cutVer )
        {
            // Same clamp as pack; both ends must use matching cut versions, since the member's
            // layout depends on the value passed down.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer =CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (selector == 3)
            {
                // Unlike pack, a null member is created here so the incoming bytes have an object
                // to land in.
                if (null == stLotteryActData)
                {
                    stLotteryActData = new CLotteryActData();
                }

                ret = stLotteryActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 4)
            {
                if (null == stSingleChallengeActData)
                {
                    stSingleChallengeActData = new CSingleChallengeActData();
                }

                ret = stSingleChallengeActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 5)
            {
                if (null == stTotalChargeData)
                {
                    stTotalChargeData = new CTotalChargeData();
                }

                ret = stTotalChargeData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 7)
            {
                if (null == stAccumLoginActData)
                {
                    stAccumLoginActData = new CAccumLoginActData();
                }

                ret = stAccumLoginActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 10)
            {
                if (null == stTreasureBoxActData)
                {
                    stTreasureBoxActData = new CTreasureBoxActData();
                }

                ret = stTreasureBoxActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 11)
            {
                if (null == stSlotActData)
                {
                    stSlotActData = new CSlotActData();
                }

                ret = stSlotActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 12)
            {
                if (null == stWheelActData)
                {
                    stWheelActData = new CWheelActData();
                }

                ret = stWheelActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 13)
            {
                if (null == stQuestActData)
                {
                    stQuestActData = new CQuestActData();
                }

                ret = stQuestActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 17)
            {
                if (null == stExchangeActData)
                {
                    stExchangeActData = new CExchangeActData();
                }

                ret = stExchangeActData.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 18)
            {
                // The selector-18 member is read from the stream only when the cut version is 3 or
                // above, mirroring the condition in pack.
                if ( VERSION_stOnlineRewardBox <= cutVer)
                {
                    if (null == stOnlineRewardBox)
                    {
                        stOnlineRewardBox = new COnlineRewardBox();
                    }

                    ret = stOnlineRewardBox.unpack(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;               
                    }
                }
                else
                {
                    // At cut versions 1 and 2 no bytes exist for this member, so instead of
                    // reading, it is created if needed and reset with construct; the read position
                    // is unchanged and the member still ends up holding default values.
                    if (null == stOnlineRewardBox)
                    {
                        stOnlineRewardBox = new COnlineRewardBox();
                    }

                    ret = stOnlineRewardBox.construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;               
                    }
                }
            }
            // Success here means the selected member was either decoded or, for selector 18 below
            // version 3, filled with defaults.
            return ret;
        }
        
        /// <summary>
        /// Byte-array entry point for load, with the same argument checks and usedSize reporting as
        /// the unpack wrapper, but it hands off to the load overload instead of unpack.
        /// </summary>
        public TdrError.ErrorType load ( Int64 selector, 
		                                 ref Byte[] buffer, 
		                                 Int32 size, 
		                                 ref Int32 usedSize, 
		                                 UInt32 cutVer )
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // The TdrReadBuf is built here and then passed on by reference, so the disableEndian
            // call in the buffer overload applies to this wrapper's own read buffer.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
            // As in unpack, usedSize is set even when load returns an error.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Reads the selected member through each member's load routine rather than unpack. The
        /// member is created when it is null, the version clamp and selector chain are the same,
        /// and selector 18 follows the same version rule.
        /// </summary>
        public TdrError.ErrorType load ( Int64 selector, 
	                                     ref TdrReadBuf srcBuf, 
		                                 UInt32 cutVer )
        {
            // Called before the version checks, so the read buffer has disableEndian applied even
            // when this method then returns TDR_ERR_CUTVER_TOO_SMALL; the change is made on the
            // caller's buffer, which is passed by reference.
            srcBuf.disableEndian();

            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer =CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (selector == 3)
            {
                if (null == stLotteryActData)
                {
                    stLotteryActData = new CLotteryActData();
                }
                
                ret = stLotteryActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 4)
            {
                if (null == stSingleChallengeActData)
                {
                    stSingleChallengeActData = new CSingleChallengeActData();
                }
                
                ret = stSingleChallengeActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 5)
            {
                if (null == stTotalChargeData)
                {
                    stTotalChargeData = new CTotalChargeData();
                }
                
                ret = stTotalChargeData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 7)
            {
                if (null == stAccumLoginActData)
                {
                    stAccumLoginActData = new CAccumLoginActData();
                }
                
                ret = stAccumLoginActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 10)
            {
                if (null == stTreasureBoxActData)
                {
                    stTreasureBoxActData = new CTreasureBoxActData();
                }
                
                ret = stTreasureBoxActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 11)
            {
                if (null == stSlotActData)
                {
                    stSlotActData = new CSlotActData();
                }
                
                ret = stSlotActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 12)
            {
                if (null == stWheelActData)
                {
                    stWheelActData = new CWheelActData();
                }
                
                ret = stWheelActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 13)
            {
                if (null == stQuestActData)
                {
                    stQuestActData = new CQuestActData();
                }
                
                ret = stQuestActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 17)
            {
                if (null == stExchangeActData)
                {
                    stExchangeActData = new CExchangeActData();
                }
                
                ret = stExchangeActData.load( ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 18)
            {
                // The load path keeps the same version rule as unpack and pack: selector 18 is
                // read only at cut version 3 or above.
                if ( VERSION_stOnlineRewardBox <= cutVer)
                {
                    if (null == stOnlineRewardBox)
                    {
                        stOnlineRewardBox = new COnlineRewardBox();
                    }
                    
                    ret = stOnlineRewardBox.load( ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;               
                    }
                }
                else
                {
                    // At older cut versions the member is given default values with construct, so
                    // after load it is never left null for selector 18.
                    if (null == stOnlineRewardBox)
                    {
                        stOnlineRewardBox = new COnlineRewardBox();
                    }

                    ret = stOnlineRewardBox.construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;               
                    }
                }
            }
                // Returns TDR_NO_ERROR for an unknown selector, as the other methods do.
                return ret;
    }
   
        /// <summary>
        /// Private convenience overload that prints into a fresh TdrVisualBuf and hands the
        /// resulting text back through buffer. buffer is assigned even when printing fails, so it
        /// then holds whatever was printed before the error.
        /// </summary>
        private TdrError.ErrorType  visualize( Int64 selector,
                                               ref string buffer,
                                               Int32 indent, Char separator  )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize( selector, ref destBuf, indent, separator  );
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints a bracketed header with the selected member's field name, then lets the member
        /// print its own contents one indent level deeper. A null member gives TDR_ERR_ARG_IS_NULL
        /// before anything is printed. There is no version check here, so selector 18 is printed at
        /// any version.
        /// </summary>
        public TdrError.ErrorType  visualize( Int64 selector,
                                             ref TdrVisualBuf destBuf,
                                             Int32 indent, Char separator  )
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (selector == 3)
            {
                if (null == stLotteryActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                // The header is printed at the caller's indent; the final true argument is passed
                // unchanged to every header call in this method.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLotteryActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                // A negative indent is handed down unchanged, while a non-negative one grows by
                // one for the nested member: for example, indent 2 prints the header at 2 and the
                // member's fields at 3, while indent -1 stays -1 for both.
                if (0 > indent)
                {
                    ret = stLotteryActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stLotteryActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 4)
            {
                if (null == stSingleChallengeActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSingleChallengeActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stSingleChallengeActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stSingleChallengeActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 5)
            {
                if (null == stTotalChargeData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTotalChargeData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stTotalChargeData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stTotalChargeData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 7)
            {
                if (null == stAccumLoginActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAccumLoginActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stAccumLoginActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stAccumLoginActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 10)
            {
                if (null == stTreasureBoxActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTreasureBoxActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stTreasureBoxActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stTreasureBoxActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 11)
            {
                if (null == stSlotActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSlotActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stSlotActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stSlotActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 12)
            {
                if (null == stWheelActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWheelActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stWheelActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stWheelActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 13)
            {
                if (null == stQuestActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stQuestActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stQuestActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stQuestActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 17)
            {
                if (null == stExchangeActData)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stExchangeActData]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stExchangeActData.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stExchangeActData.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            else if (selector == 18)
            {
                // Selector 18 needs the member to exist even though pack may have skipped it by
                // version; after unpack or load it is always created, while on a fresh object it
                // stays null until construct or a read fills it.
                if (null == stOnlineRewardBox)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stOnlineRewardBox]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                if (0 > indent)
                {
                    ret = stOnlineRewardBox.visualize( ref destBuf, indent, separator);
                }
                else
                {
                    ret = stOnlineRewardBox.visualize( ref destBuf, indent+1,separator);        
                }
                
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;               
                }
            }
            // An unknown selector prints nothing and still returns TDR_NO_ERROR, consistent with
            // the other methods.
            return ret;
        }
    }
}
