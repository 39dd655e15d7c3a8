/*
 * Encodes and decodes a game notification made of a one-byte type tag followed by one body whose
 * layout that tag chooses. CNotifyHPGameNotify owns the tag bNotifyType and a
 * CNotifyHPGameNotifyDetail. Each of its pack, unpack, load and visualize calls handles the tag
 * first, then widens it to long and passes it as the selector to the matching method on the
 * detail. The detail holds one field per known selector (0, 1, 2 and 5 to 11) and acts only on the
 * field the selector names, leaving the others alone. Every operation has a byte-array overload
 * that checks the buffer, wraps it in a TDR read or write buffer and delegates to the buffer
 * overload, which first clamps cutVer to the supported version range.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Holds the possible bodies of a notification, one field per selector, and each call reads or
	/// writes only the field chosen by the caller's selector. Unpacking or loading one selector
	/// after another leaves earlier bodies in their fields, so callers must go by the selector, not
	/// by which fields happen to be non-null.
	/// </summary>
	public class CNotifyHPGameNotifyDetail
	{
		/// <summary>
		/// Starts with every body null. construct, unpack and load allocate a body the first time
		/// its selector is used, while pack and visualize return TDR_ERR_ARG_IS_NULL for a null
		/// one.
		/// </summary>
		public CNotifyHPGameNotifyDetail()
		{
			stWaitCountDown = null;
			stGameStartCountDown = null;
			stGameStart = null;
			stPlayerXiaZhu = null;
			stXiaZhuEnd = null;
			stPlayerOut = null;
			stGameEnd = null;
			stPlayerEnter = null;
			stPlayerLeave = null;
			stPlayerTalk = null;
		}
		/// <summary>
		/// Version range for cutVer. Both are 1, so once cutVer is clamped, every call below works
		/// at version 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Sets up the body for one selector: allocates it if its field is null, then calls its own
		/// construct and returns that result. A selector with no branch, such as 3 or 4, changes
		/// nothing and returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct(long selector)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Each branch follows the same pattern: an existing body is reused, and construct is
			// called on that same object rather than on a replacement.
			if (selector == 0)
			{
				if (null == stWaitCountDown)
				{
					stWaitCountDown = new CHPCountDownNotify();
				}
				iRet = stWaitCountDown.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 1)
			{
				if (null == stGameStartCountDown)
				{
					stGameStartCountDown = new CHPCountDownNotify();
				}
				iRet = stGameStartCountDown.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 2)
			{
				if (null == stGameStart)
				{
					stGameStart = new CHPGameStartNotify();
				}
				iRet = stGameStart.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 5)
			{
				if (null == stPlayerXiaZhu)
				{
					stPlayerXiaZhu = new CHPPlayerXiaZhuNotify();
				}
				iRet = stPlayerXiaZhu.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 6)
			{
				if (null == stXiaZhuEnd)
				{
					stXiaZhuEnd = new CHPXiaZhuEndNotify();
				}
				iRet = stXiaZhuEnd.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 7)
			{
				if (null == stPlayerOut)
				{
					stPlayerOut = new CHPPlayerOutNotify();
				}
				iRet = stPlayerOut.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 8)
			{
				if (null == stGameEnd)
				{
					stGameEnd = new CHPGameEndNotify();
				}
				iRet = stGameEnd.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 9)
			{
				if (null == stPlayerEnter)
				{
					stPlayerEnter = new CHPPlayerEnterNotify();
				}
				iRet = stPlayerEnter.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 10)
			{
				if (null == stPlayerLeave)
				{
					stPlayerLeave = new CHPPlayerLeave();
				}
				iRet = stPlayerLeave.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 11)
			{
				if (null == stPlayerTalk)
				{
					stPlayerTalk = new CHPNotifyTableTalkPara();
				}
				iRet = stPlayerTalk.construct();
				if (iRet != 0)
				{
					return iRet;
				}
			}
			// Reached on success or when no branch matched the selector.
			return iRet;
		}

		/// <summary>
		/// Byte-array front end for pack. It rejects an empty buffer or a size larger than the
		/// array, writes through a TdrWriteBuf limited to size bytes, and copies back the buffer
		/// reference and the byte count only on success. There is no null test here, so a null
		/// buffer throws from GetLength instead of returning an error code.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(selector,ref destBuf, cutVer);
			if (iRet == 0)
			{
				// On failure, buffer and usedSize keep the values the caller passed in.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

 			return iRet;
		}

		/// <summary>
		/// Writes only the body chosen by selector, with no tag of its own;
		/// CNotifyHPGameNotify.pack writes the tag first. A null body yields TDR_ERR_ARG_IS_NULL,
		/// and a selector with no branch writes nothing and succeeds.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{
			// Clamps cutVer: 0 or anything above CURRVERSION becomes CURRVERSION, so 0 and 7 both
			// become 1, and 1 stays 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			// Rejects a version below the oldest layout this type supports.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Selectors 3 and 4 fall through every branch, as does any value above 11.
			if (selector == 0)
			{
				// pack never allocates, so the body for the selector must already exist, through
				// construct, unpack, load or direct assignment.
				if (null == stWaitCountDown)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stWaitCountDown.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 1)
			{
				if (null == stGameStartCountDown)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stGameStartCountDown.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 2)
			{
				if (null == stGameStart)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stGameStart.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 5)
			{
				if (null == stPlayerXiaZhu)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stPlayerXiaZhu.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 6)
			{
				if (null == stXiaZhuEnd)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stXiaZhuEnd.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 7)
			{
				if (null == stPlayerOut)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stPlayerOut.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 8)
			{
				if (null == stGameEnd)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stGameEnd.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 9)
			{
				if (null == stPlayerEnter)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stPlayerEnter.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 10)
			{
				if (null == stPlayerLeave)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stPlayerLeave.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 11)
			{
				if (null == stPlayerTalk)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = stPlayerTalk.pack(ref destBuf, cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Byte-array front end for unpack, with the same buffer checks as pack. usedSize is set
		/// even when unpacking fails, and then tells how far the read buffer had advanced before
		/// the error.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(selector,ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
 			return iRet;
		}

		/// <summary>
		/// Reads the body for selector from srcBuf, allocating its field first if it is null; the
		/// caller must already have read the tag. A selector with no branch reads nothing, so the
		/// buffer position does not move and the result is TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A body reused from an earlier call is unpacked into in place, not replaced by a
			// fresh object.
			if (selector == 0)
			{
				if (null == stWaitCountDown)
				{
					stWaitCountDown = new CHPCountDownNotify();
				}
				iRet = stWaitCountDown.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 1)
			{
				if (null == stGameStartCountDown)
				{
					stGameStartCountDown = new CHPCountDownNotify();
				}
				iRet = stGameStartCountDown.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 2)
			{
				if (null == stGameStart)
				{
					stGameStart = new CHPGameStartNotify();
				}
				iRet = stGameStart.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 5)
			{
				if (null == stPlayerXiaZhu)
				{
					stPlayerXiaZhu = new CHPPlayerXiaZhuNotify();
				}
				iRet = stPlayerXiaZhu.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 6)
			{
				if (null == stXiaZhuEnd)
				{
					stXiaZhuEnd = new CHPXiaZhuEndNotify();
				}
				iRet = stXiaZhuEnd.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 7)
			{
				if (null == stPlayerOut)
				{
					stPlayerOut = new CHPPlayerOutNotify();
				}
				iRet = stPlayerOut.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 8)
			{
				if (null == stGameEnd)
				{
					stGameEnd = new CHPGameEndNotify();
				}
				iRet = stGameEnd.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 9)
			{
				if (null == stPlayerEnter)
				{
					stPlayerEnter = new CHPPlayerEnterNotify();
				}
				iRet = stPlayerEnter.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 10)
			{
				if (null == stPlayerLeave)
				{
					stPlayerLeave = new CHPPlayerLeave();
				}
				iRet = stPlayerLeave.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 11)
			{
				if (null == stPlayerTalk)
				{
					stPlayerTalk = new CHPNotifyTableTalkPara();
				}
				iRet = stPlayerTalk.unpack(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Same checks and usedSize rule as the unpack front end, but routes to load.
		/// </summary>
		public TdrError.ErrorType load(long selector, ref byte[] buffer, int	size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(selector,ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
 			return iRet;
		}

		/// <summary>
		/// Mirrors unpack branch for branch, calling each body's load instead. The only other
		/// difference is the disableEndian call on srcBuf, which acts on the caller's buffer
		/// because it is passed by ref.
		/// </summary>
		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			// This is done before the version check, so even a call that then returns
			// TDR_ERR_CUTVER_TOO_SMALL has already called disableEndian on srcBuf.
			srcBuf.disableEndian ();
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (selector == 0)
			{
				if (null == stWaitCountDown)
				{
					stWaitCountDown = new CHPCountDownNotify();
				}
				iRet = stWaitCountDown.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 1)
			{
				if (null == stGameStartCountDown)
				{
					stGameStartCountDown = new CHPCountDownNotify();
				}
				iRet = stGameStartCountDown.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 2)
			{
				if (null == stGameStart)
				{
					stGameStart = new CHPGameStartNotify();
				}
				iRet = stGameStart.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 5)
			{
				if (null == stPlayerXiaZhu)
				{
					stPlayerXiaZhu = new CHPPlayerXiaZhuNotify();
				}
				iRet = stPlayerXiaZhu.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 6)
			{
				if (null == stXiaZhuEnd)
				{
					stXiaZhuEnd = new CHPXiaZhuEndNotify();
				}
				iRet = stXiaZhuEnd.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 7)
			{
				if (null == stPlayerOut)
				{
					stPlayerOut = new CHPPlayerOutNotify();
				}
				iRet = stPlayerOut.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 8)
			{
				if (null == stGameEnd)
				{
					stGameEnd = new CHPGameEndNotify();
				}
				iRet = stGameEnd.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 9)
			{
				if (null == stPlayerEnter)
				{
					stPlayerEnter = new CHPPlayerEnterNotify();
				}
				iRet = stPlayerEnter.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 10)
			{
				if (null == stPlayerLeave)
				{
					stPlayerLeave = new CHPPlayerLeave();
				}
				iRet = stPlayerLeave.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 11)
			{
				if (null == stPlayerTalk)
				{
					stPlayerTalk = new CHPNotifyTableTalkPara();
				}
				iRet = stPlayerTalk.load(ref srcBuf,cutVer);
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Private text front end: renders into a fresh TdrVisualBuf and hands back its text even
		/// when an error stopped rendering part way.
		/// </summary>
		private TdrError.ErrorType visualize(long selector, ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(selector,ref destBuf, indent, separator); 
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Prints a bracketed header naming the selected field, then the body below it one indent
		/// level deeper. A null body returns TDR_ERR_ARG_IS_NULL before anything is printed, and a
		/// selector with no branch prints nothing. No cutVer is involved here.
		/// </summary>
		public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (selector == 0)
			{
				if (null == stWaitCountDown)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The header carries only the field name; the body's own visualize prints its
				// contents.
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stWaitCountDown]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				// A negative indent is passed on unchanged instead of being incremented.
				// Otherwise, indent 2 prints the header at 2 and the body at 3.
				if (0 > indent)
				{
					iRet = stWaitCountDown.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stWaitCountDown.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 1)
			{
				if (null == stGameStartCountDown)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stGameStartCountDown]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stGameStartCountDown.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stGameStartCountDown.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 2)
			{
				if (null == stGameStart)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stGameStart]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stGameStart.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stGameStart.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 5)
			{
				if (null == stPlayerXiaZhu)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stPlayerXiaZhu]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stPlayerXiaZhu.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stPlayerXiaZhu.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 6)
			{
				if (null == stXiaZhuEnd)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stXiaZhuEnd]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stXiaZhuEnd.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stXiaZhuEnd.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 7)
			{
				if (null == stPlayerOut)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stPlayerOut]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stPlayerOut.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stPlayerOut.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 8)
			{
				if (null == stGameEnd)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stGameEnd]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stGameEnd.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stGameEnd.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 9)
			{
				if (null == stPlayerEnter)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stPlayerEnter]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stPlayerEnter.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stPlayerEnter.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 10)
			{
				if (null == stPlayerLeave)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stPlayerLeave]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stPlayerLeave.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stPlayerLeave.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			else if (selector == 11)
			{
				if (null == stPlayerTalk)
				{
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stPlayerTalk]", true);
				if (iRet != 0)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet = stPlayerTalk.visualize(ref destBuf,indent, separator);
				}
				else
				{
					iRet = stPlayerTalk.visualize(ref destBuf,(indent+1), separator);
				}
				if (iRet != 0)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Bodies by selector: 0 stWaitCountDown, 1 stGameStartCountDown, 2 stGameStart, 5
		/// stPlayerXiaZhu, 6 stXiaZhuEnd, 7 stPlayerOut, 8 stGameEnd, 9 stPlayerEnter, 10
		/// stPlayerLeave, 11 stPlayerTalk. Selectors 0 and 1 share the type CHPCountDownNotify but
		/// keep separate objects.
		/// </summary>
		public CHPCountDownNotify stWaitCountDown ;
		public CHPCountDownNotify stGameStartCountDown ;
		public CHPGameStartNotify stGameStart ;
		public CHPPlayerXiaZhuNotify stPlayerXiaZhu ;
		public CHPXiaZhuEndNotify stXiaZhuEnd ;
		public CHPPlayerOutNotify stPlayerOut ;
		public CHPGameEndNotify stGameEnd ;
		public CHPPlayerEnterNotify stPlayerEnter ;
		public CHPPlayerLeave stPlayerLeave ;
		public CHPNotifyTableTalkPara stPlayerTalk ;
	}

	/// <summary>
	/// Complete notification: a one-byte tag bNotifyType followed by the body it selects in
	/// stDetail. Every operation handles the tag before the body, because the body's layout can
	/// only be chosen once the tag is known.
	/// </summary>
	public class CNotifyHPGameNotify: tsf4g_csharp_interface
	{
		/// <summary>
		/// stDetail is created once here and kept; the operations below do not test it for null.
		/// </summary>
		public CNotifyHPGameNotify()
		{
			this.stDetail = new CNotifyHPGameNotifyDetail();
		}
		/// <summary>
		/// Same version range as the detail. cutVer is clamped here and again inside the detail,
		/// with the same result.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Sets the tag to 1 and constructs only the matching body, stGameStartCountDown. To send
		/// another notification type, a caller must set bNotifyType and a non-null matching body
		/// before packing.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			this.bNotifyType = 1;
			long iSelectorValue = this.bNotifyType;
			iRet = this.stDetail.construct(iSelectorValue);
			if (iRet != 0)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Byte-array front end. Unlike the detail's wrappers, it also rejects a null buffer with
		/// TDR_ERR_INVALID_BUFFER_PARAMETER. buffer and usedSize are updated only when packing
		/// succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int	size, ref	int	usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == 0)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

 			return iRet;
		}

		/// <summary>
		/// Writes the tag byte, then the body it selects. With bNotifyType 8, the output is the
		/// byte 0x08 followed by stGameEnd's encoding. With a tag such as 3 that has no body
		/// branch, the output is that single byte and the call succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			// If the tag cannot be written, the body is not attempted.
			iRet = destBuf.writeUInt8(this.bNotifyType);
			if (iRet != 0)
			{
				return iRet;
			}
			
			// The byte widens to long, so the selector passed on always lies between 0 and 255.
			long iSelectorValue = this.bNotifyType;
			iRet = this.stDetail.pack(iSelectorValue,ref destBuf, cutVer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// usedSize is set whether or not unpacking succeeds.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int	size, ref	int	usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
 			return iRet;
		}

		/// <summary>
		/// Reads the tag into bNotifyType, then the body that tag selects, so a failed body read
		/// still leaves the new tag stored. Bodies of other selectors from earlier calls stay in
		/// stDetail.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			// The tag is read into the field itself, so later pack and visualize calls use the
			// received type.
			iRet = srcBuf.readUInt8(ref this.bNotifyType);
			if (iRet != 0)
			{
				return iRet;
			}
			
			long iSelectorValue = this.bNotifyType;
			iRet = this.stDetail.unpack(iSelectorValue,ref srcBuf,cutVer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Same checks and usedSize rule as the unpack front end, routed to load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size ,ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
			
			usedSize = srcBuf.getUsedSize();
 			return iRet;
		}

		/// <summary>
		/// Like unpack, but calls disableEndian on srcBuf first and uses load for the body. The
		/// detail's load then calls disableEndian again on the same buffer.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian ();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt8(ref this.bNotifyType);
			if (iRet != 0)
			{
				return iRet;
			}
			
			long iSelectorValue = this.bNotifyType;
			iRet = this.stDetail.load(iSelectorValue,ref srcBuf,cutVer);
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Renders into a new TdrVisualBuf and returns its text in buffer, even if rendering
		/// stopped with an error.
		/// </summary>
		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator); 
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Prints the tag in hex, so tag 10 shows as 0x0a, then a [stDetail] header, then the
		/// selected body one level deeper (a negative indent is kept as it is). If the tag selects
		/// a null body, the detail returns TDR_ERR_ARG_IS_NULL after both headers have already been
		/// printed.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[bNotifyType]", "0x{0:x2}",this.bNotifyType);
			if (iRet != 0)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf,indent, separator, "[stDetail]", true);
			if (iRet != 0)
			{
				return iRet;
			}
			long iSelectorValue = this.bNotifyType;
			if (0 > indent)
			{
				iRet = this.stDetail.visualize(iSelectorValue,ref destBuf, indent, separator);
			}
			else
			{
				iRet = this.stDetail.visualize(iSelectorValue,ref destBuf, (indent+1), separator);
			}
			if (iRet != 0)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Checks the buffer like the other front ends, then delegates. It has no null test, so a
		/// null buffer throws from GetLength instead of returning an error code.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size , ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet= getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input without reading srcBuf or touching
		/// sizeInfo. Callers therefore cannot learn a message's length from its bytes through this
		/// type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			 return 	TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		/// <summary>
		/// pack and visualize act on the body this value selects, and fail with TDR_ERR_ARG_IS_NULL
		/// when that body is null.
		/// </summary>
		public byte bNotifyType ;
		public CNotifyHPGameNotifyDetail stDetail ;
	}

}
