/*
 * Opens the fast gold purchase panel for one gold exchange config. It looks the config up by the
 * injected ID, then either reuses a panel already under "UI Root" or loads, instantiates and
 * attaches a new one. It then passes the config and callback to FastBuyGoldPanel.ShowPanel. The
 * purchase itself is sent by the panel, not by this command.
 */
using strange.extensions.command.impl;
using UnityEngine;
using Pocket;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// 显示快速买金页面
    /// </summary>
    public class FastBuyGoldCommond : Command
    {
        private const string AssertName = "FastBuyGoldPanel";

        [Inject]
        public int ExchangeGoldId { get; set; }

        [Inject]
        public OnBuyGoldCallback Callback { get; set; }

        public override void Execute()
        {
            // A missing config ends the command silently, and no panel is loaded or shown.
            TExchangeGoldCfg config = ConfigManager.GetInstance().GetConfig<TExchangeGoldCfg>(ExchangeGoldId);
            if (config == null)
                return;

            GameObject root = GameObject.Find("UI Root");
            Transform trans = root.transform.Find(AssertName);
            if (trans == null)
            {
                // Loading is asynchronous, so the panel is shown only inside the callback. A null
                // asset or a failed instantiation leaves nothing on screen.
                AssetManager.GetInstance().LoadAsset
                (
                    AssertName,
                    eAssetType.UIPrefab,
                    delegate(Asset prefab)
                    {
                        if (prefab == null || prefab.Value == null)
                            return;

                        var go = prefab.Instantiate() as GameObject;
                        if (go == null)
                            return;

                        // Renaming the instance to AssertName lets the Find above match it on
                        // later runs, instead of loading another copy.
                        go.name = AssertName;

                        trans = go.transform;
                        trans.parent = root.transform;
                        trans.localScale = Vector3.one;
                        trans.localPosition = Vector3.zero;

                        FastBuyGoldPanel panel = trans.GetComponent<FastBuyGoldPanel>();
                        panel.ShowPanel(config, Callback);
                    }
                );
            }
            else
            {
                FastBuyGoldPanel panel = trans.GetComponent<FastBuyGoldPanel>();
                panel.ShowPanel(config, this.Callback);
            }
        }
    } 
}
