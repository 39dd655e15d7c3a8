/*
 * Defines three binary-serializable records for stored items: a single stored item, a
 * purchase-quota entry, and a store that holds up to 512 items. Each implements the same TDR
 * interface. pack writes the fields in a fixed order into a TdrWriteBuf, unpack and load read them
 * back in the same order from a TdrReadBuf, and visualize renders them as text. Each byte-array
 * overload checks the buffer, wraps it and delegates to the buffer overload. CItemStore writes its
 * own count and then calls the same method on each of its CItemStoreElement entries, so the
 * element layout and the store layout must change together.
 */
using System;
using System.Runtime.CompilerServices;
using tsf4g_tdr_csharp;
namespace Pocket {
	// 存放物品的结构，包括ID和数量
	public class CItemStoreElement : tsf4g_csharp_interface{

		/// <summary>
		/// First field on the wire. pack, unpack, load and visualize all handle the fields in
		/// declaration order, so reordering or adding a field here must be matched in every one of
		/// those methods.
		/// </summary>
		public int iId;		// 商品ID
		public int iCount;
		/// <summary>
		/// Unsigned and handled with writeUInt64 and readUInt64, while llExpireTime below is signed
		/// and uses the Int64 calls; keep each read and write call matched to its field's type.
		/// </summary>
		public UInt64 ullCreateTime;	// 物品创建时间
		public Int64 llExpireTime;		// 物品超时时间
		public int iFlag;		// 物品标记
		/// <summary>
		/// iAttr1 to iAttr3 are carried through every method unchanged; nothing in this class reads
		/// or sets them.
		/// </summary>
		public int iAttr1;
		public int iAttr2;
		public int iAttr3;

		public CItemStoreElement() {

		}

		/// <summary>
		/// Both versions are 1, and every pack, unpack and load method clamps the requested cutVer
		/// against them before reading or writing.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Does nothing and reports success; the fields keep the zero defaults that C# gives them.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array; for example, a 64-byte
		/// array accepts size 40 but rejects size 65. buffer and usedSize are updated only on
		/// success, so on failure usedSize keeps the caller's value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}
		/// <summary>
		/// Writes 40 bytes in total: iId and iCount as four bytes each, the two 64-bit times as
		/// eight bytes each, then the four remaining Int32 fields. The first failing write ends the
		/// method, so a buffer that is too short is left with partial output.
		/// </summary>
		public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 means current, and any higher request is lowered to it; for example, 0
			// becomes 1 and 5 becomes 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			// With both constants at 1, every cutVer reaches this point as 1. This return fires
			// only when BASEVERSION is above 1 and the caller asks for a lower nonzero version.
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = destBuf.writeInt32(iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			iRet = destBuf.writeInt32(iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeUInt64(ullCreateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			iRet = destBuf.writeInt64(llExpireTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeInt32(iFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeInt32(iAttr1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeInt32(iAttr2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeInt32(iAttr3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Checks the buffer the same way as pack. usedSize is set from the reader even when
		/// unpacking fails, so it shows how far reading got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Overwrites this instance in place, in exactly the pack order. On an error, the fields
		/// read so far already hold new values and the rest keep their old ones.
		/// </summary>
		public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readUInt64(ref ullCreateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llExpireTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Differs from unpack only in calling disableEndian on the caller's reader before any
		/// field is read; the field order and the error handling are the same.
		/// </summary>
		public  TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) { 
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
			iRet = srcBuf.readInt32(ref iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readUInt64(ref ullCreateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt64(ref llExpireTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iAttr3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Builds a fresh TdrVisualBuf and copies its text into buffer whether or not an error
		/// occurred, so a failed call can still return partial text.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}
		public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Each field is printed with its bracketed name and the decimal format "{0:d}", in
			// wire order, with indent and separator passed through unchanged.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iId]", "{0:d}", iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullCreateTime]", "{0:d}", ullCreateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llExpireTime]", "{0:d}", llExpireTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFlag]", "{0:d}", iFlag);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAttr1]", "{0:d}", iAttr1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAttr2]", "{0:d}", iAttr2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAttr3]", "{0:d}", iAttr3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		/// <summary>
		/// Checks the length and size like the other wrappers, but not for null, then wraps the
		/// array and delegates.
		/// </summary>
		public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo) {
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	// 限购状态
	public class CMarketQuota : tsf4g_csharp_interface {
		public int iId;		// 限购对象ID，每个物品一个
		public int iCount;	// 还可购买数量
		public int iTodayCnt;	// 今日已经购买数量

		public CMarketQuota() {

		}

		/// <summary>
		/// Versions follow the same clamping rules as in CItemStoreElement: a cutVer of 0 or above
		/// 1 becomes 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}
		/// <summary>
		/// Writes 12 bytes: iId, iCount and iTodayCnt as Int32 in that order. unpack and load must
		/// read the same three fields in the same order.
		/// </summary>
		public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = destBuf.writeInt32(iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			iRet = destBuf.writeInt32(iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = destBuf.writeInt32(iTodayCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Reads the three fields in place; on an error, the fields already read keep their new
		/// values.
		/// </summary>
		public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iTodayCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Like unpack, but first calls disableEndian on the reader it was given.
		/// </summary>
		public  TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) { 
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
			iRet = srcBuf.readInt32(ref iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iTodayCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}
		/// <summary>
		/// Prints the three fields in wire order, each in decimal.
		/// </summary>
		public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iId]", "{0:d}", iId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTodayCnt]", "{0:d}", iTodayCnt);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			return iRet;
		}
		public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo) {
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, like the other types here.
		/// </summary>
		public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	/// <summary>
	/// Pairs a count with a fixed array of 512 elements. pack, unpack and visualize touch only the
	/// first wCount entries, while load reads all 512.
	/// </summary>
	public class CItemStore : tsf4g_csharp_interface{

		/// <summary>
		/// Read and written as two bytes, so it can hold up to 65535. Values above 512 are rejected
		/// by pack, unpack and visualize, but load does not check it.
		/// </summary>
		public ushort wCount;	// 商品数
		/// <summary>
		/// Always 512 long. The number 512 appears as a literal in the constructor, pack, unpack,
		/// load and visualize, so changing the capacity means changing every one of those places.
		/// </summary>
		public CItemStoreElement[] astArray;

		public CItemStore() {
			// Creates every slot up front so that unpack and load can fill the elements in place;
			// an empty slot would fail when its unpack or load is called.
			astArray = new CItemStoreElement[512];
			for (int i = 0; i < 512; ++i)
            {
				astArray[i] = new CItemStoreElement();
			}
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct() {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			return iRet;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}
		public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The layout is a two-byte count followed by wCount elements of 40 bytes each. For
			// example, wCount 3 packs to 2 + 3 × 40 = 122 bytes.
			iRet = destBuf.writeUInt16(wCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			// The count is checked only after it has been written, so on this error destBuf
			// already holds the two count bytes and no elements. For example, a count of 600 stops
			// here.
			if (512 < wCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < wCount; ++i)
            {
				iRet = astArray[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Reads the count, then reads that many elements into the slots created by the
		/// constructor. Slots at and beyond wCount keep their earlier contents; for example,
		/// unpacking a count of 2 into a store holding 5 leaves slots 2 to 4 unchanged.
		/// </summary>
		public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
            {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readUInt16(ref wCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			// On this error, wCount already holds the out-of-range value that was read, and no
			// elements have been touched.
			if (512 < wCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < wCount; ++i)
            {
				iRet = astArray[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}
		/// <summary>
		/// Reads the count and then always loads all 512 elements, whatever wCount says, so the
		/// input must hold 2 + 512 × 40 = 20482 bytes. Each element's load also calls disableEndian
		/// on the same reader.
		/// </summary>
		public  TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) { 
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
			iRet = srcBuf.readUInt16(ref wCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}

			for (int i = 0; i < 512; ++i)
            {
				iRet = astArray[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}
		/// <summary>
		/// Prints the count first. An out-of-range count returns an error after the count has
		/// already been printed.
		/// </summary>
		public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wCount]", "{0:d}", wCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
				return iRet;
			}
			if (512 < wCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < wCount; ++i)
            {
				// Empty slots are skipped without any output. For the others, the index i is
				// printed as a header for that element before its fields.
				if (null != astArray[i])
                {
					iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astArray]", i, true);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
						return iRet;
					}
					// A negative indent is passed to the elements unchanged, while a zero or
					// positive one grows by one level; for example, indent 0 prints each element's
					// fields at indent 1.
					if (0 > indent) {
						iRet = astArray[i].visualize(ref destBuf, indent, separator);
					} else {
						iRet = astArray[i].visualize(ref destBuf, indent+1, separator);
					}
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
						return iRet;
					}
				}
			}
			return iRet;
		}
		public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo) {
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

			return iRet;
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; the store has no size-info field.
		/// </summary>
		public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
