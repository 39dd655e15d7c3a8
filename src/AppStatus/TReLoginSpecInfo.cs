/*
 * Converts a record of two 32-bit codes, a format byte, a 16-bit length and a 1024-byte message
 * array to and from TDR buffers, and renders it as text. Each byte-array overload checks the array
 * and size, wraps them in a TdrWriteBuf or TdrReadBuf, and hands off to the overload that works on
 * that buffer. Those overloads move the fields in one fixed order (first code, second code,
 * format, length, message bytes) and stop at the first error they meet. Reading overwrites this
 * instance's fields in place, so values from an earlier decode or reset stay wherever a read stops
 * early or does not reach.
 */
using System;
using UnityEngine;

using tsf4g_tdr_csharp;

namespace AppStatus
{
	public class TReLoginSpecInfo:tsf4g_csharp_interface
	{
		#region 构造函数定义
		/// <summary>
		/// The 1024-byte message array is allocated only here; construct neither reallocates nor
		/// clears it, so old message bytes survive a reset.
		/// </summary>
		public TReLoginSpecInfo()
		{
			this.szErrMsg = new byte[1024];
		}
		#endregion

		#region 版本定义 : 当前版本,基础版本
		// 当前版本号
		public static readonly uint CURRVERSION = 1;

		// 基础版本号
		public static readonly uint BASEVERSION = 1;
		#endregion

		#region 成员变量定义
		// 旧的错误码
		public int  iFirstErrCode;

		// 新的错误码
		public int  iSecErrCode;

		// 错误码格式
		public byte  bErrMsgCodeFormat;

		// 错误文本长度
		public short  nErrMsgLen;

		// 错误文本
		public byte[]  szErrMsg;
		#endregion

		#region 基本函数定义
		// 重置
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			this.iFirstErrCode=0;
			this.iSecErrCode=0;
			// Only the scalars are reset, with the format byte set to 1 rather than 0; szErrMsg
			// keeps whatever it held.
			this.bErrMsgCodeFormat=1;
			this.nErrMsgLen=0;

			return ret;
		}
		#endregion

		#region tsf4g_csharp_interface接口实现
		// pack
		// 从当前结构,按照TDR协议元信息,按指定字节序和版本压包到缓冲区。
		//   @param [out] destBuf 目标缓冲区
		//   @param [in] cutVer  切割版本
		//   @return 错误码
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A size smaller than the array is accepted and limits how much the writer may fill; a
			// size larger than the array, an empty array or null is rejected before any writing.
			if ((null==buffer)||(0==buffer.GetLength(0))||(size>buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType error = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == error)
			{
				// buffer and usedSize are replaced only on success, so after an error the caller's
				// usedSize keeps its previous value.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return error;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			// ret stays TDR_NO_ERROR unless a write fails; every step returns at its first
			// failure, so destBuf may already hold part of the record.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 1.检查输出版本是否合法

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 becomes 1 and 5
				// becomes 1; with both constants at 1, every value that passes ends as 1.
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// 2.压缩元素[iFirstErrCode]
			// 2.1.压缩变量[iFirstErrCode]
			if ((ret = destBuf.writeInt32(this.iFirstErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 3.压缩元素[iSecErrCode]
			// 3.1.压缩变量[iSecErrCode]
			if ((ret = destBuf.writeInt32(this.iSecErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 4.压缩元素[bErrMsgCodeFormat]
			// 4.1.压缩变量[bErrMsgCodeFormat]
			if ((ret = destBuf.writeUInt8(this.bErrMsgCodeFormat)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 5.压缩元素[nErrMsgLen]
			// 5.1.压缩变量[nErrMsgLen]
			if ((ret = destBuf.writeInt16(this.nErrMsgLen)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 6.压缩数组[szErrMsg]
			// 6.1.检查数组上界是否溢出
			if (0 > this.nErrMsgLen)
			{
				// The length is range-checked only after it has been written, so a negative or
				// oversized nErrMsgLen returns an error with the first 11 bytes already in
				// destBuf.
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (1024 < this.nErrMsgLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// 6.2.压缩整个数组
			for (int i=0; i<this.nErrMsgLen; i++)
			{
				// Only the first nErrMsgLen bytes are sent; e.g. nErrMsgLen 5 gives 4+4+1+2+5 = 16
				// bytes in total.
				if ((ret = destBuf.writeUInt8(this.szErrMsg[i])) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}

		// unpack
		// 从缓冲区按照TDR协议元信息,按指定字节序和版本解包到当前结构。
		//   @param [in] srcBuf 源缓冲区
		//   @param [in] cutVer  切割版本
		//   @return 错误码
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null==buffer)||(0==buffer.GetLength(0))||(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, reporting how far the reader got.
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 1.检查输出版本是否合法

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// 2.解压元素[iFirstErrCode]
			// 2.1.解压变量[iFirstErrCode]
			if ((ret = srcBuf.readInt32(ref this.iFirstErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 3.解压元素[iSecErrCode]
			// 3.1.解压变量[iSecErrCode]
			if ((ret = srcBuf.readInt32(ref this.iSecErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 4.解压元素[bErrMsgCodeFormat]
			// 4.1.解压变量[bErrMsgCodeFormat]
			if ((ret = srcBuf.readUInt8(ref this.bErrMsgCodeFormat)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 5.解压元素[nErrMsgLen]
			// 5.1.解压变量[nErrMsgLen]
			if ((ret = srcBuf.readInt16(ref this.nErrMsgLen)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 6.解压数组[szErrMsg]
			// 6.1.检查数组上界是否溢出
			if (0 > this.nErrMsgLen)
			{
				// By this point all four scalars have already been overwritten from the buffer,
				// even though the length is then rejected.
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (1024 < this.nErrMsgLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// 6.2.解压整个数组
			for (int i=0; i<this.nErrMsgLen; i++)
			{
				// Bytes land at the start of szErrMsg; positions from nErrMsgLen up to 1023 keep
				// their earlier contents.
				if ((ret = srcBuf.readUInt8(ref this.szErrMsg[i])) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}

		// load
		// 从缓冲区解压到宿主机本地协议结构。
		//   @param [in] srcBuf 源缓冲区
		//   @param [in] cutVer  目的版本
		//   @return 错误码
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null==buffer)||(0==buffer.GetLength(0))||(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Calling disableEndian on srcBuf first is one of two ways load differs from unpack;
			// the other is the fixed-size array read below.
			srcBuf.disableEndian();

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 1.检查输出版本是否合法
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// 2.解压元素[iFirstErrCode]
			// 2.1.解压变量[iFirstErrCode]
			if ((ret = srcBuf.readInt32(ref this.iFirstErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 3.解压元素[iSecErrCode]
			// 3.1.解压变量[iSecErrCode]
			if ((ret = srcBuf.readInt32(ref this.iSecErrCode)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 4.解压元素[bErrMsgCodeFormat]
			// 4.1.解压变量[bErrMsgCodeFormat]
			if ((ret = srcBuf.readUInt8(ref this.bErrMsgCodeFormat)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 5.解压元素[nErrMsgLen]
			// 5.1.解压变量[nErrMsgLen]
			if ((ret = srcBuf.readInt16(ref this.nErrMsgLen)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 6.解压数组[szErrMsg]
			// 6.1.解压整个数组
			for (int i=0; i<1024; i++)
			{
				// load reads all 1024 message bytes whatever nErrMsgLen says, and never
				// range-checks the length, so it always consumes 4+4+1+2+1024 = 1035 bytes on
				// success.
				if ((ret = srcBuf.readUInt8(ref this.szErrMsg[i])) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}

		// visualize
		// 可视化协议数据
		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			// buffer is assigned even when visualizing fails, holding whatever text was produced
			// up to that point.
			buffer = destBuf.getVisualBuf();

			return ret;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// 1.打印变量[iFirstErrCode]
			if ((ret = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iFirstErrCode]", "{0:d}", this.iFirstErrCode))
				!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 2.打印变量[iSecErrCode]
			if ((ret = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iSecErrCode]", "{0:d}", this.iSecErrCode))
				!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 3.打印变量[bErrMsgCodeFormat]
			if ((ret = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[bErrMsgCodeFormat]", "{0:d}", this.bErrMsgCodeFormat))
				!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 4.打印变量[nErrMsgLen]
			if ((ret = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[nErrMsgLen]", "{0:d}", this.nErrMsgLen))
				!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// 5.打印数组[szErrMsg]
			// 5.1.检查数组上界是否溢出
			if (0 > this.nErrMsgLen)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			// The same 0..1024 bounds as pack apply, so an out-of-range length stops output after
			// the four scalar lines.
			if (1024 < this.nErrMsgLen)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// 5.2.打印数组
			if ((ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szErrMsg]", this.nErrMsgLen)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Each byte prints as a decimal with nothing between them, so bytes 1 and 23 appear as
			// "123"; a single separator then ends the array.
			for (int i = 0; i < this.nErrMsgLen; i++)
			{
				if ((ret = destBuf.sprintf("{0:d}", this.szErrMsg[i])) != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			if ((ret = destBuf.sprintf("{0}", separator)) != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		//获取sizeifo信息
		public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if ((0==buffer.GetLength(0))||(size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);

			return ret;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			// No size field is defined for this record, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading; the byte-array overload above only
			// checks its arguments before reaching here.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		#endregion
	}
}
