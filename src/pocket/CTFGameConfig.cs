/*
 * Holds one game-mode configuration record and converts it between its fields and a TDR byte
 * stream or text. Each overload taking a byte array checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and passes it to the overload taking that wrapper. That overload writes or reads the
 * fields in one fixed order and stops at the first result that is not TDR_NO_ERROR. pack and
 * unpack carry only the first bBetCount entries of BetList. load first disables endian handling on
 * the read buffer, then reads all ten BetList slots. visualize prints the same fields in the same
 * order.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{

	//descriptor
	public class CTFGameConfig : tsf4g_csharp_interface
	{
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer that pack, unpack and load accept; both are
		/// 1, so every cutVer these methods see ends up as 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public Int32 iGameModeID;
		public Int32 iMaxGameRound;
		public Int32 iTicket;
		public uint dwWaitCountTime;
		public uint dwGameStartCountTime;
		public uint dwGameBetCountDownTime;
		public byte bMaxPassBallNum;
		/// <summary>
		/// Number of BetList entries in use; pack, unpack and visualize return
		/// TDR_ERR_REFER_SURPASS_COUNT when it is above 10.
		/// </summary>
		public byte bBetCount;
		/// <summary>
		/// Fixed ten-slot array; pack and unpack move only indices 0 to bBetCount-1, so higher
		/// slots keep whatever they held before an unpack.
		/// </summary>
		public Int32[] BetList = new Int32[(int)10];
		/**
		* \brief 基本构造函数，将tdr描述的结构按照tdr默认规则进行构造
		*/
		public TdrError.ErrorType construct()
		{
			// Performs no initialization: fields keep their C# defaults or earlier values, and the
			// result is TDR_NO_ERROR.
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}

		/**
		* \brief buff 版pack接口，将结构序列化到内存中，
		* \param buffer    :用于保存序列化之后结果的buffer
		* \param size      :buffer的总size，用于表示buffer的使用size
		* \param usedSize  :返回序列化后的buff中的实际使用的size
		* \param cutVer    :序列化时会按照此版本按需序列化，0记为CURRVERSION
		*/
		public TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array; size, not the array
			// length, is the capacity given to TdrWriteBuf.
			if (null == buffer || 0 == (buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			// On failure this returns before buffer and usedSize are assigned, so the caller's
			// usedSize is unchanged even though some bytes may already be in the array.
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			buffer = destBuf.getBeginPtr();
			// usedSize is the number of bytes written; with bBetCount 3 that is 12 for the three
			// Int32 fields, 12 for the three UInt32 fields, 2 for the two bytes and 12 for three
			// bets, 38 in all.
			usedSize = destBuf.getUsedSize();

			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/**
		* \brief TdrWriteBuf 版pack接口，将结构序列化到内存中，
		* \param destBuf   :用于保存序列化之后结果的buffer
		* \param cutVer    :TDR依此决定序列化时哪些域被包括
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION; with
			// CURRVERSION at 1, cutVer 0 and cutVer 5 both become 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			// The stream carries no field tags, so this write order must match the read order in
			// unpack and load; readers place each value by position alone.
			iRet = destBuf.writeInt32(iGameModeID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeInt32(iMaxGameRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeInt32(iTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt32(dwWaitCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt32(dwGameStartCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt32(dwGameBetCountDownTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt8(bMaxPassBallNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt8(bBetCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The count byte is already written when this check runs, so a count above 10 leaves a
			// partial record and returns an error; the check also keeps BetList[i] inside the
			// ten-element array.
			if ((int)10 < bBetCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only bBetCount values are emitted, so a count of 0 ends the record right after the
			// count byte.
			for (int i = 0; i < bBetCount; i++)
			{
				iRet = destBuf.writeInt32(BetList[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/**
		* \brief buff版unpack接口，将内存中的内容反序列化为本地结构
		* \param buffer    :用于保存序列化之后结果的buffer
		* \param size      :buffer的总size，用于表示buffer的使用size
		* \param usedSize  :返回序列化后的buff中的实际使用的size
		* \param cutVer    :此版本按需序列化，0记为CURRVERSION
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref Int32 usedSize, uint cutVer)
		{
			// The same argument check as pack, applied before TdrReadBuf wraps the array with size
			// as its readable length.
			if (null == buffer || 0 == (buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize is assigned whether or not unpack succeeded, so after a failure it shows
			// how far reading got.
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		/**
		* \brief TdrReadBuf 版unpack接口，将内存中的内容反序列化为本地结构
		* \param srcBuf    :用于保存序列化之后结果的TdrReadBuf
		* \param cutVer    :TDR依此决定反序列化时哪些域被包括
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The same cutVer normalization as pack, so a writer and a reader given the same
			// cutVer agree on layout.
			if ((0 == cutVer) || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			iRet = srcBuf.readInt32(ref iGameModeID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iMaxGameRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwWaitCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwGameStartCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwGameBetCountDownTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bMaxPassBallNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bBetCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// bBetCount and all earlier fields are already assigned when this rejects a count
			// above 10, so a failed unpack leaves the object partly updated.
			if ((int)10 < bBetCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Reads exactly the bBetCount values pack wrote; slots from bBetCount up to 9 keep
			// their previous contents.
			for (int i = 0; i < bBetCount; i++)
			{
				iRet = srcBuf.readInt32(ref BetList[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/**
		* \brief buff版load接口，将内存中的内容反序列化为本地结构
		* \param buffer    :用于保存序列化之后结果的buffer
		* \param size      :buffer的总size，用于表示buffer的使用size
		* \param usedSize  :返回序列化后的buff中的实际使用的size
		* \param cutVer    :此版本按需序列化，0记为CURRVERSION
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref Int32 usedSize, uint cutVer)
		{
			if (null == buffer || 0 == (buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// Arguments are checked as in unpack; usedSize is again set even when load fails.
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/**
		* \brief TdrBuf 版本load接口，将内存中的内容反序列化为本地结构
		* \param srcBuf    :含网络序的TdrReadBuf
		* \param cutVer    :TDR依此决定反序列化哪些域
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Disables endian handling on the passed read buffer before any field is read; load is
			// the only method in this class that calls it.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			iRet = srcBuf.readInt32(ref iGameModeID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iMaxGameRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iTicket);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwWaitCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwGameStartCountTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwGameBetCountDownTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bMaxPassBallNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bBetCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Unlike unpack, load reads all ten BetList slots whatever bBetCount holds, so the
			// input needs 26 bytes of fixed fields plus 40 for the array, 66 in all.
			for (int i = 0; i < (10); i++)
			{
				iRet = srcBuf.readInt32(ref BetList[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		/**
		* \brief buf版visualize接口，打开本地结构，输出到文本内存中
		* \param buffer    :提供文本输出的buffer
		* \param indent    :输入提供函数中用于格式化输出的缩进，如果是负数则不采用缩行格式输出
		* \param separator :提供函数中用于分隔域的分割符
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType visualize(ref string buffer, Int32 indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			// The string overload copies the collected text into buffer even when the inner call
			// fails, so a failure yields the text printed up to that point.
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/**
		* \brief TdrBuff版本visualize接口，打开本地结构，输出到文本内存中
		* \param destBuf   :用于打印的TdrVisualBuf
		* \param indent    :输入提供函数中用于格式化输出的缩进，如果是负数则不采用缩行格式输出
		* \param separator :提供函数中用于分隔域的分割符
		* \return          :TDR_NO_ERROR表示成功，其它返回值表示失败
		*/
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Integer fields print in decimal and byte fields as two hex digits; for example,
			// bBetCount 12 prints as 0x0c.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameModeID]", "{0:d}", iGameModeID);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxGameRound]", "{0:d}", iMaxGameRound);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTicket]", "{0:d}", iTicket);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwWaitCountTime]", "{0:d}", dwWaitCountTime);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameStartCountTime]", "{0:d}", dwGameStartCountTime);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwGameBetCountDownTime]", "{0:d}", dwGameBetCountDownTime);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMaxPassBallNum]", "0x{0:x2}", bMaxPassBallNum);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBetCount]", "0x{0:x2}", bBetCount);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// All scalar fields have been printed by the time this bound check can fail, so the
			// returned text stops just before BetList.
			if ((int)10 < bBetCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			// printArray receives bBetCount as the element count; each used bet is then appended,
			// and a separator ends the array line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[BetList]", bBetCount);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i = 0; i < bBetCount; i++)
			{
				iRet = destBuf.sprintf("{0:d}", BetList[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;

		}


		/**
		* \brief 获取buff中初始化第一个成员所占用的大小信息
		* \param buffer    :用于保存序列化之后的结果的buffer
		* \param size      :buffer的总size
		* \param sizeInfo  :返回初始化第一个成员所占用的大小
		*/
		public TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref uint sizeInfo)
		{
			// Compares size with the array length, then delegates to the TdrReadBuf overload.
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}


		/**
		* \brief 获取TdrReadBuf中初始化第一个成员所占用的大小信息
		* \param srcBuf       :用于保存序列化之后的结果的TdrReadBuf
		* \param sizeInfo     :返回初始第一个成员所占用的大小
		*/
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as it was.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}

}
