/*
 * Shows award panels one at a time from a FIFO queue, splitting any award list longer than six
 * items into six-item chunks that each get their own panel. Show enqueues and starts the chain
 * only when the queue was empty. ExecuteShowNextMsg builds a panel for the head, and a two-second
 * timer runs the callback and OnDestory. OnDestory plays the close animation, disposes the panel
 * and calls OnClosePanel, which dequeues the head and schedules the next panel 200 ms later. The
 * queue, awardUI and UIAnimation are shared across these steps, and the code relies on this call
 * order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using System.Linq;
using com.tencent.branevik.happy28;

public class LightAwardMsgController
{
    private const int HALF_ITEM_WIDTH = 60;
    private const int GAP_H = 20;
    private const int PANEL_SHOW_ITEM_MAX_NUM = 6;
    private Queue<AwardMessage> AwardMsgQueue = new Queue<AwardMessage>();
    private Animation UIAnimation;
    private pocket.tencent.com.LightAwardUI awardUI;

    public LightAwardMsgController()
    {

    }

    public void Show(AwardMessage awardMessage, params object[] args)
    {
        if (awardMessage.AwardList == null || awardMessage.AwardList.Count == 0) return;
        // A non-empty queue means a panel is already up, so the closing chain through OnClosePanel
        // will reach the new entries and Show must not start another panel.
        bool isClean = AwardMsgQueue.Count == 0;

        if(awardMessage.AwardList.Count > 0)
        {
			if(awardMessage.AwardList.Count <= PANEL_SHOW_ITEM_MAX_NUM)
			{
				awardMessage.args = args;
                awardMessage.ShareScene = pocket.tencent.com.ShareUIInfo.ShareScene.NONE;
				AwardMsgQueue.Enqueue(awardMessage);
			}
			else
			{
				// Ceiling division: with 14 items, 14 / 6 = 2 and the remainder 2 adds one, giving
				// 3 packs of 6, 6 and 2.
				int packNum = awardMessage.AwardList.Count / PANEL_SHOW_ITEM_MAX_NUM;
				if(awardMessage.AwardList.Count % PANEL_SHOW_ITEM_MAX_NUM != 0) packNum++;
				
				for(int i = 0; i < packNum; i++)
				{
					AwardMessage tempAwardMessage = new AwardMessage();
					tempAwardMessage.PrefabName = awardMessage.PrefabName;
					tempAwardMessage.Title = awardMessage.Title;
					tempAwardMessage.Tips = awardMessage.Tips;
					tempAwardMessage.args = args;
                    tempAwardMessage.ShareScene = pocket.tencent.com.ShareUIInfo.ShareScene.NONE;
                    tempAwardMessage.AwardMsgType = awardMessage.AwardMsgType;
					
					if(i == packNum - 1)
					{
						// The last pack takes whatever remains. For 14 items, i = 2 starts at 12
						// and takes 14 - 12 = 2. For exactly 12 items, i = 1 takes 12 - 6 = 6.
						tempAwardMessage.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * i, awardMessage.AwardList.Count - PANEL_SHOW_ITEM_MAX_NUM * i);
					}
					else
					{
						tempAwardMessage.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * i, PANEL_SHOW_ITEM_MAX_NUM);
					}
					
					AwardMsgQueue.Enqueue(tempAwardMessage);										
				}
			}
        }
        // The callbacks and button texts are moved onto the message just enqueued, which is the
        // final chunk when the list was split. CallBack1 therefore fires once, when the last chunk
        // closes.
        AwardMessage last = AwardMsgQueue.Last();
        last.CallBack1 = awardMessage.CallBack1;
        last.CallBack2 = awardMessage.CallBack2;
        last.ButtonText1 = awardMessage.ButtonText1;
        last.ButtonText2 = awardMessage.ButtonText2;

        if (isClean) ExecuteShowNextMsg();
    }

    /// <summary>
    /// Builds the panel for the message at the head of the queue without removing it. The message
    /// is dequeued only in OnClosePanel after the panel is gone, or at once when no panel can be
    /// created. Any other early return here leaves the head queued, so nothing further is shown
    /// until the queue is emptied.
    /// </summary>
    private void ExecuteShowNextMsg()
    {
        if (AwardMsgQueue.Count == 0) return;
        AwardMessage awardMessage = AwardMsgQueue.Peek();
        Asset asset = null;
        GameObject ui = null;
        // The prefab is fixed and does not depend on the message's PrefabName.
        string prefabName = "NoConfirmTitleAwardUI";

        asset = AssetManager.GetInstance().LoadAsset(prefabName, eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            ui = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        }

        if (ui == null)
        {
            // With no panel created, OnClosePanel drops this head and schedules the next message,
            // so one bad load does not stall the queue.
            OnClosePanel();
            return;
        }

        awardUI = ui.GetComponent<pocket.tencent.com.LightAwardUI>();

        if (awardUI == null)
            return;

        awardUI.TitleText.text = awardMessage.Title;

        if (awardUI.Animation)
        {
            UIAnimation = awardUI.Animation;
        }

        Asset itemAsset = AssetManager.GetInstance().LoadAsset("AwardItem", eAssetType.UIPrefab);
        if (itemAsset == null || itemAsset.Value == null)
        {
            Log.E(ELogTag.Res, "AwardMsgController->ExecuteShowNextMsg() load asset AwardItem fail!");
            // Emptying the queue makes the next Show call see an empty queue again, so it starts a
            // fresh chain.
            ClearQueue();
            Object.Destroy(ui);
            return;
        }

        if (awardUI != null)
        {
            Transform container = ui.transform.Find("root/ItemList/Container");
			
			// Up to three items sit in one centred row. Four to six items use two rows of three.
			bool isSingleLine = awardMessage.AwardList.Count <= 3;
			float containerX =0f;
			if(isSingleLine)
			{
				// Centres the row. Each step is 60 + 20/2 = 70. For 3 items x starts at -2 * 70 =
				// -140 and advances 140 per item (-140, 0, 140). For 2 items x is -70, 70, and for
				// 1 item x is 0.
				containerX = -1 * (awardMessage.AwardList.Count - 1) * (HALF_ITEM_WIDTH + GAP_H / 2);
			}
			else
			{
				containerX = -140f;
				// For two rows the background grows by 170 and the container moves up 70 to make
				// room for the second row.
				awardUI.sp_bg.height += (GAP_H + 150);
				container.localPosition += new Vector3(0, 70, 0);
			}

            for (int i = 0; i < awardMessage.AwardList.Count; i++)
            {
                GameObject item = itemAsset.Instantiate() as GameObject;
                item.transform.parent = container;
                item.transform.localScale = new Vector3(1, 1, 1);
                item.name = "AwardItem " + i;
				
				int num = i / 3;
				// The row index sets y: row 0 sits at -100 and row 1 at -(160) - 100 = -260.
				float containerY = -num * (GAP_H + 140) - 100;
                item.transform.localPosition = new Vector3(containerX, containerY, 0);
                SetAwardItem(item, awardMessage.AwardList[i]);

				if(isSingleLine)
				{
					containerX += HALF_ITEM_WIDTH*2 + GAP_H;
					continue;
				}
				
				// After every third item, x returns to the left column for the next row.
				if((i + 1)%3 == 0)
				{
					containerX = -140f;
				}
				else
				{
					containerX += HALF_ITEM_WIDTH * 2 + GAP_H;
				}
			}
        }
        if (awardUI != null)
        {
			PopUpManager.GetInstance().AddPopUp(ui);
			ui.transform.localScale = Vector3.one;
			// The fixed key lets UnRegister cancel a timer left by an earlier panel before this
			// one is armed. After two seconds the callback closes the panel without user input.
			GameTimer.GetInstance().UnRegister("LightAwardMsgController");
			GameTimer.GetInstance().Register("LightAwardMsgController", 2000, 1, delegate(int count, float millisecond)
			{
				if(awardMessage.CallBack1 != null)
                {
                    awardMessage.CallBack1();
                }

                OnDestory(asset, ui);
			});
        }
        pocket.tencent.com.GameSound.Instance.Play("DialogSwitch.wav");
    }

    private void ClearQueue()
    {
        AwardMsgQueue.Clear();
    }

    /// <summary>
    /// Removes the message whose panel just closed, then queues the next one after a short pause.
    /// </summary>
    private void OnClosePanel()
    {
        if (AwardMsgQueue.Count > 0)
            AwardMsgQueue.Dequeue();
        if (AwardMsgQueue.Count > 0)
        {
            GameTimer.GetInstance().UnRegister("LightAwardMsgNext");
            GameTimer.GetInstance().Register("LightAwardMsgNext", 200, 1, delegate(int count, float millisecond)
            {
                ExecuteShowNextMsg();
            });
        }
    }

    private void SetAwardItem(GameObject item, CPrizeItem award)
    {
        // Items without a config entry keep the prefab's default look.
        TItemInfoCfg configTItemInfoCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(award.iID);
        if (configTItemInfoCfg != null)
        {
            UILabel itemLabel = item.transform.Find("Name").GetComponent<UILabel>();
            itemLabel.text = configTItemInfoCfg.Name;

            UISprite itemBg = item.transform.Find("BG").GetComponent<UISprite>();
            UISprite itemIcon = item.transform.Find("Icon").GetComponent<UISprite>();
            IconUtil.SetItemIcon(itemIcon, award.iID, eIconSize.NORMAL, true, itemBg, itemLabel, configTItemInfoCfg.QualityLv);

            UISprite itemTimeBg = item.transform.Find("Sprite").GetComponent<UISprite>();
            UILabel itemInuse = item.transform.Find("Count").GetComponent<UILabel>();
            // A Limit of 1 shows the prize duration. Any other value shows a count, so an iPara of
            // 5 reads "x5".
            if (configTItemInfoCfg.Limit == 1)
            {
                itemInuse.pivot = UIWidget.Pivot.Center;
                itemInuse.text = TimeHelper.ConvertPrizeDuration(award.iDuration);
                itemInuse.alignment = NGUIText.Alignment.Center;
            }
            else
            {
                itemInuse.pivot = UIWidget.Pivot.Center;

                itemInuse.text = string.Format("x{0}", award.iPara);
                itemInuse.alignment = NGUIText.Alignment.Center;
            }
        }
    }

    private void OnDestory(Asset asset, GameObject ui)
    {
        pocket.tencent.com.GameSound.Instance.Play("CommonConfirm.wav");
        if (UIAnimation != null)
        {
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // The timer key is a fresh GUID so this wait never cancels or replaces another timer.
            // The wait equals the clip length in milliseconds, which puts cleanup after the shrink
            // animation ends.
            GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongsuoxiao").length * 1000, 1, (count, second) =>
            {
                PopUpManager.GetInstance().RemovePopUp(ui);
                // The item prefab is released on every close, and ExecuteShowNextMsg loads it
                // again for the next panel.
                AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);
                AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
                // OnClosePanel runs last so the next panel is built only after this one is
                // removed.
                OnClosePanel();
            });
        }
        else
        {
            PopUpManager.GetInstance().RemovePopUp(ui);
            AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);
            AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
            OnClosePanel();
        }
    }
}
