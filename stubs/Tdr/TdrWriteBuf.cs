// Stand-in for tsf4g_tdr_csharp (TdrWriteBuf): writes fixed-width values big-endian (network order) into a caller's byte array.
using System;

namespace tsf4g_tdr_csharp
{
	public class TdrWriteBuf
	{
		protected byte[] beginPtr;
		protected int position;
		protected int length;

		public TdrWriteBuf(ref byte[] buffer, int size)
		{
			beginPtr = buffer;
			position = 0;
			length = size;
			if (null == buffer)
			{
				length = 0;
			}
		}

		public int getUsedSize()
		{
			return position;
		}

		public int getLeftSize()
		{
			return length - position;
		}

		public byte[] getBeginPtr()
		{
			return beginPtr;
		}

		private TdrError.ErrorType writeBits(ulong value, int count, int pos)
		{
			if (0 > pos || count > length - pos)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			for (int i = count - 1; i >= 0; i--)
			{
				beginPtr[pos + i] = (byte)(value & 0xFF);
				value >>= 8;
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		private TdrError.ErrorType append(ulong value, int count)
		{
			TdrError.ErrorType ret = writeBits(value, count, position);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				position += count;
			}
			return ret;
		}

		// Skips count bytes (left as they are) so that a length can be written there later with writeUInt32(value, pos).
		public TdrError.ErrorType reserve(int count)
		{
			if (0 > count || count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			position += count;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType writeInt8(sbyte src)
		{
			return append((byte)src, 1);
		}

		public TdrError.ErrorType writeUInt8(byte src)
		{
			return append(src, 1);
		}

		public TdrError.ErrorType writeInt16(short src)
		{
			return append((ushort)src, 2);
		}

		public TdrError.ErrorType writeUInt16(ushort src)
		{
			return append(src, 2);
		}

		public TdrError.ErrorType writeInt32(int src)
		{
			return append((uint)src, 4);
		}

		public TdrError.ErrorType writeUInt32(uint src)
		{
			return append(src, 4);
		}

		// Writes at an earlier offset without moving the write position.
		public TdrError.ErrorType writeUInt32(uint src, int pos)
		{
			return writeBits(src, 4, pos);
		}

		public TdrError.ErrorType writeInt64(long src)
		{
			return append((ulong)src, 8);
		}

		public TdrError.ErrorType writeUInt64(ulong src)
		{
			return append(src, 8);
		}

		public TdrError.ErrorType writeFloat(float src)
		{
			return append(BitConverter.ToUInt32(BitConverter.GetBytes(src), 0), 4);
		}

		// Writes the first count bytes of src; the caller adds the terminating NUL itself.
		public TdrError.ErrorType writeCString(byte[] src, int count)
		{
			if (null == src)
			{
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			}
			if (0 > count || count > src.Length)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			Array.Copy(src, 0, beginPtr, position, count);
			position += count;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
