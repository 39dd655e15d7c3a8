// Stand-in for tsf4g_tdr_csharp (TdrReadBuf): reads fixed-width values from a byte array, big-endian unless disableEndian() was called.
using System;

namespace tsf4g_tdr_csharp
{
	public class TdrReadBuf
	{
		protected byte[] beginPtr;
		protected int position;
		protected int length;
		protected bool isNetEndian;

		public TdrReadBuf()
		{
			beginPtr = null;
			position = 0;
			length = 0;
			isNetEndian = true;
		}

		public TdrReadBuf(ref byte[] buffer, int size)
		{
			beginPtr = buffer;
			position = 0;
			length = size;
			isNetEndian = true;
		}

		// Values are then taken in host order (as BitConverter lays them out) instead of network order.
		public void disableEndian()
		{
			isNetEndian = false;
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

		private TdrError.ErrorType readBits(int count, ref ulong value)
		{
			if (null == beginPtr || count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			bool bigEndian = isNetEndian || !BitConverter.IsLittleEndian;
			ulong v = 0;
			for (int i = 0; i < count; i++)
			{
				int idx = bigEndian ? position + i : position + count - 1 - i;
				v = (v << 8) | beginPtr[idx];
			}
			position += count;
			value = v;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType readInt8(ref sbyte dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(1, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (sbyte)(byte)v;
			}
			return ret;
		}

		public TdrError.ErrorType readUInt8(ref byte dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(1, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (byte)v;
			}
			return ret;
		}

		public TdrError.ErrorType readInt16(ref short dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(2, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (short)(ushort)v;
			}
			return ret;
		}

		public TdrError.ErrorType readUInt16(ref ushort dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(2, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (ushort)v;
			}
			return ret;
		}

		public TdrError.ErrorType readInt32(ref int dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(4, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (int)(uint)v;
			}
			return ret;
		}

		public TdrError.ErrorType readUInt32(ref uint dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(4, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (uint)v;
			}
			return ret;
		}

		public TdrError.ErrorType readInt64(ref long dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(8, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = (long)v;
			}
			return ret;
		}

		public TdrError.ErrorType readUInt64(ref ulong dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(8, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = v;
			}
			return ret;
		}

		public TdrError.ErrorType readFloat(ref float dest)
		{
			ulong v = 0;
			TdrError.ErrorType ret = readBits(4, ref v);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				dest = BitConverter.ToSingle(BitConverter.GetBytes((uint)v), 0);
			}
			return ret;
		}

		// Copies count raw bytes (the string and, when the writer put one, its NUL) into dest.
		public TdrError.ErrorType readCString(ref byte[] dest, int count)
		{
			if (null == dest)
			{
				return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
			}
			if (0 > count || count > dest.Length)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if (null == beginPtr || count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			Array.Copy(beginPtr, position, dest, 0, count);
			position += count;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
