/*
 * Two singletons, each with its own prefab, show chat bubbles at five seat positions under the
 * scene's "UI Root". ShowBubble loads the prefab on first use, builds a root and five Bubble
 * objects, and passes text and a position to the Bubble at the seat's index. Seats 1 and 2 close
 * each other's bubble and emotion first. Each Bubble steps through its State values with a timer
 * and, for long text, a scrolling tween until it hides. Destroy removes the bubbles, the root and
 * the loaded asset, so the next ShowBubble rebuilds all of them.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;
using com.tencent.branevik.happy28;
using Ionic.Zip;
using pocket.tencent.com;

using LorneDor;

namespace pocket.tencent.com
{
    //创建和删除聊天泡泡
    public class HundredChatBubble//101
    {
        /// <summary>
        /// Number of seats, and so of Bubble objects built under the root; ShowBubble ignores any
        /// index outside 0 to 4.
        /// </summary>
        private const int LEN = 5;

        private static HundredChatBubble _instance;

        private Asset _asset;
        private GameObject _bubbleRoot;

        /// <summary>
        /// Starts empty with capacity LEN. ShowBubble fills it when it builds the root, and Destroy
        /// sets it to null.
        /// </summary>
        private List<Bubble> _bubbleList = new List<Bubble>(LEN);

        /// <summary>
        /// The private constructor makes GetInstance the only way to get an instance.
        /// </summary>
        private HundredChatBubble() { }

        private static object _lockHelper = new object();

        //创建和删除聊天泡泡
        public static HundredChatBubble GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // an instance.
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                        _instance = new HundredChatBubble();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Stops and destroys every Bubble before the root object, then releases the loaded prefab.
        /// The list and root are left null, so the next ShowBubble takes the rebuild path.
        /// </summary>
        public void Destroy()
        {
            GameTimer.GetInstance().UnRegister("ChatBubbleTimer");

            //首先删除自己
            if (_bubbleList != null && _bubbleList.Count > 0)
            {
                for (int i = 0; i < _bubbleList.Count; i++)
                {
                    Bubble bubble = _bubbleList[i];
                    // Bubble.Destroy first calls Stop, which cancels the timer in the Clock state
                    // or the tween in the Tween state, then destroys its GameObject.
                    bubble.Destroy();
                }

                _bubbleList.Clear();
                _bubbleList = null;
            }

            //销毁根节点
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

        //立即销毁某个聊天气泡
        public void DestroyOneBubble(int index)
        {
            // Returns quietly when nothing is built or when the bubble is still in its default Die
            // state. Otherwise Stop ends whatever phase it is in and hides it.
            if (_bubbleRoot == null || _bubbleList == null || _bubbleList.Count <= 0
                || _bubbleList.Count < index || _bubbleList[index] == null || _bubbleList[index].Life == Bubble.State.Die)
                return;
            _bubbleList[index].Stop();
        }


        public void ShowBubble(int index, string content, Vector3 pos)
        {
            // When GameInfo refuses extra messages, the call ends before anything is loaded or
            // stopped.
            if (!GameInfo.Instance().CanShowAdditionMsg())
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step2 return : ");
                return;
            }
            if (index < 0 || index >= LEN) return;

            // Any emotion at the same seat is stopped so it doesn't overlap the bubble.
            ChatEmotionPlayer.GetInstance().StopEmotion(index);
            // Seats 1 and 2 are paired: showing at 1 gives otherIndex 2, and the other way round.
            // Any other seat gives 0, which means there is no partner to clear.
            int otherIndex = (index == 1 ? 2 : (index == 2 ? 1 : 0));
            if (otherIndex != 0)
            {
                ChatEmotionPlayer.GetInstance().StopEmotion(otherIndex);

                //其它玩家的气泡也要关闭
                DestroyOneBubble(otherIndex);
            }

            //没有ChatBuubble根节点，就建一个
            GameObject uiRoot = GameObject.Find("UI Root");
            // Without a "UI Root" in the scene, nothing is built or shown.
            if (uiRoot != null)
            {
                // The root is rebuilt when this class holds none, after Destroy or a scene change,
                // so the asset and the bubble list are both recreated.
                if (_bubbleRoot == null)
                {
                    _asset = AssetManager.GetInstance().LoadAsset("HundredChatBubble", eAssetType.UIPrefab);
                    // A failed load or instantiate returns before _bubbleRoot is set, so the next
                    // call retries the whole build.
                    if (_asset == null || _asset.Value == null) return;

                    _bubbleRoot = _asset.Instantiate() as GameObject;
                    if (_bubbleRoot == null) return;

                    _bubbleRoot.transform.position = uiRoot.transform.position;
                    _bubbleRoot.name = "ChatBubble";
                    // Parented under the UI Root with unit scale so the prefab follows the UI's
                    // scaling.
                    _bubbleRoot.transform.parent = uiRoot.transform;
                    _bubbleRoot.transform.localScale = Vector3.one;

                    // The vertical offset scales with the UI's design height: manualHeight 640
                    // gives 225, and 720 gives 720*225/640 = 253 after integer division.
                    int val = uiRoot.GetComponent<UIRoot>().manualHeight * 225 / 640;
                    _bubbleRoot.transform.localPosition = new Vector3(0, val, 0);

                    //填充气泡
                    _bubbleList = new List<Bubble>();
                    // One Bubble per seat; Bubble i looks for the prefab child named "Bubble i+1",
                    // so index 0 uses "Bubble 1".
                    for (int i = 0; i < LEN; i++)
                    {
                        _bubbleList.Add(new Bubble(_bubbleRoot, i));
                    }
                }
                // This log runs before the null check on the next line, so it guards its own reads
                // of _bubbleList.Count and _bubbleList[index].
                Log.D(ELogTag.Chat, "Chat Text Click  step2 :      _bubbleList == null" + (_bubbleList == null) + "  _bubbleList.Count" + (_bubbleList == null ? 0 : _bubbleList.Count) + "    index" + index + "  _bubbleList[index] is null" + (_bubbleList == null || _bubbleList.Count <= index || _bubbleList[index] == null));
                // Bubble.ShowBubble sets the width, the timer and the state for the text.
                if ( _bubbleList != null && _bubbleList.Count > index && _bubbleList[index] != null )
                {
                    Log.D(ELogTag.Chat, "Chat Text Click  step3: ");

                    Bubble bubble = _bubbleList[index];
                    bubble.ShowBubble(content, pos);
                }
            }
        }
    }//!class 

    //创建和删除聊天泡泡
    public class StuffyBrandChatBubble//逗币君
    {
        /// <summary>
        /// Seat count, as in HundredChatBubble; index must be 0 to 4.
        /// </summary>
        private const int LEN = 5;

        private static StuffyBrandChatBubble _instance;

        private Asset _asset;
        private GameObject _bubbleRoot;

        private List<Bubble> _bubbleList = new List<Bubble>(LEN);

        private StuffyBrandChatBubble() { }

        private static object _lockHelper = new object();

        //创建和删除聊天泡泡
        public static StuffyBrandChatBubble GetInstance()
        {
            // Same double-checked locking as HundredChatBubble.GetInstance, with its own lock
            // object.
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                        _instance = new StuffyBrandChatBubble();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Same teardown order as HundredChatBubble.Destroy: bubbles, then root, then the asset.
        /// </summary>
        public void Destroy()
        {
            GameTimer.GetInstance().UnRegister("ChatBubbleTimer");

            //首先删除自己
            if (_bubbleList != null && _bubbleList.Count > 0)
            {
                for (int i = 0; i < _bubbleList.Count; i++)
                {
                    Bubble bubble = _bubbleList[i];
                    bubble.Destroy();
                }

                _bubbleList.Clear();
                _bubbleList = null;
            }

            //销毁根节点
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

        //立即销毁某个聊天气泡
        public void DestroyOneBubble(int index)
        {
            // Stops a bubble only when it is built and has left the default Die state.
            if (_bubbleRoot == null || _bubbleList == null || _bubbleList.Count <= 0
                || _bubbleList.Count < index || _bubbleList[index] == null || _bubbleList[index].Life == Bubble.State.Die)
                return;
            _bubbleList[index].Stop();
        }


        public void ShowBubble(int index, string content, Vector3 pos)
        {
            if (!GameInfo.Instance().CanShowAdditionMsg())
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step2 return : ");
                return;
            }
            if (index < 0 || index >= LEN) return;

            ChatEmotionPlayer.GetInstance().StopEmotion(index);
            // Seats 1 and 2 clear each other first, as in HundredChatBubble.
            int otherIndex = (index == 1 ? 2 : (index == 2 ? 1 : 0));
            if (otherIndex != 0)
            {
                ChatEmotionPlayer.GetInstance().StopEmotion(otherIndex);

                //其它玩家的气泡也要关闭
                DestroyOneBubble(otherIndex);
            }

            //没有ChatBuubble根节点，就建一个
            GameObject uiRoot = GameObject.Find("UI Root");
            if (uiRoot != null)
            {
                if (_bubbleRoot == null)
                {
                    // Loads this manager's own prefab; the rest of the build matches
                    // HundredChatBubble.
                    _asset = AssetManager.GetInstance().LoadAsset("StuffyBrandChatBubble", eAssetType.UIPrefab);
                    if (_asset == null || _asset.Value == null) return;

                    _bubbleRoot = _asset.Instantiate() as GameObject;
                    if (_bubbleRoot == null) return;

                    _bubbleRoot.transform.position = uiRoot.transform.position;
                    _bubbleRoot.name = "ChatBubble";
                    _bubbleRoot.transform.parent = uiRoot.transform;
                    _bubbleRoot.transform.localScale = Vector3.one;

                    // Same offset as the other manager: 225 at a design height of 640.
                    int val = uiRoot.GetComponent<UIRoot>().manualHeight * 225 / 640;
                    _bubbleRoot.transform.localPosition = new Vector3(0, val, 0);

                    //填充气泡
                    _bubbleList = new List<Bubble>();
                    for (int i = 0; i < LEN; i++)
                    {
                        _bubbleList.Add(new Bubble(_bubbleRoot, i));
                    }
                }
                Log.D(ELogTag.Chat, "Chat Text Click  step2 :      _bubbleList == null" + (_bubbleList == null) + "  _bubbleList.Count" + _bubbleList.Count + "    index" + index + "  _bubbleList[index] is null" + (_bubbleList[index] == null));
                // The text is handed on only when the list exists and holds a bubble at index.
                if (_bubbleList != null && _bubbleList.Count > index && _bubbleList[index] != null)
                {
                    Log.D(ELogTag.Chat, "Chat Text Click  step3: ");

                    Bubble bubble = _bubbleList[index];
                    bubble.ShowBubble(content, pos);
                }
            }
        }
    }

    //一个聊天泡泡
    class Bubble
    {
        /// <summary>
        /// Padding added to the text width to get the background width for short text: text 200
        /// wide gives a background of 227.
        /// </summary>
        const int deltaX = 27;
        /// <summary>
        /// Text at least this wide counts as long and gets a fixed background and a scrolling
        /// tween. Narrower text just stretches the background.
        /// </summary>
        const int MaxLen = 342;//166有四个字   236有六个字  342有八个字
        const int StartDuration = 1000;//1s前等待
        /// <summary>
        /// Tween speed in units per second: a 66-unit scroll lasts 66/70 ≈ 0.94 seconds.
        /// </summary>
        const float Speed = 70f;
        const int EndDuration = 1000;//动画1秒 钟消失
        const int NormalDuration = 4000;//伸缩完成后   正常停留时间

        /// <summary>
        /// Phase of the bubble. It starts as Die (0) and ShowBubble sets it to Clock.
        /// </summary>
        public State Life;
        public int Index;

        private GameObject _bubble;
        private UILabel _label;

        /// <summary>
        /// Finds this seat's child object and its label, then hides the bubble until ShowBubble is
        /// called.
        /// </summary>
        public Bubble(GameObject root, int index)
        {
            this.Index = index;
            _bubble = root.transform.Find("Bubble " + (this.Index + 1)).gameObject;
            if (_bubble != null)
            {
                _label = _bubble.transform.Find("Panel/Label").gameObject.GetComponent<UILabel>();
                _bubble.SetActive(false);
            }
        }

        /// <summary>
        /// Returns the world position of the ChatBubbleTag under the seat's player head. If the
        /// main view is missing, the index is out of range or the tag can't be found, it logs an
        /// error and returns Vector3.zero.
        /// </summary>
        private Vector3 GetBubbleBindPos(int index)
        {
            if (Luck25GameMainView.Instance == null
                || index < 0 || index >= Luck25GameMainView.Instance.playerHeadView.Length)
            {
                Log.E(ELogTag.Luck25, "Luck25GameMainView not found!");
                return Vector3.zero;
            }

            Transform bubbleTag = Luck25GameMainView.Instance.playerHeadView[index].transform.FindChild("PlayerHead/ChatBubbleTag");
            if (bubbleTag == null)
            {
                Log.E(ELogTag.Luck25, "bubbleTag not found!");
                return Vector3.zero;
            }

            return bubbleTag.position;
        }

        /// <summary>
        /// Long text waits 1000 and then scrolls once; when the tween ends, OnFinish sets ClockEnd
        /// and waits another 1000 before hiding. Short text waits 4000, and then the tick hides it.
        /// </summary>
        public void ShowBubble(string content, Vector3 pos)
        {
            if (_bubble == null || _label == null)
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step4 return ");
                return;
            }
            else
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step4 ");
            }
            // A tween left from an earlier message is removed so the label starts from the
            // position set below.
            TweenPosition p = _label.gameObject.GetComponent<TweenPosition>();
            if (p != null)
            {
                GameObject.Destroy(p);
            }

            // Only x and y come from pos; the bubble keeps its own depth.
            pos.z = _bubble.transform.position.z;
            _bubble.transform.position = pos;

            _label.text = content;
            // printedSize is read after the text is set, so it measures the new content.
            float printedLen = _label.printedSize.x;

            float delayTime = 1000f;

            UISprite bgSp = _bubble.transform.Find("BG").gameObject.GetComponent<UISprite>();

            if (printedLen >= MaxLen)//不变    动画  小喇叭朝左  文字  正对着小喇叭   0   textLen-166
            {
                bgSp.width = 369;

                // Seat 1 starts at x 0. Other seats start shifted right by printedLen - 334: text
                // 400 wide gives 66.
                float x = this.Index == 1 ? 0 : (printedLen - 166 - 168);
                _label.gameObject.transform.localPosition = new Vector3(x, 0, 0);
            }
            else//伸缩  小喇叭朝左  文字   朝对着小喇叭  
            {
                // Short text needs no scroll, so a single 4000 delay is its whole display time.
                delayTime = 4000f;
                bgSp.width = (int)printedLen + deltaX;
                _label.gameObject.transform.localPosition = Vector3.zero;
            }
            Log.D(ELogTag.Chat, "Chat Text Click  step5 ");
            // Each seat has its own timer name. Any earlier registration is removed first, so a
            // new message restarts the countdown.
            string timerName = "ChatBubbleTimer " + Index;
            GameTimer.GetInstance().UnRegister(timerName);
            GameTimer.GetInstance().Register(timerName, delayTime, 1, OnTimeTick);
            this.Life = State.Clock;
            _bubble.SetActive(true);
            Log.D(ELogTag.Chat, "Chat Text Click  step6 ");
        }

        private void Hide()
        {
            if (_bubble != null)
            {
                _bubble.SetActive(false);
            }
        }

        /// <summary>
        /// Runs when the scroll tween ends: it marks ClockEnd and waits StartDuration, and the next
        /// tick hides the bubble.
        /// </summary>
        private void OnFinish()
        {
            if (_bubble != null)
            {
                this.Life = State.ClockEnd;
                GameTimer.GetInstance().Register("ChatBubbleTimer " + Index, Bubble.StartDuration, 1, OnTimeTick);
            }
        }

        private void OnTimeTick(int count, float sec)
        {
            if (_bubble == null || _label == null)
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step7 return ");
                return;
            }

            //动画阶段，被手动中断，暂无方法可阻止已经注册的 定时回调
            if ((_label != null && _label.printedSize.x < MaxLen) || this.Life == State.ClockEnd)
            {
                Log.D(ELogTag.Chat, "Chat Text Click  step8 return ");
                this.Hide();
                return;
            }

            float printedLen = _label.printedSize.x;

            // A fresh tween is added each time and is removed by ShowBubble or Stop.
            TweenPosition tp = _label.gameObject.AddComponent<TweenPosition>();
            tp.from = _label.gameObject.transform.localPosition;
            // Seat 1 scrolls left to 342 - printedLen - 8, so text 400 wide ends at -66. Other
            // seats scroll back from their offset to 0.
            tp.to = new Vector3((this.Index == 1 ? 342 - printedLen - 8 : 0), 0, 0); //8  为了让阴影也留个缝隙而已
            tp.style = UITweener.Style.Once;
            tp.SetOnFinished(OnFinish);

            float dis = Mathf.Abs(tp.from.x - tp.to.x);

            // The duration comes from the distance, so every scroll moves at Speed: from 0 to -66
            // lasts 66/70 ≈ 0.94 seconds.
            tp.duration = dis / Speed;
            this.Life = State.Tween;
            Log.D(ELogTag.Chat, "Chat Text Click  step7 return ");//担心松开快，这个打印不出来
        }

        //手动强行停止
        public void Stop()
        {
            if (Life == State.Die)
                return;

            if (this.Life == State.Clock)//停止 定时器
            {
                GameTimer.GetInstance().UnRegister("ChatBubbleTimer " + this.Index);
            }
            else if (this.Life == State.Tween && _label != null)//停止  位移
            {
                TweenPosition tp = _label.gameObject.GetComponent<TweenPosition>();
                if (tp != null)
                    GameObject.Destroy(tp);
            }
            this.Hide();
        }

        //彻底销毁
        public void Destroy()
        {
            this.Stop();

            _label = null;
            if (_bubble != null)
            {
                GameObject.Destroy(_bubble);
                _bubble = null;
            }
        }

        /// <summary>
        /// Die is the default value, so a new Bubble counts as not shown.
        /// </summary>
        public enum State : int
        {
            Die = 0,//已消失
            Clock = 1,//维持
            Tween = 2,//伸展
            ClockEnd = 3,//动画消失
        }
    }//!class
}//!name
