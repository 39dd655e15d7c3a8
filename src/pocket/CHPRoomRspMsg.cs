/*
 * Holds one of twelve response bodies and converts it between objects, the TDR byte format and a
 * text dump, with a long selector deciding which field is live. Every selector-taking method walks
 * the same if/else chain of MARSHALSELECTOR values and acts only on the matching field, leaving
 * the other eleven untouched. construct, unpack and load create the selected field when it is
 * null. pack and visualize instead return TDR_ERR_ARG_IS_NULL for a null field, so a sender must
 * assign the field or run construct before packing. The byte-array overloads validate the array,
 * wrap it in a TDR buffer and delegate to the buffer overloads, which first normalize cutVer
 * against BASEVERSION and CURRVERSION. A selector that matches no branch falls through every
 * chain, and the method returns TDR_NO_ERROR without touching any field.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
	/// <summary>
	/// Union-style container: only the field named by the selector passed to each call is
	/// meaningful. The object does not store which field that is, so the caller must keep the
	/// selector and pass the same value to every method for one message.
	/// </summary>
	public class	CHPRoomRspMsg {
		 // 取回房间号
			 public CRspHPUserFetchRoomMsgPara	stCRspHPUserFetchRoomMsgPara; 
			 	// 进入房间响应
			 public CRspHPUserEnterRoomMsgPara	stCRspHPUserEnterRoomMsgPara; 
			 	// 离开房间响应
			 public CRspHPUserLeaveRoomMsgPara	stCRspHPUserLeaveRoomMsgPara; 
			 	// 换桌响应
			 public CRspHPUserSwitchTableMsgPara	stCRspHPUserSwitchTableMsgPara; 
			 	// 房间心跳协议测试
			 public CRspHPUserHeartBeatMsgPara	stCRspHPUserHeartBeatMsgPara; 
			 	// 通知桌上信息
			 public CNotifyHPGameNotify	stCNotifyHPGameNotify; 
			 	// 下注返回
			 public CRspHPUserXiaZhuMsgPara	stCRspHPUserXiaZhuMsgPara; 
			 	// 用户的游戏信息
			 public CRspGetPlayerHPGameInfo	stCRspGetPlayerHPGameInfo; 
			 	// 桌面聊天返回
			 public CResponseHPTalkOnTable	stCResponseHPTalkOnTable; 
			 	// 自动下注返回
			 public CResponseHPGetXZInfo	stCResponseHPGetXZInfo; 
			 	// 获取桌子的走向
			 public CRspHPGetXianJiaTrend	stCRspHPGetXianJiaTrend; 
			 	
			 /// <summary>
			 /// Response body for the DT_HP_OPER_AUTOXZ_RSP selector, which is the last branch in
			 /// each of the five chains below.
			 /// </summary>
			 public CRspHPOperAutoXZ	stCRspHPOperAutoXZ; 
			 	  
	
			/// <summary>
			/// Every field starts null. A fresh instance can be unpacked or loaded at once, but it
			/// cannot be packed or visualized until the selected field is assigned or construct has
			/// run for that selector.
			/// </summary>
			public CHPRoomRspMsg() {
						stCRspHPUserFetchRoomMsgPara = null;
						stCRspHPUserEnterRoomMsgPara = null;
						stCRspHPUserLeaveRoomMsgPara = null;
						stCRspHPUserSwitchTableMsgPara = null;
						stCRspHPUserHeartBeatMsgPara = null;
						stCNotifyHPGameNotify = null;
						stCRspHPUserXiaZhuMsgPara = null;
						stCRspGetPlayerHPGameInfo = null;
						stCResponseHPTalkOnTable = null;
						stCResponseHPGetXZInfo = null;
						stCRspHPGetXianJiaTrend = null;
						stCRspHPOperAutoXZ = null;
			}	
		
		/// <summary>
		/// Lowest cutVer accepted by pack, unpack and load; a normalized cutVer below it returns
		/// TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1; 
		/// <summary>
		/// Version used when the caller passes cutVer 0 or a value above this one. With both
		/// constants at 1, every cutVer is normalized to 1: 0 becomes 1, 7 becomes 1, and 1 stays
		/// 1.
		/// </summary>
		public static readonly uint CURRVERSION = 1; 
		/// <summary>
		/// Prepares the field chosen by selector. It allocates the field if it is null and
		/// otherwise keeps the existing instance, then calls that member's own construct and
		/// returns its result. Other fields are neither created nor reset.
		/// </summary>
		public	TdrError.ErrorType construct(long selector) 
		{
			// Stays TDR_NO_ERROR when no branch matches, which is what an unknown selector
			// returns.
			TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
			 
			// Each selector must appear with the same field in all five chains (construct, pack,
			// unpack, load, visualize). A value missing from one chain falls through that chain
			// and returns TDR_NO_ERROR without any sign that nothing was done.
			if (selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_FETCH_ROOM_RSP) {
						// Only this one field is allocated, so a later pack with the same selector
						// finds it non-null while the other fields stay as they were.
						if (null == this.stCRspHPUserFetchRoomMsgPara)
						{
							this.stCRspHPUserFetchRoomMsgPara = new CRspHPUserFetchRoomMsgPara();
						}
	
				// The member's construct runs on a new instance and on a reused one alike, so its
				// effect on values already present depends on that member's own construct.
				_error = this.stCRspHPUserFetchRoomMsgPara.construct();
				// A member error is passed through unchanged. The early return gives the same
				// value the final return would, since the chain ends after one branch.
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_ENTER_ROOM_RSP) {
						if (null == this.stCRspHPUserEnterRoomMsgPara)
						{
							this.stCRspHPUserEnterRoomMsgPara = new CRspHPUserEnterRoomMsgPara();
						}
	
				_error = this.stCRspHPUserEnterRoomMsgPara.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_LEAVE_ROOM_RSP) {
						if (null == this.stCRspHPUserLeaveRoomMsgPara)
						{
							this.stCRspHPUserLeaveRoomMsgPara = new CRspHPUserLeaveRoomMsgPara();
						}
	
				_error = this.stCRspHPUserLeaveRoomMsgPara.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_SWITCH_TABLE_RSP) {
						if (null == this.stCRspHPUserSwitchTableMsgPara)
						{
							this.stCRspHPUserSwitchTableMsgPara = new CRspHPUserSwitchTableMsgPara();
						}
	
				_error = this.stCRspHPUserSwitchTableMsgPara.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_HEARTBEAT_RSP) {
						if (null == this.stCRspHPUserHeartBeatMsgPara)
						{
							this.stCRspHPUserHeartBeatMsgPara = new CRspHPUserHeartBeatMsgPara();
						}
	
				_error = this.stCRspHPUserHeartBeatMsgPara.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_GAME_NOTITY_SVC) {
						if (null == this.stCNotifyHPGameNotify)
						{
							this.stCNotifyHPGameNotify = new CNotifyHPGameNotify();
						}
	
				_error = this.stCNotifyHPGameNotify.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GAME_HP_XIAZHU_RSP) {
						if (null == this.stCRspHPUserXiaZhuMsgPara)
						{
							this.stCRspHPUserXiaZhuMsgPara = new CRspHPUserXiaZhuMsgPara();
						}
	
				_error = this.stCRspHPUserXiaZhuMsgPara.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GET_USER_GAME_INFO_RSP) {
						if (null == this.stCRspGetPlayerHPGameInfo)
						{
							this.stCRspGetPlayerHPGameInfo = new CRspGetPlayerHPGameInfo();
						}
	
				_error = this.stCRspGetPlayerHPGameInfo.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_TABLE_TALK_RES) {
						if (null == this.stCResponseHPTalkOnTable)
						{
							this.stCResponseHPTalkOnTable = new CResponseHPTalkOnTable();
						}
	
				_error = this.stCResponseHPTalkOnTable.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XZINFO_RES) {
						if (null == this.stCResponseHPGetXZInfo)
						{
							this.stCResponseHPGetXZInfo = new CResponseHPGetXZInfo();
						}
	
				_error = this.stCResponseHPGetXZInfo.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XIANJIATREND_RSP) {
						if (null == this.stCRspHPGetXianJiaTrend)
						{
							this.stCRspHPGetXianJiaTrend = new CRspHPGetXianJiaTrend();
						}
	
				_error = this.stCRspHPGetXianJiaTrend.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_OPER_AUTOXZ_RSP) {
						if (null == this.stCRspHPOperAutoXZ)
						{
							this.stCRspHPOperAutoXZ = new CRspHPOperAutoXZ();
						}
	
				_error = this.stCRspHPOperAutoXZ.construct();
				if (_error !=  TdrError.ErrorType.TDR_NO_ERROR)
					return _error;
			}
			// Also reached after a successful branch, returning that member's TDR_NO_ERROR.
			return _error;
		}
		
		
		/// <summary>
		/// Byte-array entry point for packing: validates the array, wraps it with size in a
		/// TdrWriteBuf and delegates to the buffer overload. buffer and usedSize are written back
		/// only on success, so on any error the caller's values are left as they were.
		/// </summary>
		public	TdrError.ErrorType pack(long selector, 
				ref byte[] buffer, int size, 
				ref int usedSize, 
				uint cutVer) 
		{
			// Rejects an empty array and a size larger than the array, for example size 128 with a
			// 64-byte array. A size below the length passes. buffer must be non-null, because
			// GetLength is called on it directly before any check.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
		
			TdrWriteBuf destBuf =  new TdrWriteBuf(ref buffer,size);
			// destBuf is passed by ref so that whatever the overload does to it is visible when
			// the begin pointer and used size are read back below.
			TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer) ;
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer is replaced with the writer's begin pointer, and usedSize takes the
				// writer's used size.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize(); 
			}
			
			return ret;
		}
		
		/// <summary>
		/// Writes the selected field into destBuf after normalizing cutVer. Unlike unpack and load,
		/// this method does not create the field, so it must already exist. For an unmatched
		/// selector nothing is written and TDR_NO_ERROR is returned.
		/// </summary>
		public	TdrError.ErrorType pack(long selector, 
				ref TdrWriteBuf destBuf, 
				uint cutVer) 
		{
			// A cutVer of 0 means the current version, and a cutVer newer than this code knows is
			// lowered to CURRVERSION.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			// Reached only when the normalized value is below BASEVERSION. For example, if both
			// constants were 2, cutVer 1 would pass the check above unchanged and be rejected
			// here. With both at 1, every normalized cutVer is at least 1.
			if (BASEVERSION > cutVer)
			{
			    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_FETCH_ROOM_RSP) {
								// A null field is reported as TDR_ERR_ARG_IS_NULL rather than
								// created, so nothing is written for that selector.
								if (null == this.stCRspHPUserFetchRoomMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                // The member packs itself into the same destBuf with the normalized cutVer. Its
                // output is therefore included in the used size the byte overload reads
                // afterwards.
                ret = this.stCRspHPUserFetchRoomMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_ENTER_ROOM_RSP) {
								if (null == this.stCRspHPUserEnterRoomMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPUserEnterRoomMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_LEAVE_ROOM_RSP) {
								if (null == this.stCRspHPUserLeaveRoomMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPUserLeaveRoomMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_SWITCH_TABLE_RSP) {
								if (null == this.stCRspHPUserSwitchTableMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPUserSwitchTableMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_HEARTBEAT_RSP) {
								if (null == this.stCRspHPUserHeartBeatMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPUserHeartBeatMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_GAME_NOTITY_SVC) {
								if (null == this.stCNotifyHPGameNotify)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCNotifyHPGameNotify.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GAME_HP_XIAZHU_RSP) {
								if (null == this.stCRspHPUserXiaZhuMsgPara)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPUserXiaZhuMsgPara.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GET_USER_GAME_INFO_RSP) {
								if (null == this.stCRspGetPlayerHPGameInfo)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspGetPlayerHPGameInfo.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_TABLE_TALK_RES) {
								if (null == this.stCResponseHPTalkOnTable)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCResponseHPTalkOnTable.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XZINFO_RES) {
								if (null == this.stCResponseHPGetXZInfo)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCResponseHPGetXZInfo.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XIANJIATREND_RSP) {
								if (null == this.stCRspHPGetXianJiaTrend)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPGetXianJiaTrend.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_OPER_AUTOXZ_RSP) {
								if (null == this.stCRspHPOperAutoXZ)
					{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
					}
	
                ret = this.stCRspHPOperAutoXZ.pack( ref destBuf,cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			// Reached when the matching member packed without error or when no selector matched.
			// The two cases cannot be told apart from the return value.
			return ret;
		}
		
        
		/// <summary>
		/// Byte-array entry point for unpacking: validates the array, wraps it with size in a
		/// TdrReadBuf and delegates. Unlike pack, usedSize is set from the reader even when the
		/// call fails.
		/// </summary>
		public	TdrError.ErrorType unpack(long selector, 
				ref byte[] buffer, int size, 
				ref int usedSize, 
				uint cutVer) {
					
			// Same checks as in pack: an empty array or a size past its end returns
			// TDR_ERR_INVALID_BUFFER_PARAMETER before any field is touched.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
					
			// srcBuf is passed by ref so that the overload's reading is reflected when usedSize is
			// taken from it next.
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
			// Assigned regardless of ret, so callers must check the return value before relying on
			// usedSize.
			usedSize = srcBuf.getUsedSize();
			
			return ret;
		}
		
		
		/// <summary>
		/// Reads the selected field from srcBuf after normalizing cutVer. A null field is created;
		/// an existing instance is handed to the member's unpack as is, and all other fields keep
		/// whatever they held.
		/// </summary>
		public	TdrError.ErrorType unpack(long selector, 
				ref TdrReadBuf srcBuf, 
				uint cutVer) 
		{
			
			// Same normalization as in pack: 0, or any value above CURRVERSION, becomes
			// CURRVERSION.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			// As in pack, this return is reached only if BASEVERSION is raised above the
			// normalized cutVer.
			if (BASEVERSION > cutVer)
			{
			    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				
			// The selector is not read from srcBuf. The caller must pass the one matching the
			// bytes, because a different selector makes a different member parse them.
			if (selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_FETCH_ROOM_RSP) {
						// Creating the field on demand lets a freshly constructed instance be
						// unpacked without calling construct first.
						if (null == this.stCRspHPUserFetchRoomMsgPara)
						{
							this.stCRspHPUserFetchRoomMsgPara = new CRspHPUserFetchRoomMsgPara();
						}
	
                // A member error returns at once. srcBuf is not rewound here, and the byte
                // overload reports its used size as it stands.
                ret = this.stCRspHPUserFetchRoomMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_ENTER_ROOM_RSP) {
						if (null == this.stCRspHPUserEnterRoomMsgPara)
						{
							this.stCRspHPUserEnterRoomMsgPara = new CRspHPUserEnterRoomMsgPara();
						}
	
                ret = this.stCRspHPUserEnterRoomMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_LEAVE_ROOM_RSP) {
						if (null == this.stCRspHPUserLeaveRoomMsgPara)
						{
							this.stCRspHPUserLeaveRoomMsgPara = new CRspHPUserLeaveRoomMsgPara();
						}
	
                ret = this.stCRspHPUserLeaveRoomMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_SWITCH_TABLE_RSP) {
						if (null == this.stCRspHPUserSwitchTableMsgPara)
						{
							this.stCRspHPUserSwitchTableMsgPara = new CRspHPUserSwitchTableMsgPara();
						}
	
                ret = this.stCRspHPUserSwitchTableMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_HEARTBEAT_RSP) {
						if (null == this.stCRspHPUserHeartBeatMsgPara)
						{
							this.stCRspHPUserHeartBeatMsgPara = new CRspHPUserHeartBeatMsgPara();
						}
	
                ret = this.stCRspHPUserHeartBeatMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_GAME_NOTITY_SVC) {
						if (null == this.stCNotifyHPGameNotify)
						{
							this.stCNotifyHPGameNotify = new CNotifyHPGameNotify();
						}
	
                ret = this.stCNotifyHPGameNotify.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GAME_HP_XIAZHU_RSP) {
						if (null == this.stCRspHPUserXiaZhuMsgPara)
						{
							this.stCRspHPUserXiaZhuMsgPara = new CRspHPUserXiaZhuMsgPara();
						}
	
                ret = this.stCRspHPUserXiaZhuMsgPara.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GET_USER_GAME_INFO_RSP) {
						if (null == this.stCRspGetPlayerHPGameInfo)
						{
							this.stCRspGetPlayerHPGameInfo = new CRspGetPlayerHPGameInfo();
						}
	
                ret = this.stCRspGetPlayerHPGameInfo.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_TABLE_TALK_RES) {
						if (null == this.stCResponseHPTalkOnTable)
						{
							this.stCResponseHPTalkOnTable = new CResponseHPTalkOnTable();
						}
	
                ret = this.stCResponseHPTalkOnTable.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XZINFO_RES) {
						if (null == this.stCResponseHPGetXZInfo)
						{
							this.stCResponseHPGetXZInfo = new CResponseHPGetXZInfo();
						}
	
                ret = this.stCResponseHPGetXZInfo.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XIANJIATREND_RSP) {
						if (null == this.stCRspHPGetXianJiaTrend)
						{
							this.stCRspHPGetXianJiaTrend = new CRspHPGetXianJiaTrend();
						}
	
                ret = this.stCRspHPGetXianJiaTrend.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_OPER_AUTOXZ_RSP) {
						if (null == this.stCRspHPOperAutoXZ)
						{
							this.stCRspHPOperAutoXZ = new CRspHPOperAutoXZ();
						}
	
                ret = this.stCRspHPOperAutoXZ.unpack( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			// As in pack, success and an unmatched selector both return TDR_NO_ERROR; in the
			// unmatched case this code reads nothing from srcBuf.
			return ret;
		}
		

		/// <summary>
		/// Byte-array form of load, mirroring unpack's wrapper: the same buffer checks, and
		/// usedSize set from the reader whatever the result.
		/// </summary>
		public	TdrError.ErrorType load(long selector, 
				ref byte[] buffer, int size, 
				ref int usedSize, 
				uint cutVer) {
					
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
					
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return ret;
		}

		/// <summary>
		/// Like unpack, except that it first calls disableEndian on srcBuf and then uses each
		/// member's load instead of its unpack. Fields are created on demand and reused in the same
		/// way.
		/// </summary>
		public	TdrError.ErrorType load(long selector,
				ref TdrReadBuf srcBuf, 
				uint cutVer) 
		{
			// Runs before the cutVer checks, so srcBuf has already been switched even when the
			// call then fails with TDR_ERR_CUTVER_TOO_SMALL. Because srcBuf is passed by ref, a
			// caller's TdrReadBuf stays in that state after return.
			srcBuf.disableEndian();
		
			// Same normalization as in pack and unpack.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
			    cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
			    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				
			// Branch order and selectors match unpack exactly, so the same selector chooses the
			// same field in either mode.
			if (selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_FETCH_ROOM_RSP) {
						if (null == this.stCRspHPUserFetchRoomMsgPara)
						{
							this.stCRspHPUserFetchRoomMsgPara = new CRspHPUserFetchRoomMsgPara();
						}
	
                // load is called on the member rather than unpack, so the member decides how its
                // bytes are read in this mode.
                ret = this.stCRspHPUserFetchRoomMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_ENTER_ROOM_RSP) {
						if (null == this.stCRspHPUserEnterRoomMsgPara)
						{
							this.stCRspHPUserEnterRoomMsgPara = new CRspHPUserEnterRoomMsgPara();
						}
	
                ret = this.stCRspHPUserEnterRoomMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_LEAVE_ROOM_RSP) {
						if (null == this.stCRspHPUserLeaveRoomMsgPara)
						{
							this.stCRspHPUserLeaveRoomMsgPara = new CRspHPUserLeaveRoomMsgPara();
						}
	
                ret = this.stCRspHPUserLeaveRoomMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_SWITCH_TABLE_RSP) {
						if (null == this.stCRspHPUserSwitchTableMsgPara)
						{
							this.stCRspHPUserSwitchTableMsgPara = new CRspHPUserSwitchTableMsgPara();
						}
	
                ret = this.stCRspHPUserSwitchTableMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_HEARTBEAT_RSP) {
						if (null == this.stCRspHPUserHeartBeatMsgPara)
						{
							this.stCRspHPUserHeartBeatMsgPara = new CRspHPUserHeartBeatMsgPara();
						}
	
                ret = this.stCRspHPUserHeartBeatMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_GAME_NOTITY_SVC) {
						if (null == this.stCNotifyHPGameNotify)
						{
							this.stCNotifyHPGameNotify = new CNotifyHPGameNotify();
						}
	
                ret = this.stCNotifyHPGameNotify.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GAME_HP_XIAZHU_RSP) {
						if (null == this.stCRspHPUserXiaZhuMsgPara)
						{
							this.stCRspHPUserXiaZhuMsgPara = new CRspHPUserXiaZhuMsgPara();
						}
	
                ret = this.stCRspHPUserXiaZhuMsgPara.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GET_USER_GAME_INFO_RSP) {
						if (null == this.stCRspGetPlayerHPGameInfo)
						{
							this.stCRspGetPlayerHPGameInfo = new CRspGetPlayerHPGameInfo();
						}
	
                ret = this.stCRspGetPlayerHPGameInfo.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_TABLE_TALK_RES) {
						if (null == this.stCResponseHPTalkOnTable)
						{
							this.stCResponseHPTalkOnTable = new CResponseHPTalkOnTable();
						}
	
                ret = this.stCResponseHPTalkOnTable.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XZINFO_RES) {
						if (null == this.stCResponseHPGetXZInfo)
						{
							this.stCResponseHPGetXZInfo = new CResponseHPGetXZInfo();
						}
	
                ret = this.stCResponseHPGetXZInfo.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XIANJIATREND_RSP) {
						if (null == this.stCRspHPGetXianJiaTrend)
						{
							this.stCRspHPGetXianJiaTrend = new CRspHPGetXianJiaTrend();
						}
	
                ret = this.stCRspHPGetXianJiaTrend.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_OPER_AUTOXZ_RSP) {
						if (null == this.stCRspHPOperAutoXZ)
						{
							this.stCRspHPOperAutoXZ = new CRspHPOperAutoXZ();
						}
	
                ret = this.stCRspHPOperAutoXZ.load( ref srcBuf, cutVer);
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			}
			// TDR_NO_ERROR here means either the matching member loaded without error or no
			// selector matched.
			return ret;
			
		}

		/// <summary>
		/// Convenience form that renders into a new TdrVisualBuf and copies its text into buffer.
		/// buffer is assigned even when ret is an error, and then holds whatever was printed before
		/// the failure.
		/// </summary>
		private TdrError.ErrorType visualize( 
			    long selector,
                ref string buffer,
                int indent,
                char separator)
        {
			TdrVisualBuf buf = new TdrVisualBuf();
			// Indent and separator are passed through unchanged to the public overload.
			TdrError.ErrorType ret = visualize(selector, ref buf, indent,separator);
			buffer = buf.getVisualBuf();
			return ret;
		}
		
		
		/// <summary>
		/// Appends a text dump of the selected field to destBuf: the field name in brackets, then
		/// the member's own dump one indent level deeper. As in pack, a null field returns
		/// TDR_ERR_ARG_IS_NULL; an unmatched selector appends nothing. No cutVer applies here.
		/// </summary>
		public	TdrError.ErrorType visualize(
			    long selector,
				ref TdrVisualBuf  destBuf,
                int indent,
                char separator)
		{
			
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_FETCH_ROOM_RSP) {
						if (null == this.stCRspHPUserFetchRoomMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						// The bracketed name is printed at the caller's indent before the member
						// runs, so a failure inside the member leaves the name already in destBuf.
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserFetchRoomMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                // Nesting adds one level only for a non-negative indent. Indent 0 prints the
                // member at 1 and indent 2 prints it at 3, while indent -1 is passed through
                // unchanged as -1.
                if (0 > indent)
				{
                    ret = this.stCRspHPUserFetchRoomMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserFetchRoomMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_ENTER_ROOM_RSP) {
						if (null == this.stCRspHPUserEnterRoomMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserEnterRoomMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPUserEnterRoomMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserEnterRoomMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_LEAVE_ROOM_RSP) {
						if (null == this.stCRspHPUserLeaveRoomMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserLeaveRoomMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPUserLeaveRoomMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserLeaveRoomMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_SWITCH_TABLE_RSP) {
						if (null == this.stCRspHPUserSwitchTableMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserSwitchTableMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPUserSwitchTableMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserSwitchTableMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_USER_HEARTBEAT_RSP) {
						if (null == this.stCRspHPUserHeartBeatMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserHeartBeatMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPUserHeartBeatMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserHeartBeatMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_ROOM_GAME_NOTITY_SVC) {
						// The notify field is dumped the same way as the response fields; only the
						// selector decides which one is printed.
						if (null == this.stCNotifyHPGameNotify)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCNotifyHPGameNotify]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCNotifyHPGameNotify.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCNotifyHPGameNotify.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GAME_HP_XIAZHU_RSP) {
						if (null == this.stCRspHPUserXiaZhuMsgPara)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPUserXiaZhuMsgPara]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPUserXiaZhuMsgPara.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPUserXiaZhuMsgPara.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_GET_USER_GAME_INFO_RSP) {
						if (null == this.stCRspGetPlayerHPGameInfo)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspGetPlayerHPGameInfo]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspGetPlayerHPGameInfo.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspGetPlayerHPGameInfo.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_TABLE_TALK_RES) {
						if (null == this.stCResponseHPTalkOnTable)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCResponseHPTalkOnTable]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCResponseHPTalkOnTable.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCResponseHPTalkOnTable.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XZINFO_RES) {
						if (null == this.stCResponseHPGetXZInfo)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCResponseHPGetXZInfo]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCResponseHPGetXZInfo.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCResponseHPGetXZInfo.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_GET_XIANJIATREND_RSP) {
						if (null == this.stCRspHPGetXianJiaTrend)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPGetXianJiaTrend]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPGetXianJiaTrend.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPGetXianJiaTrend.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			else if(selector ==  (long)TdrTypedefDef.MARSHALSELECTOR.DT_HP_OPER_AUTOXZ_RSP) {
						if (null == this.stCRspHPOperAutoXZ)
						{
			    		return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL; 
						}
						// Last branch; the same name-then-member pattern is used for all twelve
						// selectors.
						ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stCRspHPOperAutoXZ]",true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
			
                if (0 > indent)
				{
                    ret = this.stCRspHPOperAutoXZ.visualize(ref destBuf,  indent,  separator);
				}
				else
				{
                    ret = this.stCRspHPOperAutoXZ.visualize(ref destBuf,  indent+1,  separator);
				}
                
                if (ret !=  TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
						}
			// TDR_NO_ERROR when no selector matched or when the matched field printed without
			// error.
			return ret;
		}
	}
}
