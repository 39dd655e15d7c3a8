/*
 * Queues award popups and shows them one at a time. Show rejects a message with no awards, splits
 * lists longer than ten items into pages of at most ten, and enqueues them. A message that enters
 * an empty queue is displayed at once by ExecuteShowNextMsg. The message on screen stays at the
 * head of AwardMsgQueue until its popup closes: the close and play buttons call OnDestory, which
 * removes and disposes the popup after the shrink animation, or at once without one, and then
 * calls OnClosePanel. OnClosePanel dequeues the head and shows the next message. SetAwardItem
 * fills one item cell from the item config.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pocket;
using UnityEngine;
using pocket.tencent.com;
using com.tencent.branevik.happy28;
using strange.extensions.signal.impl;
using System.Linq;

/// <summary>
/// Describes one award popup: the items to list, an optional VIP bonus row, an optional play-again
/// item, and the close button's callback and label.
/// </summary>
public class AwardMessage
{
	public string PrefabName;
	public string Title;
	public string Tips;

	/// <summary>
	/// Added to the close button's click handlers after the popup's own close handling;
	/// ButtonText1, if set, replaces that button's label.
	/// </summary>
	public EventDelegate.Callback CallBack1;
	public string ButtonText1;

	public EventDelegate.Callback CallBack2;
	public string ButtonText2;
    //==========================新增:为批量道具发放添加的变量================//
    public int ItemID = 0;          //道具ID
    /// <summary>
    /// Must hold at least one item, or Show ignores the message; lists of more than ten are split
    /// into pages.
    /// </summary>
    public List<CPrizeItem> AwardList = new List<CPrizeItem>();
    /// <summary>
    /// ExecuteShowNextMsg shows the share button only when this is not NONE.
    /// </summary>
    public ShareUIInfo.ShareScene ShareScene = ShareUIInfo.ShareScene.NONE;
    /// <summary>
    /// When true, the VIP grid shows bonus rows chosen from the player's VIP type and start
    /// platform.
    /// </summary>
    public bool ShowVIP = false;
    public object[] args;
    public AWARD_MSG_TYPE AwardMsgType = AWARD_MSG_TYPE.ITEM_SPEND;
    public bool ShowCueAlone = true;         //是否单独弹出听牌提示
    //==========================新增结束======================================//
    public AwardMessage( ) { }
};


public class AwardMsgController
{
    /// <summary>
    /// 物品图标宽度的一半
    /// </summary>
    private const int HALF_ITEM_WIDTH = 60;
    /// <summary>
    /// 左右边界间距
    /// </summary>
    private const int GAP_H = 20;
    //最大允许显示道具个数
    private const int PANEL_SHOW_ITEM_MAX_NUM = 10;
    /** 弹窗动画 */
    Animation UIAnimation;

	/// <summary>
	/// The head is the message currently on screen: it is peeked, not dequeued, while shown.
	/// Messages behind it wait for OnClosePanel.
	/// </summary>
	private Queue<AwardMessage> AwardMsgQueue = new Queue<AwardMessage>();
	/// <summary>
	/// Dispatched with the ItemID when the play-again button is clicked, just before the popup
	/// starts closing.
	/// </summary>
	public Signal<int> SigClickPlay = new Signal<int>();

    /// <summary>
    /// Component of the most recently created popup; OnDestory uses it to turn off the buttons'
    /// colliders.
    /// </summary>
    private AwardUI awardUI;
    /// <summary>
    /// 批量道具发放添加，
    /// </summary>
    /// <param name="awardMessage"></param>
    /// <param name="args"></param>
    public void Show( AwardMessage awardMessage, params object[ ] args )
    {
        Log.D(ELogTag.Item, "AwardMsgController::Show awardMessage");

        //传入Award为空时，表示信息不足不处理
        if (awardMessage.AwardList == null || awardMessage.AwardList.Count == 0)
            return;

        //当显示发放列表时，客户将显示优先级调整到ItemUIController中了，这里不再做优先级处理
        bool PopUpMsgImmediately = (AwardMsgQueue.Count == 0);


        // PopUpMsgImmediately is read before anything is enqueued. When other messages are already
        // waiting, the new ones are shown only as the earlier popups close.
        if (awardMessage.AwardList.Count > 0)
        {
            //当获得道具数量不超过10时,直接发放即可
            if (awardMessage.AwardList.Count <= PANEL_SHOW_ITEM_MAX_NUM)
            {
                // The caller's own object is queued, taking the args and with ShareScene forced to
                // NONE.
                awardMessage.args = args;
                awardMessage.ShareScene = ShareUIInfo.ShareScene.NONE;
                AwardMsgQueue.Enqueue(awardMessage);
            }
            else
            {
                //实际显示页数 将超过10个的拆分显示
                int Real_Page_Number = awardMessage.AwardList.Count / PANEL_SHOW_ITEM_MAX_NUM;
                // The page count rounds up. For 23 items, 23 / 10 = 2, and the remainder 3 adds
                // one more page, giving 3 pages.
                if (awardMessage.AwardList.Count % PANEL_SHOW_ITEM_MAX_NUM != 0)
                    ++Real_Page_Number;

                //一个个页面慢慢填充，直到最后一个
                for (int Cur_Page_Index = 0; Cur_Page_Index < Real_Page_Number; Cur_Page_Index++)
                {
                    // Each page copies only the prefab name, title, tips, args and message type.
                    // ItemID and ShowVIP are not carried over, and the callbacks are assigned
                    // below.
                    AwardMessage ChildMes = new AwardMessage();

                    ChildMes.PrefabName = awardMessage.PrefabName;
                    ChildMes.Title = awardMessage.Title;
                    ChildMes.Tips = awardMessage.Tips;
                    ChildMes.args = args;
                    ChildMes.ShareScene = ShareUIInfo.ShareScene.NONE;
                    ChildMes.AwardMsgType = awardMessage.AwardMsgType;
                    //最后一页
                    if (Cur_Page_Index == (Real_Page_Number - 1))
                    {
                        // The last page takes whatever remains: for 23 items, page index 2 gets
                        // GetRange(20, 3).
                        ChildMes.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * Cur_Page_Index, awardMessage.AwardList.Count - PANEL_SHOW_ITEM_MAX_NUM * Cur_Page_Index);
                    }
                    else
                    {
                        // Every other page takes exactly ten items, starting at index 10 × page
                        // index.
                        ChildMes.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * Cur_Page_Index, PANEL_SHOW_ITEM_MAX_NUM);
                    }

                    AwardMsgQueue.Enqueue(ChildMes);
                }
            }
        }

        //把传进来的回调赋值到AwardMsgQueue最后面的一条
        var t = AwardMsgQueue.Last();
        // Only the final message queued by this call gets the callbacks and button texts, so
        // CallBack1 runs when the last page is closed. With a single page, that message is the
        // caller's own object.
        t.CallBack1 = awardMessage.CallBack1;
        t.CallBack2 = awardMessage.CallBack2;
        t.ButtonText1 = awardMessage.ButtonText1;
        t.ButtonText2 = awardMessage.ButtonText2;
        
        if (PopUpMsgImmediately)
        {
            // Otherwise OnClosePanel reaches these messages once the ones queued before them are
            // closed.
            ExecuteShowNextMsg();
        }
    }

	/// <summary>
	/// Builds and shows the popup for the message at the head of the queue without removing it;
	/// OnClosePanel removes it when the popup closes.
	/// </summary>
	private void ExecuteShowNextMsg()
	{
        Log.D(ELogTag.Item, "AwardMsgController::ExecuteShowNextMsg AwardMsgQueue.Count:{0}", AwardMsgQueue.Count);

		if (AwardMsgQueue.Count == 0) return;

		AwardMessage awardMessage = AwardMsgQueue.Peek();

		Asset asset = null;
		GameObject ui = null;
        string prename = "AwardUI";

        // The AwardUI prefab is loaded here regardless of the message's PrefabName.
        asset = AssetManager.GetInstance().LoadAsset(prename, eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            ui = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        }

        // When no popup can be created, the message is dropped and the next queued one is shown.
        if(ui == null)
        {
            OnClosePanel();
            return;
        }

        awardUI = ui.GetComponent<AwardUI>();
        ui.GetComponent<Animator>().enabled = true;
        

        if (awardUI == null)
        {
            return;
        }

        #region 动画
        // UIAnimation is updated only when the popup has an Animation. OnDestory plays its shrink
        // clip from this field.
        if (awardUI.Animation != null)
        {
            awardUI.OwnTipLabel.gameObject.SetActive(false);
            UIAnimation = awardUI.Animation;

            #region VIP

            // Both rows start hidden. A super VIP or VIP fills the upper row, and a mobile QQ
            // start fills the lower row. A WeChat start overwrites the upper row.
            if (awardMessage.ShowVIP)
            {
                awardUI.VipGrid.gameObject.SetActive(true);
                awardUI.upRoot.SetActive(false);
                awardUI.downROot.SetActive(false);
                if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_SuperVIP)
                {
                    awardUI.upRoot.SetActive(true);
                    awardUI.UpSprite.spriteName = "Information_icon_svip";
                    awardUI.UpLabel.text = "200";
                }
                else if (GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
                {
                    awardUI.upRoot.SetActive(true);
                    awardUI.UpSprite.spriteName = "Information_icon_vip";
                    awardUI.UpLabel.text = "100";
                }
                if (GameInfo.Instance().StartPlatform == EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatMobileQQGC)
                {
                    awardUI.downROot.SetActive(true);
                    awardUI.DownSprite.spriteName = "qq_icon_vip";
                    awardUI.DownLabel.text = "100";
                }
                else if (GameInfo.Instance().StartPlatform == EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatWeChatGC)
                {
                    awardUI.upRoot.SetActive(true);
                    awardUI.UpSprite.spriteName = "weixin-start02_icon";
                    awardUI.UpLabel.text = "100";
                }
                // Re-lays the grid after rows are toggled, so only the active rows take up space.
                awardUI.VipGrid.Reposition();
            }
            else
            {
                awardUI.VipGrid.gameObject.SetActive(false);
            }
            #endregion
        }
        #endregion

		// This item prefab is disposed again in OnDestory each time a popup closes.
		Asset prefab = AssetManager.GetInstance().LoadAsset("AwardItem", eAssetType.UIPrefab);
		if (prefab == null || prefab.Value == null)
		{
			Log.E(ELogTag.Res, "AwardMsgController->ExecuteShowNextMsg() load asset AwardItem fail!");
			// A missing item prefab drops every waiting message, not only this one, and destroys
			// the popup before it is shown.
			ClearQueue();
            UnityEngine.GameObject.Destroy(ui);
			return;
		}

		if (awardUI != null)
		{
			// Creates one AwardItem cell per award under the container, resetting the scale to 1
			// after reparenting.
			Transform items = ui.transform.Find("root/ItemList/Container");
			for (int i = 0; i < awardMessage.AwardList.Count; i++)
			{
				GameObject item = (prefab.Instantiate() as GameObject);
				item.transform.parent = items;
				item.transform.localScale = new Vector3(1, 1, 1);
				item.name = "AwardItem " + i;
				SetAwardItem(item, awardMessage.AwardList[i]);
			}
		}

        if (awardUI != null)
        {
            if (awardMessage.ShareScene != ShareUIInfo.ShareScene.NONE)
            {
         
                // 分享界面的需求
                awardUI.ShareButton.SetActive(true);
                UIEventListener.Get(awardUI.ShareButton).onClick += ( GameObject go ) =>
                {
                    ShareUIInfo uiInfo = new ShareUIInfo();
                    // The share payload uses the first award's ID and duration.
                    uiInfo.CueId = awardMessage.AwardList[0].iID;
                    uiInfo.CueDuration = awardMessage.AwardList[0].iDuration;
                    uiInfo.Scene = awardMessage.ShareScene;

                    SignalProxyMediator.ProxySharePhotoUiSignal.Dispatch(uiInfo);
                };
	
            }
            else
            {
                awardUI.ShareButton.SetActive(false);
            }

            if (awardMessage.ItemID > 0)
            {
                // The play-again button is shown only when ItemID has a market config entry;
                // otherwise it is hidden.
                TMarketCfg have = ConfigManager.GetInstance().GetConfig<TMarketCfg>(awardMessage.ItemID);

                if (have != null)
                {
                    // Copied into a local so the click handler captures this popup's item ID.
                    int ItemID = awardMessage.ItemID;
                    awardUI.PlayButton.SetActive(true);
                    Transform button = awardUI.PlayButton.transform.Find("Button");

                    // EventDelegate.Set replaces any earlier handlers, so a click dispatches
                    // SigClickPlay and then closes this popup through OnDestory.
                    EventDelegate.Set(button.GetComponent<UIButton>().onClick, () =>
                    {
                        if (ItemID > 0)
                        {
                            SigClickPlay.Dispatch(ItemID);
                        }
                        OnDestory(asset, ui);
                    });

                    UILabel btnPriceNum = awardUI.PlayButton.transform.Find("Label").GetComponent<UILabel>();
                    // The button shows the item's first price.
                    btnPriceNum.text = have.Price1.ToString();

                    UISprite labelSprite = button.Find("Label").GetComponent<UISprite>();
                    UILabel labelLabel = button.Find("Label").GetComponent<UILabel>();

                    // The wheel's 10-spin and 50-spin item IDs get their own captions; any other
                    // ID gets the single-spin caption.
                    if (ItemID == WheelPanel.START_BUTTON_ITEM_ID_10)
                    {
                        labelSprite.spriteName = "btn_text_wheel_more10";
                        labelLabel.text = "再转10次";
                    }
                    else if (ItemID == WheelPanel.START_BUTTON_ITEM_ID_50)
                    {
                        labelSprite.spriteName = "btn_text_wheel_more50";
                        labelLabel.text = "再转50次";
                    }
                    else
                    {
                        labelSprite.spriteName = "btn_text_zhuanyici";
                        labelLabel.text = "再转1次";

                    }
                    labelSprite.MakePixelPerfect();

                    UISprite btnPriceType = awardUI.PlayButton.transform.Find("Sprite").GetComponent<UISprite>();
                    TMarketCfg cfg= have as TMarketCfg;
                    int type = cfg.PriceType1;
                    // Price type 2 shows the gold icon; any other type shows the diamond icon.
                    if (type == 2)
                        btnPriceType.spriteName = "Gold_Icon_44x44";
                    else
                        btnPriceType.spriteName = "Diamond_Icon_44x44";

                }
                else
                {
                    awardUI.PlayButton.SetActive(false);
                }


            }
            else
            {
                awardUI.PlayButton.SetActive(false);
            }


            // Runs after the play and share buttons are toggled, so the layout matches which ones
            // are visible.
            awardUI.RepositionButton();
        }


       
        if (awardUI != null && awardUI.CloseButton)
        {
            // Set replaces earlier handlers, so OnDestory runs first and CallBack1, added below,
            // runs after it in the same click.
            EventDelegate.Set(awardUI.CloseButton.onClick, () =>
            {
                OnDestory(asset, ui);
            });
        }

		if (awardMessage.CallBack1 != null && null != awardUI && null != awardUI.CloseButton)
		{
            EventDelegate.Add(awardUI.CloseButton.onClick, awardMessage.CallBack1);
		}

        if (!string.IsNullOrEmpty(awardMessage.ButtonText1) && null != awardUI && null != awardUI.CloseButton)
        {
            UILabel btnText1 = awardUI.CloseButton.transform.Find("Label").GetComponent<UILabel>();
            btnText1.text = awardMessage.ButtonText1;
        }


	
		PopUpManager.GetInstance().AddPopUp(ui, true);

		ui.transform.localScale = Vector3.one;



        GameSound.Instance.Play("Sound_zfb_gongxihuode.ogg", 1f, false, SoundType.Type_Sound, false, false);
    }

	/// <summary>
	/// Drops every waiting message, including the one at the head.
	/// </summary>
	private void ClearQueue()
	{
		AwardMsgQueue.Clear();
	}

	/// <summary>
	/// Removes the message just shown and displays the next one. It runs after a popup closes and
	/// also when a popup could not be created, which is how a failed message gets skipped.
	/// </summary>
	private void OnClosePanel()
	{
		if (AwardMsgQueue.Count > 0)
		{
			AwardMsgQueue.Dequeue();
		}

        if (AwardMsgQueue.Count > 0)
        {
            ExecuteShowNextMsg();
        }

	}

	private void SetAwardItem(GameObject item, CPrizeItem award)
	{
		// Without an item config entry, the cell keeps the prefab's default name, icon and count.
		TItemInfoCfg itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(award.iID);
		if (itemInfo != null)
		{
			//设置物品名字
			UILabel labelName = item.transform.Find("Name").GetComponent<UILabel>();
			labelName.text = itemInfo.Name;

			//设置图标背景
			UISprite labelBg = item.transform.Find("BG").GetComponent<UISprite>();

			//设置图标
			UISprite iconSprite = item.transform.Find("Icon").GetComponent<UISprite>();
			IconUtil.SetItemIcon(iconSprite, award.iID, eIconSize.NORMAL, true, labelBg, labelName, itemInfo.QualityLv);

			//设置数量
			UISprite labelCountBG = item.transform.Find("Sprite").GetComponent<UISprite>();
			UILabel labelCount = item.transform.Find("Count").GetComponent<UILabel>();
			// Items with Limit 1 show their remaining duration instead of a count, on the
			// Numerical_bg background.
			if (itemInfo.Limit == 1)	//限时物品，显示剩余时长
			{
				labelCount.pivot = UIWidget.Pivot.Center;
				labelCount.text = TimeHelper.ConvertPrizeDuration(award.iDuration);
				labelCount.alignment = NGUIText.Alignment.Center;

				labelCountBG.spriteName = "Numerical_bg";
			}
			else
			{
				labelCount.pivot = UIWidget.Pivot.Center;
                if (award.iPara >= 100000)
                {
                    // Counts of 100000 or more are shown in units of ten thousand, truncated:
                    // 123456 / 10000 = 12.3456, shown as x12万. A count of 99999 stays x99999.
                    labelCount.text = "x" + (int)(award.iPara / 10000d )+ "万";
                }
                else
                {
                    labelCount.text = string.Format("x{0}", award.iPara);
                }
				labelCount.alignment = NGUIText.Alignment.Center;

				labelCountBG.spriteName = "Numerical_bg2";
			}
		}
	}

	/// <summary>
	/// Closes one award popup. It turns off the button colliders and plays the confirm sound, then
	/// removes and disposes the popup and calls OnClosePanel. This happens after the shrink clip's
	/// length, or at once when there is no animation.
	/// </summary>
	private void OnDestory(Asset asset, GameObject ui)
	{
        if (awardUI != null)
        {
            awardUI.SetButtonColliderState(false);
        }

        GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);

        if (UIAnimation != null)
        {
            // The timer gets a fresh GUID name so each closing popup has its own timer, and its
            // length is the clip length times 1000.
            UIAnimation.PlayQueued("tongyongsuoxiao");
            //PER-2922 当UI没有关闭就切到后台，再次切换进游戏时提示弹出相同奖励，
            //取消后台打开。且被游戏缩小后，Animation事件第二参数无效，动画停在0.8秒处，现改用倒计时做关闭
            GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), (float)(UIAnimation.GetClip("tongyongsuoxiao").length * 1000)
            , 1, (int count, float second) =>
            {
                PopUpManager.GetInstance().RemovePopUp(ui);
                AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);

                AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
                // OnClosePanel runs last, after this popup is removed and disposed, so the next
                // message is built only once this one is gone.
                OnClosePanel();
            }
            );
        }
        else
        {
            PopUpManager.GetInstance().RemovePopUp(ui);
            AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);

            AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
            OnClosePanel();
        }
	}
};
