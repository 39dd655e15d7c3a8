/*
 * Holds a ranking-query response (rank and game ids, up to two keys, up to 32 pass-through bytes,
 * start position, the player's own entry, totals and up to 1000 rank entries) and converts it to
 * and from TDR binary and text. The constructor preallocates every array slot and construct() sets
 * defaults. pack and unpack move fields in one fixed order, with each variable array written or
 * read only up to its count field. Encode and Decode wrap pack and unpack with a 4-byte header of
 * total size and version. load reads a fixed-capacity layout instead, and visualize renders the
 * same fields as text.
 */
using System;
using tsf4g_tdr_csharp;
namespace BestRankSvr
{
	/// <summary>
	/// Three count fields decide how much of each array is used: nKeyNum for Keys,
	/// chTransplatomLength for szTransplatomBuffer and nFoundCount for astBestRankInfos. The arrays
	/// themselves always keep their full capacity.
	/// </summary>
	public class CRspQueryTopRankByKey:tsf4g_csharp_interface, frame_encode_decode_interface
	{
		/// <summary>
		/// pack, unpack and load treat a cutVer of 0, or one above CURRVERSION, as CURRVERSION and
		/// reject anything below BASEVERSION. With both set to 1, every cutVer ends up as 1, so the
		/// too-small error is never returned.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public int iRankID;
		public short nGameID;
		/// <summary>
		/// Valid range is 0 to 2, the capacity of Keys; pack, unpack and visualize reject values
		/// outside it.
		/// </summary>
		public short nKeyNum;
		public int[]  Keys;
		/// <summary>
		/// Although sbyte allows up to 127, only 0 to 32 passes the checks, matching the 32-byte
		/// buffer.
		/// </summary>
		public sbyte chTransplatomLength;
		public sbyte[]  szTransplatomBuffer;
		/// <summary>
		/// <para>从该字段开始拉取排名数据，取值范围[1,max_cout]</para>
		/// </summary>
		public int iRankStart;
		/// <summary>
		/// Serialized as is; nothing here checks it against nFoundCount or the array capacity.
		/// </summary>
		public short nTopCount;
		public int iResultID;
		/// <summary>
		/// <para>自身排名数据</para>
		/// </summary>
		public TBestRankInfo stPlayerBestRankInfo;
		/// <summary>
		/// <para>排行榜总人数</para>
		/// </summary>
		public short nTotalCount;
		/// <summary>
		/// Valid range is 0 to 1000, the capacity of astBestRankInfos.
		/// </summary>
		public short nFoundCount;
		public TBestRankInfo[]  astBestRankInfos;
		
		
		/// <summary>
		/// Every slot is allocated before construct() runs because construct, unpack and load call
		/// methods on each element and would fail on a null slot. The result of construct() is
		/// discarded here.
		/// </summary>
		public CRspQueryTopRankByKey(){
			Keys = new int[2];
			szTransplatomBuffer = new sbyte[32];
			stPlayerBestRankInfo = new TBestRankInfo();
			astBestRankInfos = new TBestRankInfo[1000];
			for(int i = 0; i < 1000; i ++) {
				astBestRankInfos[i] = new TBestRankInfo();
			}
			construct();
		}
		
		/// <summary>
		/// Stops at the first nested construct error, so entries after a failing one keep whatever
		/// values they had. iRankStart defaults to 1, the lower end of its documented range.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			this.iRankID = -1;
			this.nGameID = -1;
			this.nKeyNum = 0;
			this.chTransplatomLength = 0;
			this.iRankStart = 1;
			this.nTopCount = 0;
			this.iResultID = 0;
			iRet = stPlayerBestRankInfo.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
				return iRet;
			}
			this.nTotalCount = 0;
			this.nFoundCount = 0;
			for (int i = 0; i<1000; ++i ) {
				iRet = astBestRankInfos[i].construct();
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// The caller's buffer must already hold usedSize bytes; nothing checks its length before
		/// the copy. For example, a 100-byte packed body gives usedSize 104, a size header of 0x00
		/// 0x68 and a version header of 0x00 0x01.
		/// </summary>
		public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize) {
			int iRet = 0;
			// The packed body has to fit in this scratch buffer, because its 32764 bytes are the
			// only space pack is given.
			byte[] _buff = new byte[32764];			// TDR默认配置项非常大，所以呢 这里随便填写一个。
			TdrError.ErrorType _error = this.pack (ref _buff, 32764, ref iRet, 0);
			if (_error == TdrError.ErrorType.TDR_NO_ERROR) {
				// The size in the header counts the 4 header bytes as well as the body.
				usedSize = iRet + 4;
				short   _size = (short)(usedSize);
				// HostToNetworkOrder swaps to big-endian and GetBytes then emits host-order bytes,
				// so bytes 0 and 1 come out most-significant first on any host. The version below
				// is handled the same way.
				_size = System.Net.IPAddress.HostToNetworkOrder ((short)_size);
				byte[] TDRSize = System.BitConverter.GetBytes (_size);
				buffer [0] = TDRSize [0];
				buffer [1] = TDRSize [1];
				short _ver = System.Net.IPAddress.HostToNetworkOrder ((short)CRspQueryTopRankByKey.CURRVERSION);
				byte[] TDRVer = System.BitConverter.GetBytes (_ver);
				buffer [2] = TDRVer [0];
				buffer [3] = TDRVer [1];
				for (int i = 4; i < usedSize; i++) {
					buffer [i] = _buff [i - 4];
				}
			} else {
				// On failure the caller's buffer is left untouched and usedSize reports nothing
				// written.
				usedSize = 0;
			}
			return _error;
		}
		
		/// <summary>
		/// size counts the 4-byte header, which is skipped without checking its length or version
		/// fields; only the bytes after it are unpacked.
		/// </summary>
		public TdrError.ErrorType Decode(ref byte[] buffer, int size) {
			byte[] _buff = new byte[size];
			for (int i = 4; i < size; i++) {
				_buff [i - 4] = buffer [i];
			}
			int usedSize = 0;
			// cutVer 0 selects CURRVERSION inside unpack.
			TdrError.ErrorType _error = this.unpack (ref _buff, size - 4, ref usedSize, 0);
			return _error;
		}
		
		/// <summary>
		/// On success buffer is replaced by the write buffer's start and usedSize is set to the
		/// bytes written; on error both are left as they were.
		/// </summary>
		public TdrError.ErrorType pack(ref System.Byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, (System.Int32)(size));
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet ;
		}
		
		/// <summary>
		/// The field order here is the wire format, and unpack reads in exactly this order, so any
		/// change must be made in both.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || cutVer > CURRVERSION){
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt32(this.iRankID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt16(this.nGameID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			
			// The count is written before it is range-checked, so after an out-of-range error
			// destBuf already holds the bytes up to and including it.
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt16(this.nKeyNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			if ( 0 > this.nKeyNum )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(2 < this.nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first nKeyNum keys are written; the earlier check keeps Keys[i] within its
			// 2 slots.
			for (int i = 0; i < this.nKeyNum; ++i )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = destBuf.writeInt32(this.Keys[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
						return iRet;
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt8(this.chTransplatomLength);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			if ( 0 > this.chTransplatomLength )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(32 < this.chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Writes exactly chTransplatomLength bytes; for length 5 that is
			// szTransplatomBuffer[0..4], and the remaining slots are not sent.
			for (int i = 0; i < this.chTransplatomLength; ++i )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = destBuf.writeInt8(this.szTransplatomBuffer[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
						return iRet;
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt32(this.iRankStart);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt16(this.nTopCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt32(this.iResultID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			// The nested entry is packed with the same clamped cutVer as this object.
			iRet = stPlayerBestRankInfo.pack(ref destBuf,cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
				return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt16(this.nTotalCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = destBuf.writeInt16(this.nFoundCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			if ( 0 > this.nFoundCount )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(1000 < this.nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Only the first nFoundCount entries go on the wire, so 3 found entries cost three
			// nested packs regardless of the 1000-slot capacity.
			for (int i = 0; i < this.nFoundCount; ++i )
			{
				iRet = astBestRankInfos[i].pack(ref destBuf,cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
					return iRet;
				}
				
			}
			
			return iRet;
		}
		
		/// <summary>
		/// usedSize is set even when unpack fails, reporting how far reading got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref System.Byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (System.Int32)(size));
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet ;
		}
		
		/// <summary>
		/// Reads straight into this object's fields, so a failure part way leaves earlier fields
		/// updated and later ones unchanged.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || cutVer > CURRVERSION){
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iRankID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nGameID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nKeyNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			// Checked before the key loop so that a count read from the wire cannot index past
			// Keys' two slots.
			if ( 0 > this.nKeyNum )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(2 < this.nKeyNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.nKeyNum; ++i  )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = srcBuf.readInt32(ref this.Keys[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
						return iRet;	
					}
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt8(ref this.chTransplatomLength);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			// A negative length byte or one above 32 is rejected before any buffer byte is read
			// into szTransplatomBuffer.
			if ( 0 > this.chTransplatomLength )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(32 < this.chTransplatomLength)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.chTransplatomLength; ++i  )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
						return iRet;	
					}
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iRankStart);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nTopCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iResultID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			iRet = stPlayerBestRankInfo.unpack(ref srcBuf,cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
				return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nTotalCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nFoundCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					 return iRet;	
				}
			}
			if ( 0 > this.nFoundCount )
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(1000 < this.nFoundCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Slots at or beyond nFoundCount are not reset, so they keep values from earlier use
			// of this object.
			for (int i = 0; i < this.nFoundCount; ++i  )
			{
				iRet = astBestRankInfos[i].unpack(ref srcBuf,cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
					return iRet;
				}
				
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Same buffer checks and usedSize reporting as the unpack wrapper, but it reads through
		/// the fixed-capacity load path.
		/// </summary>
		public TdrError.ErrorType load(ref System.Byte[] buffer, int size,ref int usedSize,uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (System.Int32)(size));
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		/// <summary>
		/// Unlike unpack, every array is read at full capacity (2 keys, 32 bytes, 1000 entries)
		/// whatever the count fields say, and no count is range-checked. The input must therefore
		/// follow that fixed layout; a stream produced by pack will misalign.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Endian handling on the read buffer is switched off before any field is read, and
			// every read below relies on that setting.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || cutVer > CURRVERSION){
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iRankID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nGameID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nKeyNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			// Reads both key slots even when nKeyNum is 0 or 1.
			for (int i = 0; i < 2; ++i )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = srcBuf.readInt32(ref this.Keys[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
						return iRet;
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt8(ref this.chTransplatomLength);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			for (int i = 0; i < 32; ++i )
			{
				for(int _idx = 0; _idx < 1; ++_idx ){
					iRet = srcBuf.readInt8(ref this.szTransplatomBuffer[i]);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
						return iRet;
				}
				
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iRankStart);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nTopCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt32(ref this.iResultID);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			iRet = stPlayerBestRankInfo.load(ref srcBuf,cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
				return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nTotalCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			for(int _idx = 0; _idx < 1; ++_idx ){
				iRet = srcBuf.readInt16(ref this.nFoundCount);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			// Each of the 1000 entries is loaded through its own load, so all slots are
			// overwritten, including those past nFoundCount.
			for (int i = 0; i < 1000; ++i )
			{
				iRet = astBestRankInfos[i].load(ref srcBuf,cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)	{
					return iRet;
				}
				
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Collects the text in a fresh TdrVisualBuf and hands it back through buffer even when
		/// rendering stopped on an error, so the text may be partial.
		/// </summary>
		public TdrError.ErrorType visualize(ref System.String buffer, int indent,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize (ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		/// <summary>
		/// Applies the same count range checks as pack, but only after the count itself has been
		/// printed. An out-of-range count therefore leaves text up to that field in destBuf.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankID]", "{0:d}", this.iRankID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameID]", "{0:d}", this.nGameID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nKeyNum]", "{0:d}", this.nKeyNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			if ( 0 > this.nKeyNum){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(2 < this.nKeyNum) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// printArray is given only the field name and element count; the values follow on the
			// same line, and a separator is printed after them.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Keys]", this.nKeyNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
				return iRet;
			}
			for (int i = 0; i < this.nKeyNum; ++i ) {
				iRet = destBuf.sprintf("{0:d}", this.Keys[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			// The length and the buffer bytes are printed as two-digit hex, unlike the decimal
			// integer fields.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTransplatomLength]", "0x{0:x2}", this.chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			if ( 0 > this.chTransplatomLength){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(32 < this.chTransplatomLength) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szTransplatomBuffer]", this.chTransplatomLength);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
				return iRet;
			}
			for (int i = 0; i < this.chTransplatomLength; ++i ) {
				iRet = destBuf.sprintf("0x{0:x2}", this.szTransplatomBuffer[i]);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
			}
			
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankStart]", "{0:d}", this.iRankStart);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTopCount]", "{0:d}", this.nTopCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResultID]", "{0:d}", this.iResultID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerBestRankInfo]", true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			// A negative indent is passed on unchanged, while a non-negative one is increased by
			// one so that nested entries print one level deeper.
			if (0 > indent){
				iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent, separator);
			}else{
				iRet = stPlayerBestRankInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalCount]", "{0:d}", this.nTotalCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFoundCount]", "{0:d}", this.nFoundCount);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
			if ( 0 > this.nFoundCount){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			else if(1000 < this.nFoundCount) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i = 0; i < this.nFoundCount; ++i ) {
				// The constructor fills every slot, so a slot is null only if a caller stored null
				// there; such a slot is skipped without any output.
				if (this.astBestRankInfos[i] == null) {
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBestRankInfos]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					return iRet;
				if (0 > indent){
					iRet = astBestRankInfos[i].visualize(ref destBuf, indent, separator);
				}else{
					iRet = astBestRankInfos[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR){
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Wraps the byte array in a read buffer and delegates to the overload below, whose result
		/// it returns.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(System.Byte[] buffer, int size, ref System.UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, (System.Int32)(size));
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			return iRet;
		}
		
		/// <summary>
		/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so callers
		/// cannot learn a message length from this type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref System.UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
