/*
 * Declares a signal that carries an item id and a count, plus a command that shows a one-off popup
 * for a received item. The command finds a UI root and returns early if a popup named
 * GiftRecvItemUI already exists. Otherwise it instantiates the prefab and fills in the icon and a
 * "name x count" label. The popup destroys itself when its confirm button is clicked.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	// Args：itemId, itemCount
	public class ShowGiftRecvItemUISignal : Signal<int, uint>
	{
	}
	
	public class ShowGiftRecvItemUICommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public int itemId { get; set; }
		[Inject]
		public uint itemCount { get; set; }

		public override void Execute()
		{
			var root = GameObject.Find("UI Root");
			// Falls back to the 2D UI root; with neither root present, nothing is shown.
			if (root == null)
			{
				root = GameObject.Find("UI Root(2D)");
			}
			if (root == null)
			{
				return;
			}
			
			var uiTransform = root.transform.Find("GiftRecvItemUI");
			// 避免重复创建
			if (uiTransform != null)
			{
				return;
			}
			var asset = AssetManager.GetInstance().LoadAsset("GiftRecvItemUI", eAssetType.UIPrefab);
			if (asset == null || asset.Value == null)
			{
				return;
			}

			// 创建窗口对象
			var go = asset.Instantiate() as GameObject;
			if (go != null)
			{
				go.transform.parent = root.transform;
				go.transform.localScale = Vector3.one;
				go.name = "GiftRecvItemUI";

				UISprite itemIcon = go.transform.Find("BgSprite/ItemBg/ItemSprite").GetComponent<UISprite>();
				UILabel descLabel = go.transform.Find("BgSprite/ItemLabel").GetComponent<UILabel>();
				TItemInfoCfg itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(itemId);

				IconUtil.SetItemIcon(itemIcon, itemId);

				string itemName = string.Empty;
				// Without item config the name stays empty, so the label reads like "x5".
				if(itemInfo != null)
					itemName = itemInfo.Name;

				descLabel.text = string.Format("{0}x{1}", itemName, itemCount);

				UIButton confirmBtn = go.transform.Find("BgSprite/ConfirmButton").GetComponent<UIButton>();
				EventDelegate.Add(confirmBtn.onClick, () => 
					{
						// The lambda captures this popup instance, so each confirm button destroys
						// only its own popup.
						UnityEngine.Object.Destroy(go);
					}
				);
			}
		}
    }
    
}
