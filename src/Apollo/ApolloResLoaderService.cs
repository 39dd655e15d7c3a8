/*
 * Reads tables of records that follow a 140-byte header, either from a byte array already in
 * memory or by seeking into a file for chosen indexes. Each entry point first loads the header to
 * get the record count, unit size and format flag. It then either reads fixed-size slots with
 * load, or walks 4-byte length prefixes and calls unpack. The list overload of GetRecordByIndex
 * reopens the file once per requested index through the single-index overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ApolloTdr.NonTlv;
using System.Xml.Serialization;
using System.Timers;
using ResConv;

namespace Apollo
{
    public class ApolloResLoaderService : IApolloServiceBase, IApolloResLoaderService
    {
        private ApolloResLoaderService() { }
        /// <summary>
        /// Shared instance; the constructor is private, so callers go through this field.
        /// </summary>
        public static readonly ApolloResLoaderService Instance = new ApolloResLoaderService();
        /// <summary>
        /// Records start at this offset; inputs no longer than this are rejected before any header
        /// parse.
        /// </summary>
        private const int HEADSIZE = 140;    //存放配置文件的头部的字节数
        /// <summary>
        /// Value of the header's iResVersion that selects fixed-size records read with load;
        /// NETDATA selects length-prefixed records read with unpack.
        /// </summary>
        private const int HOSTDATA = 0;      //host编码标志
        private const int NETDATA = 1;       //网络编码标志

        /// <summary>
        /// Returns false on null input, a buffer no longer than the header, a header or record
        /// decode error, or an unknown format flag. Only the null case leaves records untouched;
        /// otherwise it is a new list, which may hold a partial result when false is returned.
        /// </summary>
        public bool LoadTdrBin<T>(byte[] assetBuffer, ref List<T> records) where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new()
        {
            if (assetBuffer==null)
            {
                ADebug.Log("ApolloResLoaderService.LoadTdrBin assetBuffer is null!");
                return false;
            }
            records = new List<T>();
            int buffLen = assetBuffer.Length;
            if (buffLen <= HEADSIZE)
            {
                ADebug.LogError("ApolloResLoaderService.LoadTdrBin read record error! file length is less than headsize");
                return false;
            }
            
            TdrReadBuf bufHead = new TdrReadBuf();
            // The header is parsed from offset 0 of the same buffer; only its count, unit size and
            // format flag are used below.
            bufHead.set(ref assetBuffer, assetBuffer.Length);
            TResHeadAll resAll = new TResHeadAll();
            TdrError.ErrorType ret = resAll.load(ref bufHead, 0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                ADebug.LogError("ApolloResLoaderService.LoadTdrBin head load error code:" + ret);
                return false;
            }

            int iCount = resAll.stResHead.iCount;
            int iUnit = resAll.stResHead.iUnit;
            int iResversion = resAll.stResHead.iResVersion;
            TdrReadBuf dataBuf = new TdrReadBuf();
            dataBuf.set(ref assetBuffer, (int) buffLen);
            // Byte offset of the next record, starting just past the header.
            int idx = HEADSIZE;
            if (iResversion == HOSTDATA)  //固定列格式解包
            {
                for (int i = 0; i < iCount; i++)
                {
                    // Each record starts on an iUnit stride, so with iUnit 32 the records sit at
                    // 140, 172, 204 whatever the decoder itself consumes.
                    dataBuf.setPosition(idx);
                    T record = new T();
                    TdrError.ErrorType retData = record.load(ref dataBuf, 0);
                    if (retData != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        ADebug.LogError("ApolloResLoaderService.LoadTdrBin record load error code:" + retData);
                        return false;
                    }
                    records.Add(record);
                    idx += iUnit;
                }
                return true;
            }
            else if (iResversion == NETDATA)  //动态列格式解包
            {
                for (int i = 0; i < iCount; i++)
                {
                    int writerPosition = 0;
                    dataBuf.setPosition(idx);
                    // The 4-byte prefix holds the body length, used below to step to the next
                    // record.
                    dataBuf.readInt32(ref writerPosition);
                    T record = new T();
                    TdrError.ErrorType retData = record.unpack(ref dataBuf, 0);
                    if (retData != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        ADebug.LogError("ApolloResLoaderService.LoadTdrBin record load error code:" + retData);
                        return false;
                    }
                    records.Add(record);
                    // Skips the prefix plus the body, so a record at 140 with length 20 moves the
                    // next read to 164.
                    idx += (writerPosition+4);
                }
                return true;
            }
            else
            {
                ADebug.LogError("ApolloResLoaderService.LoadTdrBin unknown resVersion:" + iResversion);
                return false;
            }
        }

        /// <summary>
        /// Reads one record straight from the file without loading the whole table. Returns false
        /// for a negative index, a short file, a bad header, an index past the end, a decode error
        /// or an unknown flag. Once the index check passes, record is replaced with a new T.
        /// </summary>
        public bool GetRecordByIndex<T>(string filePath, int index, ref T record) where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new()
        {
            if (index < 0)
            {
                ADebug.LogError("ApolloResLoaderService.GetRecordByindex invalid param!Index is negative!");
                return false;
            }
            record = new T();


            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            if (fileStream.Length <= HEADSIZE)
            {
                ADebug.LogError("ApolloResLoaderService.GetRecordByindex read record error! file length is less than headsize");
                fileStream.Close();
                return false;
            }
            byte[] ibyfTemp = new byte[4];
            int iUnit = 0;
            byte[] byfHead = new byte[HEADSIZE];
            // Only the header bytes are parsed here; the stream is then repositioned to the first
            // record.
            fileStream.Read(byfHead, 0, HEADSIZE);
            TdrReadBuf bufHead = new TdrReadBuf();
            bufHead.set(ref byfHead, byfHead.Length);
            TResHeadAll resAll = new TResHeadAll();
            TdrError.ErrorType ret = resAll.load(ref bufHead, 0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                ADebug.LogError("ApolloResLoaderService.GetRecordByIndex head load error code" + ret);
                fileStream.Close();
                return false;
            }
            int iResversion = resAll.stResHead.iResVersion;
            long position = fileStream.Seek(HEADSIZE, SeekOrigin.Begin);
            if (iResversion == HOSTDATA)
            {
                int iCount = resAll.stResHead.iCount;
                iUnit = resAll.stResHead.iUnit;
                if (index >= iCount)
                {
                    ADebug.LogError("ApolloResLoaderService.GetRecordByIndex index>=count");
                    fileStream.Close();
                    return false;
                }

                // The offset is relative to the header end, so index 3 with iUnit 16 reads bytes
                // 188 to 203.
                fileStream.Seek(index * iUnit, SeekOrigin.Current);
                byte[] bufferRead = new byte[iUnit];
                fileStream.Read(bufferRead, 0, iUnit);
                fileStream.Close();
                TdrReadBuf bufData = new TdrReadBuf();
                bufData.set(ref bufferRead, iUnit);
                TdrError.ErrorType retData = record.load(ref bufData, 0);
                if (retData != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    ADebug.LogError("ApolloResLoaderService.GetRecordByIndex record load error code:" + retData);
                    return false;
                }
                return true;
            }
            else if (iResversion == NETDATA)
            {
                // Length prefix of record 0, stored in network byte order and converted to host
                // order on little-endian machines.
                fileStream.Read(ibyfTemp, 0, 4);
                iUnit = BitConverter.ToInt32(ibyfTemp, 0);
                if (BitConverter.IsLittleEndian)
                {
                    iUnit = System.Net.IPAddress.HostToNetworkOrder(iUnit);
                }

                position = fileStream.Position;
                // Each pass skips the current body and reads the next prefix. For index 2 it skips
                // bodies 0 and 1, leaving the stream at the start of body 2 with iUnit set to its
                // length.
                while (index > 0)
                {
                    position = fileStream.Seek((long)iUnit, SeekOrigin.Current);
                    // Landing exactly on the end of file after a skip means no record has the
                    // requested index.
                    if (position == fileStream.Length)
                    {
                        ADebug.LogError("ApolloResLoaderService.GetRecordByIndex index>=count");
                        fileStream.Close();
                        return false;
                    }
                    fileStream.Read(ibyfTemp, 0, 4);
                    // Reversing puts the big-endian prefix into the byte order BitConverter reads
                    // on little-endian hardware.
                    Array.Reverse(ibyfTemp);
                    iUnit = BitConverter.ToInt32(ibyfTemp, 0);
                    index--;
                }

                // The buffer is sized to exactly one body, so unpack sees only this record's
                // bytes.
                byte[] bufferRead = new byte[iUnit];
                fileStream.Read(bufferRead, 0, iUnit);
                fileStream.Close();
                TdrReadBuf bufData = new TdrReadBuf();
                bufData.set(ref bufferRead, iUnit);
                TdrError.ErrorType retData = record.unpack(ref bufData, 0);
                if (retData != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    ADebug.LogError("ApolloResLoaderService.GetRecordByIndex record load error code:" + retData);
                    return false;
                }
                return true;
            }
            else
            {
                ADebug.LogError("ApolloResLoaderService.GetRecordByIndex unknown resVersion:" + iResversion);
                fileStream.Close();
                return false;
            }
        }

        /// <summary>
        /// A null or empty index list returns false before records is replaced. After that, the
        /// first failed lookup returns false, and records then holds only the records loaded before
        /// it.
        /// </summary>
        public bool GetRecordByIndex<T>(string filePath, List<int> indexs, ref List<T> records) where T : ApolloTdr.NonTlv.tsf4g_csharp_interface, new()
        {
            if (indexs == null || indexs.Count == 0)
            {
                ADebug.Log("ApolloResLoaderService.GetRecordByIndex param is invalid!");
                return false;
            }
            records = new List<T>();
            for (int i = 0; i < indexs.Count; i++)
            {
                T t = new T();
                if (GetRecordByIndex<T>(filePath, indexs[i], ref t) == false) return false;
                records.Add(t);
            }
            return true;
        }
    }
}
