/*
 * Defines a shot message whose fields are 11 floats, two counted float lists, a target byte, three
 * signed bytes and a counted int list, ending with one more float. It converts that message to and
 * from TDR buffers, and can also print it as text. The pack and unpack methods write and read the
 * fields in one fixed order, and for each list they send only the elements its count covers. The
 * load methods read the same fields in the same order, but always read every array slot. Each
 * byte[] overload checks the buffer, wraps it in a TDR buffer object and hands off to the matching
 * overload that takes that object.
 */
using tsf4g_tdr_csharp;

namespace LorneDor
{
	/// <summary>
	/// The arrays are allocated once in the constructor and reused by every read, so a read only
	/// overwrites the slots it touches.
	/// </summary>
	public class CPacketShoot : tsf4g_csharp_interface
	{
		/// <summary>
		/// The capacities 22, 22 and 4 are the same limits that pack, unpack and visualize check
		/// the count fields against, so any count that passes those checks indexes inside the
		/// arrays.
		/// </summary>
		public CPacketShoot()
		{
			XPosList = new float[22];
			YPosList = new float[22];
			CostItem = new int[4];
		}
		/// <summary>
		/// Both versions are 1, so the clamping in pack, unpack and load always ends with cutVer
		/// equal to 1.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;
		public float fForce;
		public float fDegree;
		public float fXSpin;
		public float fYSpin;
		public float fXMouse;
		public float fYMouse;
		public float fWx;
		public float fWy;
		public float fWz;
		public float fVx;
		public float fVy;
		/// <summary>
		/// Gives how many leading XPosList entries pack and unpack send; those methods reject any
		/// value above 22.
		/// </summary>
		public byte bXPosCount;
		public float[] XPosList;
		public byte bYPosCount;
		public float[] YPosList;
		public byte bTargetPocket;
		public sbyte chShootGamer;
		public sbyte chRandIc;
		/// <summary>
		/// This count is signed, so pack, unpack and visualize reject both negative values and
		/// values above 4 before they use it as a loop bound over CostItem.
		/// </summary>
		public sbyte chCostCnt;
		public int[] CostItem;
		public float fSight;
		/// <summary>
		/// Performs no work and always returns TDR_NO_ERROR; the fields keep their C# defaults and
		/// the arrays made by the constructor.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			return iRet;
		}
		/// <summary>
		/// Rejects a null buffer, an empty buffer, or a size larger than the buffer before any
		/// writing starts; a size of 0 or less is not rejected here.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)
			|| ((buffer.GetLength(0) == 0)
			|| (size > buffer.GetLength(0))))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are updated only on success, so on any error the caller's
				// usedSize is left untouched even if some bytes were already written.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Fields are written in the order that unpack and load read them, so reordering, adding or
		/// removing a write here needs the same change in both readers.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION; for example both 0 and
			// 5 become 1.
			if ((cutVer == 0)
			|| (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			// Since cutVer is unsigned and 0 is clamped above, this error cannot occur while both
			// version constants are 1.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Each write is checked, and the first failure is returned at once, leaving every
			// later field unwritten.
			iRet = destBuf.writeFloat(this.fForce);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fDegree);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fXSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fYSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fXMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fYMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fWx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fWy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fWz);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fVx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeFloat(this.fVy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The count byte goes out before its bound check below, so a count above 22 fails
			// after that byte is already in destBuf.
			iRet = destBuf.writeUInt8(this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first bXPosCount entries are sent; with a count of 3, entries 0 to 2 are
			// written and the remaining 19 slots are skipped.
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				iRet = destBuf.writeFloat(this.XPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8(this.bYPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				iRet = destBuf.writeFloat(this.YPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.writeUInt8(this.bTargetPocket);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(this.chShootGamer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(this.chRandIc);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(this.chCostCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// chCostCnt is checked only after it has been written; -1 gives
			// TDR_ERR_MINUS_REFER_VALUE and 5 gives TDR_ERR_REFER_SURPASS_COUNT.
			if (0 > this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (4 < this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes chCostCnt 32-bit ints; a count of 0 writes none and goes straight on to
			// fSight.
			for (int i = 0; (i < this.chCostCnt); i++)
			{
				iRet = destBuf.writeInt32(this.CostItem[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			// fSight is the last field, so a successful pack ends here with iRet still
			// TDR_NO_ERROR.
			iRet = destBuf.writeFloat(this.fSight);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Unlike pack, usedSize is set even when unpacking fails, and it then shows how far
		/// reading got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)
			|| ((buffer.GetLength(0) == 0)
			|| (size > buffer.GetLength(0))))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Reads the fields in pack's order and stops at the first failed read, so fields after
		/// that point keep whatever values they held before the call.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)
			|| (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readFloat(ref this.fForce);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fDegree);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fXSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fYSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fXMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fYMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWz);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fVx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fVy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt8(ref this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The count is checked before any element is read, so a count byte above 22 fails
			// before XPosList could be indexed past its 22 slots.
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				// Slots at or beyond the count are not touched and keep their earlier values.
				iRet = srcBuf.readFloat(ref this.XPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref this.bYPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				iRet = srcBuf.readFloat(ref this.YPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref this.bTargetPocket);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chShootGamer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chRandIc);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chCostCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The same range 0 to 4 as pack applies here, and it keeps the CostItem loop inside
			// the array of 4.
			if (0 > this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (4 < this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; (i < this.chCostCnt); i++)
			{
				iRet = srcBuf.readInt32(ref this.CostItem[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readFloat(ref this.fSight);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Validates the buffer in the same way as unpack and, as unpack does, reports usedSize
		/// whether or not the load succeeds.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)
			|| ((buffer.GetLength(0) == 0)
			|| (size > buffer.GetLength(0))))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Unlike unpack, this first calls disableEndian on srcBuf and then reads every array slot
		/// whatever the count fields hold.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)
			|| (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readFloat(ref this.fForce);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fDegree);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fXSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fYSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fXMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fYMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fWz);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fVx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readFloat(ref this.fVy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The count is stored but is neither checked nor used to size the read that follows.
			iRet = srcBuf.readUInt8(ref this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// Always reads all 22 float slots, so the layout read here has a fixed size, unlike
			// the counted layout that pack writes.
			for (int i = 0; (i < 22); i++)
			{
				iRet = srcBuf.readFloat(ref this.XPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref this.bYPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// YPosList is likewise read in full, 22 floats, after its count byte.
			for (int i = 0; (i < 22); i++)
			{
				iRet = srcBuf.readFloat(ref this.YPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readUInt8(ref this.bTargetPocket);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chShootGamer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chRandIc);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chCostCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// Reads all 4 CostItem ints whatever chCostCnt holds, including a negative value or
			// one above 4.
			for (int i = 0; (i < 4); i++)
			{
				iRet = srcBuf.readInt32(ref this.CostItem[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = srcBuf.readFloat(ref this.fSight);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and copies it to buffer even when an error stops
		/// the printing, so buffer then holds the partial text.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints one labelled entry per field in wire order, and stops at the first formatting
		/// error.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fForce]", "{0:g}", this.fForce);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fDegree]", "{0:g}", this.fDegree);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fXSpin]", "{0:g}", this.fXSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fYSpin]", "{0:g}", this.fYSpin);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fXMouse]", "{0:g}", this.fXMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fYMouse]", "{0:g}", this.fYMouse);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fWx]", "{0:g}", this.fWx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fWy]", "{0:g}", this.fWy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fWz]", "{0:g}", this.fWz);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fVx]", "{0:g}", this.fVx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fVy]", "{0:g}", this.fVy);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// Byte fields are printed as two hex digits after 0x, so a count of 10 appears as
			// 0x0a.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bXPosCount]", "0x{0:x2}", this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// printArray is given the label and element count, and each element is then appended
			// with sprintf.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[XPosList]", this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				iRet = destBuf.sprintf("{0:g}", this.XPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			// After each list's elements a single separator character is appended.
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bYPosCount]", "0x{0:x2}", this.bYPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (22 < this.bXPosCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[YPosList]", this.bXPosCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			for (int i = 0; (i < this.bXPosCount); i++)
			{
				iRet = destBuf.sprintf("{0:g}", this.YPosList[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTargetPocket]", "0x{0:x2}", this.bTargetPocket);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The signed bytes use the same hex format; in .NET a negative sbyte prints as its
			// two's-complement digits, so -1 appears as 0xff.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chShootGamer]", "0x{0:x2}", this.chShootGamer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRandIc]", "0x{0:x2}", this.chRandIc);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCostCnt]", "0x{0:x2}", this.chCostCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// These are the same range checks as pack, so a state that pack would reject also
			// stops visualize at this point, leaving the output partial.
			if (0 > this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (4 < this.chCostCnt)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[CostItem]", this.chCostCnt);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			for (int i = 0; (i < this.chCostCnt); i++)
			{
				// CostItem entries are printed as decimal integers, not as hex.
				iRet = destBuf.sprintf("{0:d}", this.CostItem[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fSight]", "{0:g}", this.fSight);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Checks only for an empty buffer and an oversized size, then builds a read buffer and
		/// passes it on.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((buffer.GetLength(0) == 0)
			|| (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so callers
		/// cannot get a size value through this type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	
}
