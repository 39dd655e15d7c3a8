/*
 * One ChatEmotionPlayer singleton holds five EmotionPlayer slots, one per seat. PlayEmotion first
 * closes chat bubbles at the seat and, for seats 1 and 2, at the partner seat. It then stops any
 * running emotion there and has that seat's EmotionPlayer build a new one. An EmotionPlayer loads
 * the emotion prefab from Resources under a new holder object and counts the clip's stop events,
 * destroying the holder when the count reaches zero.
 */
using UnityEngine;

using com.tencent.branevik.happy28;
using LorneDor;

namespace pocket.tencent.com
{
    public class ChatEmotionPlayer
    {
        private const int LEN = 5;

        private static ChatEmotionPlayer _instance;

        //播放器
        private EmotionPlayer[] Players = new EmotionPlayer[] { new EmotionPlayer(), new EmotionPlayer(), new EmotionPlayer(), new EmotionPlayer(), new EmotionPlayer() };

        //播放器
        private ChatEmotionPlayer() { }

        private static object _lockHelper = new object();

        /// <summary>
        /// Double-checked locking as in the bubble managers.
        /// </summary>
        public static ChatEmotionPlayer GetInstance()//播放器
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                        _instance = new ChatEmotionPlayer();
                }
            }

            return _instance;
        }

        /// <summary>
        /// index indexes Players directly, so it must be 0 to 4.
        /// </summary>
        public void PlayEmotion(int index, int emotionCfgIndex, GameObject root, Vector3 location, GameObject baseObj)
        {
            //必须先执行
            ChatBubble.GetInstance().DestroyOneBubble(index);

            // Same pairing as the bubble managers: seat 1 gives 2, seat 2 gives 1, and any other
            // seat gives 0, meaning no partner.
            int otherIndex = (index == 1 || index == 2) ? (index == 1 ? 2 : 1) : 0;
            if (otherIndex != 0)
            {
                //其它玩家的气泡也要关闭
                ChatBubble.GetInstance().DestroyOneBubble(otherIndex);
                StopEmotion(otherIndex);
            }

            //先销毁在创建
            EmotionPlayer ep = Players[index];
            // The old emotion is stopped before Play so its countdown is cleared. Play also
            // destroys any leftover holder itself.
            this.StopEmotion(index);
            ep.Play(index, emotionCfgIndex, root, location, baseObj);
        }

        /// <summary>
        /// Destroys the seat's emotion only while its countdown is above zero.
        /// </summary>
        public void StopEmotion(int index)
        {
            if (Players.Length <= 0 || Players.Length < index)
                return;
            EmotionPlayer ep = Players[index];
            if (ep.IsPlaying())
                ep.Destroy();
        }

        public void KillAllEmotion()
        {
            // Only players 0 and 1 are checked; seats 2 to 4 keep any running emotion.
            for (int i = 0; i < 2; i++)
            {
                EmotionPlayer ep = Players[i];
                if (ep.IsPlaying())
                    ep.Destroy();
            }
        }
    }//!class



    class EmotionPlayer
    {
        /// <summary>
        /// Stop events left before the emotion removes itself; 0 means idle.
        /// </summary>
        private int times;
        private GameObject _mainGameObject;
        private string assetName;

        //播放器
        public EmotionPlayer()
        {

        }

        /// <summary>
        /// Does nothing without a root. If no TEmotionCfg exists for emotionID, the old holder is
        /// still destroyed but nothing new appears.
        /// </summary>
        public void Play(int index, int emotionID, GameObject root, Vector3 location, GameObject baseObj)
        {
            if (root != null)
            {
                if (_mainGameObject != null)
                {
                    GameObject.Destroy(_mainGameObject);
                    _mainGameObject = null;
                }

                TEmotionCfg qci = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(emotionID);
                if (qci != null)
                {
                    //新建一个对象
                    _mainGameObject = new GameObject();
                    _mainGameObject.name = "SideEmotion " + index;
                    _mainGameObject.transform.parent = root.transform;
                    _mainGameObject.transform.localScale = new Vector3(1, 1, 1);

                    //设置位置
                    GameObject uiRoot = GameObject.Find("UI Root");
                    int val = uiRoot.GetComponent<UIRoot>().manualHeight * 225 / 640;
                    // The holder keeps its own depth; only x and y come from location.
                    location.z = _mainGameObject.transform.position.z;
                    _mainGameObject.transform.position = location;

                    _mainGameObject.layer = LayerMask.NameToLayer("UI");

                    this.InitEmotion(emotionID, _mainGameObject, baseObj);

                    // A sound plays only when the config names one.
                    if (!string.IsNullOrEmpty(qci.SoundPath))
                    {
                        GameSound.Instance.Play(qci.SoundPath, 1f, false, SoundType.Type_Sound);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the prefab named "Emotion_" plus the ID, so ID 7 loads "Emotion_7", and places it
        /// under the holder at local z -200.
        /// </summary>
        private void InitEmotion(int emotionID, GameObject parent, GameObject baseObj)
        {
            GameObject prefab = Resources.Load("Emotion_" + emotionID, typeof(GameObject)) as GameObject;

            Log.D(ELogTag.Chat, " ~~~~~~~~~ Emotion_" + emotionID);

            GameObject emotionPrefab = GameObject.Instantiate(prefab) as GameObject;

            GAF.Core.GAFBakedMovieClip timeLine = emotionPrefab.GetComponent<GAF.Core.GAFBakedMovieClip>();

            // RenderQueueToWidget is given baseObj's UIWidget and an offset of 1.
            emotionPrefab.AddComponent<RenderQueueToWidget>();
            emotionPrefab.GetComponent<RenderQueueToWidget>().Widget = baseObj.GetComponent<UIWidget>();
            emotionPrefab.GetComponent<RenderQueueToWidget>().RendererQ_Offset = 1;

            emotionPrefab.transform.parent = parent.transform;
            emotionPrefab.transform.localScale = Vector3.one;
            emotionPrefab.transform.localPosition = new Vector3(0, 0, -200);


            uint count = timeLine.getFramesCount();
            // Clips longer than 36 frames play once; shorter ones play twice. A 24-frame clip sets
            // times to 2 and is destroyed after its second stop.
            times = (count > 36) ? 1 : 2;

            // Each stop event counts down; reaching 0 destroys the holder and leaves IsPlaying
            // false.
            timeLine.on_stop_play += delegate (GAFInternal.Core.IGAFMovieClip clip) {
                times--;
                if (times == 0)
                {
                    this.Destroy();
                }

            };
        }

        public bool IsPlaying()
        {
            return times > 0;
        }

        /// <summary>
        /// Setting times to 0 marks the player idle even if its holder is already gone.
        /// </summary>
        public void Destroy()
        {
            times = 0;
            if (_mainGameObject != null)
            {
                GameObject.Destroy(_mainGameObject);
                _mainGameObject = null;
            }
        }
    }//!class
}//!name
