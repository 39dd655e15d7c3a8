/*
 * Holds one broadcast or bulletin payload out of a fixed set, chosen by a numeric selector that
 * every method takes. Selectors 4, 10 and 1000 through 1016 each map to exactly one field.
 * construct, unpack and load create the selected field when it is null and then call that member's
 * method of the same name. pack and visualize need the selected field to be set already and return
 * TDR_ERR_ARG_IS_NULL when it is not. The byte-array overloads of pack, unpack and load check the
 * array and wrap it in a TDR read or write buffer before calling the buffer overloads. A selector
 * outside the mapped values matches no case in any switch, so the call returns TDR_NO_ERROR and
 * changes neither the fields nor the buffer.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
	/// <summary>
	/// Each method reads or writes only the field that matches the selector. The other fields keep
	/// whatever they held, so several fields can be non-null at once, and the object itself does
	/// not record which one is current.
	/// </summary>
	public class CBroadCastData
	{
		/// <summary>
		/// Selector 4. stTreasureBoxActivity (10) and stSlotMachineActivity (1012) have the same
		/// type, so the selector, not the field type, decides which of the three is filled.
		/// </summary>
		public CLotteryBulletinData stLotterActivity;
		/// <summary>
		/// Selector 10. It has the same type as stLotterActivity, so both use the same encoding and
		/// only the selector tells them apart.
		/// </summary>
		public CLotteryBulletinData stTreasureBoxActivity;
		/// <summary>
		/// Selector 1000. Each field declared after it maps to the next selector in turn, ending
		/// with stTOPWinBroadCast at 1016.
		/// </summary>
		public CBroadCastCfgData stBroadCastCfg;
		public CBulletinData stBulletin;
		public CChallengeChampionInfo stChlgChampInfo;
		public CSynthBulletinData stSynthItem;
		public ComboShootBulletinData stComboShootInfo;
		public CSnokerBroadcast stSnokerBroadcast;
		public CCueUpgradeBroadcast stCueUpgrade;
		public COneShotClearBroadcast stOneShotClear;
		public CLeaguePeriodStartBroadcast stLeaguePeriodStartBrocast;
		public CLeaguePromotionBroadcast stLeaguePromotionBrocast;
		public CLeagueChampionBroadcast stLeagueChampionBroadcast;
		public CLeagueRankedArrangeStartBroadcast stLeagueRankedArrangeStartBroadcast;
		/// <summary>
		/// Selector 1012, the third CLotteryBulletinData slot, kept separate from selectors 4 and
		/// 10.
		/// </summary>
		public CLotteryBulletinData stSlotMachineActivity;
		public CAllINWinBroadCast stAllINWinBroadCast;
		public CWheelWinBroadCast stWheelWinBroadCast;
		/// <summary>
		/// Selector 1015. stTOPWinBroadCast below (1016) has the same CTFPWinBroadCast type but is
		/// a separate instance.
		/// </summary>
		public CTFPWinBroadCast stTFPWinBroadCast;
		public CTFPWinBroadCast stTOPWinBroadCast;

		/// <summary>
		/// Every payload slot starts empty. construct, unpack and load allocate the selected slot
		/// on first use. pack and visualize fail on an empty slot until one of those has run or the
		/// caller assigns the field.
		/// </summary>
		public CBroadCastData()
		{
			stLotterActivity = null;
			stTreasureBoxActivity = null;
			stBroadCastCfg = null;
			stBulletin = null;
			stChlgChampInfo = null;
			stSynthItem = null;
			stComboShootInfo = null;
			stSnokerBroadcast = null;
			stCueUpgrade = null;
			stOneShotClear = null;
			stLeaguePeriodStartBrocast = null;
			stLeaguePromotionBrocast = null;
			stLeagueChampionBroadcast = null;
			stLeagueRankedArrangeStartBroadcast = null;
			stSlotMachineActivity = null;
			stAllINWinBroadCast = null;
			stWheelWinBroadCast = null;
			stTFPWinBroadCast = null;
			stTOPWinBroadCast = null;
		}

		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load. Both are
		/// 1, so every requested cutVer is normalised to 1, and the lower-bound check in those
		/// methods cannot fail while both stay at 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Prepares only the slot named by selector. It creates the slot if null, otherwise keeps
		/// the existing instance, and then calls the member's construct. A failing member construct
		/// is returned at once. An unmapped selector returns TDR_NO_ERROR and creates nothing.
		/// </summary>
		public TdrError.ErrorType construct(long selector)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			#region switch
			// Example: construct(1005) makes sure stSnokerBroadcast exists and calls its
			// construct, while stLotterActivity and every other slot stay as they were.
			switch (selector)
			{
				// An existing instance is kept rather than replaced, so any reference a caller
				// already holds to it still points at this object's slot.
				case 4:
					{
						if (null == stLotterActivity)
						{
							stLotterActivity = new CLotteryBulletinData();
						}
						// The member's error is returned straight away. No other slot is examined,
						// because only one case runs per call.
						ret = stLotterActivity.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// Case 10 creates the same type as case 4 but in its own field, so preparing one
				// lottery-style slot never affects the other.
				case 10:
					{
						if (null == stTreasureBoxActivity)
						{
							stTreasureBoxActivity = new CLotteryBulletinData();
						}
						ret = stTreasureBoxActivity.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// Selectors jump from 10 to 1000. Values 11 to 999, values above 1016, and all
				// negative values match no case.
				case 1000:
					{
						if (null == stBroadCastCfg)
						{
							stBroadCastCfg = new CBroadCastCfgData();
						}
						ret = stBroadCastCfg.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1001:
					{
						if (null == stBulletin)
						{
							stBulletin = new CBulletinData();
						}
						ret = stBulletin.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1002:
					{
						if (null == stChlgChampInfo)
						{
							stChlgChampInfo = new CChallengeChampionInfo();
						}
						ret = stChlgChampInfo.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1003:
					{
						if (null == stSynthItem)
						{
							stSynthItem = new CSynthBulletinData();
						}
						ret = stSynthItem.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1004:
					{
						if (null == stComboShootInfo)
						{
							stComboShootInfo = new ComboShootBulletinData();
						}
						ret = stComboShootInfo.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1005:
					{
						if (null == stSnokerBroadcast)
						{
							stSnokerBroadcast = new CSnokerBroadcast();
						}
						ret = stSnokerBroadcast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1006:
					{
						if (null == stCueUpgrade)
						{
							stCueUpgrade = new CCueUpgradeBroadcast();
						}
						ret = stCueUpgrade.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1007:
					{
						if (null == stOneShotClear)
						{
							stOneShotClear = new COneShotClearBroadcast();
						}
						ret = stOneShotClear.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1008:
					{
						if (null == stLeaguePeriodStartBrocast)
						{
							stLeaguePeriodStartBrocast = new CLeaguePeriodStartBroadcast();
						}
						ret = stLeaguePeriodStartBrocast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1009:
					{
						if (null == stLeaguePromotionBrocast)
						{
							stLeaguePromotionBrocast = new CLeaguePromotionBroadcast();
						}
						ret = stLeaguePromotionBrocast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1010:
					{
						if (null == stLeagueChampionBroadcast)
						{
							stLeagueChampionBroadcast = new CLeagueChampionBroadcast();
						}
						ret = stLeagueChampionBroadcast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1011:
					{
						if (null == stLeagueRankedArrangeStartBroadcast)
						{
							stLeagueRankedArrangeStartBroadcast = new CLeagueRankedArrangeStartBroadcast();
						}
						ret = stLeagueRankedArrangeStartBroadcast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1012 again uses CLotteryBulletinData, held apart from the slots for selectors 4
				// and 10.
				case 1012:
					{
						if (null == stSlotMachineActivity)
						{
							stSlotMachineActivity = new CLotteryBulletinData();
						}
						ret = stSlotMachineActivity.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1013:
					{
						if (null == stAllINWinBroadCast)
						{
							stAllINWinBroadCast = new CAllINWinBroadCast();
						}
						ret = stAllINWinBroadCast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1014:
					{
						if (null == stWheelWinBroadCast)
						{
							stWheelWinBroadCast = new CWheelWinBroadCast();
						}
						ret = stWheelWinBroadCast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1015:
					{
						if (null == stTFPWinBroadCast)
						{
							stTFPWinBroadCast = new CTFPWinBroadCast();
						}
						ret = stTFPWinBroadCast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1016 builds a second CTFPWinBroadCast, independent of the 1015 slot.
				case 1016:
					{
						if (null == stTOPWinBroadCast)
						{
							stTOPWinBroadCast = new CTFPWinBroadCast();
						}
						ret = stTOPWinBroadCast.construct();
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
			}
			#endregion

			// Reached on success or when no case matched. ret is changed only inside a case, so
			// for an unmapped selector it is still TDR_NO_ERROR.
			return ret;
		}

		/// <summary>
		/// Packs the selected slot into buffer, limited to size bytes. An empty array, or a size
		/// larger than the array, is rejected before any write buffer is made. On success, buffer
		/// is reassigned from the write buffer's start pointer and usedSize receives the byte
		/// count. On any failure both keep the values the caller passed in.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Example: a 64-byte array passes with size 64 or 32 but is rejected with size 65.
			// This check does not reject a size of zero or a negative size.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			// The buffer overload does the version normalisation and the null check on the slot.
			TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				// Written back only on success, so after a failed pack usedSize still holds the
				// caller's old value and says nothing about this call.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		/// <summary>
		/// Writes only the selected member's encoding into destBuf. The selector value itself is
		/// not written here, so whoever decodes must get it some other way and pass the same value
		/// to unpack or load.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{
			// Normalises cutVer. 0 means current, and anything above CURRVERSION is lowered to it.
			// Example: cutVer 0 or 7 becomes 1, and cutVer 1 stays 1.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}

			// Rejects versions older than the base. After the clamp above cutVer can only be 1, so
			// with both constants at 1 this branch is not taken.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			#region switch
			switch (selector)
			{
				// Unlike construct, pack never creates a slot. An empty slot yields
				// TDR_ERR_ARG_IS_NULL and nothing is written for it.
				case 4:
					{
						if (null == stLotterActivity)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						// The member writes into the same destBuf, and any error it reports is
						// returned to the caller unchanged.
						ret = stLotterActivity.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// Packs stTreasureBoxActivity only. A filled stLotterActivity of the same type is
				// ignored here, so a mismatched selector fails with TDR_ERR_ARG_IS_NULL instead of
				// packing the other slot.
				case 10:
					{
						if (null == stTreasureBoxActivity)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stTreasureBoxActivity.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1000:
					{
						if (null == stBroadCastCfg)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stBroadCastCfg.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1001:
					{
						if (null == stBulletin)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stBulletin.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1002:
					{
						if (null == stChlgChampInfo)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stChlgChampInfo.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1003:
					{
						if (null == stSynthItem)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stSynthItem.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1004:
					{
						if (null == stComboShootInfo)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stComboShootInfo.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1005:
					{
						if (null == stSnokerBroadcast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stSnokerBroadcast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1006:
					{
						if (null == stCueUpgrade)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stCueUpgrade.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1007:
					{
						if (null == stOneShotClear)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stOneShotClear.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1008:
					{
						if (null == stLeaguePeriodStartBrocast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stLeaguePeriodStartBrocast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1009:
					{
						if (null == stLeaguePromotionBrocast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stLeaguePromotionBrocast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1010:
					{
						if (null == stLeagueChampionBroadcast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stLeagueChampionBroadcast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1011:
					{
						if (null == stLeagueRankedArrangeStartBroadcast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stLeagueRankedArrangeStartBroadcast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1012:
					{
						if (null == stSlotMachineActivity)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stSlotMachineActivity.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1013:
					{
						if (null == stAllINWinBroadCast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stAllINWinBroadCast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1014:
					{
						if (null == stWheelWinBroadCast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stWheelWinBroadCast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1015:
					{
						if (null == stTFPWinBroadCast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stTFPWinBroadCast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1016 reads stTOPWinBroadCast, not stTFPWinBroadCast, even though both are
				// CTFPWinBroadCast.
				case 1016:
					{
						if (null == stTOPWinBroadCast)
						{
							return(TdrError.ErrorType.TDR_ERR_ARG_IS_NULL);
						}
						ret = stTOPWinBroadCast.pack(ref destBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
			}
			#endregion

			// An unmapped selector reaches this point with TDR_NO_ERROR and leaves destBuf
			// untouched, so the result alone does not show that nothing was packed.
			return ret;
		}

		/// <summary>
		/// Decodes the selected slot from the first size bytes of buffer, using the same array
		/// checks as pack. Unlike pack, usedSize is set after the call whether or not decoding
		/// succeeded, so on failure it holds whatever the read buffer reports at the point of the
		/// error.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// buffer is passed by ref into the read buffer, but this method never reassigns the
			// caller's array.
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Decodes into the selected slot, creating it if null and otherwise decoding into the
		/// existing instance. The cutVer clamp and base-version check work exactly as in pack.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			#region switch
			switch (selector)
			{
				// Example: unpack(4, ...) with stLotterActivity null allocates a
				// CLotteryBulletinData and fills it. A second unpack(4, ...) decodes into that
				// same object.
				case 4:
					{
						if (null == stLotterActivity)
						{
							stLotterActivity = new CLotteryBulletinData();
						}

						// After a failed member unpack the method returns at once. The slot stays
						// allocated and is not cleared or reset here.
						ret = stLotterActivity.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 10:
					{
						if (null == stTreasureBoxActivity)
						{
							stTreasureBoxActivity = new CLotteryBulletinData();
						}

						ret = stTreasureBoxActivity.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// Decoding selector 1000 does not clear stLotterActivity or any other slot, so
				// fields filled by earlier calls with other selectors stay set.
				case 1000:
					{
						if (null == stBroadCastCfg)
						{
							stBroadCastCfg = new CBroadCastCfgData();
						}

						ret = stBroadCastCfg.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1001:
					{
						if (null == stBulletin)
						{
							stBulletin = new CBulletinData();
						}

						ret = stBulletin.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1002:
					{
						if (null == stChlgChampInfo)
						{
							stChlgChampInfo = new CChallengeChampionInfo();
						}

						ret = stChlgChampInfo.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1003:
					{
						if (null == stSynthItem)
						{
							stSynthItem = new CSynthBulletinData();
						}

						ret = stSynthItem.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1004:
					{
						if (null == stComboShootInfo)
						{
							stComboShootInfo = new ComboShootBulletinData();
						}

						ret = stComboShootInfo.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1005:
					{
						if (null == stSnokerBroadcast)
						{
							stSnokerBroadcast = new CSnokerBroadcast();
						}

						ret = stSnokerBroadcast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1006:
					{
						if (null == stCueUpgrade)
						{
							stCueUpgrade = new CCueUpgradeBroadcast();
						}

						ret = stCueUpgrade.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1007:
					{
						if (null == stOneShotClear)
						{
							stOneShotClear = new COneShotClearBroadcast();
						}

						ret = stOneShotClear.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1008:
					{
						if (null == stLeaguePeriodStartBrocast)
						{
							stLeaguePeriodStartBrocast = new CLeaguePeriodStartBroadcast();
						}

						ret = stLeaguePeriodStartBrocast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1009:
					{
						if (null == stLeaguePromotionBrocast)
						{
							stLeaguePromotionBrocast = new CLeaguePromotionBroadcast();
						}

						ret = stLeaguePromotionBrocast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1010:
					{
						if (null == stLeagueChampionBroadcast)
						{
							stLeagueChampionBroadcast = new CLeagueChampionBroadcast();
						}

						ret = stLeagueChampionBroadcast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1011:
					{
						if (null == stLeagueRankedArrangeStartBroadcast)
						{
							stLeagueRankedArrangeStartBroadcast = new CLeagueRankedArrangeStartBroadcast();
						}

						ret = stLeagueRankedArrangeStartBroadcast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1012:
					{
						if (null == stSlotMachineActivity)
						{
							stSlotMachineActivity = new CLotteryBulletinData();
						}

						ret = stSlotMachineActivity.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1013:
					{
						if (null == stAllINWinBroadCast)
						{
							stAllINWinBroadCast = new CAllINWinBroadCast();
						}

						ret = stAllINWinBroadCast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1014:
					{
						if (null == stWheelWinBroadCast)
						{
							stWheelWinBroadCast = new CWheelWinBroadCast();
						}

						ret = stWheelWinBroadCast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1015:
					{
						if (null == stTFPWinBroadCast)
						{
							stTFPWinBroadCast = new CTFPWinBroadCast();
						}

						ret = stTFPWinBroadCast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1016 decodes into stTOPWinBroadCast and leaves the 1015 slot untouched.
				case 1016:
					{
						if (null == stTOPWinBroadCast)
						{
							stTOPWinBroadCast = new CTFPWinBroadCast();
						}

						ret = stTOPWinBroadCast.unpack(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
			}
			#endregion

			// An unmapped selector reads nothing from srcBuf and returns TDR_NO_ERROR.
			return ret;
		}

		/// <summary>
		/// Same array checks and usedSize reporting as the byte-array unpack, but it calls the load
		/// overload, which uses each member's load instead of unpack.
		/// </summary>
		public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Differs from unpack only in the disableEndian call and in calling each member's load.
		/// Slot creation, version handling and error returns are the same.
		/// </summary>
		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Called before the version check, so srcBuf is changed even when the method then
			// returns TDR_ERR_CUTVER_TOO_SMALL. Because srcBuf is passed by ref, the caller's
			// buffer keeps this setting for later reads.
			srcBuf.disableEndian();

			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			#region switch
			switch (selector)
			{
				// Creates stLotterActivity on demand exactly as unpack does, then fills it through
				// its load.
				case 4:
					{
						if (null == stLotterActivity)
						{
							stLotterActivity = new CLotteryBulletinData();
						}

						ret = stLotterActivity.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 10:
					{
						if (null == stTreasureBoxActivity)
						{
							stTreasureBoxActivity = new CLotteryBulletinData();
						}

						ret = stTreasureBoxActivity.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1000:
					{
						if (null == stBroadCastCfg)
						{
							stBroadCastCfg = new CBroadCastCfgData();
						}

						ret = stBroadCastCfg.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1001:
					{
						if (null == stBulletin)
						{
							stBulletin = new CBulletinData();
						}

						ret = stBulletin.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1002:
					{
						if (null == stChlgChampInfo)
						{
							stChlgChampInfo = new CChallengeChampionInfo();
						}

						ret = stChlgChampInfo.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1003:
					{
						if (null == stSynthItem)
						{
							stSynthItem = new CSynthBulletinData();
						}

						ret = stSynthItem.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1004:
					{
						if (null == stComboShootInfo)
						{
							stComboShootInfo = new ComboShootBulletinData();
						}

						ret = stComboShootInfo.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1005:
					{
						if (null == stSnokerBroadcast)
						{
							stSnokerBroadcast = new CSnokerBroadcast();
						}

						ret = stSnokerBroadcast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1006:
					{
						if (null == stCueUpgrade)
						{
							stCueUpgrade = new CCueUpgradeBroadcast();
						}

						ret = stCueUpgrade.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1007:
					{
						if (null == stOneShotClear)
						{
							stOneShotClear = new COneShotClearBroadcast();
						}

						ret = stOneShotClear.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1008:
					{
						if (null == stLeaguePeriodStartBrocast)
						{
							stLeaguePeriodStartBrocast = new CLeaguePeriodStartBroadcast();
						}

						ret = stLeaguePeriodStartBrocast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1009:
					{
						if (null == stLeaguePromotionBrocast)
						{
							stLeaguePromotionBrocast = new CLeaguePromotionBroadcast();
						}

						ret = stLeaguePromotionBrocast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1010:
					{
						if (null == stLeagueChampionBroadcast)
						{
							stLeagueChampionBroadcast = new CLeagueChampionBroadcast();
						}

						ret = stLeagueChampionBroadcast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1011:
					{
						if (null == stLeagueRankedArrangeStartBroadcast)
						{
							stLeagueRankedArrangeStartBroadcast = new CLeagueRankedArrangeStartBroadcast();
						}

						ret = stLeagueRankedArrangeStartBroadcast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1012:
					{
						if (null == stSlotMachineActivity)
						{
							stSlotMachineActivity = new CLotteryBulletinData();
						}

						ret = stSlotMachineActivity.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1013:
					{
						if (null == stAllINWinBroadCast)
						{
							stAllINWinBroadCast = new CAllINWinBroadCast();
						}

						ret = stAllINWinBroadCast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1014:
					{
						if (null == stWheelWinBroadCast)
						{
							stWheelWinBroadCast = new CWheelWinBroadCast();
						}

						ret = stWheelWinBroadCast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1015:
					{
						if (null == stTFPWinBroadCast)
						{
							stTFPWinBroadCast = new CTFPWinBroadCast();
						}

						ret = stTFPWinBroadCast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1016 loads into stTOPWinBroadCast, keeping it apart from the 1015 slot of the
				// same type.
				case 1016:
					{
						if (null == stTOPWinBroadCast)
						{
							stTOPWinBroadCast = new CTFPWinBroadCast();
						}

						ret = stTOPWinBroadCast.load(ref srcBuf, cutVer);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
			}
			#endregion

			// Unmapped selectors return TDR_NO_ERROR here as well and read nothing, but the
			// disableEndian call above has still been made.
			return ret;
		}


		/// <summary>
		/// Convenience wrapper that renders into a fresh TdrVisualBuf and passes its text back
		/// through buffer. The text is assigned even when rendering fails, so buffer may then hold
		/// a partial result.
		/// </summary>
		TdrError.ErrorType visualize(long selector,ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(selector,ref destBuf, indent , separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		/// <summary>
		/// Prints a bracketed label naming the selected field, then the member's own rendering one
		/// indent level deeper. Nothing is printed for an empty slot, which returns
		/// TDR_ERR_ARG_IS_NULL, or for an unmapped selector, which returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType visualize(long selector,ref TdrVisualBuf destBuf, int indent , char separator )
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			#region switch
			switch (selector)
			{
				case 4:
					{
						// Checked before the label is printed, so a missing slot leaves no header
						// behind in destBuf.
						if (null == stLotterActivity)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						// The label is the field name in brackets, not the type name, so the three
						// CLotteryBulletinData slots can be told apart in the output.
						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLotterActivity]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						// A negative indent is passed on unchanged instead of being increased.
						// Example: indent 2 prints the label at 2 and the member at 3, while
						// indent -1 gives -1 for both.
						if (0 > indent)
						{
							ret = stLotterActivity.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stLotterActivity.visualize(ref destBuf, indent + 1, separator);
						}

						// If the member fails, the label already written stays in destBuf.
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 10:
					{
						if (null == stTreasureBoxActivity)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTreasureBoxActivity]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stTreasureBoxActivity.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stTreasureBoxActivity.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1000:
					{
						if (null == stBroadCastCfg)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBroadCastCfg]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stBroadCastCfg.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stBroadCastCfg.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1001:
					{
						if (null == stBulletin)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBulletin]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stBulletin.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stBulletin.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1002:
					{
						if (null == stChlgChampInfo)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stChlgChampInfo]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stChlgChampInfo.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stChlgChampInfo.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1003:
					{
						if (null == stSynthItem)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSynthItem]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stSynthItem.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stSynthItem.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1004:
					{
						if (null == stComboShootInfo)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stComboShootInfo]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stComboShootInfo.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stComboShootInfo.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1005:
					{
						if (null == stSnokerBroadcast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSnokerBroadcast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stSnokerBroadcast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stSnokerBroadcast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1006:
					{
						if (null == stCueUpgrade)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCueUpgrade]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stCueUpgrade.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stCueUpgrade.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1007:
					{
						if (null == stOneShotClear)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stOneShotClear]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stOneShotClear.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stOneShotClear.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1008:
					{
						if (null == stLeaguePeriodStartBrocast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLeaguePeriodStartBrocast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stLeaguePeriodStartBrocast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stLeaguePeriodStartBrocast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1009:
					{
						if (null == stLeaguePromotionBrocast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLeaguePromotionBrocast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stLeaguePromotionBrocast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stLeaguePromotionBrocast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1010:
					{
						if (null == stLeagueChampionBroadcast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLeagueChampionBroadcast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stLeagueChampionBroadcast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stLeagueChampionBroadcast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1011:
					{
						if (null == stLeagueRankedArrangeStartBroadcast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stLeagueRankedArrangeStartBroadcast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stLeagueRankedArrangeStartBroadcast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stLeagueRankedArrangeStartBroadcast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				// 1012 prints under [stSlotMachineActivity], although its content is rendered by
				// the same type as selectors 4 and 10.
				case 1012:
					{
						if (null == stSlotMachineActivity)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSlotMachineActivity]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stSlotMachineActivity.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stSlotMachineActivity.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1013:
					{
						if (null == stAllINWinBroadCast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAllINWinBroadCast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stAllINWinBroadCast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stAllINWinBroadCast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1014:
					{
						if (null == stWheelWinBroadCast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWheelWinBroadCast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stWheelWinBroadCast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stWheelWinBroadCast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1015:
					{
						if (null == stTFPWinBroadCast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTFPWinBroadCast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stTFPWinBroadCast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stTFPWinBroadCast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
				case 1016:
					{
						if (null == stTOPWinBroadCast)
						{
							return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL ;
						}

						// The 1016 slot is labelled stTOPWinBroadCast, which separates it in the
						// output from the 1015 slot of the same type.
						ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTOPWinBroadCast]", true);
						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}

						if (0 > indent)
						{
							ret = stTOPWinBroadCast.visualize(ref destBuf, indent, separator);
						}
						else
						{
							ret = stTOPWinBroadCast.visualize(ref destBuf, indent + 1, separator);
						}

						if (TdrError.ErrorType.TDR_NO_ERROR != ret)
						{
							return ret;
						}
					}
					break;
			}
			#endregion

			// TDR_NO_ERROR here means either the member rendered successfully or the selector
			// matched no case and nothing was printed.
			return ret;
		}
	}
}
