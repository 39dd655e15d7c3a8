/*
 * Holds one set of win, loss and round counters and converts them to and from a byte stream, and
 * also to readable text. The byte[] overloads of pack, unpack and load check the array, wrap it in
 * a TdrWriteBuf or TdrReadBuf, and hand it to the buffer overloads. Those overloads normalise the
 * version number and then move the ten fields in one fixed order: the 64-bit llTotWinGold first,
 * then the nine 32-bit counters. unpack and load read in that same order and differ only in that
 * load first calls disableEndian on the read buffer. visualize prints each field as a labelled
 * decimal line, and getSizeInfo reports an error in place of a size.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket {
//!  @brief CFBSubGameInfo
//!  基本类型：TDR_TYPE_STRUCT
	public class CFBSubGameInfo: tsf4g_csharp_interface {
		public long llTotWinGold;
		public Int32 iTotRound;
		public Int32 iTotWinRound;
		public Int32 iTotLostRound;
		public Int32 iMaxWinGold;
		public Int32 iReserve;
		public Int32 iConWinNum;
		public Int32 iDailyRound;
		public Int32 iDailyWinRound;
		public Int32 iDailyLostRoun;

		/// <summary>
		/// Both versions are 1, so the cutVer checks below measure every requested version against
		/// 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Sets no field and cannot fail, so the counters keep whatever they already hold, which is
		/// zero on a freshly created instance.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			return _ret;
		}
		/// <summary>
		/// Rejects a null or empty array and a size larger than the array. buffer and usedSize are
		/// written back only when packing succeeds, so after a failed pack usedSize keeps the
		/// caller's value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrWriteBuf _destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType _ret = pack(ref _destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == _ret) {
				buffer = _destBuf.getBeginPtr();
				usedSize = _destBuf.getUsedSize();
			}
			return _ret;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Normalises the version: a cutVer of 0, or any value above CURRVERSION, becomes 1, so
			// 0 gives 1 and 5 gives 1, while 1 is kept.
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			// Fields are written in declaration order and the first failing write stops the
			// method, so the earlier fields are already in destBuf when it fails. unpack and load
			// must read in exactly this order to match.
			_ret = destBuf.writeInt64(llTotWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iTotRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iTotWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iTotLostRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iMaxWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iConWinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iDailyRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iDailyWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iDailyLostRoun);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			return _ret;
		}
		/// <summary>
		/// usedSize is assigned whether or not the read succeeded, so after an error it holds what
		/// the read buffer had counted as used up to the failure.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType _ret = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return _ret;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			// Reads go straight into the fields and stop at the first error, so a failed unpack
			// leaves the object partly overwritten: fields before the failing one hold new values
			// and the rest keep their old ones.
			_ret = srcBuf.readInt64(ref llTotWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotLostRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iMaxWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iConWinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyLostRoun);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			return _ret;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType _ret = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return _ret;
		}
		/// <summary>
		/// Uses the same field order, version handling and early exit as unpack; the only
		/// difference is the disableEndian call on srcBuf before anything is read.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			_ret = srcBuf.readInt64(ref llTotWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iTotLostRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iMaxWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iConWinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iDailyLostRoun);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			return _ret;
		}
		/// <summary>
		/// Builds the text in a new TdrVisualBuf and copies it into buffer even when a field fails
		/// to print, so after an error buffer holds the lines printed so far.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType _ret= visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return _ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Each field is printed with its bracketed name and the format {0:d}, which renders it
			// as a decimal integer, using the caller's indent and separator; printing stops at the
			// first error.
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llTotWinGold]", "{0:d}" , llTotWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotRound]", "{0:d}" , iTotRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotWinRound]", "{0:d}" , iTotWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotLostRound]", "{0:d}" , iTotLostRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxWinGold]", "{0:d}" , iMaxWinGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}" , iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iConWinNum]", "{0:d}" , iConWinNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDailyRound]", "{0:d}" , iDailyRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDailyWinRound]", "{0:d}" , iDailyWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDailyLostRoun]", "{0:d}" , iDailyLostRoun);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			return _ret;
		}
		/// <summary>
		/// Checks the array length and size, then delegates to the overload below, so once those
		/// checks pass the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is left
		/// unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if(0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType _ret = getSizeInfo(srcBuf, ref sizeInfo);
			return _ret;
		}
		/// <summary>
		/// Ignores srcBuf and never writes sizeInfo; every call returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

}
