/*
 * Holds one rank-query request: a route buffer, rank and game ids, up to two keys, a pass-through
 * byte buffer and up to 1000 player entries, each variable array paired with a count field. pack
 * and unpack write or read the fields in declaration order, with each count before its array and
 * only the counted elements, and they reject counts below zero or above capacity. Encode and
 * Decode wrap the packed bytes in a 4-byte header of length and version. load reads every array at
 * full capacity whatever the counts say, and visualize prints the fields as text. construct resets
 * the counts and ids and every player entry.
 */
using System;
using System.Text;
using System.Net;
using tsf4g_tdr_csharp;

namespace BestRankSvr
{
	/// <summary>
	/// 查询排行榜请求包(多Key支持)
	/// 版本: 1
	/// 定义可变数组[nKeyNum]时, 为了方便点击元素, 请务必遵守以下几点:
	/// 1. 数组体之前的第1个对应类型的变量就是数组的计数变量
	/// 2. 计数变量和数组体之间, 没有其他对应类型的变量
	/// </summary>
	public class CReqQueryBestRankByKey_Int64 : tsf4g_csharp_interface, frame_encode_decode_interface
	{
		//元数据信息的静态值
		public	static readonly uint BASEVERSION = 1;	//基础版本号
		/// <summary>
		/// Equal to BASEVERSION, so the version clamping in pack, unpack and load turns any cutVer
		/// into 1.
		/// </summary>
		public  static readonly uint CURRVERSION = 1;	//当前版本号
	
		//成员变量
		public  short nRouteLength;	//szRouteBuffer使用长度
		/// <summary>
		/// Holds 64 bytes; only the first nRouteLength bytes go on the wire through pack.
		/// </summary>
		public  sbyte[] szRouteBuffer;	//路由信息
	
		/// <summary>
		/// Reset to -1 by construct.
		/// </summary>
		public  int iRankID;	//RankID
		public  short nGameID;	//Name of the defined game id
		/// <summary>
		/// Must be 0 to 2 for pack, unpack and visualize, because Keys holds two entries.
		/// </summary>
		public  short nKeyNum;	//多key个数，目前支持2个key
		/// <summary>
		/// Elements past nKeyNum are neither written by pack nor changed by unpack.
		/// </summary>
		public  int[] Keys;	//支持多key
	
		/// <summary>
		/// The sbyte type caps this count field at 127, and the checks below cap it at 32; it goes
		/// on the wire as one byte.
		/// </summary>
		public  sbyte chTransplatomLength;	//szTransplatomBuffer使用长度
		public  sbyte[] szTransplatomBuffer;	//透传数据结构
	
		/// <summary>
		/// Must be 0 to 1000 for pack, unpack and visualize.
		/// </summary>
		public  short nQueryPlayerCount;	//astPlayers实际使用的个数
		/// <summary>
		/// Filled in place: unpack and load call each element's own unpack or load rather than
		/// creating new objects.
		/// </summary>
		public  TPlayerInfoX_Int64[] astPlayers;	//2、返回上次存未领取部分信息 3、返回查询到的好友信息
	
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64构造函数<br>
		/// 对每个变量进行初始化<br>
		/// </summary>
		public CReqQueryBestRankByKey_Int64()
		{
			//数组变量的初始化
			szRouteBuffer = new sbyte[64];	//路由信息
			Keys = new int[2];	//支持多key
			szTransplatomBuffer = new sbyte[32];	//透传数据结构
			// All 1000 entries are created up front, because construct, unpack and load call
			// methods on them directly.
			astPlayers = new TPlayerInfoX_Int64[1000];	//2、返回上次存未领取部分信息 3、返回查询到的好友信息
			for (int i = 0; i < 1000; ++i)
			{
				astPlayers[i] = new TPlayerInfoX_Int64();
			}
		
			//结构体调用construct方法
		
			construct();
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64构造方法<br>
		/// 重新初始化变量所表示的值
		/// </summary>
		public TdrError.ErrorType construct()
		{
			// Stays TDR_NO_ERROR unless a player's construct fails.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
			// The array contents are not cleared here; the zero counts make pack and visualize
			// skip them.
			nRouteLength = 0;	//szRouteBuffer使用长度
		
			//szRouteBuffer可以不被初始化
		
			iRankID = -1;	//RankID
		
			nGameID = -1;	//Name of the defined game id
		
			nKeyNum = 0;	//多key个数，目前支持2个key
		
			//Keys可以不被初始化
		
			chTransplatomLength = 0;	//szTransplatomBuffer使用长度
		
			//szTransplatomBuffer可以不被初始化
		
			nQueryPlayerCount = 0;	//astPlayers实际使用的个数
		
			// Stops at the first player whose construct fails and returns that error, so later
			// players keep their old values.
			for (int i = 0; i < 1000; ++i)
			{
				ret = astPlayers[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}	//2、返回上次存未领取部分信息 3、返回查询到的好友信息
			return ret;
		}
	
		
		/// <summary>
		/// The caller's buffer must already hold usedSize bytes; the header and payload are written
		/// straight into it. Example: a 24-byte payload gives usedSize 28, and that value fills the
		/// length field.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
		{
			int packageUsedSize = 0;
			// The payload is packed into this scratch buffer first and copied behind the header
			// afterwards.
			byte[] packBuffer = new byte[32764];
			// cutVer 0 means the payload is packed at CURRVERSION.
			TdrError.ErrorType ret = pack(ref packBuffer, 32764, ref packageUsedSize, 0);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				//此处返回完成的长度，含4字节的头
				usedSize = packageUsedSize + 4;
		
				//计算报头信息
				//填充包长
				short buffLen = (short)usedSize;
				// Swapping to network order and then taking the bytes puts the high byte at
				// buffer[0], in big-endian order.
				buffLen = IPAddress.HostToNetworkOrder(buffLen);
				byte[] buffLenBytes = System.BitConverter.GetBytes(buffLen);
				buffer[0] = buffLenBytes[0];
				buffer[1] = buffLenBytes[1];
		
				//填充版本号
				short buffVer = IPAddress.HostToNetworkOrder((short)(CURRVERSION));
				// The version field gets the same big-endian layout in bytes 2 and 3.
				byte[] buffVerBytes = System.BitConverter.GetBytes((short)(buffVer));
				buffer[2] = buffVerBytes[0];
				buffer[3] = buffVerBytes[1];
		
				//填充数据部分
				for (int i = 4; i < usedSize; ++i)
				{
					// Payload byte i-4 goes to position i, behind the 4 header bytes.
					buffer[i] = packBuffer[i - 4];
				}
			}
			else
			{
				// On failure the buffer is left untouched and usedSize 0 tells the caller that
				// nothing was written.
				usedSize = 0;
			}
		
			return ret;
		}
		
		/// <summary>
		/// size counts the 4-byte header as well. The length and version in the header are skipped,
		/// not checked.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[]  buffer, int size)
		{
			byte[] innerBuffer = new byte[size];
		
			// Example: size 20 copies buffer[4..19] into innerBuffer[0..15].
			for (int i = 4; i < size; ++i)
			{
				innerBuffer[i - 4] = buffer[i];
			}
		
			int usedSize = 0;
			// Only size-4 bytes are parsed, and cutVer 0 unpacks at CURRVERSION. The number of
			// bytes consumed is not passed back to the caller.
			TdrError.ErrorType ret = unpack(ref innerBuffer, size-4, ref usedSize, 0);
		
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64打包进缓存<br>
		/// 将tdr中的数据进行打包<br>
		/// buffer:输出参数, 将val打包进buffer的ref<br>
		/// size:buffer的有效大小<br>
		/// usedSize:被打包的buffer的字节数<br>
		/// cutVer:根据指定的版本号打包<br>
		/// return:按照TdrError.ErrorType返回错误类型
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
		
			//对外层参数的合法性校验
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				// Returned for a null or empty buffer, or when size is larger than the array.
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
		
			TdrWriteBuf tdrDestBuf = new TdrWriteBuf(ref buffer, size);
			// Runs the field-by-field pack on a write buffer bounded by size.
			TdrError.ErrorType ret = pack(ref tdrDestBuf, cutVer);
		
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Only on success is the caller's reference replaced with the write buffer's
				// array, and usedSize set to the bytes written.
				buffer = tdrDestBuf.getBeginPtr();
				usedSize = tdrDestBuf.getUsedSize();
			}
		
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64打包进缓存<br>
		/// 将tdr中的数据进行打包<br>
		/// destBuf:输出参数，将val打包进buffer的ref<br>
		/// cutVer:根据指定的版本进行打包<br>
		/// return:按照TdrError.ErrorType返回错误类型
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
		
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
			//外层pack输入参数的指定，如果指定的版本号比当前版本号大或者cutVer设置为0，则pack时使用当前版本号，避免pack溢出。若指定的版本号比最低支持的版本小则返回失败
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			// The count is written before its range is checked, so a failing pack has already
			// emitted this field.
			ret = destBuf.writeInt16(nRouteLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nRouteLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nRouteLength > 64)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			// Only the counted bytes are written: with nRouteLength 3 this part takes 2+3 bytes,
			// not 2+64.
			for (int i = 0; i < nRouteLength; ++i)
			{
				ret = destBuf.writeInt8(szRouteBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = destBuf.writeInt32(iRankID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = destBuf.writeInt16(nGameID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = destBuf.writeInt16(nKeyNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nKeyNum < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			// Stops Keys[i] from going past its two slots.
			if (nKeyNum > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < nKeyNum; ++i)
			{
				ret = destBuf.writeInt32(Keys[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			// The count is written as one signed byte.
			ret = destBuf.writeInt8(chTransplatomLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (chTransplatomLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (chTransplatomLength > 32)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < chTransplatomLength; ++i)
			{
				ret = destBuf.writeInt8(szTransplatomBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = destBuf.writeInt16(nQueryPlayerCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nQueryPlayerCount < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nQueryPlayerCount > 1000)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			// Each player packs itself into the same write buffer at the same cutVer, right behind
			// the previous one.
			for (int i = 0; i < nQueryPlayerCount; ++i)
			{
				ret = astPlayers[i].pack(ref destBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓存中解包<br>
		/// 将缓存中的数据解包<br>
		/// buffer:输入缓冲区<br>
		/// size:缓冲区大小<br>
		/// usedSize:已经使用的缓冲区大小<br>
		/// cutVer:根据指定的版本进行解包<br>
		/// return:按照TdrError.ErrorType返回错误类型<br>
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// usedSize is set even on failure, so it shows how far the read got before stopping.
			TdrReadBuf tdrSrcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = unpack(ref tdrSrcBuf, cutVer);
			usedSize = tdrSrcBuf.getUsedSize();
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓存中解包<br>
		/// 将缓存中的数据解包<br>
		/// srcBuf:输入缓冲区对象<br>
		/// cutVer:根据指定的版本进行解包<br>
		/// return:按照TdrError.ErrorType返回错误类型<br>
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
			//处理输入参数的合法性校验，如果输入的版本号比当前最高版本号大，则使用当前版本号进行解包，
			//否则使用指定的版本号进行解包。如果cutVer比支持的基础版本号小，则解包失败。
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
		
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			// Fields are read in the same order pack writes them; any change to one order must be
			// matched in the other.
			ret = srcBuf.readInt16(ref nRouteLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nRouteLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			// Checked before the loop, so a bad count from the wire cannot index past the 64-byte
			// array.
			if (nRouteLength > 64)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			// Bytes past nRouteLength keep whatever they held before this call.
			for (int i = 0; i < nRouteLength; ++i)
			{
				ret = srcBuf.readInt8(ref szRouteBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt32(ref iRankID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = srcBuf.readInt16(ref nGameID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = srcBuf.readInt16(ref nKeyNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nKeyNum < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nKeyNum > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < nKeyNum; ++i)
			{
				ret = srcBuf.readInt32(ref Keys[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt8(ref chTransplatomLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (chTransplatomLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (chTransplatomLength > 32)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < chTransplatomLength; ++i)
			{
				ret = srcBuf.readInt8(ref szTransplatomBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt16(ref nQueryPlayerCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nQueryPlayerCount < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			// Bounds the loop to the 1000 preallocated players.
			if (nQueryPlayerCount > 1000)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < nQueryPlayerCount; ++i)
			{
				// Each player reads its own fields from the same buffer, continuing where the
				// previous one stopped.
				ret = astPlayers[i].unpack(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓存中解包<br>
		/// 将缓存中的数据解包并转换为tdr格式<br>
		/// buffer:输入缓冲区<br>
		/// size:缓冲区大小<br>
		/// usedSize:已经使用的缓冲区大小<br>
		/// cutVer:根据指定的版本进行解包<br>
		/// return:按照TdrError.ErrorType返回错误类型<br>
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Same buffer checks as unpack, but it goes on to load, which reads fixed-size blocks.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf tdrSrcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = load(ref tdrSrcBuf, cutVer);
			usedSize = tdrSrcBuf.getUsedSize();
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓存中解包<br>
		/// 将缓存中的数据解包并转换为tdr格式<br>
		/// srcBuf:输入缓冲区对象<br>
		/// cutVer:根据指定的版本进行解包<br>
		/// return:按照TdrError.ErrorType返回错误类型<br>
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Called before any read, so every field in this method is read with the endian
			// handling turned off on this buffer.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
			//处理输入参数的合法性校验，如果输入的版本号比当前最高版本号大，则使用当前版本号进行解包，
			//否则使用指定的版本号进行解包。如果cutVer比支持的基础版本号小，则解包失败。
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			ret = srcBuf.readInt16(ref nRouteLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			// Reads all 64 bytes whatever nRouteLength says, and nRouteLength is never
			// range-checked here, so this part always takes 2+64 bytes of input.
			for (int i = 0; i < 64; ++i)
			{
				ret = srcBuf.readInt8(ref szRouteBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt32(ref iRankID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = srcBuf.readInt16(ref nGameID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = srcBuf.readInt16(ref nKeyNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			// Both key slots are read even when nKeyNum is 0 or 1.
			for (int i = 0; i < 2; ++i)
			{
				ret = srcBuf.readInt32(ref Keys[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt8(ref chTransplatomLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			// All 32 pass-through bytes are read, whatever chTransplatomLength says.
			for (int i = 0; i < 32; ++i)
			{
				ret = srcBuf.readInt8(ref szTransplatomBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = srcBuf.readInt16(ref nQueryPlayerCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			// All 1000 players are loaded whatever nQueryPlayerCount says; the input must hold
			// every one of them.
			for (int i = 0; i < 1000; ++i)
			{
				ret = astPlayers[i].load(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			return ret;
		}
	
		/// <summary>
		/// CReqQueryBestRankByKey_Int64将对象按照一定的格式打印到字符串中<br>
		/// buffer:输出可理解字符串,可视化输出<br>
		/// indent:缩进空格数<br>
		/// separator:元素分隔符<br>
		/// return:按照TdrError.ErrorType返回错误类型
		/// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			// A fresh visual buffer is used each call, and its text replaces the caller's string
			// even when an error stops the output early.
			TdrVisualBuf tdrDestBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref tdrDestBuf, indent, separator);
			buffer = tdrDestBuf.getVisualBuf();
			return ret;
		}
	
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
			// Each count is printed first and then checked, so a count that is out of range still
			// shows in the output before the error return.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRouteLength]", "{0:d}", nRouteLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nRouteLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nRouteLength > 64)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szRouteBuffer]", nRouteLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			for (int i = 0; i < nRouteLength; ++i)
			{
				// Route bytes are printed as two-digit hex, with the separator written once after
				// the whole array.
				ret = destBuf.sprintf("0x{0:x2}",szRouteBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = destBuf.sprintf("{0}",separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", iRankID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", nGameID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", nKeyNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nKeyNum < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nKeyNum > 2)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", nKeyNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			for (int i = 0; i < nKeyNum; ++i)
			{
				ret = destBuf.sprintf("{0:d}",Keys[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = destBuf.sprintf("{0}",separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			// This count is printed in hex, unlike the other counts, which are printed as decimal.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", chTransplatomLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (chTransplatomLength < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (chTransplatomLength > 32)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", chTransplatomLength);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			for (int i = 0; i < chTransplatomLength; ++i)
			{
				ret = destBuf.sprintf("0x{0:x2}",szTransplatomBuffer[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			ret = destBuf.sprintf("{0}",separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nQueryPlayerCount]", "{0:d}", nQueryPlayerCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				return ret;
		
			if (nQueryPlayerCount < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
		
			if (nQueryPlayerCount > 1000)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
		
			for (int i = 0; i < nQueryPlayerCount; ++i)
			{
				// Null entries are skipped without output; construct fills every slot, so this
				// only matters if a slot was set to null elsewhere.
				if (astPlayers[i] == null)
					continue;
		
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayers]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
				// A negative indent is passed to each player unchanged; otherwise each player is
				// indented one level deeper than this object.
				if (indent < 0)
				{
					ret = astPlayers[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					ret = astPlayers[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
		
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓冲区中取得tsf4g_tdr中定义的sizeinfo
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Unlike the other byte-array overloads, this one does not test buffer for null before
			// reading its length.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf tdrSrcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = getSizeInfo(tdrSrcBuf, ref sizeInfo);
	
			return ret;
		}
		
		/// <summary>
		/// CReqQueryBestRankByKey_Int64从缓冲区中取得tdr_metalib中定义的sizeinfo<br>
		/// 实现tsf4g_csharp_interface的方法
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// No size info is set up for this type: this always returns this error and leaves
			// sizeInfo unchanged, whatever the buffer holds.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
	}
}
