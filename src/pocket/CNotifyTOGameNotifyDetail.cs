/*
 * Wraps one game notification payload, chosen by a selector value, and converts it to and from TDR
 * byte buffers or readable text. The class holds one public field per notification kind in
 * eNotifyTOGameNotifyType. Every operation takes the selector, compares it against those kinds in
 * a fixed if/else chain, and acts only on the matching field, leaving the others alone. construct,
 * unpack and load create the matching field when it is null, while pack and visualize need it to
 * be present already and return TDR_ERR_ARG_IS_NULL otherwise. The selector itself is never
 * written or read here, so the caller must carry it beside the bytes and pass the same value when
 * decoding.
 */
using System;

using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Behaves as a tagged union: for a given selector only one field matters. The class never
	/// clears the other fields, so objects filled for earlier selectors stay set until the caller
	/// replaces them.
	/// </summary>
	public class CNotifyTOGameNotifyDetail
	{
    		
		/// <summary>
		/// Starts with every payload field null. Until construct, unpack, load or a direct
		/// assignment supplies the selected field, pack and visualize fail with TDR_ERR_ARG_IS_NULL
		/// for any known selector.
		/// </summary>
		public CNotifyTOGameNotifyDetail()
		{
			stWaitCountDown = null;
			stGameStartCountDown = null;
            stGameStart = null;
            stPlayerQiangZhuang = null;
            stQiangZhuangEnd = null;
            stPlayerXiaZhu = null;
            stXiaZhuEnd = null;
            stPlayerNeedReqCard = null;
            stGameGiveCard = null;
            stPlayerOut = null;
            stGameEnd = null;
            stPlayerEnter = null;
            stPlayerLeave = null;
		    stPlayerTalk = null;
		}

		/// <summary>
		/// Oldest accepted format version. After clamping, a cutVer below this value makes pack,
		/// unpack and load fail with TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// Newest format version. A cutVer of 0, or one above this value, is replaced by it before
		/// encoding or decoding; with both constants at 1, a cutVer of 0, 1 or 9 all end up as 1.
		/// </summary>
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Prepares only the field that matches selector. It creates the object if the field is
		/// null, keeps an existing object otherwise, then calls that object's construct and returns
		/// the first error reported.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector)
		{
		    // Stays TDR_NO_ERROR when the selector matches no branch, so an unknown kind counts as
		    // success and nothing is prepared.
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    		
            // The selector is compared as Int64 against each enum value cast to Int64. The chain
            // stops at the first match, so one call reaches at most one field.
            if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_WAIT_COUNTDOWN)
            {
                // An object that is already present is reused, not replaced, so other code that
                // holds a reference to this field still sees the prepared object.
                if(null == stWaitCountDown)
                {
                    stWaitCountDown = new CTOCountDownNotify();;
                }
                // Only this member's construct runs; fields for other kinds keep whatever they
                // held.
                iRet = stWaitCountDown.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_START_COUNTDOWN)
            {
                // This kind uses the same CTOCountDownNotify type as the wait countdown but has
                // its own field, so preparing one countdown never changes the other.
                if(null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTOCountDownNotify();;
                }
                iRet = stGameStartCountDown.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_Start)
            {
                // Same create-if-null then construct steps as the branches before it, applied to
                // the game start payload only.
                if(null == stGameStart)
                {
                    stGameStart = new CTOGameStartNotify();;
                }
                iRet = stGameStart.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                if(null == stPlayerQiangZhuang)
                {
                    stPlayerQiangZhuang = new CTOPlayerQiangZhuangNotify();;
                }
                iRet = stPlayerQiangZhuang.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_QIANGZHUANG_END)
            {
                // Each kind keeps its own object even where types are related, so preparing the
                // end-of-phase payload here does not touch stPlayerQiangZhuang.
                if(null == stQiangZhuangEnd)
                {
                    stQiangZhuangEnd = new CTOQiangZhuangEndNotify();;
                }
                iRet = stQiangZhuangEnd.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_XIAZHU)
            {
                if(null == stPlayerXiaZhu)
                {
                    stPlayerXiaZhu = new CTOPlayerXiaZhuNotify();;
                }
                iRet = stPlayerXiaZhu.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_XIAZHU_END)
            {
                if(null == stXiaZhuEnd)
                {
                    stXiaZhuEnd = new CTOXiaZhuEndNotify();;
                }
                iRet = stXiaZhuEnd.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_NEED_REQCARD)
            {
                // For this selector only stPlayerNeedReqCard is created and prepared; a previous
                // object in stGameGiveCard, for example, stays as it was.
                if(null == stPlayerNeedReqCard)
                {
                    stPlayerNeedReqCard = new CTOPlayerNeedReqCardNotify();;
                }
                iRet = stPlayerNeedReqCard.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_GIVECARD)
            {
                if(null == stGameGiveCard)
                {
                    stGameGiveCard = new CTOGameGiveCardNotify();;
                }
                iRet = stGameGiveCard.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PlAYER_OUT)
            {
                if(null == stPlayerOut)
                {
                    stPlayerOut = new CTOPlayerOutNotify();;
                }
                iRet = stPlayerOut.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_END)
            {
                if(null == stGameEnd)
                {
                    stGameEnd = new CTOGameEndNotify();;
                }
                iRet = stGameEnd.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_ENTER)
            {
                if(null == stPlayerEnter)
                {
                    stPlayerEnter = new CTOPlayerEnterNotify();;
                }
                iRet = stPlayerEnter.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_Leave)
            {
                if(null == stPlayerLeave)
                {
                    // The leave kind stores a CTOPlayerLeave object; the create-then-construct
                    // steps are the same as for the other kinds.
                    stPlayerLeave = new CTOPlayerLeave();;
                }
                iRet = stPlayerLeave.construct();
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
					return iRet;
				}
		     } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_TABLE_TALK)
				{
					// Last kind in the chain; a selector that matches nothing up to here leaves
					// iRet at TDR_NO_ERROR.
					if(null == stPlayerTalk)
					{
							stPlayerTalk = new CTONotifyTableTalkPara();;
					}
					iRet = stPlayerTalk.construct();
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
				return iRet;
			}
                    
            }
            
		    // Every failure inside a branch has already returned, so this line always returns
		    // TDR_NO_ERROR.
		    return iRet;
		}
		/// <summary>
		/// Encodes the selected field into the first size bytes of buffer. It wraps the array in a
		/// TdrWriteBuf limited to size and hands off to the buffer overload. Only on success does
		/// it copy back the array reference from getBeginPtr and the byte count into usedSize; on
		/// failure usedSize keeps the caller's value.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector,
					ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects an empty array, or a size larger than the array (for example size 64 with a
			// 32-byte array), before any wrapper is built. A size of 0 on a non-empty array is not
			// rejected by this check.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			// The version clamp and the selector dispatch both happen in the overload, so this
			// method only checks and wraps the buffer.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The ref array is set to the wrapper's begin reference, so after success the
				// caller's variable refers to whatever array the wrapper holds.
				buffer = destBuf.getBeginPtr();
				// usedSize is assigned only here, after success, so a failed pack leaves it
				// unchanged.
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
    
		/// <summary>
		/// Writes only the selected field's encoding to destBuf; this method adds no selector or
		/// length prefix. The field must already be non-null, because this path never creates one.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector,
		                     ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			// Normalizes cutVer: 0 means the current version, and any value newer than CURRVERSION
			// is capped to it. For example, cutVer 0 or 5 becomes 1, and 1 stays 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			// Tests the value after normalization, so only a cutVer that is still below
			// BASEVERSION after clamping is rejected.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Same selector chain as construct. The matched field is packed with the normalized
			// cutVer, which is passed down to the member's own pack.
			if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_WAIT_COUNTDOWN)
            {
                // Unlike construct and unpack, a missing field is an error here rather than being
                // created, since there is nothing to encode. Call construct or assign the field
                // first.
                if(null == stWaitCountDown)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				// A member error is returned at once; nothing this member wrote to destBuf is
				// rolled back here.
				iRet = stWaitCountDown.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_START_COUNTDOWN)
            {
                // This field shares its type with the wait countdown, so only the selector decides
                // which of the two fields is encoded, and the output bytes do not show which one
                // was used.
                if(null == stGameStartCountDown)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stGameStartCountDown.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_Start)
            {
                // Same rule as every branch: a game start notification cannot be packed until
                // stGameStart has been assigned or constructed.
                if(null == stGameStart)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stGameStart.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                if(null == stPlayerQiangZhuang)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerQiangZhuang.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_QIANGZHUANG_END)
            {
                if(null == stQiangZhuangEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stQiangZhuangEnd.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_XIAZHU)
            {
                if(null == stPlayerXiaZhu)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerXiaZhu.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_XIAZHU_END)
            {
                if(null == stXiaZhuEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stXiaZhuEnd.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_NEED_REQCARD)
            {
                if(null == stPlayerNeedReqCard)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerNeedReqCard.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_GIVECARD)
            {
                // The card-giving payload must be present for this selector even if other fields,
                // such as stGameStart, are set; those are ignored.
                if(null == stGameGiveCard)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stGameGiveCard.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PlAYER_OUT)
            {
                if(null == stPlayerOut)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerOut.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_END)
            {
                if(null == stGameEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stGameEnd.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_ENTER)
            {
                if(null == stPlayerEnter)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerEnter.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_Leave)
            {
                // stPlayerLeave must be set before a leave notification is packed, for example by
                // construct or by an earlier unpack or load.
                if(null == stPlayerLeave)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerLeave.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_TABLE_TALK)
            {
                // Final kind; any selector not listed skips every branch and returns TDR_NO_ERROR
                // with nothing written to destBuf.
                if(null == stPlayerTalk)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                
				iRet = stPlayerTalk.pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            }
            
			// Errors return from inside the branches, so only TDR_NO_ERROR reaches this line.
			return iRet;
		}

		/// <summary>
		/// Decodes the selected field from the first size bytes of buffer through a TdrReadBuf
		/// wrapper. Unlike the pack overload, usedSize is set from the wrapper even when decoding
		/// fails, so on failure it holds whatever count the wrapper reports at that point.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector,
					ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Same buffer check as pack: an empty array, or a size beyond its length, fails before
			// anything is read, and usedSize is then left unchanged.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
			// Assigned no matter what iRet is. For an unmatched selector nothing is read, so the
			// count is whatever the fresh wrapper reports.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads the selected field from srcBuf at its current position. The selector must equal
		/// the one used when packing, because this class writes no kind marker into the bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector,
						ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{	
			// Applies the same cutVer normalization as pack, so passing 0 decodes with the current
			// version.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;	
			if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_WAIT_COUNTDOWN)
            {
                // A null field is created before decoding so there is an object to receive the
                // data. An existing object is reused and decoded into in place, not replaced.
                if (null == stWaitCountDown)
                {
                    stWaitCountDown = new CTOCountDownNotify();; 
                }
                // A member error is returned at once, and the field still refers to that object
                // after the failure.
                iRet = stWaitCountDown.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_START_COUNTDOWN)
            {
                // Decodes into stGameStartCountDown even though the type is the same
                // CTOCountDownNotify as the wait countdown. Passing the other countdown selector
                // would fill the other field, and the shared type cannot detect the mix-up.
                if (null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTOCountDownNotify();; 
                }
                iRet = stGameStartCountDown.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_Start)
            {
                // Same create-if-null then decode steps; only stGameStart is touched for this
                // selector.
                if (null == stGameStart)
                {
                    stGameStart = new CTOGameStartNotify();; 
                }
                iRet = stGameStart.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                if (null == stPlayerQiangZhuang)
                {
                    stPlayerQiangZhuang = new CTOPlayerQiangZhuangNotify();; 
                }
                iRet = stPlayerQiangZhuang.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_QIANGZHUANG_END)
            {
                if (null == stQiangZhuangEnd)
                {
                    stQiangZhuangEnd = new CTOQiangZhuangEndNotify();; 
                }
                iRet = stQiangZhuangEnd.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_XIAZHU)
            {
                if (null == stPlayerXiaZhu)
                {
                    stPlayerXiaZhu = new CTOPlayerXiaZhuNotify();; 
                }
                iRet = stPlayerXiaZhu.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_XIAZHU_END)
            {
                if (null == stXiaZhuEnd)
                {
                    stXiaZhuEnd = new CTOXiaZhuEndNotify();; 
                }
                iRet = stXiaZhuEnd.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_NEED_REQCARD)
            {
                if (null == stPlayerNeedReqCard)
                {
                    stPlayerNeedReqCard = new CTOPlayerNeedReqCardNotify();; 
                }
                iRet = stPlayerNeedReqCard.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_GIVECARD)
            {
                // Creates stGameGiveCard on first use, so decoding a card notification works on a
                // freshly constructed instance of this class.
                if (null == stGameGiveCard)
                {
                    stGameGiveCard = new CTOGameGiveCardNotify();; 
                }
                iRet = stGameGiveCard.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PlAYER_OUT)
            {
                if (null == stPlayerOut)
                {
                    stPlayerOut = new CTOPlayerOutNotify();; 
                }
                iRet = stPlayerOut.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_END)
            {
                if (null == stGameEnd)
                {
                    stGameEnd = new CTOGameEndNotify();; 
                }
                iRet = stGameEnd.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_ENTER)
            {
                if (null == stPlayerEnter)
                {
                    stPlayerEnter = new CTOPlayerEnterNotify();; 
                }
                iRet = stPlayerEnter.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_Leave)
            {
                // Same create-then-decode handling for the leave payload, stored as a
                // CTOPlayerLeave.
                if (null == stPlayerLeave)
                {
                    stPlayerLeave = new CTOPlayerLeave();; 
                }
                iRet = stPlayerLeave.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_TABLE_TALK)
            {
                // Last kind checked; any other selector decodes nothing and returns TDR_NO_ERROR,
                // leaving srcBuf unread.
                if (null == stPlayerTalk)
                {
                    stPlayerTalk = new CTONotifyTableTalkPara();; 
                }
                iRet = stPlayerTalk.unpack(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
			}
			// Reaching here means either a successful decode of the matched field or no match at
			// all; both give TDR_NO_ERROR.
			return iRet;
		}

		/// <summary>
		/// Same wrapping, buffer check and usedSize handling as the unpack overload, but it routes
		/// into load, which calls disableEndian on the read buffer before decoding.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector,
					ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			// usedSize on the next line is assigned whether or not this call succeeds, as in
			// unpack.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Decodes like unpack but calls each member's load instead of its unpack, after disabling
		/// endian handling on srcBuf.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector,
						ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{	
			// Runs before the version check and even for an unmatched selector, and it acts on the
			// srcBuf the caller passed by ref, not on a copy.
			srcBuf.disableEndian();
			// Same cutVer normalization as pack and unpack: 0, or anything above CURRVERSION,
			// becomes CURRVERSION.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;	
			if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_WAIT_COUNTDOWN)
            {
                // Creates a missing field exactly as unpack does. load and unpack differ only in
                // the disableEndian call and in which member method is invoked.
                if (null == stWaitCountDown)
                {
                    stWaitCountDown = new CTOCountDownNotify();; 
                }
                iRet = stWaitCountDown.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_START_COUNTDOWN)
            {
                // The second countdown field is created and loaded separately from
                // stWaitCountDown, so loading one leaves the other unchanged.
                if (null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTOCountDownNotify();; 
                }
                iRet = stGameStartCountDown.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_Start)
            {
                if (null == stGameStart)
                {
                    stGameStart = new CTOGameStartNotify();; 
                }
                iRet = stGameStart.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                if (null == stPlayerQiangZhuang)
                {
                    stPlayerQiangZhuang = new CTOPlayerQiangZhuangNotify();; 
                }
                iRet = stPlayerQiangZhuang.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_QIANGZHUANG_END)
            {
                if (null == stQiangZhuangEnd)
                {
                    stQiangZhuangEnd = new CTOQiangZhuangEndNotify();; 
                }
                iRet = stQiangZhuangEnd.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_XIAZHU)
            {
                // For this selector only stPlayerXiaZhu is loaded; a load error from it is
                // returned without touching any other field.
                if (null == stPlayerXiaZhu)
                {
                    stPlayerXiaZhu = new CTOPlayerXiaZhuNotify();; 
                }
                iRet = stPlayerXiaZhu.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_XIAZHU_END)
            {
                if (null == stXiaZhuEnd)
                {
                    stXiaZhuEnd = new CTOXiaZhuEndNotify();; 
                }
                iRet = stXiaZhuEnd.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_NEED_REQCARD)
            {
                if (null == stPlayerNeedReqCard)
                {
                    stPlayerNeedReqCard = new CTOPlayerNeedReqCardNotify();; 
                }
                iRet = stPlayerNeedReqCard.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_GIVECARD)
            {
                if (null == stGameGiveCard)
                {
                    stGameGiveCard = new CTOGameGiveCardNotify();; 
                }
                iRet = stGameGiveCard.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PlAYER_OUT)
            {
                if (null == stPlayerOut)
                {
                    stPlayerOut = new CTOPlayerOutNotify();; 
                }
                iRet = stPlayerOut.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_END)
            {
                if (null == stGameEnd)
                {
                    stGameEnd = new CTOGameEndNotify();; 
                }
                iRet = stGameEnd.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_ENTER)
            {
                if (null == stPlayerEnter)
                {
                    stPlayerEnter = new CTOPlayerEnterNotify();; 
                }
                iRet = stPlayerEnter.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_Leave)
            {
                if (null == stPlayerLeave)
                {
                    stPlayerLeave = new CTOPlayerLeave();; 
                }
                iRet = stPlayerLeave.load(ref srcBuf, cutVer);
			    if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
				    return iRet;
			    }
           	} else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_TABLE_TALK)
			{
				// Last kind in the load chain; an unmatched selector reads nothing after
				// disableEndian and returns TDR_NO_ERROR.
				if (null == stPlayerTalk)
				{
					stPlayerTalk = new CTONotifyTableTalkPara();; 
				}
				iRet = stPlayerTalk.load(ref srcBuf, cutVer);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}	
			}
            
			// Errors return from inside the branches, so this line always returns TDR_NO_ERROR.
			return iRet;
		}

		/// <summary>
		/// Renders the selected field into a new TdrVisualBuf and returns its text through buffer.
		/// The text is assigned even when iRet is an error, so buffer can hold partial output;
		/// being private, this overload can be reached only from within this class.
		/// </summary>
		private tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector,
				ref string buffer, int indent, char separator)
		{
			// A fresh visual buffer on every call, so text from earlier calls is never carried
			// over.
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Appends a label such as [stGameEnd] for the selected field, followed by that field's own
		/// rendering. It takes no cutVer, and like pack it returns TDR_ERR_ARG_IS_NULL instead of
		/// creating a missing field.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector,
				ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_WAIT_COUNTDOWN)
            {
                if(null == stWaitCountDown)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				// The label is the field name in square brackets, printed at the caller's indent
				// before the field's contents; a print error stops the method before the contents
				// are written.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stWaitCountDown]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				// A negative indent is passed on unchanged, while a non-negative one is increased
				// by one; for example, indent 2 puts the contents at 3, and -1 stays -1.
				if (0 > indent)
				{
					iRet = stWaitCountDown.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stWaitCountDown.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_START_COUNTDOWN)
            {
                // Each branch checks only its own field, so an unset stGameStartCountDown is
                // reported here even when stWaitCountDown is set.
                if(null == stGameStartCountDown)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stGameStartCountDown]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stGameStartCountDown.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stGameStartCountDown.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_Start)
            {
                // Same label-then-contents order as every branch; the label is written before the
                // contents, so a member failure leaves the label in destBuf.
                if(null == stGameStart)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stGameStart]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stGameStart.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stGameStart.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_QIANGZHUANG)
            {
                if(null == stPlayerQiangZhuang)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerQiangZhuang]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerQiangZhuang.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerQiangZhuang.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_QIANGZHUANG_END)
            {
                if(null == stQiangZhuangEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stQiangZhuangEnd]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stQiangZhuangEnd.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stQiangZhuangEnd.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_XIAZHU)
            {
                if(null == stPlayerXiaZhu)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerXiaZhu]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerXiaZhu.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerXiaZhu.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_XIAZHU_END)
            {
                if(null == stXiaZhuEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stXiaZhuEnd]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stXiaZhuEnd.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stXiaZhuEnd.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_NEED_REQCARD)
            {
                if(null == stPlayerNeedReqCard)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerNeedReqCard]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerNeedReqCard.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerNeedReqCard.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_GIVECARD)
            {
                if(null == stGameGiveCard)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stGameGiveCard]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stGameGiveCard.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stGameGiveCard.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PlAYER_OUT)
            {
                // The label text is the field name stPlayerOut, whatever the spelling of the
                // selector constant used to reach this branch.
                if(null == stPlayerOut)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerOut]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerOut.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerOut.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_GAME_END)
            {
                if(null == stGameEnd)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stGameEnd]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stGameEnd.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stGameEnd.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_ENTER)
            {
                if(null == stPlayerEnter)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerEnter]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerEnter.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerEnter.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
                    
            } else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_Leave)
            {
                if(null == stPlayerLeave)
                {
                   return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                    
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
							indent, separator, "[stPlayerLeave]", true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}

				if (0 > indent)
				{
					iRet = stPlayerLeave.visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = stPlayerLeave.visualize(ref destBuf, indent + 1, separator);
				}
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
            	} else if (selector == (Int64)eNotifyTOGameNotifyType.GAME_NOTIFY_PLAYER_TABLE_TALK)
				{
					// Last branch; an unmatched selector appends nothing to destBuf and returns
					// TDR_NO_ERROR.
					if(null == stPlayerTalk)
					{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
					}
		        
					iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,
					        indent, separator, "[stPlayerTalk]", true);
					if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
					    return iRet;
					}

					if (0 > indent)
					{
					    iRet = stPlayerTalk.visualize(ref destBuf, indent, separator);
					}
					else
					{
					    iRet = stPlayerTalk.visualize(ref destBuf, indent + 1, separator);
					}
					if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
					    return iRet;
					}
		            
			} 
            
			// Every error returns from inside a branch, so reaching this line means TDR_NO_ERROR.
			return iRet;
		}

        //定义每个域---------------------------------------------
		public CTOCountDownNotify stWaitCountDown;
		/// <summary>
		/// Second field of type CTOCountDownNotify. It is kept apart from stWaitCountDown so each
		/// countdown selector has its own object.
		/// </summary>
		public CTOCountDownNotify stGameStartCountDown;
		/// <summary>
		/// Used only when the selector is GAME_NOTIFY_GAME_Start. The field is public, so a caller
		/// can assign a prepared object before pack instead of calling construct.
		/// </summary>
		public CTOGameStartNotify stGameStart;
		public CTOPlayerQiangZhuangNotify stPlayerQiangZhuang; 
		public CTOQiangZhuangEndNotify stQiangZhuangEnd;
		public CTOPlayerXiaZhuNotify stPlayerXiaZhu;   
		public CTOXiaZhuEndNotify stXiaZhuEnd;
		/// <summary>
		/// Used only for GAME_NOTIFY_PLAYER_NEED_REQCARD; it stays null until that selector is
		/// constructed, unpacked or loaded, or until it is assigned.
		/// </summary>
		public CTOPlayerNeedReqCardNotify stPlayerNeedReqCard;
		public CTOGameGiveCardNotify stGameGiveCard;
		public CTOPlayerOutNotify stPlayerOut;
		public CTOGameEndNotify stGameEnd;   
		public CTOPlayerEnterNotify stPlayerEnter;  
		/// <summary>
		/// Holds the payload for GAME_NOTIFY_PLAYER_Leave; its type is CTOPlayerLeave.
		/// </summary>
		public CTOPlayerLeave stPlayerLeave;	
		/// <summary>
		/// Filled for GAME_NOTIFY_PLAYER_TABLE_TALK and labeled [stPlayerTalk] in visualize output.
		/// </summary>
		public CTONotifyTableTalkPara stPlayerTalk;
		}
}
