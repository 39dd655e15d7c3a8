/*
 * Serialises a table-talk notification made of a count and a fixed pool of 300 talk units. pack
 * and unpack write or read the count followed by only the first nTalkCount units. load reads the
 * count and then all 300 units after calling disableEndian, and visualize renders the counted
 * units as text. Each byte[] overload checks the array, wraps it in a TDR buffer and hands off to
 * the buffer overload. Failures come back as TdrError codes, and every path indexes astTalkArray
 * directly, so it relies on the constructor having filled it.
 */
using System;
using tsf4g_tdr_csharp;
using TDR_ID = System.UInt32;


namespace Pocket
{
	public class CHPNotifyTableTalkPara : tsf4g_csharp_interface
	{
		public short		nTalkCount;		/* 聊天的次数 */
		/// <summary>
		/// The constructor allocates 300 entries and nothing here resizes it. Only indices below
		/// nTalkCount are packed, unpacked or shown, so entries past the count keep whatever they
		/// last held.
		/// </summary>
		public CTalkOnTableUnit[]		astTalkArray;

		/// <summary>
		/// Both versions are 1, so the cutVer normalisation in pack, unpack and load turns every
		/// input into 1 (0 → 1, 7 → 1). The TDR_ERR_CUTVER_TOO_SMALL branch is therefore not
		/// reached.
		/// </summary>
		public static readonly UInt32	BASEVERSION	=	1;
		public static readonly UInt32	CURRVERSION	=	1;


		#region 构造析构
		public CHPNotifyTableTalkPara()
		{
			// Every slot gets an object so that construct, pack, unpack, load and visualize find
			// non-null elements.
			astTalkArray = new CTalkOnTableUnit[(int)300];
			for( int i=0; i<(int)300; ++i ) 
			{
				astTalkArray[i] = new CTalkOnTableUnit();
			}
		}


		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType 	iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// The count is reset first. The loop then resets each unit and stops at the first one
			// that reports an error, leaving later units as they were.
			nTalkCount = 0;
			for( int i=0; i<(int)300; ++i ) 
			{
				iRet = astTalkArray[i].construct();
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
				{
					return iRet;
				}
			}

			return iRet;
		}

		#endregion
		
		#region tlv32交换字节序函数

		#endregion
		
		#region pack相关函数

		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int  usedSize, UInt32 cutVer )
		{
			if(( null == buffer) || ( 0 == buffer.GetLength(0)) || ( size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf tempDestBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref tempDestBuf, cutVer);
			// buffer and usedSize are replaced only on success; on failure the caller keeps the
			// values it passed in.
			if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = tempDestBuf.getBeginPtr();
				usedSize = tempDestBuf.getUsedSize();
			}

			return iRet;
		}
		
		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, UInt32 cutVer )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}

			if( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The count is written before it is range-checked, so a negative or over-300 count
			// still puts two bytes into destBuf before the error is returned.
			iRet = destBuf.writeInt16(nTalkCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if( nTalkCount < 0 )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if( nTalkCount > 300 )
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only the counted units follow the count. With nTalkCount = 3 the stream holds the
			// Int16 count, then units 0, 1 and 2.
			for( int i=0; i<nTalkCount; ++i ) 
			{
				iRet = astTalkArray[i].pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}

		#endregion
		
		#region unpack相关函数

		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer )
		{
			if(( null == buffer) || ( 0 == buffer.GetLength(0)) || ( size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf tempSrcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref tempSrcBuf, cutVer);
			// usedSize is assigned whether or not unpacking succeeded, unlike pack.
			usedSize = tempSrcBuf.getUsedSize();

			return iRet;
		}
		
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, UInt32 cutVer )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}

			if( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16( ref nTalkCount );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// These bounds keep the loop below from indexing past the 300-entry array.
			if( nTalkCount < 0 )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if( nTalkCount > 300 )
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for( int i=0; i<nTalkCount; ++i ) 
			{
				iRet = astTalkArray[i].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}

		#endregion
		
		#region load相关函数

		public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer )
		{
			if(( null == buffer) || ( 0 == buffer.GetLength(0)) || ( size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf tempSrcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref tempSrcBuf, cutVer);
			usedSize = tempSrcBuf.getUsedSize();

			return iRet;
		}
		
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, UInt32 cutVer )
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if( 0 == cutVer || cutVer > CURRVERSION )
			{
				cutVer = CURRVERSION;
			}

			if( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16( ref nTalkCount );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Unlike unpack, load reads all 300 units whatever nTalkCount says and does not
			// range-check the count. The input must therefore hold the full fixed-size array.
			for( int i=0; i<(int)300; ++i ) 
			{
				iRet = astTalkArray[i].load(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}

		#endregion
		
		#region 可视化函数
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
		{
			TdrVisualBuf tempDestBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref tempDestBuf, indent, separator);
			// The text is copied out even when rendering fails, so the caller gets whatever was
			// written before the error.
			buffer = tempDestBuf.getVisualBuf();

			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTalkCount]", "{0:d}", nTalkCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if( nTalkCount < 0 )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if( nTalkCount > 300 )
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Each unit gets an index line, then its own fields one level deeper. A negative
			// indent is passed through unchanged rather than incremented.
			for( int i=0; i<nTalkCount; ++i ) 
			{
				if(null == astTalkArray[i])
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTalkArray]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				if( indent < 0 ) 
				{
					iRet = astTalkArray[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astTalkArray[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}

		#endregion
		
		#region getsizeinfo相关函数

		public TdrError.ErrorType getSizeInfo( Byte[] buffer, int size, ref UInt32 sizeInfo )
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref UInt32 sizeInfo )
		{
			// This code is returned for every input and sizeInfo is not written, so neither
			// overload gives a usable size.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		#endregion
	}
}
