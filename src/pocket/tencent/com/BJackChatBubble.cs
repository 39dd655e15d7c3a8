/*
 * Shows chat text bubbles in up to five fixed slots on the UI, through one lazily created
 * instance. ShowBubble first checks GameInfo permission and the slot index, then stops any emotion
 * playing in that slot. For the two enemy slots it also clears the opposite slot's emotion and
 * bubble. On first use it loads the "BJackChatBubble" UI prefab, parents it under "UI Root" and
 * builds one Bubble per slot; later calls reuse that root and list. Destroy tears down the
 * bubbles, the root object and the asset, and the next ShowBubble then rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace pocket.tencent.com
{
    public class BJackChatBubble {
        /// <summary>
        /// Number of bubble slots: ShowBubble rejects indices outside 0..4 and creates exactly this
        /// many Bubble objects.
        /// </summary>
        private const int LEN = 5;

        private static BJackChatBubble _instance = null;

        private BJackChatBubble() { }

        private static System.Object _lockHelper = new System.Object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static BJackChatBubble GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new BJackChatBubble();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// One Bubble per slot, indexed by slot number; Destroy sets it to null and ShowBubble
        /// rebuilds it together with the root.
        /// </summary>
        private List<Bubble> _bubbleList = new List<Bubble>(LEN);

        /// <summary>
        /// Keeps the loaded prefab asset so Destroy can dispose it.
        /// </summary>
        private Asset _asset = null;
        /// <summary>
        /// Instantiated root object; while it is null, ShowBubble treats the whole set as unbuilt
        /// and creates it.
        /// </summary>
        private GameObject _bubbleRoot = null;

        public void Destroy()
        {
            // Unregisters the "ChatBubbleTimer" entry from GameTimer, then tears down bubbles,
            // root object and asset in that order.
            GameTimer.GetInstance().UnRegister("ChatBubbleTimer");
            if (null != _bubbleList && _bubbleList.Count > 0)
            {
                for (int i = 0; i < _bubbleList.Count; ++i)
                {
                    Bubble bubble = _bubbleList[i];
                    bubble.Destroy();
                }
                _bubbleList.Clear();
                // After this the list is null rather than empty, which the null checks in
                // DestroyOneBubble and ShowBubble guard against.
                _bubbleList = null;
            }

            if (_bubbleRoot != null)
            {
                GameObject.Destroy(_bubbleRoot);
                _bubbleRoot = null;
            }

            if (_asset != null && _asset.Value != null)
            {
                AssetManager.GetInstance().DisposeAsset(_asset);
            }
        }

        public void DestroyOneBubble(int index)
        {
            // Returns without action when nothing is built, the index is past the end of the list,
            // the slot is empty, or that bubble's Life is 0; otherwise only that one bubble is
            // stopped.
            if (_bubbleRoot == null || null == _bubbleList || _bubbleList.Count <= 0 || _bubbleList.Count <= index || _bubbleList[index] == null || _bubbleList[index].Life == 0)
            {
                return;
            }
            _bubbleList[index].Stop();
        }

        //添加对对方发言气泡可见性的控制
        public void ShowBubble(int index, string content, Vector3 pos)
        {
            if (!GameInfo.Instance().CanShowAdditionMsg())
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step2 return : ");
                return;
            }


            if (index < 0 || index >= LEN)
            {
                return;
            }
            // Stops any emotion already playing in the target slot before text is shown there.
            ChatEmotionPlayer.GetInstance().StopEmotion(index);

            // Maps ENEMY_LEFT to ENEMY_RIGHT and back; every other slot gives 0, which the check
            // below skips, so only the two enemy slots clear their partner.
            int otherIndex = index == (int)ChatPosition.ENEMY_LEFT ? (int)ChatPosition.ENEMY_RIGHT : index == (int)ChatPosition.ENEMY_RIGHT ? (int)ChatPosition.ENEMY_LEFT : 0;
            if (otherIndex > 0)
            {
                ChatEmotionPlayer.GetInstance().StopEmotion(otherIndex);
                DestroyOneBubble(otherIndex);
            }
            // Without a "UI Root" object nothing is built or shown.
            GameObject uiRoot = GameObject.Find("UI Root");
            if (uiRoot != null)
            {
                // Checks this helper's own root, so a "ChatBubble" root made by another helper
                // does not stop this one from creating its own.
                if (_bubbleRoot == null)
                {
                    // If loading or instantiation fails the method returns with _bubbleRoot still
                    // null, so the next call tries the whole build again.
                    _asset = AssetManager.GetInstance().LoadAsset("BJackChatBubble", eAssetType.UIPrefab);
                    if (null == _asset || null == _asset.Value)
                    {
                        return;
                    }

                    _bubbleRoot = _asset.Instantiate() as GameObject;
                    if (null == _bubbleRoot)
                    {
                        return;
                    }

                    _bubbleRoot.transform.position = uiRoot.transform.position;
                    _bubbleRoot.name = "ChatBubble";
                    _bubbleRoot.transform.parent = uiRoot.transform;
                    _bubbleRoot.transform.localScale = Vector3.one;
                    // Vertical offset scales with the UIRoot manualHeight; integer math multiplies
                    // first, e.g. 720 * 225 = 162000, / 640 = 253 with the fraction dropped.
                    int manual_height = uiRoot.GetComponent<UIRoot>().manualHeight * 225 / 640;
                    _bubbleRoot.transform.localPosition = new Vector3(0, manual_height, 0);

                    // A fresh list replaces whatever the field held, including null after Destroy,
                    // filled with Bubbles numbered 0..LEN-1.
                    _bubbleList = new List<Bubble>();
                    for (int i = 0; i < LEN; ++i)
                    {
                        _bubbleList.Add(new Bubble(_bubbleRoot, i));
                    }
                }

                Log.D(ELogTag.Chat, "Chat Text Click  step2 :      _bubbleList == null" +
                                                    (_bubbleList == null) +
                                                     "  _bubbleList.Count" + (_bubbleList == null ? 0 : _bubbleList.Count) + "    index" +
                                                    index + "  _bubbleList[index] is null" + (_bubbleList == null || _bubbleList.Count <= index || _bubbleList[index] == null));
                if (null != _bubbleList && _bubbleList.Count > index && _bubbleList[index] != null)
                {
                    Log.D(ELogTag.Chat, "Chat Text Click  step3: ");
                    Bubble targetBubble = _bubbleList[index];
                    // The bubble in the requested slot receives the text and the position.
                    targetBubble.ShowBubble(content, pos);
                }
            }
        }
    }
}
