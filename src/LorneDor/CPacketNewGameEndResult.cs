/*
 * Holds a fixed-capacity record of scalars and per-slot arrays, each holding up to three entries,
 * and converts it to and from bytes and text through the tsf4g_tdr_csharp buffer types. The
 * constructor allocates every array at length 3, and construct() then sets the scalar defaults.
 * The byte-array overloads of pack, unpack, load and getSizeInfo check the caller's buffer, wrap
 * it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer overloads. pack and unpack move
 * only the first bPlayerCnt entries of each array and refuse counts above 3, while load always
 * reads all three entries after calling disableEndian. Nested CNewPocketPrize items are handled by
 * calling the same-named method on each item with the same buffer, so the outer and inner fields
 * share one read or write position.
 */
using tsf4g_tdr_csharp;
namespace LorneDor
{
    /// <summary>
    /// unpack and load write into the existing fields and arrays rather than allocating new ones. A
    /// caller that unpacks into one instance twice therefore sees leftover values in any slots the
    /// second read does not reach.
    /// </summary>
    public class CPacketNewGameEndResult: tsf4g_csharp_interface
    {
        /// <summary>
        /// Allocates every array at capacity 3, the bound that pack, unpack and visualize check
        /// bPlayerCnt against and the number of entries load reads. Numeric arrays start as zeros
        /// by C# default, and the scalars stay 0 until construct() runs.
        /// </summary>
        public CPacketNewGameEndResult()
        {
            szWinList = new sbyte[3];
            szWinCntList = new byte[3];
            szMaxComboList = new byte[3];
            MaxOneShotScore = new short[3];
            ScoreList = new int[3];
            ExpList = new int[3];
            CurrencyList = new int[3];
            // The array holds references, so the loop below is needed to create the three items.
            // Without it every slot would be null, and pack, unpack and load would fail on their
            // first call into an item.
            astItemsList = new CNewPocketPrize[3];
            for (int i = 0; i < 3; i++){
                astItemsList[i] = new CNewPocketPrize();
            }
            ExtParaOne = new int[3];
            ExtParaTwo = new int[3];
            ExtParaThree = new int[3];
        }
    
        /// <summary>
        /// Both version constants are 1, so the cutVer clamping in pack, unpack and load turns
        /// every input into 1: for example, 0 becomes 1, 1 stays 1 and 7 becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 0x1;
        public static readonly uint CURRVERSION = 0x1;
    
        /// <summary>
        /// Always the first field in every byte format, as a signed 16-bit value; construct() sets
        /// it to -1.
        /// </summary>
        public short nGameType;
        /// <summary>
        /// Count of used slots in each per-slot array. pack, unpack and visualize loop up to this
        /// count and return TDR_ERR_REFER_SURPASS_COUNT when it exceeds 3, the array capacity. load
        /// reads it but never checks it.
        /// </summary>
        public byte bPlayerCnt;
        /// <summary>
        /// Signed bytes, one per slot; visualize prints them as 0x plus two hex digits, the same as
        /// the two unsigned byte arrays below.
        /// </summary>
        public sbyte[] szWinList;
        public byte[] szWinCntList;
        public byte[] szMaxComboList;
        /// <summary>
        /// Each entry is 16 bits in the byte formats; ScoreList, ExpList, CurrencyList and the
        /// three ExtPara arrays are 32 bits per entry.
        /// </summary>
        public short[] MaxOneShotScore;
        public int[] ScoreList;
        public int[] ExpList;
        public int[] CurrencyList;
        /// <summary>
        /// Nested records whose own pack, unpack, load and visualize are called with the shared
        /// buffer, so their encoded length adds to this record's length and is not fixed by this
        /// class.
        /// </summary>
        public CNewPocketPrize[] astItemsList;
        public int[] ExtParaOne;
        public int[] ExtParaTwo;
        public int[] ExtParaThree;
        /// <summary>
        /// Always the last field in every byte format, written after all arrays; construct() sets
        /// it to 0.
        /// </summary>
        public int iTicket;
    
        /// <summary>
        /// Sets nGameType to -1 and bPlayerCnt to 0, then calls construct on each of the three
        /// items and returns the first non-success code. On such a failure, later items are not
        /// constructed and iTicket is not reset. The numeric arrays keep whatever values they
        /// already hold, because this method does not zero them.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            nGameType =  (short)-1;
            bPlayerCnt =  (byte)0;
            for (int i = 0; i < 3; i++){
                result = astItemsList[i].construct();
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    return result;
            }
            iTicket =  (int)0;
            return result;
        }
    
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
        {
            // A size equal to the buffer length is allowed; a size larger than it is rejected
            // before any buffer object is built.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            // The write buffer is limited to size bytes of the caller's array, so size, not the
            // array length, caps the encoded output.
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType result = pack(ref destBuf, cutVer);
            if (result == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The ref parameter receives whatever array getBeginPtr returns. usedSize becomes
                // the byte count written: for example, 65 plus two item encodings when bPlayerCnt
                // is 2. Neither is assigned on failure, so the caller's usedSize then keeps its
                // old value.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
    
            return result;
        }
    
        /// <summary>
        /// Writes nGameType, bPlayerCnt, each array in turn limited to its first bPlayerCnt
        /// entries, and then iTicket. Arrays are laid out one after another, not slot by slot: with
        /// two slots, both szWinList bytes come first, then both szWinCntList bytes, and so on.
        /// Each write returns the first error it meets, leaving whatever was already written in
        /// destBuf.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            // cutVer is clamped here once and the clamped value is passed to every nested item's
            // pack below.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            result = destBuf.writeInt16(nGameType);
            if(result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            result = destBuf.writeUInt8(bPlayerCnt);
            if(result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // The count is checked only after it has been written, so an over-limit count returns
            // an error with the three header bytes already in destBuf. The check keeps the loops
            // from indexing past the length-3 arrays.
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt8(szWinList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            // Nothing in this method assigns bPlayerCnt between the loops, so these later checks
            // repeat the test that already passed before the first array.
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeUInt8(szWinCntList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeUInt8(szMaxComboList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // The first four arrays cost 1, 1, 1 and 2 bytes per slot. ScoreList, ExpList and
                // CurrencyList add 4 bytes each, giving 17 bytes per slot before the items.
                result = destBuf.writeInt16(MaxOneShotScore[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt32(ScoreList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt32(ExpList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt32(CurrencyList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // Each item writes into the same destBuf, so its bytes sit between CurrencyList
                // and ExtParaOne for every slot.
                result = astItemsList[i0].pack(ref destBuf, cutVer);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // The three ExtPara arrays add 12 bytes per slot. Tracing a count of 2 gives 3
                // header bytes, plus 34, plus the items, plus 24, plus 4 for iTicket: 65 bytes
                // plus the two items.
                result = destBuf.writeInt32(ExtParaOne[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt32(ExtParaTwo[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.writeInt32(ExtParaThree[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            // iTicket is written even when the count is 0, so the smallest encoding is 2 + 1 + 4 =
            // 7 bytes.
            result = destBuf.writeInt32(iTicket);
            if(result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            return result;
        }
    
        /// <summary>
        /// Uses the same buffer check as pack. buffer is passed by ref but never reassigned here.
        /// usedSize is assigned from getUsedSize whether or not decoding succeeded, unlike pack.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType result = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return result;
        }
    
        /// <summary>
        /// Reads in the same order pack writes, with the count taken from the stream deciding how
        /// many entries each array receives. Slots at index bPlayerCnt and above keep their
        /// previous contents: reading a count of 1 into an instance that held three entries leaves
        /// slots 1 and 2 unchanged. On an error, fields already read stay overwritten.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            result = srcBuf.readInt16(ref nGameType);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
    
            result = srcBuf.readUInt8(ref bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // The count comes from input, so values 4 to 255 must be rejected before the loops
            // index the length-3 arrays; otherwise they would throw IndexOutOfRangeException.
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // ref to an array element lets the reader store straight into the existing slot,
                // so the arrays themselves are never replaced.
                result = srcBuf.readInt8(ref szWinList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readUInt8(ref szWinCntList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readUInt8(ref szMaxComboList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt16(ref MaxOneShotScore[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref ScoreList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref ExpList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref CurrencyList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // Each item decodes from the same srcBuf and advances its position, so ExtParaOne
                // is read only after every item's bytes are consumed.
                result = astItemsList[i0].unpack(ref srcBuf, cutVer);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaOne[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaTwo[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaThree[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            // A stream that ends before iTicket returns the read error with every earlier field
            // already updated.
            result = srcBuf.readInt32(ref iTicket);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            return result;
        }
    
        /// <summary>
        /// Same buffer check and wrapping as unpack; usedSize is again assigned whatever the
        /// result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte []buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType result = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return result;
        }
    
        /// <summary>
        /// Reads a fixed layout: nGameType, bPlayerCnt, all three entries of every array regardless
        /// of the count, and then iTicket. Without items that is 2 + 1 + 3 × 17 + 3 × 12 + 4 = 94
        /// bytes, plus three item loads. The layout differs from unpack's whenever the count is
        /// below 3, so data for one cannot be read with the other.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before any read, on the caller's buffer rather than a copy since srcBuf is
            // passed by ref, so whatever it changes stays changed after this method returns.
            srcBuf.disableEndian();
    
            tsf4g_tdr_csharp.TdrError.ErrorType result = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            result = srcBuf.readInt16(ref nGameType);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
    
            // No bound check follows: any count from 0 to 255 is stored, and a loaded count above
            // 3 makes a later pack or visualize call return TDR_ERR_REFER_SURPASS_COUNT.
            result = srcBuf.readUInt8(ref bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // Always three iterations, which stay within the length-3 arrays whatever count was
            // read.
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt8(ref szWinList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readUInt8(ref szWinCntList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readUInt8(ref szMaxComboList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt16(ref MaxOneShotScore[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref ScoreList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref ExpList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref CurrencyList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                // Each of the three items loads through its own load with the clamped cutVer, so
                // every item is read even in slots beyond the count.
                result = astItemsList[i0].load(ref srcBuf, cutVer);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaOne[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaTwo[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            for (int i0 = 0; i0 < 3; i0++)
            {
                result = srcBuf.readInt32(ref ExtParaThree[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            // As in unpack, a read error on iTicket leaves all earlier fields already replaced.
            result = srcBuf.readInt32(ref iTicket);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            return result;
        }
    
    
        /// <summary>
        /// Builds a fresh TdrVisualBuf for each call. The string is assigned even when visualizing
        /// fails, so the caller gets partial text alongside the error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType result = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return result;
        }
    
        /// <summary>
        /// Prints fields in the same order pack writes them. Each array gets a header from
        /// printArray carrying bPlayerCnt, then that many values, then one separator character.
        /// Byte arrays use 0x plus two hex digits, so 10 prints as 0x0a, and the wider arrays print
        /// in decimal.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            result = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nGameType]", "{0:d}", nGameType);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // The count is printed before it is checked, so an over-limit count still appears in
            // the partial text returned with the error.
            result = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bPlayerCnt]", "0x{0:x2}", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // A count above 3 stops the output here with TDR_ERR_REFER_SURPASS_COUNT, before any
            // array is printed.
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[szWinList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("0x{0:x2}", szWinList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            // The separator closes each array's value run; dropping it would join the next field's
            // header onto the last value.
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[szWinCntList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("0x{0:x2}", szWinCntList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[szMaxComboList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("0x{0:x2}", szMaxComboList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[MaxOneShotScore]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", MaxOneShotScore[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[ScoreList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", ScoreList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[ExpList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", ExpList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[CurrencyList]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", CurrencyList[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                // Null entries are skipped without a header, so the output can hold fewer item
                // blocks than the count. The constructor fills all three slots, so an entry is
                // null only if a caller replaced it.
                if (astItemsList[i0] == null)
                    continue;
                // The header carries the slot index i0 so each nested block can be matched to its
                // slot.
                result = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astItemsList]", i0, true);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    return result;
                // Nested items print one level deeper: an indent of 2 becomes 3, while a negative
                // indent is passed on unchanged, so -1 stays -1.
                if (0 > indent)
                    result = astItemsList[i0].visualize(ref destBuf, indent, separator);
                else
                    result = astItemsList[i0].visualize(ref destBuf, indent + 1, separator);
                if(result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[ExtParaOne]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", ExtParaOne[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[ExtParaTwo]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", ExtParaTwo[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            if (3 < bPlayerCnt)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            result = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator,"[ExtParaThree]", bPlayerCnt);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            for (int i0 = 0; i0 < bPlayerCnt; i0++)
            {
                result = destBuf.sprintf("{0:d}", ExtParaThree[i0]);
                if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return result;
                }
            }
            result = destBuf.sprintf("{0}", separator);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            // iTicket is printed last, after the separator that closes ExtParaThree, matching its
            // place in the byte formats.
            result = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iTicket]", "{0:d}", iTicket);
            if (result != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return result;
            }
            return result;
        }
    
        /// <summary>
        /// Validates the buffer like the other wrappers and then delegates, so any valid buffer
        /// gets the overload below's result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte []buffer, int size, ref uint sizeInfo)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType result = getSizeInfo(hostBuf, ref sizeInfo);
            return result;
        }
    
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or assigning sizeInfo, so
        /// the caller's sizeInfo keeps whatever value it had before the call.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    
    }
}
