/*
 * Serialises a bet record made of a player index, a big-or-small choice and a 64-bit amount. They
 * are laid out as Int16, Int16, Int64, twelve bytes in all. pack writes the three fields in that
 * order, and unpack and load read them back in the same order, each stopping at the first failing
 * field. load differs from unpack only by calling disableEndian on the source first. visualize
 * prints each field by name, and the byte[] overloads check the array and hand off to the
 * buffer-based ones.
 */
using System;
using tsf4g_tdr_csharp;
using TDR_ID = System.UInt32;


namespace Pocket
{
	public class CXZPara : tsf4g_csharp_interface
	{
		public short		nXZPlayerIndex;		/* 哪个玩家下注 */
		public short		nXZBigOrSmall;		/* 1-大；2-小 */
		public long		llXZNum;		/* 下注数量 */

		/// <summary>
		/// Both are 1, so pack, unpack and load normalise every cutVer to 1 (0 → 1, 3 → 1) and
		/// never return TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly UInt32	BASEVERSION	=	1;
		public static readonly UInt32	CURRVERSION	=	1;


		#region 构造析构
		public CXZPara()
		{
		}


		/// <summary>
		/// construct changes no field, so a new object keeps 0 in all three, including a choice
		/// value of 0.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType 	iRet = TdrError.ErrorType.TDR_NO_ERROR;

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
			// A failed pack leaves the caller's buffer reference and usedSize untouched.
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

			// This order defines the wire layout, and unpack and load must read in the same order.
			// Reading the Int64 first, for example, would take the amount from bytes 0–7 instead
			// of 4–11.
			iRet = destBuf.writeInt16(nXZPlayerIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt16(nXZBigOrSmall);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = destBuf.writeInt64(llXZNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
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
			// usedSize is assigned even when the read fails part way.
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

			// The values read are not range-checked, so any Int16 choice or a negative amount is
			// accepted as it stands.
			iRet = srcBuf.readInt16( ref nXZPlayerIndex );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16( ref nXZBigOrSmall );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64( ref llXZNum );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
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
			// Calling disableEndian before the reads is the only step that distinguishes load from
			// unpack; the field order that follows is identical.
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

			iRet = srcBuf.readInt16( ref nXZPlayerIndex );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16( ref nXZBigOrSmall );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64( ref llXZNum );
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		#endregion
		
		#region 可视化函数
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
		{
			TdrVisualBuf tempDestBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref tempDestBuf, indent, separator);
			// The text is handed back even when rendering stopped on an error.
			buffer = tempDestBuf.getVisualBuf();

			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nXZPlayerIndex]", "{0:d}", nXZPlayerIndex);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nXZBigOrSmall]", "{0:d}", nXZBigOrSmall);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llXZNum]", "{0:d}", llXZNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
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
			// This code is returned for every buffer and sizeInfo is never written.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		#endregion
	}
}
