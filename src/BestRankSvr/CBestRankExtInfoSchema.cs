using System;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
    /// <summary>
    /// The player part of a rank entry, packed into CBestRankInfo.szExtInfo (nExtLen bytes): nick,
    /// album URL, experience and the rank's own parameters.
    /// </summary>
    public class CBestRankExtInfoSchema : tsf4g_csharp_interface
    {
        /// <summary>
        /// Each length or count field says how many leading elements of its array are on the wire.
        /// pack, unpack and visualize accept 0 up to the array's capacity (the BESTRANK_MAX_*
        /// macros) and return TDR_ERR_REFER_SURPASS_COUNT for anything else.
        /// </summary>
        public short nNickLen;
        public byte[] szNick;
        public short nAlbumURLLen;
        public byte[] szAlbumURL;
        public int iExpValue;
        public short nRankParamCount;
        public int[] RankParamList;
        /// <summary>
        /// Both versions are 1, so every cutVer gives the same layout with every field included.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Arrays are allocated once at full capacity, so every index below a valid length exists.
        /// construct then zeroes them.
        /// </summary>
        public CBestRankExtInfoSchema()
        {
            this.szNick = new byte[BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN];
            this.szAlbumURL = new byte[BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN];
            this.RankParamList = new int[BestRankSvrMacros.BESTRANK_MAX_RANK_AUXPARAM_COUNT];
            this.construct();
        }
        /// <summary>
        /// Resets to an empty entry and can be called again to reuse the object. The arrays are
        /// kept and only cleared.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.nNickLen = 0;
            Array.Clear(this.szNick, 0, this.szNick.Length);
            this.nAlbumURLLen = 0;
            Array.Clear(this.szAlbumURL, 0, this.szAlbumURL.Length);
            this.iExpValue = 0;
            this.nRankParamCount = 0;
            Array.Clear(this.RankParamList, 0, this.RankParamList.Length);
            return iRet;
        }
        /// <summary>
        /// Writes at most size bytes. buffer and usedSize are updated only on success; on failure
        /// usedSize keeps the caller's value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// Wire order is int16 nNickLen, nNickLen nick bytes, int16 nAlbumURLLen, the URL bytes,
        /// int32 iExpValue, int16 nRankParamCount, then that many int32. A 3-byte nick, an empty
        /// URL and 2 params give 2+3+2+0+4+2+8 = 21 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION means the current version.
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            // cutVer is at least 1 here, so this returns only if BASEVERSION is raised above 1.
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt16(this.nNickLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The length is written before it is checked, so a rejected length has already put its
            // two bytes into destBuf.
            if ((0 > this.nNickLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN < this.nNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nNickLen; i++)
            {
                iRet = destBuf.writeUInt8(this.szNick[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt16(this.nAlbumURLLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAlbumURLLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN < this.nAlbumURLLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAlbumURLLen; i++)
            {
                iRet = destBuf.writeUInt8(this.szAlbumURL[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = destBuf.writeInt32(this.iExpValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(this.nRankParamCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nRankParamCount) || (BestRankSvrMacros.BESTRANK_MAX_RANK_AUXPARAM_COUNT < this.nRankParamCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nRankParamCount; i++)
            {
                iRet = destBuf.writeInt32(this.RankParamList[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// usedSize is set even on failure and then counts the bytes consumed before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the layout pack writes. Elements past each length are not cleared and keep what
        /// the arrays held before; call construct first when that matters.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nNickLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The check comes before the loop, so a length read from the wire never indexes past
            // szNick.
            if ((0 > this.nNickLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN < this.nNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nNickLen; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szNick[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAlbumURLLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAlbumURLLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN < this.nAlbumURLLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nAlbumURLLen; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szAlbumURL[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iExpValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nRankParamCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nRankParamCount) || (BestRankSvrMacros.BESTRANK_MAX_RANK_AUXPARAM_COUNT < this.nRankParamCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < this.nRankParamCount; i++)
            {
                iRet = srcBuf.readInt32(ref this.RankParamList[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads a fixed-size layout, unlike pack and unpack. Each array is read at full capacity
        /// whatever its length field says: 2 + NICKNAME_LEN + 2 + ALBUMURL_LEN + 4 + 2 + 4 ×
        /// AUXPARAM_COUNT bytes. Length fields are stored as read, and nothing here compares them
        /// to the capacities.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (cutVer > CURRVERSION))
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt16(ref this.nNickLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szNick[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref this.nAlbumURLLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN; i++)
            {
                iRet = srcBuf.readUInt8(ref this.szAlbumURL[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt32(ref this.iExpValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref this.nRankParamCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < BestRankSvrMacros.BESTRANK_MAX_RANK_AUXPARAM_COUNT; i++)
            {
                iRet = srcBuf.readInt32(ref this.RankParamList[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Each length is printed before it is checked. An out-of-range length ends the text after
        /// that line and returns TDR_ERR_REFER_SURPASS_COUNT.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nNickLen]", "{0:d}", this.nNickLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nNickLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_NICKNAME_LEN < this.nNickLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szNick]", this.nNickLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.nNickLen; i++)
            {
                // Nick and URL bytes are shown as hex, e.g. byte 65 prints as " 0x41".
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szNick[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            // The separator closes the array's line after its last element.
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAlbumURLLen]", "{0:d}", this.nAlbumURLLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nAlbumURLLen) || (BestRankSvrMacros.BESTRANK_MAX_RANK_ALBUMURL_LEN < this.nAlbumURLLen))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szAlbumURL]", this.nAlbumURLLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.nAlbumURLLen; i++)
            {
                iRet = destBuf.sprintf(" 0x{0:x2}", this.szAlbumURL[i]);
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
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExpValue]", "{0:d}", this.iExpValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankParamCount]", "{0:d}", this.nRankParamCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if ((0 > this.nRankParamCount) || (BestRankSvrMacros.BESTRANK_MAX_RANK_AUXPARAM_COUNT < this.nRankParamCount))
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RankParamList]", this.nRankParamCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            for (int i = 0; i < this.nRankParamCount; i++)
            {
                iRet = destBuf.sprintf(" {0:d}", this.RankParamList[i]);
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
            return iRet;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
