/*
 * Four message parameter classes each copy their public fields to and from byte buffers through
 * the tsf4g_tdr_csharp reader and writer. In every class the byte[] overloads of pack, unpack and
 * load check the array, wrap it in a TdrWriteBuf or TdrReadBuf, hand it to the buffer overload,
 * and then copy the used size back. The buffer overloads first normalize cutVer and then move the
 * fields in a fixed order, stopping at the first non-success result. load differs from unpack only
 * by calling disableEndian on the reader first. visualize renders each field as labeled text.
 * getSizeInfo only returns an error code.
 */
namespace Pocket

{
	/// <summary>
	/// Request parameter holding a signed 32-bit iXZNum and a signed 8-bit chIsXuePin. pack, unpack
	/// and load all handle them in that order, so both ends of an exchange must agree on it.
	/// </summary>
	public class CReqFBUserXiaZhuMsgPara : tsf4g_csharp_interface

	{

		/// <summary>
		/// Leaves both fields at the CLR default of 0. construct is a separate call, and for this
		/// class it sets nothing either.
		/// </summary>
		public CReqFBUserXiaZhuMsgPara()

		{

		}



		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer accepted by every pack, unpack and load
		/// overload. Both are 1, so a caller's 0 or any value above 1 is served as version 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;



		public int iXZNum;

		public sbyte chIsXuePin;



		/// <summary>
		/// Returns success without touching iXZNum or chIsXuePin, so a reused instance keeps the
		/// values from its last unpack or load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType pack( 

			 ref byte[] buffer,			/*[out] pack的缓冲区*/

			int size,						/*[in]  pack的缓冲区长度*/

			 ref int usedSize,				/*[out] pack的有效数据长度*/

			uint cutVer 					/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			// Rejects a null or zero-length array, or a size larger than the array. A size smaller
			// than the array passes, and that size, not the array length, is what the writer is
			// given.
			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrWriteBuf writeBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref writeBuf, cutVer);

			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)

			{

				// buffer and usedSize are only updated on success. After a failed write the
				// caller's array reference and usedSize keep the values they were passed in with.
				buffer = writeBuf.getBeginPtr();

				usedSize = writeBuf.getUsedSize();

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref  tsf4g_tdr_csharp.TdrWriteBuf destBuf,		/*[in,out] pack的缓冲区*/

			uint  cutVer							/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Normalizes the requested version: cutVer 0 becomes 1, cutVer 7 becomes 1
			// (CURRVERSION), and 1 stays 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			// Rejects a version below BASEVERSION. With the normalization above and both constants
			// at 1, any cutVer reaching this point is 1 and passes.
			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// Wire order is iXZNum first, then chIsXuePin. The first non-success result from the
			// writer is returned as is, and later fields are not written.
			iRet = destBuf.writeInt32( iXZNum );

			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			// Written as a signed 8-bit value to match the sbyte field. unpack and load read it
			// back with readInt8.
			iRet = destBuf.writeInt8( chIsXuePin );

			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref byte[] buffer,				/*[in]  unpack的缓冲区*/

			int size,						/*[in]  unpack的缓冲区长度*/

			ref int usedSize,	         	/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			// Same checks as pack. An empty array fails even when size is 0.
			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref readBuf, cutVer);



			// usedSize is assigned whatever the result, so after a failed read it reports the
			// reader's used size at the point of failure. pack, by contrast, leaves usedSize alone
			// on failure.
			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] unpack的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer))  

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer) 

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// Fields are read straight into this instance. If the second read fails, iXZNum
			// already holds the new value while chIsXuePin keeps its old one.
			iRet = srcBuf.readInt32( ref iXZNum );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			iRet = srcBuf.readInt8( ref chIsXuePin );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		/// <summary>
		/// Mirrors the byte[] overload of unpack, differing only in handing the reader to the
		/// TdrReadBuf overload of load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref byte[] buffer,				/*[in] load的缓冲区*/

			int size,						/*[in] load的缓冲区长度*/

			ref int usedSize,					/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref readBuf, cutVer);



			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] load的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			// disableEndian is the step that sets load apart from unpack. Because srcBuf is passed
			// by ref, its effect stays on the caller's reader after return, even when the version
			// check below fails.
			srcBuf.disableEndian();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			iRet = srcBuf.readInt32( ref iXZNum );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			iRet = srcBuf.readInt8( ref chIsXuePin );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		 /// <summary>
		 /// Builds a fresh TdrVisualBuf on each call and assigns its text to buffer even when a
		 /// field fails to print. In that case no text appears for the fields after the failing
		 /// one.
		 /// </summary>
		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref string buffer,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);



			buffer = destBuf.getVisualBuf();

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref  tsf4g_tdr_csharp.TdrVisualBuf destBuf,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// indent and separator are passed unchanged to printVariable for each field. iXZNum
			// uses the decimal format, so 42 prints as 42 and -3 as -3.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( 

				ref destBuf, indent, separator,  

				"[iXZNum]", "{0:d}", iXZNum);

			if( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			// chIsXuePin is shown as 0x followed by two hex digits, so 1 prints as 0x01.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( 

				ref destBuf, indent, separator,  

				"[chIsXuePin]", "0x{0:x2}", chIsXuePin);

			if( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



        /// <summary>
        /// Checks only emptiness and size against the array. A null buffer is not screened, and
        /// GetLength(0) on it raises NullReferenceException instead of returning an error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			byte[] buffer,	/*[in] tsf4g_csharp_interface的缓冲区*/

			int size, 				/*[in] buffer缓冲区的有效数据长度*/

			ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			if (    buffer.GetLength(0) == 0

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			// The TdrReadBuf overload ignores its input, so any buffer that passes the checks
			// yields TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as passed in.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(readBuf, ref sizeInfo);



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			 tsf4g_tdr_csharp.TdrReadBuf srcBuf,	/*[in] tsf4g_csharp_interface的缓冲区*/

			 ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so no
			// message length can be obtained from this class through getSizeInfo.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 

		}



	};



	/// <summary>
	/// Response parameter with a single signed 32-bit field, iReserve. Its pack, unpack, load,
	/// visualize and getSizeInfo follow the same paths as CReqFBUserXiaZhuMsgPara, reduced to that
	/// one field.
	/// </summary>
	public class CRspFBUserXiaZhuMsgPara : tsf4g_csharp_interface

	{

		public CRspFBUserXiaZhuMsgPara()

		{

		}



		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;



		/// <summary>
		/// 0 after the constructor, -1 after construct, and whatever the buffer held after a
		/// successful unpack or load.
		/// </summary>
		public int iReserve;



		public tsf4g_tdr_csharp.TdrError.ErrorType construct()

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// The constructor does not call construct, so packing right after new sends 0; the -1
			// appears only once construct has run.
			iReserve = -1;

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType pack( 

			 ref byte[] buffer,			/*[out] pack的缓冲区*/

			int size,						/*[in]  pack的缓冲区长度*/

			 ref int usedSize,				/*[out] pack的有效数据长度*/

			uint cutVer 					/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			// Null, empty or undersized arrays return TDR_ERR_INVALID_BUFFER_PARAMETER before any
			// writer is created.
			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrWriteBuf writeBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref writeBuf, cutVer);

			// On a failed pack the caller's buffer and usedSize are left as passed in.
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)

			{

				buffer = writeBuf.getBeginPtr();

				usedSize = writeBuf.getUsedSize();

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref  tsf4g_tdr_csharp.TdrWriteBuf destBuf,		/*[in,out] pack的缓冲区*/

			uint  cutVer							/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// cutVer 0, or anything above 1, is treated as 1, the same rule as in the request
			// class.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// This one 32-bit write is the whole body, and its result is the method's result.
			iRet = destBuf.writeInt32( iReserve );

			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref byte[] buffer,				/*[in]  unpack的缓冲区*/

			int size,						/*[in]  unpack的缓冲区长度*/

			ref int usedSize,	         	/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref readBuf, cutVer);



			// usedSize is set even when unpacking failed.
			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] unpack的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer))  

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer) 

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// Reads iReserve in place. The matching read in load follows a disableEndian call;
			// this one does not.
			iRet = srcBuf.readInt32( ref iReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref byte[] buffer,				/*[in] load的缓冲区*/

			int size,						/*[in] load的缓冲区长度*/

			ref int usedSize,					/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref readBuf, cutVer);



			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] load的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			// As in the request class, disableEndian runs before the version check and stays in
			// effect on the caller's reader.
			srcBuf.disableEndian();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			iRet = srcBuf.readInt32( ref iReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref string buffer,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();



			// The text is taken from destBuf even if printing iReserve failed.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);



			buffer = destBuf.getVisualBuf();

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref  tsf4g_tdr_csharp.TdrVisualBuf destBuf,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Decimal format, so the construct value of -1 prints as -1.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( 

				ref destBuf, indent, separator,  

				"[iReserve]", "{0:d}", iReserve);

			if( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			byte[] buffer,	/*[in] tsf4g_csharp_interface的缓冲区*/

			int size, 				/*[in] buffer缓冲区的有效数据长度*/

			ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// No null check here: a null array throws from GetLength before any error code can be
			// returned.
			if (    buffer.GetLength(0) == 0

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			// Whatever passes the checks ends in the fixed error below.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(readBuf, ref sizeInfo);



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			 tsf4g_tdr_csharp.TdrReadBuf srcBuf,	/*[in] tsf4g_csharp_interface的缓冲区*/

			 ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// Fixed error result; sizeInfo is never assigned.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 

		}



	};



	/// <summary>
	/// Request parameter carrying a single unsigned byte, bReserve, which is written and read with
	/// the UInt8 calls of the writer and reader.
	/// </summary>
	public class CReqFBUserGiveUpMsgPara : tsf4g_csharp_interface

	{

		public CReqFBUserGiveUpMsgPara()

		{

		}



		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;



		/// <summary>
		/// 0 after new, 1 after construct, and the wire value after a successful unpack or load.
		/// </summary>
		public byte bReserve;



		public tsf4g_tdr_csharp.TdrError.ErrorType construct()

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// The packed byte is 1 only if construct ran first; a fresh instance packs 0.
			bReserve = 1;

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType pack( 

			 ref byte[] buffer,			/*[out] pack的缓冲区*/

			int size,						/*[in]  pack的缓冲区长度*/

			 ref int usedSize,				/*[out] pack的有效数据长度*/

			uint cutVer 					/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			// Same buffer checks as the other classes: null, empty, or size above the array
			// length.
			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrWriteBuf writeBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref writeBuf, cutVer);

			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)

			{

				// buffer is reassigned from the writer only when the write succeeded.
				buffer = writeBuf.getBeginPtr();

				usedSize = writeBuf.getUsedSize();

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref  tsf4g_tdr_csharp.TdrWriteBuf destBuf,		/*[in,out] pack的缓冲区*/

			uint  cutVer							/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Normalization examples: 0 becomes 1, 3 becomes 1, and 1 stays 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			// With both constants at 1, a normalized cutVer always passes this check.
			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// An unsigned 8-bit write matches the byte field, the same layout the response give-up
			// class uses.
			iRet = destBuf.writeUInt8( bReserve );

			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref byte[] buffer,				/*[in]  unpack的缓冲区*/

			int size,						/*[in]  unpack的缓冲区长度*/

			ref int usedSize,	         	/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref readBuf, cutVer);



			// Set regardless of iRet, so a failed unpack still reports a used size.
			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] unpack的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer))  

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer) 

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// readUInt8 fills bReserve in place, overwriting any value set by construct.
			iRet = srcBuf.readUInt8( ref bReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref byte[] buffer,				/*[in] load的缓冲区*/

			int size,						/*[in] load的缓冲区长度*/

			ref int usedSize,					/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref readBuf, cutVer);



			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] load的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			// The only extra step compared with unpack. It persists on the caller's reader because
			// srcBuf is passed by ref.
			srcBuf.disableEndian();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// Same single read as unpack once disableEndian has been applied.
			iRet = srcBuf.readUInt8( ref bReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref string buffer,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();



			// Text is copied out of destBuf after the inner call, whether or not it succeeded.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);



			buffer = destBuf.getVisualBuf();

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref  tsf4g_tdr_csharp.TdrVisualBuf destBuf,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Hex format: the construct value 1 prints as 0x01, and 255 as 0xff.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( 

				ref destBuf, indent, separator,  

				"[bReserve]", "0x{0:x2}", bReserve);

			if( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			byte[] buffer,	/*[in] tsf4g_csharp_interface的缓冲区*/

			int size, 				/*[in] buffer缓冲区的有效数据长度*/

			ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// A null array is not caught here and throws from GetLength.
			if (    buffer.GetLength(0) == 0

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(readBuf, ref sizeInfo);



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			 tsf4g_tdr_csharp.TdrReadBuf srcBuf,	/*[in] tsf4g_csharp_interface的缓冲区*/

			 ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// Never provides a size; every call ends with TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 

		}



	};



	/// <summary>
	/// Response counterpart of CReqFBUserGiveUpMsgPara with the same one-byte layout, construct
	/// value and text format. For equal bReserve and cutVer, both classes make the same writer
	/// calls.
	/// </summary>
	public class CRspFBUserGiveUpMsgPara : tsf4g_csharp_interface

	{

		public CRspFBUserGiveUpMsgPara()

		{

		}



		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;



		/// <summary>
		/// 0 after new, 1 after construct, and the received byte after a successful unpack or load.
		/// </summary>
		public byte bReserve;



		public tsf4g_tdr_csharp.TdrError.ErrorType construct()

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Sets the default byte to 1. Without this call a packed response carries 0.
			bReserve = 1;

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType pack( 

			 ref byte[] buffer,			/*[out] pack的缓冲区*/

			int size,						/*[in]  pack的缓冲区长度*/

			 ref int usedSize,				/*[out] pack的有效数据长度*/

			uint cutVer 					/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			// Rejects a null or empty array or an oversized size before creating the writer.
			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrWriteBuf writeBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref writeBuf, cutVer);

			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)

			{

				// Only a successful pack replaces buffer and sets usedSize.
				buffer = writeBuf.getBeginPtr();

				usedSize = writeBuf.getUsedSize();

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref  tsf4g_tdr_csharp.TdrWriteBuf destBuf,		/*[in,out] pack的缓冲区*/

			uint  cutVer							/*[in]  按照指定的版本号pack, 0或者大于等于当前版本号，则按照当前版本号打包*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// cutVer 0 or any value above 1 becomes 1, so every caller gets version 1 output.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// One unsigned byte is the whole body. The writer's error, if any, is returned
			// unchanged.
			iRet = destBuf.writeUInt8( bReserve );

			if ( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref byte[] buffer,				/*[in]  unpack的缓冲区*/

			int size,						/*[in]  unpack的缓冲区长度*/

			ref int usedSize,	         	/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref readBuf, cutVer);



			// Assigned whatever the result of the unpack, unlike pack, which skips it on failure.
			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] unpack的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号unpack, 0或者大于等于当前版本号，则按照当前版本号unpack*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer))  

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer) 

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			// Overwrites bReserve directly; nothing is restored if the read fails.
			iRet = srcBuf.readUInt8( ref bReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref byte[] buffer,				/*[in] load的缓冲区*/

			int size,						/*[in] load的缓冲区长度*/

			ref int usedSize,					/*[out] 使用了的缓冲区的长度*/

			uint cutVer						/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			if (    buffer == null

				|| (buffer.GetLength(0) == 0)

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref readBuf, cutVer);



			usedSize = readBuf.getUsedSize();

			return iRet;

		}



		public tsf4g_tdr_csharp.TdrError.ErrorType load(

			ref  tsf4g_tdr_csharp.TdrReadBuf srcBuf,			/*[in] load的缓冲区*/

			uint cutVer							/*[in]  按照指定的版本号load, 0或者大于等于当前版本号，则按照当前版本号load*/

			)

		{

			// Applied before the version check, so the reader keeps this setting even when load
			// returns an error.
			srcBuf.disableEndian();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			if ((0 == cutVer) || (CURRVERSION < cutVer)) 

			{

				cutVer = CURRVERSION;

			}



			if (BASEVERSION > cutVer)

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 

			}



			iRet = srcBuf.readUInt8( ref bReserve );

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)

			{

				return iRet;

			}



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref string buffer,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();



			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);



			// buffer receives the visual text even when the inner call reports an error.
			buffer = destBuf.getVisualBuf();

			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 

			 ref  tsf4g_tdr_csharp.TdrVisualBuf destBuf,	/*[out] 输出的字符串*/

			int indent,						/*[in] 打印可视化字符串时，每行前面的缩进字符*/

			char separator					/*[in] 域分隔符*/

			)

		{

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;



			// Two-digit hex after 0x: bReserve 10 prints as 0x0a.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( 

				ref destBuf, indent, separator,  

				"[bReserve]", "0x{0:x2}", bReserve);

			if( iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR )

			{

				return iRet;

			}



			return iRet;

		}



        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			byte[] buffer,	/*[in] tsf4g_csharp_interface的缓冲区*/

			int size, 				/*[in] buffer缓冲区的有效数据长度*/

			ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// Only emptiness and size are checked; a null buffer throws instead of returning
			// TDR_ERR_INVALID_BUFFER_PARAMETER.
			if (    buffer.GetLength(0) == 0

				|| (size > buffer.GetLength(0)))

			{

				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 

			}



			tsf4g_tdr_csharp.TdrReadBuf readBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);



			// Delegates to the overload below, whose result is fixed.
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(readBuf, ref sizeInfo);



			return iRet;

		}



		 public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(

			 tsf4g_tdr_csharp.TdrReadBuf srcBuf,	/*[in] tsf4g_csharp_interface的缓冲区*/

			 ref uint sizeInfo		/*[out] tsf4g_csharp_interface的实际大小*/

			)

		{

			// Constant error result; srcBuf is not read and sizeInfo is not written.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; 

		}



	};

}
