/*
 * Serialises a request carrying a single reserved Int32, written and read as four bytes. pack and
 * unpack move the field through a TDR buffer, load reads it after calling disableEndian on the
 * source, and visualize prints it. The byte[] overloads only check the array and hand off to the
 * buffer overloads, and every method reports problems through TdrError codes.
 */
using System;
using tsf4g_tdr_csharp;
using TDR_ID = System.UInt32;


namespace Pocket
{
	public class CReqHPUserEnterRoomMsgPara : tsf4g_csharp_interface
	{
		public Int32		iReserve;		/* 保留字 */

		/// <summary>
		/// With both at 1, any cutVer passed to pack, unpack or load ends up as 1, so the too-small
		/// branch is not taken.
		/// </summary>
		public static readonly UInt32	BASEVERSION	=	1;
		public static readonly UInt32	CURRVERSION	=	1;


		#region 构造析构
		/// <summary>
		/// iReserve stays at the runtime default of 0 here, so a new object holds 0 until construct
		/// sets it to -1.
		/// </summary>
		public CReqHPUserEnterRoomMsgPara()
		{
		}


		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType 	iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iReserve = -1;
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
			// On failure buffer and usedSize are left as the caller passed them.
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

			// The field goes out as four bytes, which is everything pack produces for this type.
			iRet = destBuf.writeInt32(iReserve);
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
			// usedSize is assigned even when the read fails.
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

			iRet = srcBuf.readInt32( ref iReserve );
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
			// Calling disableEndian before reading is the only step that sets load apart from
			// unpack; the field read afterwards is the same.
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

			iRet = srcBuf.readInt32( ref iReserve );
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
			// The rendered text is copied out even if visualize returned an error.
			buffer = tempDestBuf.getVisualBuf();

			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}", iReserve);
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
