/*
 * Opens the buy panel for the injected item details under the scene's UI Root. An existing child
 * named BuyingItemsUI is reused. Otherwise the prefab is loaded through a callback, instantiated,
 * named and placed under the root, and then ShowPanel receives the item id and count.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.command.impl;
using pocket.tencent.com;
using pocket.tencent.com;
using Pocket;

namespace com.tencent.branevik.happy28
{
    public class BuyingItemsCommond : Command
    {
        private const string AssertName = "BuyingItemsUI";

        [Inject]
        public ItemDetails ItemInfo { get; set; }

        public override void Execute()
        {
            // Needs an active object named UI Root.
            GameObject root = GameObject.Find("UI Root");
            Transform trans = root.transform.Find(AssertName);
            BuyingItemsUI panel = null;

            if (trans == null)
            {
                // The panel is set up inside the load callback. A null asset or a failed
                // instantiate returns quietly and nothing is shown.
                AssetManager.GetInstance().LoadAsset(AssertName, eAssetType.UIPrefab, (Asset prefab) =>
                {
                    if (prefab == null || prefab.Value == null)
                    {
                        return;
                    }

                    GameObject go = prefab.Instantiate() as GameObject;

                    if (go == null)
                    {
                        return;
                    }

                    // Naming the instance after the asset lets the Find above reuse it next time
                    // instead of loading another copy.
                    go.name = AssertName;
                    trans = go.transform;

                    trans.parent = root.transform;
                    trans.localScale = Vector3.one;
                    trans.localPosition = Vector3.zero;

                    panel = trans.GetComponent<BuyingItemsUI>();
                    panel.ShowPanel(ItemInfo.ItemID, ItemInfo.Nums);
                }
                );
            }
            else
            {
                panel = trans.GetComponent<BuyingItemsUI>();
                panel.ShowPanel(ItemInfo.ItemID, ItemInfo.Nums);
            }
        }
    }
}
