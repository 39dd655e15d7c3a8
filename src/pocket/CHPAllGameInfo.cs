/*
 * Keeps a header (an update time, weekly and daily totals and a count) plus a fixed array of three
 * CHPSubGameInfo entries, and converts them to and from a byte stream and to text. The header is
 * always moved whole. Each entry is handed to its own pack, unpack, load or visualize, which
 * receives the same normalised cutVer or an adjusted indent. pack, unpack and visualize treat
 * iCount as the number of entries in use and require it to be between 0 and 3, while load ignores
 * it and always reads all three slots. construct resets the header and every entry in place.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket {
//!  @brief CHPAllGameInfo
//!  基本类型：TDR_TYPE_STRUCT
	public class CHPAllGameInfo: tsf4g_csharp_interface {
		public long llLastUpdateTime;
		public long llWeekCoin;
		public Int32 iWeekWinRound;
		public long llDailyCoin;
		public Int32 iCount;
		public CHPSubGameInfo[] astGameInfo;
		/// <summary>
		/// Fills all three slots up front with fresh entries, so the loops below can index
		/// astGameInfo[0] to astGameInfo[2] without creating objects; construct later resets these
		/// same objects rather than replacing them.
		/// </summary>
		public CHPAllGameInfo() {
			astGameInfo = new CHPSubGameInfo[3];
			for (int i=0; i<3; ++i)
				astGameInfo[i] = new CHPSubGameInfo();
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// llLastUpdateTime is reset to -1 while the totals and iCount go to 0. The three entries
		/// are then reset in turn, and the first entry that fails stops the loop, leaving the
		/// earlier entries already reset.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			llLastUpdateTime= -1;
			llWeekCoin= 0;
			iWeekWinRound= 0;
			llDailyCoin= 0;
			iCount= 0;
			for (int i=0; i<3; ++i)
			{
				_ret = astGameInfo[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
					return _ret;
			}
			return _ret;
		}
		/// <summary>
		/// The wrapper rules match the buffer overload's: an invalid array is rejected, and buffer
		/// and usedSize are copied back only when the header and all used entries were written.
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
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			_ret = destBuf.writeInt64(llLastUpdateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt64(llWeekCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt32(iWeekWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = destBuf.writeInt64(llDailyCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			// iCount is written before it is validated, so a count outside 0 to 3 returns an error
			// after the header is already in destBuf; the byte[] wrapper then leaves usedSize
			// unchanged.
			_ret = destBuf.writeInt32(iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			if (0 > iCount)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if (3 < iCount)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			// Only the first iCount entries are written: with iCount 2, entries 0 and 1 follow the
			// header and entry 2 is not written at all, so the packed length depends on iCount.
			for (int i=0; i<iCount; ++i)
			{
				_ret = astGameInfo[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
					return _ret;
			}
			return _ret;
		}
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
			_ret = srcBuf.readInt64(ref llLastUpdateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt64(ref llWeekCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iWeekWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt64(ref llDailyCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			// The count read from the stream is checked before it becomes the loop bound, which
			// keeps the loop inside the three-slot array. A value such as 4 or -1 ends the read
			// with an error after the header fields have already been overwritten.
			if (0 > iCount)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if (3 < iCount)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			// Entries at or beyond iCount are not touched, so after reading an iCount of 1 the
			// objects in slots 1 and 2 still hold whatever they held before this call.
			for (int i=0; i<iCount; ++i)
			{
				_ret = astGameInfo[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
					return _ret;
			}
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
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			_ret = srcBuf.readInt64(ref llLastUpdateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt64(ref llWeekCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iWeekWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt64(ref llDailyCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			_ret = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
				return _ret;
			// Unlike unpack, this method neither checks nor uses iCount: all three entries are
			// loaded every time, so even with an iCount of 1 three entry records are read after
			// the header.
			for (int i=0; i<3; ++i)
			{
				_ret = astGameInfo[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
					return _ret;
			}
			return _ret;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType _ret= visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return _ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llLastUpdateTime]", "{0:d}" , llLastUpdateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llWeekCoin]", "{0:d}" , llWeekCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekWinRound]", "{0:d}" , iWeekWinRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llDailyCoin]", "{0:d}" , llDailyCoin);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}
			_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}" , iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
				return _ret;
			}

			// This range check guards the loop below; with a bad count, visualize returns an error
			// after the header lines are already printed.
			if (0 > iCount)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if (3 < iCount)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			for (int i=0; i<iCount; ++i)
			{
				// A null slot is skipped without printing anything, so the index line and the
				// entry's fields appear only for non-null entries.
				if (null!= astGameInfo[i])
				{
					_ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameInfo]", i, true);
					if (TdrError.ErrorType.TDR_NO_ERROR != _ret) {
						return _ret;
					}
					// Nested entries are printed one indent level deeper, while a negative indent
					// is passed through unchanged rather than incremented.
					if (0 > indent)
						_ret = astGameInfo[i].visualize(ref destBuf, indent, separator);
					else
						_ret = astGameInfo[i].visualize(ref destBuf, indent+1, separator);
					if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
						return _ret;
				}
			}
			return _ret;
		}
		/// <summary>
		/// After the length checks this always ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO from the
		/// overload below, and sizeInfo is never written.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if(0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType _ret = getSizeInfo(srcBuf, ref sizeInfo);
			return _ret;
		}
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

}
