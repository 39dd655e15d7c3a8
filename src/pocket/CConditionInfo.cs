/*
 * Converts a record of two int fields, iExpectNum and iFinishedNum, to and from TDR byte buffers,
 * reads it from file streams, and prints it as separator-delimited text. Each byte-array entry
 * point checks the array and wraps it in a TdrWriteBuf or TdrReadBuf. It then hands off to the
 * buffer overload of the same name. That overload clamps cutVer and moves iExpectNum first, then
 * iFinishedNum. Pack, unpack and load must keep that field order, since it is the whole byte
 * layout. The stream overload of getSizeInfo only ever returns a fixed error.
 */
using System;
using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Its only state is the two public int fields at the end, so a fresh instance packs as two
	/// zeros.
	/// </summary>
	public class CConditionInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Both versions are 1, so clamping turns every cutVer into 1, the layout never changes
		/// with version, and TDR_ERR_CUTVER_TOO_SMALL cannot be returned while these values hold.
		/// </summary>
		public readonly static uint BASEVERSION = (uint)1;
		public readonly static uint CURRVERSION = (uint)1;
		//初始化自身
		public TdrError.ErrorType construct()
		{
			// Nothing is reset here; the fields keep whatever they held, so calling construct does
			// not zero them.
			TdrError.ErrorType unRet = TdrError.ErrorType.TDR_NO_ERROR;
			return unRet;
		}

		//将结构体pack到数据流
		//buffer:      数据流地址
		//size:        所提供的数据流的大小
		//usedSize:    返回实际pack的数据流的大小
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A size larger than the array is rejected, but a smaller one is allowed, and it is
			// size rather than the array length that is passed to TdrWriteBuf.
			if ((buffer == null)
					|| (buffer.GetLength(0) == 0)
					|| (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf	destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType unRet = this.pack(ref destBuf, cutVer);
			if (unRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize change only when the pack succeeds; after a failure the
				// caller's usedSize keeps its old value.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return unRet;
		}


		//将结构体pack到数据流
		//destBuf:     数据流地址
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType unRet = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 means the current version, and any request above CURRVERSION is
			// lowered to it; for example, cutVer 5 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Returns at the first failed write without trying the second field.
			unRet = destBuf.writeInt32(this.iExpectNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}

			unRet = destBuf.writeInt32(this.iFinishedNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}

			return unRet;
		}


		//将数据流unpack到结构体
		//buffer:      数据流地址
		//size:        有效待unpack的数据流的长度
		//usedSize:    返回实际unpack掉的数据流的大小
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)
					|| (buffer.GetLength(0) == 0)
					|| (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType unRet = this.unpack(ref srcBuf, cutVer);

			// Unlike pack, usedSize is set even when unpacking fails, to whatever getUsedSize
			// reports at that point.
			usedSize = srcBuf.getUsedSize();

			return unRet;
		}

		//将数据流unpack到结构体
		//srcBuf:      数据流地址
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType unRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Reads in the same order pack writes; if this first read fails, the method returns
			// before iFinishedNum is touched.
			unRet = srcBuf.readInt32(ref this.iExpectNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			unRet = srcBuf.readInt32(ref this.iFinishedNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			return unRet;
		}

		//从文件流导入内存
		//buffer:      数据流地址
		//size:        所提供的数据流的大小
		//usedSize:    返回实际使用掉的数据流的大小
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)
					|| (buffer.GetLength(0) == 0)
					|| (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType unRet = this.load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return unRet;
		}

		//从文件流导入内存
		//srcBuf:      文件流
		//cutVer:      数据流所支持的结构体的(最小)版本
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Apart from this call, which switches off the buffer's endian handling before any
			// read, load matches unpack step for step.
			srcBuf.disableEndian();
			TdrError.ErrorType unRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			unRet = srcBuf.readInt32(ref this.iExpectNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			unRet = srcBuf.readInt32(ref this.iFinishedNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			return unRet;
		}

		//visualize数据流到CSV格式
		//buffer:      CSV字符串地址
		//indent:      缩进字符的数目
		//separator:   CSV分隔符
		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType unRet = this.visualize(ref destBuf, indent, separator);
			// buffer gets the text even when printing fails partway, so after an error it may hold
			// only the first field.
			buffer = destBuf.getVisualBuf();

			return unRet;
		}


		//visualize数据流到CSV格式
		//destBuf:      CSV字符串地址
		//indent:      缩进字符的数目
		//separator:   CSV分隔符
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType unRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Each field becomes one entry labelled with its bracketed name and printed with
			// {0:d}, the decimal integer format.
			unRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iExpectNum]", "{0:d}", this.iExpectNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			unRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iFinishedNum]", "{0:d}", this.iFinishedNum);
			if (unRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return unRet;
			}
			return unRet;
		}

		//获取sizeinfo信息
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			// Even with valid arguments the result is TDR_ERR_HAVE_NOT_SET_SIZEINFO, since the
			// stream overload returns nothing else.
			if ((buffer.GetLength(0) == 0)
					|| (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType unRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return unRet;
		}


		//获取sizeinfo信息
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			// sizeInfo is never written.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		/// <summary>
		/// These fields are serialized in declaration order; a new field is sent only if pack,
		/// unpack, load and visualize are all extended in step.
		/// </summary>
		public int iExpectNum;
		public int iFinishedNum;
	};
}
