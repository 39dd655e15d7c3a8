/*
 * Builds, serializes and parses a request asking the rank server for the players at the top of a
 * ranking. It carries route keys, rank and game ids, a counted byte buffer, a nested TPlayerInfoX,
 * a start rank and a player count. Encode packs the fields into a scratch buffer and prefixes a
 * 4-byte header holding the total length and the version, both big-endian, while Decode skips that
 * header and unpacks the rest. pack and unpack carry only the counted entries of the two arrays
 * and check each count against its capacity; load instead reads the full fixed-size arrays without
 * byte-order conversion. visualize renders the same fields as text.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
///<summary>
///<para>[说明]</para>
///<para>- [描述]: 请求查询当前榜单排名靠前的玩家</para>
///</summary>
public class CReqQueryTopRank : tsf4g_csharp_interface,frame_encode_decode_interface
{
	/// <summary>
	/// The arrays are sized to the capacities that pack, unpack and visualize check against (3
	/// route keys, 32 bytes). stMyInfo must be allocated before construct runs, because construct
	/// calls stMyInfo.construct.
	/// </summary>
	public CReqQueryTopRank()
	{
		RouteKeys = new int[(int)3];
		szTransplatomBuffer = new sbyte[(int)32];
		stMyInfo = new TPlayerInfoX();
		construct();
	}
	///<summary>
	///<para>结构体初始化函数</para>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
		// A fresh object therefore packs two route keys, RouteKeys[0] and RouteKeys[1], both zero
		// until the caller sets them.
		nRouteKeyCount = 2;
		/* default element for nRankID */
		nRankID = (short)0;
		/* default element for nGameID */
		nGameID = (short)0;
		// With length 0, pack writes no bytes of szTransplatomBuffer, only the one length byte.
		chTransplatomLength = 0;
		// If the nested construct fails, the error is returned at once and iRankStart and
		// nTopCount keep whatever values they held before.
		_error = stMyInfo.construct();
		if (_error != TdrError.ErrorType.TDR_NO_ERROR){
			return _error;
		}
		iRankStart = 1;
		nTopCount = (short)0;
		return _error;
	}
	/// <summary>
	/// With both versions equal to 1, every cutVer normalizes to 1, so the TDR_ERR_CUTVER_TOO_SMALL
	/// branches in pack, unpack and load are not reached.
	/// </summary>
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;

	public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
	{
		int pos = 0;
		// The body is packed into a private scratch array first, because its length must be known
		// before the header can be written; a body over 32764 bytes makes pack fail.
		byte[] buf = new byte[32764];
		TdrError.ErrorType ret = pack(ref buf, 32764, ref pos, 0);
		if (ret == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The length field counts the 4 header bytes plus the body, so a 40-byte body gives
			// usedSize 44.
			usedSize = pos + 4;
			Int16 nLen = (Int16)usedSize;
			// HostToNetworkOrder makes the value big-endian, so GetBytes returns the high byte
			// first and buffer[0] receives it.
			nLen = System.Net.IPAddress.HostToNetworkOrder(nLen);
			byte[] lenByte = BitConverter.GetBytes(nLen);
			buffer[0] = lenByte[0];
			buffer[1] = lenByte[1];
			// The header always carries CURRVERSION, which matches the version pack itself uses
			// after it normalizes the 0 passed in.
			Int16 Version = System.Net.IPAddress.HostToNetworkOrder((Int16)CURRVERSION);
			byte[] tempByte = BitConverter.GetBytes(Version);
			buffer[2] = tempByte[0];
			buffer[3] = tempByte[1];
			// The body lands right after the header; the caller's buffer must already hold at
			// least usedSize bytes.
			for (int i = 4; i < usedSize; i++)
			{
				buffer[i] = buf[i-4];
			}
		} else {
			// On failure nothing is written to buffer and usedSize reports 0.
			usedSize = 0;
		}
		return ret;
	}

	/// <summary>
	/// size is the full message length including the 4-byte header. The header's length and version
	/// are skipped without being read or compared with size.
	/// </summary>
	public TdrError.ErrorType Decode(ref byte[] buffer, int size)
	{
		byte[] buf = new byte[size];
		for (int i = 4; i < size; i++)
		{
			buf[i-4] = buffer[i];
		}
		int pos = 0;
		// The byte count consumed by unpack is left in a local and not returned to the caller.
		TdrError.ErrorType ret = unpack(ref buf, size - 4, ref pos, 0);
		return ret;
	}

	///<summary>
	///<para>结构体打包函数</para>
	///<param name="buffer">输入的目标buffer</param>
	///<param name="size">buffer的大小</param>
	///<param name="usedSize">已使用掉的buffer大小</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		// size may be smaller than the array but not larger, so only the first size bytes are ever
		// written.
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		} else {
			TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = pack(ref hostBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The caller's reference is replaced by the writer's begin pointer, and usedSize
				// is updated only on success.
				buffer = hostBuf.getBeginPtr();
				usedSize = hostBuf.getUsedSize();
			}
			return ret;
		}
	}

	///<summary>
	///<para>结构体打包函数</para>
	///<param name="destBuf">输入的目标buffer</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION means "current", so both become CURRVERSION.
		if((cutVer == 0)  || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		/* pack nRouteKeyCount */
		_error = destBuf.writeInt16(nRouteKeyCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (3 < nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Only the counted keys are written, so a count of 2 emits 8 bytes and leaves RouteKeys[2]
		// out of the message.
		for(int i=0; i<nRouteKeyCount; i++)
		{
			/* pack RouteKeys[i] */
			_error = destBuf.writeInt32(RouteKeys[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* pack nRankID */
		_error = destBuf.writeInt16(nRankID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* pack nGameID */
		_error = destBuf.writeInt16(nGameID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* pack chTransplatomLength */
		_error = destBuf.writeInt8(chTransplatomLength);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (32 < chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i=0; i<chTransplatomLength; i++)
		{
			/* pack szTransplatomBuffer[i] */
			_error = destBuf.writeInt8(szTransplatomBuffer[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* pack stMyInfo */
		_error = stMyInfo.pack(ref destBuf, cutVer);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* pack iRankStart */
		_error = destBuf.writeInt32(iRankStart);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* pack nTopCount */
		_error = destBuf.writeInt16(nTopCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		return _error;
	}

	///<summary>
	///<para>结构体解包函数</para>
	///<param name="buffer">输入的目标buffer</param>
	///<param name="size">buffer的大小</param>
	///<param name="usedSize">已使用掉的buffer大小</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		} else {
			TdrReadBuf networkBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = unpack(ref networkBuf, cutVer);
			// usedSize is set even when unpack fails, showing how far reading got before the
			// error.
			usedSize = networkBuf.getUsedSize();
			return ret;
		}
	}

	///<summary>
	///<para>结构体解包函数</para>
	///<param name="srcBuf">输入的目标buffer</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0)  || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		/* unpack nRouteKeyCount */
		_error = srcBuf.readInt16(ref nRouteKeyCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (3 < nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i=0; i<nRouteKeyCount; i++)
		{
			/* unpack RouteKeys[i] */
			_error = srcBuf.readInt32(ref RouteKeys[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* unpack nRankID */
		_error = srcBuf.readInt16(ref nRankID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack nGameID */
		_error = srcBuf.readInt16(ref nGameID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack chTransplatomLength */
		_error = srcBuf.readInt8(ref chTransplatomLength);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (32 < chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for(int i=0; i<chTransplatomLength; i++)
		{
			/* unpack szTransplatomBuffer[i] */
			_error = srcBuf.readInt8(ref szTransplatomBuffer[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* unpack stMyInfo */
		_error = stMyInfo.unpack(ref srcBuf, cutVer);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack iRankStart */
		_error = srcBuf.readInt32(ref iRankStart);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack nTopCount */
		_error = srcBuf.readInt16(ref nTopCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		return _error;
	}

	///<summary>
	///<para>结构体加载函数</para>
	///<param name="buffer">输入的目标buffer</param>
	///<param name="size">buffer的大小</param>
	///<param name="usedSize">已使用掉的buffer大小</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		} else {
			TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = load(ref hostBuf, cutVer);
			usedSize = hostBuf.getUsedSize();
			return ret;
		}
	}

	///<summary>
	///<para>结构体加载函数</para>
	///<param name="srcBuf">输入的目标buffer</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{	
		// load reads a fixed layout in host byte order and skips the count range checks. It always
		// reads 3 route keys and all 32 buffer bytes, whatever the counts say.
		srcBuf.disableEndian();
		TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0)  || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		/* unpack nRouteKeyCount */
		_error = srcBuf.readInt16(ref nRouteKeyCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		// All 3 keys, 12 bytes, are read even when nRouteKeyCount is smaller, so the layout keeps
		// a constant size.
		for(int i=0; i<3; i++)
		{
			/* unpack RouteKeys[i] */
			_error = srcBuf.readInt32(ref RouteKeys[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* unpack nRankID */
		_error = srcBuf.readInt16(ref nRankID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack nGameID */
		_error = srcBuf.readInt16(ref nGameID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack chTransplatomLength */
		_error = srcBuf.readInt8(ref chTransplatomLength);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		// All 32 buffer bytes are read regardless of chTransplatomLength, matching the
		// fixed-layout rule above.
		for(int i=0; i<32; i++)
		{
			/* unpack szTransplatomBuffer[i] */
			_error = srcBuf.readInt8(ref szTransplatomBuffer[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		/* unpack stMyInfo */
		_error = stMyInfo.load(ref srcBuf, cutVer);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack iRankStart */
		_error = srcBuf.readInt32(ref iRankStart);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* unpack nTopCount */
		_error = srcBuf.readInt16(ref nTopCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		return _error;
	}

	///<summary>
	///<para>结构体描述函数</para>
	///<param name="buffer">包含结构体描述信息的buffer</param>
	///<param name="indent">为描述添加的空格数</param>
	///<param name="separator">分割符号</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		// The text built so far is copied into buffer even when visualize returns an error, so
		// partial output may appear.
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}

	///<summary>
	///<para>结构体描述函数</para>
	///<param name="destBuf">包含结构体描述信息的buffer</param>
	///<param name="indent">为描述添加的空格数</param>
	///<param name="separator">分割符号</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
		// The count is printed before its range check, so an out-of-range value appears in the
		// text just before the error return.
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteKeyCount]", "{0:d}", nRouteKeyCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (3 < nRouteKeyCount) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		_error = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RouteKeys]", (int)nRouteKeyCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		// Values are appended after the header that printArray wrote, and the separator written
		// afterwards ends the line.
		for(int i=0; i<(int)nRouteKeyCount; i++)
		{
			_error = destBuf.sprintf("{0:d}", RouteKeys[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		_error = destBuf.sprintf("{0}", separator);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankID]", "{0:d}", nRankID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		// The length is shown as two hex digits, so 5 prints as 0x05.
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		/* check whether <0 */
		if (0 > chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		/* check whether <= max */
		if (32 < chTransplatomLength) {
			return  TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		_error = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", (int)chTransplatomLength);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		for(int i=0; i<(int)chTransplatomLength; i++)
		{
			// Each buffer byte is printed as two hex digits; a negative sbyte prints its
			// two's-complement form, so -1 shows as 0xff.
			_error = destBuf.sprintf("0x{0:x2}", szTransplatomBuffer[i]);
			if (_error != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return _error;
			}
		}
		_error = destBuf.sprintf("{0}", separator);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMyInfo]", true);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}if (0 > indent) {
			_error = stMyInfo.visualize(ref destBuf, indent, separator);
		} else {
			_error = stMyInfo.visualize(ref destBuf, indent+1, separator);
		}
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", iRankStart);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		_error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", nTopCount);
		if (_error != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return _error;
		}
		return _error;
	}
	///<summary>
	///<para>结构体sizeinfo信息函数]</para>
	///<param name="buffer">包含结构体描述信息的buffer</param>
	///<param name="size">buffer的大小</param>
    ///<param name="sizeInfo">存储变长域长度信息的结构体</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
	{
		// The reader covers only the first size bytes of buffer.
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		} else {
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
		}
	}

	///<summary>
	///<para>结构体加载函数</para>
	///<param name="srcBuf">输入的目标buffer</param>
	///<returns>0:成功; < 0 :失败, 请参考ErrorType错误定义</returns>
	///</summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// No size information is computed: every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
		// leaves sizeInfo unchanged.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	/* define of host members */
	///<summary>占用空间:2字节</summary>
	public short nRouteKeyCount;
	///<summary>
	///<para>有效成员数目请参考:nRouteKeyCount</para>
	///<para>占用空间:12字节</para>
	///<para>缺省值:0</para>
	///</summary>
	public int[] RouteKeys;
	///<summary>缺省值:0</summary>
	///<summary>占用空间:2字节</summary>
	public short nRankID;
	///<summary>缺省值:0</summary>
	///<summary>占用空间:2字节</summary>
	public short nGameID;
	///<summary>占用空间:1字节</summary>
	public sbyte chTransplatomLength;
	///<summary>
	///<para>有效成员数目请参考:chTransplatomLength</para>
	///<para>占用空间:32字节</para>
	///</summary>
	public sbyte[] szTransplatomBuffer;
	///<summary>占用空间:26字节</summary>
	public TPlayerInfoX stMyInfo;
	///<summary>
	///<para>起始排名, 1必定是第一名, &lt;=0用于查询指定排名的玩家</para>
	///<para>占用空间:4字节</para>
	///<para>缺省值:1</para>
	///</summary>
	public int iRankStart;
	///<summary>
	///<para>要查询的玩家数量</para>
	///<para>占用空间:2字节</para>
	///</summary>
	public short nTopCount;
}
}
