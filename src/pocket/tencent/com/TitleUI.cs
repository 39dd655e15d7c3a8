/*
 * Shows the player's titles (item type 15) as a grid. Initialize runs RefreshIndexDelayCfg, which
 * pairs every type-15 config entry with the matching owned item and the equipped title, then sorts
 * the entries, spawns one TitleItem per entry and selects the first. Selecting an entry fills Tips
 * with its remaining duration, its acquisition progress from the quest model, its description and
 * its sprite. For owned titles it also shows an equip or unequip button. Those buttons send a
 * request through GameSvrLogic, and the Event_4505 reply drives ChangeState, which moves the
 * equipped marker. Start registers the listeners and OnDestroy removes them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Pocket;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class TitleUI : MonoBehaviour
    {
        public const int E_IE_BAG_ITEM_NOT_EXISTS = 111010004;
        public const int E_IE_BAG_ITEM_EXPIRED    = 111010005;

        public GameObject   Item;
        public GameObject   BG;
        public GameObject   Btn_Close;
        public UIGrid       Grid;
        public GameObject   Tips;
        public GameObject   TipsMask;
        public UITexture    head;
        public GameObject   BtnEquip;
        public GameObject   BtnUnEquip;

        /// <summary>
        /// Config of the entry selected last. OnEquip, OnUnEquip and RefreshEquip read its ID, so
        /// they rely on OnClickOneItem having run. That happens automatically when the list holds
        /// at least one entry.
        /// </summary>
        TItemInfoCfg _curCfg;
        /// <summary>
        /// ID of the title currently marked as equipped in the grid, or -1 until one is found.
        /// ChangeState compares it with PlayerModel to decide whether the marker must move.
        /// </summary>
        int _lastEquipID = -1;

        /// <summary>
        /// Maps config ID to spawned row. Add throws on a repeated ID, so each type-15 config ID
        /// must be unique.
        /// </summary>
        Dictionary<int, TitleItem> _itemMap = new Dictionary<int, TitleItem>();

        /// <summary>
        /// Initialize assigns these three again from the context, so they are filled even if
        /// injection never ran.
        /// </summary>
        [Inject]
        public IItemModel ItemModel { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public IQuestModel QuestModel { get; set; }

        void Start()
        {
            Messenger<CRspUpdateEquip>.AddListener("Event_4505", ChangeState);
            Messenger<CRspGetItemStorePara>.AddListener("ItemRspGetItemStore", OnItemRspGetItemStore);
        }

        /// <summary>
        /// The models must be resolved before RefreshIndexDelayCfg runs. It reads ItemModel and
        /// PlayerModel, and the OnClickOneItem call inside it reads QuestModel.
        /// </summary>
        public void Initialize()
        {
            Pocket3DProjectRoot root = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
            Pocket3DContext context = root.context as Pocket3DContext;
            ItemModel = context.GetComponent<IItemModel>() as IItemModel;
            PlayerModel = context.GetComponent<IPlayerModel>() as IPlayerModel;
            QuestModel = context.GetComponent<IQuestModel>() as IQuestModel;
            

            UIEventListener.Get( BG ).onClick = CloseUI;
            UIEventListener.Get( Btn_Close ).onClick = CloseUI;
            UIEventListener.Get( TipsMask ).onClick = CloseTips;
            UIEventListener.Get( BtnEquip ).onClick = OnEquip;
            UIEventListener.Get( BtnUnEquip ).onClick = OnUnEquip;

            // Both buttons start hidden. OnClickOneItem decides their state again for the entry
            // selected first.
            BtnEquip.SetActive( false );
            BtnUnEquip.SetActive( false );
            // The head URL comes from GameInfo, and a cache key derived from it lets
            // CacheImageLoader fill the head texture.
            string headUrl = PlayerDataUtil.GetHeadUrl(GameInfo.Instance().HeadUrl);
            string cacheKey = PlayerDataUtil.GetKeyFromHeadUrl( headUrl );
            CacheImageLoader.LoadCacheImage( cacheKey, headUrl, head );

            RefreshIndexDelayCfg();

        }

        
        public void CloseTips( GameObject go )
        {
            Tips.SetActive( false );
        }

        /// <summary>
        /// If a GameProfileUI exists under GlobalObject, its main panel is shown again before this
        /// panel destroys itself, so the profile view reappears.
        /// </summary>
        public void CloseUI( GameObject go )
        {
            GameObject obj = GameObject.Find( "GlobalObject/GameProfileUI" );
            if ( obj != null )
            {
                GameProfileUI ui = obj.GetComponent<GameProfileUI>();
                if ( ui != null )
                {
                    ui._mainPanel.SetActive( true );
                }
            }
            Hide();
        }

        void RefreshIndexDelayCfg()
        {
            // Earlier rows are destroyed before the map is cleared, so repeated calls do not leave
            // stray objects in the grid.
            foreach ( KeyValuePair<int, TitleItem> kv in _itemMap )
            {
                if ( kv.Value != null )
                {
                    Destroy( kv.Value.gameObject );
                }
            }
            _itemMap.Clear();


            List<TitleItemData> arrdata = new List<TitleItemData>();
            List<Pocket.CItemStoreElement> hadEleArr = ItemModel.GetItemsByType( 15 );

            // Without a config list the method returns with an empty grid and no new selection.
            ArrayList tempList = ConfigManager.GetInstance().GetConfigList<TItemInfoCfg>();
            if ( tempList == null )
            {
                return;
            }
            for ( int i = 0; i < tempList.Count; i++ )
            {
                TItemInfoCfg item = tempList[i] as TItemInfoCfg;
                // A config entry counts only when IDUtil derives type 15 from its ID, the same
                // type that was used to fetch the owned items.
                if ( item == null || IDUtil.GetItemTypeByID(item.ID) != 15 )
                {
                    continue;
                }

                TitleItemData tmpData = new TitleItemData();
                tmpData.RefItemCfg = item;

                // RefElement stays null when the player does not own the title. OnClickOneItem and
                // the sort both read that null as not owned.
                for ( int k = 0; k < hadEleArr.Count; k++ )
                {
                    if ( hadEleArr[k].iId == tmpData.RefItemCfg.ID )
                    {
                        tmpData.RefElement = hadEleArr[k];
                        break;
                    }
                }

                // Requires PlayerPocketInfo to be set. An entry is marked as equipped when its ID
                // equals iTitle.
                tmpData.isEquip = (PlayerModel.PlayerPocketInfo.iTitle == tmpData.RefItemCfg.ID);
                if ( tmpData.isEquip)
                {
                    _lastEquipID = tmpData.RefItemCfg.ID;
                }

                arrdata.Add( tmpData );
            }

            arrdata.Sort( TitleSortRuleCompare );


            for ( int i = 0; i < arrdata.Count; i++ )
            {
                TitleItemData param = arrdata[i];
                GameObject obj = Instantiate( Item ) as GameObject;
                obj.SetActive( true );
                Transform trans = obj.transform;
                trans.parent = Grid.transform;
                trans.localScale = Vector3.one;
                trans.localRotation = Quaternion.identity;
                // Setting repositionNow below makes the NGUI grid lay out the new children, so
                // this position is not final.
                trans.localPosition = Vector3.one;

                TitleItem pItem = obj.GetComponent<TitleItem>();
                pItem.Init( param, OnClickOneItem );
                _itemMap.Add( param.RefItemCfg.ID, pItem );
            }
            Grid.repositionNow = true;

            // Selecting the top entry fills Tips and _curCfg. After sorting, that entry is the
            // equipped title if there is one.
            if ( arrdata.Count > 0 )
            {
                OnClickOneItem( arrdata[0].RefItemCfg.ID );
            }
            
        }

        /// <summary>
        /// IDs that are not in the map are ignored.
        /// </summary>
        private void OnClickOneItem( int id )
        {
            if ( !_itemMap.ContainsKey( id ) )
            {
                return;
            }

            TitleItemData param = _itemMap[id].RefTitleItemData;
            TItemInfoCfg iCfg = param.RefItemCfg;
            bool isGot = param.RefElement == null ? false : true;
            // ui
            _curCfg = iCfg;
            // Tips must contain the children NotGot, Got, title/day, condition and title/sp. A
            // missing one makes Find return null, and .gameObject then throws.
            GameObject notGoT = Tips.transform.Find( "NotGot" ).gameObject;
            GameObject got = Tips.transform.Find( "Got" ).gameObject;
            GameObject day = Tips.transform.Find( "title/day" ).gameObject;
            // Turned on again on every click because an earlier click may have hidden it.
            day.SetActive( true );
            UILabel lbl1 = day.GetComponent<UILabel>();
            if ( isGot )
            {
                // An expiry time of zero is shown as permanent.
                if (param.RefElement.llExpireTime == 0)
                {
                    lbl1.text = "(永久)";
                    Log.D(ELogTag.Title, "TitleUI.cs ->OnClickOneItem() isGot id={0} llExpireTime == 0", id);
                }
                else
                {
                    // Shows the time left until expiry against server time in the largest unit of
                    // at least one, rounded up. For example, 1.2 days shows 2 days, 0.5 days shows
                    // 12 hours and 30.5 minutes shows 31 minutes. An expired title hides the
                    // label.
                    DateTime endTime = TimeHelper.ConvertUtcToDateTime((UInt64)param.RefElement.llExpireTime);
                    DateTime nowTime = TimeHelper.ServerTime();
                    TimeSpan t = endTime - nowTime;
                    Log.D(ELogTag.Title, "TitleUI.cs ->OnClickOneItem() isGot id={0}, difTime days={1}, hours={2}, minutes={3}", id, t.TotalDays, t.TotalHours, t.TotalMinutes);
                    if (t.TotalDays >= 1)
                    {
                        lbl1.text = string.Format("({0}天)", Mathf.CeilToInt((float)t.TotalDays));
                    }
                    else if (t.TotalHours >= 1)
                    {
                        lbl1.text = string.Format("({0}小时)", Mathf.CeilToInt((float)t.TotalHours));
                    }
                    else if (t.TotalMinutes > 0)
                    {
                        lbl1.text = string.Format("({0}分钟)", Mathf.CeilToInt((float)t.TotalMinutes));
                    }
                    else
                    {
                        day.SetActive(false);
                    }
                }
                // Owned titles get Equip when not worn and Unequip when worn.
                if ( PlayerModel.PlayerPocketInfo.iTitle == iCfg.ID )
                {
                    BtnEquip.SetActive( false );
                    BtnUnEquip.SetActive( true );
                }
                else
                {
                    BtnEquip.SetActive( true );
                    BtnUnEquip.SetActive( false );
                }
            }
            else
            {
                if ( param.RefItemCfg.DefaultItemDeadline == 0 )
                {
                    lbl1.text = "(永久)";
                }
                else
                {
                    // Adding the deadline in seconds to a default DateTime and subtracting the
                    // default again gives a TimeSpan of exactly those seconds. For example, 90000
                    // s is 1.04 days and shows 2 days, 7200 s shows 2 hours and 59 s shows 1
                    // minute.
                    DateTime itemTime = new DateTime();
                    itemTime = itemTime.AddSeconds( param.RefItemCfg.DefaultItemDeadline );
                    TimeSpan t = itemTime - new DateTime();
                    if ( t.TotalDays >= 1 )
                    {
                        lbl1.text = string.Format( "({0}天)", Mathf.CeilToInt( (float)t.TotalDays ) );
                    }
                    else if ( t.TotalHours >= 1 )
                    {
                        lbl1.text = string.Format( "({0}小时)", Mathf.CeilToInt( (float)t.TotalHours ) );
                    }
                    else if ( t.TotalMinutes > 0 )
                    {
                        lbl1.text = string.Format( "({0}分钟)", Mathf.CeilToInt( (float)t.TotalMinutes ) );
                    }
                    else
                    {
                        day.SetActive( false );
                    }
                }
                // Titles the player does not own get neither button.
                BtnEquip.SetActive( false );
                BtnUnEquip.SetActive( false );
            }

            notGoT.SetActive( true );
            UILabel lbl2 = notGoT.GetComponent<UILabel>();
            // With no linked quest, the text depends only on ownership. Otherwise only the first
            // condition is used, so astCondList must have at least one element. Meeting the
            // expected count shows the title as obtained even when it is not in the bag. Below the
            // count, finished/expected is shown through MoneyToStringFromQuestType.
            CQuestInfoDetail quest = QuestModel.GetQuestInfoByItemID( iCfg.ID );
            if ( quest == null )
            {
                lbl2.text = param.RefElement == null ? "未获得" : "已获得";
            }
            else
            {
                Log.D(ELogTag.Title, "TitleUI.cs ->OnClickOneItem() id={0}, condList finishNum={1}, expectNum={2}", id, quest.astCondList[0].iFinishedNum, quest.astCondList[0].iExpectNum);
                if ( quest.astCondList[0].iFinishedNum >= quest.astCondList[0].iExpectNum )
                {
                    lbl2.text = "已获得";
                }
                else
                {
                    string curfinish = PlayerDataUtil.MoneyToStringFromQuestType( quest.astCondList[0].iFinishedNum );
                    string allExpect = PlayerDataUtil.MoneyToStringFromQuestType( quest.astCondList[0].iExpectNum );
                    lbl2.text = curfinish + "/" + allExpect;
                }
            }


            
            GameObject condition = Tips.transform.Find( "condition" ).gameObject;
            UILabel lbl3 = condition.GetComponent<UILabel>();
            lbl3.text = iCfg.Desc;

            GameObject spObj = Tips.transform.Find( "title/sp" ).gameObject;
            UISprite sp = spObj.GetComponent<UISprite>();
            UiUtil.SetPlayerTitle( sp, iCfg.ID, false, true );

            _itemMap[id].SetSelected( true );
        }


        /// <summary>
        /// Destroying the object triggers OnDestroy, which removes the message listeners.
        /// </summary>
        public void Hide()
        {
            Destroy( this.gameObject );
        }

        /// <summary>
        /// Sends both requests before the object is activated. The grid is not rebuilt here; only
        /// Initialize builds it.
        /// </summary>
        public void Show()
        {
            // 先刷新背包
            GameSvrLogic.Instance().PlayerFetchStoreRequest(GameInfo.Instance().Uin);
            //刷新装备称号
            GameSvrLogic.Instance().BatchGetPlayerTitle( GameInfo.Instance().Uin, new List<uint>{ GameInfo.Instance().Uin } );
            // 设置可见
            this.gameObject.SetActive( true );
        }

        /// <summary>
        /// Removes exactly the two listeners registered in Start, so a destroyed panel receives no
        /// more messages.
        /// </summary>
        private void OnDestroy()
        {
            Messenger<CRspUpdateEquip>.RemoveListener("Event_4505", ChangeState);
            Messenger<CRspGetItemStorePara>.RemoveListener("ItemRspGetItemStore", OnItemRspGetItemStore);
        }

        void OnItemRspGetItemStore( Pocket.CRspGetItemStorePara arg1 )
        {
        }
        /// <summary>
        /// OnEquip passes 0 and OnUnEquip passes 1 as the second argument; the two are otherwise
        /// identical. Both use _curCfg, so they need a selection, and the buttons are only visible
        /// after one.
        /// </summary>
        void OnEquip( GameObject go )
        {
            GameSvrLogic.Instance().EquipItem( GameInfo.Instance().Uin, 0, _curCfg.ID, 0, 0 );
        }
        void OnUnEquip( GameObject go )
        {
            GameSvrLogic.Instance().EquipItem( GameInfo.Instance().Uin, 1, _curCfg.ID, 0, 0 );
        }

        /// <summary>
        /// Syncs the buttons first, then moves the marker only if the equipped ID changed. For a
        /// change from A to B, A's isEquip is cleared and refreshed, then B's is set. An ID not in
        /// the map only updates _lastEquipID. PlayerModel's iTitle must already hold the new value
        /// when Event_4505 arrives.
        /// </summary>
        void ChangeState(Pocket.CRspUpdateEquip res)
        {
            RefreshEquip();

            if ( _lastEquipID == PlayerModel.PlayerPocketInfo.iTitle )
            {
                return;
            }
            if ( _lastEquipID > 0 && _itemMap.ContainsKey( _lastEquipID ) )
            {
                _itemMap[_lastEquipID].RefTitleItemData.isEquip = false;
                _itemMap[_lastEquipID].Refresh();
            }
            _lastEquipID = PlayerModel.PlayerPocketInfo.iTitle;
            if ( _itemMap.ContainsKey( PlayerModel.PlayerPocketInfo.iTitle ) )
            {
                _itemMap[PlayerModel.PlayerPocketInfo.iTitle].RefTitleItemData.isEquip = true;
                _itemMap[PlayerModel.PlayerPocketInfo.iTitle].Refresh();
            }
        }

        /// <summary>
        /// Repeats the worn-or-not button choice for _curCfg without checking ownership.
        /// </summary>
        public void RefreshEquip()
        {
            if ( PlayerModel.PlayerPocketInfo.iTitle == _curCfg.ID )
            {
                BtnEquip.SetActive( false );
                BtnUnEquip.SetActive( true );
            }
            else
            {
                BtnEquip.SetActive( true );
                BtnUnEquip.SetActive( false );
            }
        }

        /// <summary>
        /// Equipped entries come first, then owned before unowned, and ties go by ascending
        /// Proficiency2. For example, an equipped entry with 5 comes first, owned entries with 3
        /// and 8 follow in that order, and unowned entries come last.
        /// </summary>
        int TitleSortRuleCompare( TitleItemData a, TitleItemData b)
        {
            if (a.isEquip || b.isEquip)
            {
                if ( a.isEquip == b.isEquip )
                {
                    return a.RefItemCfg.Proficiency2 - b.RefItemCfg.Proficiency2;
                }
                else
                {
                    return a.isEquip == true ? -1 : 1;
                }
            }
            if (a.RefElement != null || b.RefElement != null)
            {
                if (a.RefElement != null && b.RefElement != null)
                {
                    return a.RefItemCfg.Proficiency2 - b.RefItemCfg.Proficiency2;
                }
                else
                {
                    return a.RefElement != null ? -1 : 1;
                }
            }
            return a.RefItemCfg.Proficiency2 - b.RefItemCfg.Proficiency2;
        }
    }
}
