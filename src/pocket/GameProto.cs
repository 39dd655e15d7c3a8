using tsf4g_tdr_csharp;
namespace Pocket
{
	/// <summary>
	/// 心跳同步响应
	/// </summary>
		public class CRspTFUserHeartBeatMsgPara : tsf4g_csharp_interface
		{
			public uint dwNowTime;
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Construct a message with no initial parameters.
		/// </summary>
			public TdrError.ErrorType construct()
			{
				TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
				// This is a plain method, not a C# constructor. A new instance keeps dwNowTime at
				// 0 until construct sets it to 1.
				dwNowTime = 1;
				return iRet;
			}

		/// <summary>
		/// Encode message in binary format on the given memory space.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by encoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
			public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
			{
				// The buffer must be non-null and non-empty, and size may equal the array length
				// but not exceed it. A 4-byte buffer with size 4 is accepted for this 4-byte
				// message.
				if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}
				TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

				TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					// The buffer and usedSize are written back only on success. After a failed
					// pack, the caller's usedSize keeps whatever value it held before.
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Both version bounds are 1, so any cutVer, including 0 or a value above CURRVERSION,
			// resolves to 1 here and the too-small check below cannot trigger until BASEVERSION is
			// raised.
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The wire layout is exactly this one 4-byte unsigned field, so a packed heartbeat
			// reply uses 4 bytes.
			iRet = destBuf.writeUInt32(dwNowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Decode message from memory in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by decoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

			// usedSize is set even when decoding fails, so it then reports how many bytes were
			// consumed before the error, not a full message length.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// A short buffer leaves dwNowTime unchanged and returns the read error.
			iRet = srcBuf.readUInt32(ref dwNowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// load file which has encoded in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// This turns off byte-order conversion on the read buffer. load therefore reads the
			// same bytes differently from unpack on hosts where the two orders differ, so data
			// meant for load should not come from pack.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt32(ref dwNowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Print message in a format of XML to the given buffer.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <param name="indent"> the number of space used as indent character </param>
		/// <param name="separator"> a connector between tagname and value.</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Printed as unsigned decimal, so 4294967295 prints in full rather than as -1.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwNowTime]", "{0:d}", dwNowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Any call returns the not-set error, because these messages carry no size field to read.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = getSizeInfo(destBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// No size-info field is declared for this message, so this reports that error without
		/// reading srcBuf.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};

		/// <summary>
		/// 下注请求
		/// </summary>
		public class CReqTFUserBetMsgPara : tsf4g_csharp_interface
		{
			public int iBetNum;
			public byte bWantBall;
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Construct a message with no initial parameters.
		/// </summary>
			public TdrError.ErrorType construct()
			{
				TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
				// -1 is the default bet amount and 0 the default ball. A fresh object that skips
				// construct has iBetNum 0 instead.
				iBetNum = -1;
				bWantBall = 0;
				return iRet;
			}

		/// <summary>
		/// Encode message in binary format on the given memory space.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by encoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
			public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
			{
				// size must not exceed the array length, and with size below 5 the packing of this
				// 5-byte message fails in the write calls.
				if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}
				TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

				TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					// On failure, buffer and usedSize are left as the caller passed them.
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Any cutVer resolves to 1 while both bounds are 1.
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Field order is the wire layout: a 4-byte signed bet amount, then one byte for the
			// ball, 5 bytes in total. Reordering these writes breaks compatibility with the
			// matching unpack and load, and with the server.
			iRet = destBuf.writeInt32(iBetNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(bWantBall);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Decode message from memory in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by decoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

			// usedSize is set whatever the result, so after a failure it counts only the bytes
			// read before the error. For example, it is 4 when the ball byte is missing.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// If the ball byte is missing, iBetNum has already been overwritten while bWantBall
			// keeps its old value, so a failed decode can leave the object half updated.
			iRet = srcBuf.readInt32(ref iBetNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bWantBall);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// load file which has encoded in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Byte-order conversion is off for load, so the 4-byte bet amount is taken as stored.
			// The same bytes can yield a different iBetNum from unpack.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Read order must match pack: the bet amount first, then the ball byte.
			iRet = srcBuf.readInt32(ref iBetNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref bWantBall);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Print message in a format of XML to the given buffer.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <param name="indent"> the number of space used as indent character </param>
		/// <param name="separator"> a connector between tagname and value.</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBetNum]", "{0:d}", iBetNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The ball prints as two hex digits, so a value of 10 appears as 0x0a, while the bet
			// amount above prints as signed decimal, e.g. -1.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bWantBall]", "0x{0:x2}", bWantBall);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// This returns the not-set error for any valid buffer, because the message defines no size
		/// field.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = getSizeInfo(destBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// No size-info field is declared for this message.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		};

		/// <summary>
		/// 下注响应
		/// </summary>
		public class CRspTFUserBetMsgPara : tsf4g_csharp_interface
		{
			public int iReserve;
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Construct a message with no initial parameters.
		/// </summary>
			public TdrError.ErrorType construct()
			{
				TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
				// -1 is the default for this reserved field. The wire carries it as a 4-byte
				// signed value.
				iReserve = -1;
				return iRet;
			}

		/// <summary>
		/// Encode message in binary format on the given memory space.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by encoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
			public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
			{
				// Rejects null, empty, or a size larger than the array. Equal is allowed.
				if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}
				TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

				TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					// Outputs are updated only when packing succeeds.
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// With both version bounds at 1, every cutVer collapses to 1.
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The whole message is this single 4-byte signed field, so a packed reply is 4 bytes.
			iRet = destBuf.writeInt32(iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Decode message from memory in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by decoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

			// This is set even on a failed read, reflecting the bytes consumed so far.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// load file which has encoded in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Byte-order conversion is disabled here but not in unpack, so the two methods can
			// decode the same 4 bytes to different values.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Print message in a format of XML to the given buffer.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <param name="indent"> the number of space used as indent character </param>
		/// <param name="separator"> a connector between tagname and value.</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Printed as signed decimal, so the construct default shows as -1.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iReserve]", "{0:d}", iReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// The not-set error is the only outcome past the length check, since the message has no
		/// size field.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = getSizeInfo(destBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// The message carries no size information to extract.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		};

		/// <summary>
		/// 放弃下注请求
		/// </summary>
		public class CReqTFUserGiveUpMsgPara : tsf4g_csharp_interface
		{
			public byte bReserve;
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Construct a message with no initial parameters.
		/// </summary>
			public TdrError.ErrorType construct()
			{
				TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
				// This reserved byte defaults to 1 after construct, while an instance that never
				// calls it holds 0.
				bReserve = 1;
				return iRet;
			}

		/// <summary>
		/// Encode message in binary format on the given memory space.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by encoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
			public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
			{
				// size may not exceed the array length. A 1-byte buffer is enough for this
				// message.
				if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}
				TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

				TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					// On failure, the caller's buffer reference and usedSize stay untouched.
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Every cutVer resolves to 1 while both bounds are 1.
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The message is just this one byte on the wire.
			iRet = destBuf.writeUInt8(bReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Decode message from memory in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// @param[in] size        Length of the memory.
		/// @param[in|out] usedSize The size of bytes occupied by decoded message.
		/// @param[in] cutVer      The version number.
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

			// usedSize is 0 when the single byte could not be read, and 1 on success.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt8(ref bReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// load file which has encoded in binary format.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// A single byte has no byte order, so here disabling endian conversion leaves the
			// result equal to unpack's. It matters only if wider fields are added.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt8(ref bReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Print message in a format of XML to the given buffer.
		/// </summary>
		/// <param name="buffer">the given memory space (*)</param>
		/// <param name="indent"> the number of space used as indent character </param>
		/// <param name="separator"> a connector between tagname and value.</param>
		/// <returns>Value of all possible error information</returns>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Printed as two hex digits, so the construct default 1 shows as 0x01.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bReserve]", "0x{0:x2}", bReserve);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Past the length check, the result is the not-set error, since no size field exists.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = getSizeInfo(destBuf, ref sizeInfo);

			return iRet;
		}

		/// <summary>
		/// This message defines no size-info field.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		};

}
