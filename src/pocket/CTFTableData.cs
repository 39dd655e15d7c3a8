/*
 * Holds one table's state record and converts it between its fields and a TDR byte stream or text.
 * The record holds three ids, three status bytes, a time, a bet index, two prize-pool values, up
 * to 15 ball bytes, up to three CTFPlayerInfo entries and two fields added at version 2. Each
 * overload taking a byte array validates the array, wraps it, and delegates to the TdrWriteBuf or
 * TdrReadBuf overload. That overload handles the fields in one fixed order and stops at the first
 * failing result. Each player entry is packed, unpacked, loaded or printed through its own
 * methods. cutVer controls whether the two version-2 fields are in the stream, and load reads
 * every array slot instead of only the counted ones.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{

	//descriptor
	public class CTFTableData : tsf4g_csharp_interface
	{
		/// <summary>
		/// Accepted cutVer runs from 1 to 4; a cutVer of 0 or above 4 is treated as 4.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 4;
		public Int32 iGameModeID;
		public Int32 iRoomID;
		public Int32 iTableID;
		public byte bTableStatus;
		public byte bNeedNotBetFlag;
		public byte bRoundIdx;
		public uint dwTime;
		public sbyte chCurBetIndex;
		/// <summary>
		/// Has no count field; both values are always serialized, whatever cutVer is.
		/// </summary>
		public Int32[] PrizePoolInfo = new Int32[(int)2];
		public byte bBallCount;
		/// <summary>
		/// Fifteen slots, of which bBallCount are written by pack and read by unpack.
		/// </summary>
		public byte[] szBall = new byte[(int)15];
		public byte bPlayerCount;
		/// <summary>
		/// Three slots, filled by the constructor; bPlayerCount says how many pack, unpack and
		/// visualize process.
		/// </summary>
		public CTFPlayerInfo[] astPlayer = new CTFPlayerInfo[3];

		/// <summary>
		/// Lowest cutVer at which chFirstMaxBetRound is in the stream; below it pack skips the
		/// field, and unpack and load set it to 0.
		/// </summary>
		public static readonly uint VERSION_chFirstMaxBetRound = 2;
		public sbyte chFirstMaxBetRound;

		/// <summary>
		/// Same rule as VERSION_chFirstMaxBetRound, applied to chFirstMaxBetSeat, which follows it
		/// in the stream.
		/// </summary>
		public static readonly uint VERSION_chFirstMaxBetSeat = 2;
		public sbyte chFirstMaxBetSeat;

		/// <summary>
		/// Creates all three CTFPlayerInfo objects up front, so unpack and load have objects to
		/// read into at every index they visit.
		/// </summary>
		public CTFTableData()
		{
			for (int   i = 0; i < astPlayer.Length; i++)
			{
				astPlayer[i] = new CTFPlayerInfo();
			}
		}
		/**
		* \brief 基本构造函数，将tdr描述的结构按照tdr默认规则进行构造
		*/
		public TdrError.ErrorType construct()
		{
			// Performs no initialization and returns TDR_NO_ERROR; the players created by the
			// constructor are left as they are.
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
			// Rejects a null or empty array, or a size larger than the array; size becomes the
			// writable capacity.
			if (null == buffer || 0 == (buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			// On failure this returns before buffer and usedSize are assigned, although earlier
			// fields may already be in the array.
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			buffer = destBuf.getBeginPtr();
			// With bBallCount 5, bPlayerCount 0 and cutVer 4, usedSize is 28 bytes of fixed fields
			// (12 + 3 + 4 + 1 + 8), plus 1 count byte, 5 ball bytes, 1 player-count byte and 2
			// version-2 bytes, 37 in all.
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
			// For example, cutVer 0 and cutVer 9 both become 4, while cutVer 1 stays 1 and drops
			// the two version-2 fields from the output.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			// The stream carries no tags, so this order must stay the same in unpack, load and
			// visualize.
			iRet = destBuf.writeInt32(iGameModeID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeInt32(iRoomID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeInt32(iTableID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt8(bTableStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt8(bNeedNotBetFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt8(bRoundIdx);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeUInt32(dwTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = destBuf.writeInt8(chCurBetIndex);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Both prize-pool values are always written, with no count before them.
			for (int i = 0; i < 2; i++)
			{
				iRet = destBuf.writeInt32(PrizePoolInfo[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = destBuf.writeUInt8(bBallCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The count byte is already written when this rejects a value above 15; the check also
			// keeps szBall[i] within its fifteen slots.
			if ((int)15 < bBallCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < bBallCount; i++)
			{
				iRet = destBuf.writeUInt8(szBall[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = destBuf.writeUInt8(bPlayerCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// At most three players are allowed; as with balls, the count byte is already out when
			// a larger value is rejected.
			if ((int)3 < bPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < bPlayerCount; i++)
			{
				// Each player packs itself into the same buffer and receives the normalized
				// cutVer, not the value the caller passed.
				iRet = astPlayer[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			// The trailing fields are appended only when cutVer is at least 2, so a version-1
			// record ends right after the last player.
			if (VERSION_chFirstMaxBetRound <= cutVer)
			{
				iRet = destBuf.writeInt8(chFirstMaxBetRound);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			if (VERSION_chFirstMaxBetSeat <= cutVer)
			{
				iRet = destBuf.writeInt8(chFirstMaxBetSeat);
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
			// The same argument check as pack, before TdrReadBuf wraps the array.
			if (null == buffer || 0 == (buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so it shows the bytes consumed up to the
			// failing read.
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
			// The reader must normalize cutVer the same way as the writer; reading a version-4
			// stream with cutVer 1 leaves its last 2 bytes unread.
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


			iRet = srcBuf.readInt32(ref iRoomID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iTableID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bTableStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bNeedNotBetFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bRoundIdx);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt8(ref chCurBetIndex);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i = 0; i < 2; i++)
			{
				iRet = srcBuf.readInt32(ref PrizePoolInfo[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readUInt8(ref bBallCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// bBallCount is already stored when this rejects a value above 15, so a failed unpack
			// leaves the object partly updated.
			if ((int)15 < bBallCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only the counted ball bytes are read; the remaining slots keep their earlier
			// contents.
			for (int i = 0; i < bBallCount; i++)
			{
				iRet = srcBuf.readUInt8(ref szBall[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readUInt8(ref bPlayerCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Bounds the player loop to the three preallocated entries before any player is read.
			if ((int)3 < bPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < bPlayerCount; i++)
			{
				// Each player reads its own bytes from the shared buffer, so the next field starts
				// where that player's data ends.
				iRet = astPlayer[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_chFirstMaxBetRound <= cutVer)
			{
				iRet = srcBuf.readInt8(ref chFirstMaxBetRound);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				// Below version 2 the byte is not in the stream, so the field is reset to 0
				// instead of keeping an older value.
				chFirstMaxBetRound = 0;
			}
			if (VERSION_chFirstMaxBetSeat <= cutVer)
			{
				iRet = srcBuf.readInt8(ref chFirstMaxBetSeat);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				// Reset for the same reason as chFirstMaxBetRound when cutVer is below 2.
				chFirstMaxBetSeat = 0;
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
			// Arguments are checked as in unpack, and usedSize is again set even when load fails.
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
			// Disables endian handling on the passed read buffer before reading; of this class's
			// methods, only load calls it.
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


			iRet = srcBuf.readInt32(ref iRoomID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt32(ref iTableID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bTableStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bNeedNotBetFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt8(ref bRoundIdx);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readUInt32(ref dwTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}


			iRet = srcBuf.readInt8(ref chCurBetIndex);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i = 0; i < 2; i++)
			{
				iRet = srcBuf.readInt32(ref PrizePoolInfo[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readUInt8(ref bBallCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Unlike unpack, load reads all 15 ball bytes whatever bBallCount holds, so the input
			// must lay out the full array.
			for (int i = 0; i < 15; i++)
			{
				iRet = srcBuf.readUInt8(ref szBall[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}


			iRet = srcBuf.readUInt8(ref bPlayerCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// All three player entries are loaded through CTFPlayerInfo.load, whatever
			// bPlayerCount holds.
			for (int i = 0; i < 3; i++)
			{
				iRet = astPlayer[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_chFirstMaxBetRound <= cutVer)
			{
				iRet = srcBuf.readInt8(ref chFirstMaxBetRound);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				// As in unpack, a version-1 read sets both trailing fields to 0.
				chFirstMaxBetRound = 0;
			}
			if (VERSION_chFirstMaxBetSeat <= cutVer)
			{
				iRet = srcBuf.readInt8(ref chFirstMaxBetSeat);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				chFirstMaxBetSeat = 0;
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
			// fails, so the caller receives partial output.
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

			// Integer fields print in decimal and byte-sized fields as two hex digits, so a
			// bRoundIdx of 10 prints as 0x0a.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGameModeID]", "{0:d}", iGameModeID);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", iRoomID);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTableID]", "{0:d}", iTableID);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTableStatus]", "0x{0:x2}", bTableStatus);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNeedNotBetFlag]", "0x{0:x2}", bNeedNotBetFlag);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRoundIdx]", "0x{0:x2}", bRoundIdx);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwTime]", "{0:d}", dwTime);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurBetIndex]", "0x{0:x2}", chCurBetIndex);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// PrizePoolInfo is printed with a fixed count of 2, each value after a space, and a
			// separator ends the line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[PrizePoolInfo]", 2);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i = 0; i < 2; i++)
			{
				iRet = destBuf.sprintf(" {0:d}", PrizePoolInfo[i]);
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBallCount]", "0x{0:x2}", bBallCount);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The ball count is printed before this bound check, so a rejected value still appears
			// in the partial text.
			if ((int)15 < bBallCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szBall]", bBallCount);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Ball bytes print in hex, and only the first bBallCount of them.
			for (int i = 0; i < bBallCount; i++)
			{
				iRet = destBuf.sprintf("0x{0:x2}", szBall[i]);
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPlayerCount]", "0x{0:x2}", bPlayerCount);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ((int)3 < bPlayerCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}


			for (int i = 0; i < bPlayerCount; i++)
			{
				// The constructor fills every slot, so an entry is skipped here only if a caller
				// has set it to null.
				if (null == astPlayer[i])
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayer]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged, so nested output stays flat;
				// otherwise each player prints one level deeper, so indent 0 gives the players
				// indent 1.
				if (0 > indent)
				{
					iRet = astPlayer[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astPlayer[i].visualize(ref destBuf, (indent + 1), separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			// Both version-2 fields are printed regardless of cutVer; after a version-1 unpack
			// they show 0x00.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFirstMaxBetRound]", "0x{0:x2}", chFirstMaxBetRound);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFirstMaxBetSeat]", "0x{0:x2}", chFirstMaxBetSeat);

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
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or changing sizeInfo.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}

}
