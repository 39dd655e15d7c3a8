/*
 * Keeps the client's bag and player-value state in step with the server. A full store fetch
 * replaces the item model's store and quota list, and item-change notifications sync items one by
 * one. Player-data notifications update coins, diamonds, experience and level in the player model,
 * and they answer title changes by requesting the store again. Each path ends by dispatching an
 * update signal after the model has been changed, so views refresh from the new state.
 */
using UnityEngine;
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;

public class PlayerFetchStoreProtocolHandler : SimpleProtocol<CReqGetItemStorePara, CRspGetItemStorePara>
{
    public static int id=19918;
    
    [Inject]
    public IItemModel ItemModel { get; set; }
    
    [Inject]
    public IQuotaModel QuotaModel { get; set; }

    [Inject]
    public UpdateItemsSignal UpdateItemsSignal { get; set; }
    protected override byte msgTargetType { get { return 199; } }
    protected override int bufferSize { get { return 1024; } }
    public override int GetID()
    {
        return id;
    }
    
    protected override void OnRecv(CRspGetItemStorePara response)
    {
        if(response == null)
        {
            return;
        }
        
        Log.I(ELogTag.GALSATOR, "<====CRspGetItemStorePara,result: " + response.iResult);
        // On a non-zero result nothing is changed or dispatched, so the old store and quotas stay
        // in place.
        if(response.iResult == 0)
        {
            ItemModel.ItemStore=response.stItemStore;
            UpdateItemsSignal.Dispatch();

            List<CMarketQuota> qutoList = new List<CMarketQuota>();

            // Copies only the first iMarketQuotaCnt entries, so the array may be longer than the
            // count; with a count of 0 the model gets an empty list rather than null.
            for (int i = 0; i < response.iMarketQuotaCnt; i++)
            {
                qutoList.Add(response.astMarketQuota[i]);
            }

            QuotaModel.QuotaList = qutoList;
            Messenger<Pocket.CRspGetItemStorePara>.Broadcast("ItemRspGetItemStore", response,  MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }
}





public class NotifyItemChangeProtocolHandler : SimpleProtocol<CNotifyBagItemsChange, CNotifyBagItemsChange>
{
	public static int id=19940;
	
	[Inject]
	public IItemModel ItemModel { get; set; }
	
	[Inject]
	public UpdateItemsSignal UpdateItemsSignal { get; set;}
	
	protected override byte msgTargetType { get { return 199; } }
	protected override int bufferSize { get { return 1024; } }
	
	public override int GetID()
	{
		return id;
	}

	protected override void OnRecv(CNotifyBagItemsChange respone)
	{
		Log.I(ELogTag.GALSATOR, "<<<<<<< CNotifyBagItemsChange");
		if(respone!=null)
		{
			// Syncs wCount entries, then dispatches once after the loop rather than once per item;
			// wCount must not exceed the array length.
			for(int i=0;i<respone.stItems.wCount;i++)
			{
				ItemModel.SyncItem(respone.stItems.astArray[i]);
            }
			
			UpdateItemsSignal.Dispatch();
		}
	}
}

public class NotifyPlayerDataChangeProtocolHandler : SimpleProtocol<CNotifyPlayerDataChange, CNotifyPlayerDataChange>
{
	public static int id=19923;

	[Inject]
	public IItemModel ItemModel { get; set; }

	[Inject]
	public IPlayerModel PlayerModel { get; set; }

	[Inject]
	public UpdatePlayerDataSignal Signal { get; set; }

	[Inject]
	public LvUpSignal LvUpSignal { get; set; }

	[Inject]
	public IRankModel RankModel { get; set; }

	[Inject]
	public UpdateListUISignal UpdateListUiSignal { get; set; }

	[Inject]
	public UpdateHomeRankSignal UpdateHomeRankSignal { get; set; }

	protected override byte msgTargetType { get { return 199; } }
	protected override int bufferSize { get { return 1024; } }

	public override int GetID()
	{
		return id;
	}

	protected override void OnRecv(CNotifyPlayerDataChange response)
	{
		if(response!=null)
		{
			// Without loaded player info there is nothing to update, and returning here also skips
			// the Signal dispatch at the end.
			if (PlayerModel == null || PlayerModel.PlayerPocketInfo == null)
			{
				return;
			}

			EnumNotifyDataType dataType = (EnumNotifyDataType)response.nType;
			switch (dataType)
			{
				case EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD:
					PlayerModel.PlayerPocketInfo.llCoin64 = response.llValue;
					UpdateHomeRankSignal.Dispatch(ListType.RankList, 4);
					break;
				case EnumNotifyDataType.NOTIFY_DATA_TYPE_JEWEL:
					// The 64-bit value is narrowed by an unchecked cast, so only values within int
					// range arrive intact.
					PlayerModel.PlayerPocketInfo.iDiamond = (int)response.llValue;
					break;
				case EnumNotifyDataType.NOTIFY_DATA_TYPE_EXP:
					// The old level must be read before iExp is overwritten. If GetLvFromExp maps
					// the old exp to 4 and the new exp to 6, LvUpSignal gets (4, 6). A drop in
					// level only updates iLvl.
					int oldLv = PlayerDataUtil.GetLvFromExp(PlayerModel.PlayerPocketInfo.iExp);
					PlayerModel.PlayerPocketInfo.iExp = (int)response.llValue;
					int newLv = PlayerDataUtil.GetLvFromExp(PlayerModel.PlayerPocketInfo.iExp);
					if (newLv > oldLv)
					{
						LvUpSignal.Dispatch((uint)oldLv, newLv);
					}
					PlayerModel.PlayerPocketInfo.iLvl = newLv;
					break;
				case EnumNotifyDataType.NOTIFY_DATA_TYPE_ADD_TITLE:
				case EnumNotifyDataType.NOTIFY_DATA_TYPE_REDUCE_TITLE:
					Log.D(ELogTag.Title, "NotifyPlayerDataChangeProtocolHandler->OnRecv() Title changed type={0},title ID={1}", dataType, response.llValue);
					// A title change updates no field here and instead requests the player's store
					// again.
					GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
					break;
			}

			Log.I(ELogTag.GALSATOR, "<<<<<<< CNotifyPlayerDataChange type:" + dataType + " llValue:" + response.llValue);
			// Dispatched for every type, including ones the switch does not handle.
			Signal.Dispatch(response);
		}
	}
}
