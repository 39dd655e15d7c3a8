/*
 * Drives the online reward box button, which sits in the home scene or in one of four game rooms.
 * OpenUI binds to that scene's button and asks the server for activity type 18 data. The mediator
 * then calls refreshChargeData, which reads ActivityModel.OnlineRewardBoxData and either hides the
 * button, marks it claimable, or starts a one-second countdown timer. A click while the box is
 * claimable requests the next box's prize; ShowOnlineAward then plays the reward animation and
 * asks for the data again when it ends, closing the loop. Initialize must run first, and OnDestroy
 * removes the listener, the coroutine and both timers.
 */
using System;
using pocket.tencent.com;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.tencent.com
{
    public class ActOnlineRewardBoxUI : View
    {
        public const string NAME = "ActOnlineRewardBoxUI";
        /// <summary>
        /// Assigned in Initialize and cleared in OnDestroy.
        /// </summary>
        public static ActOnlineRewardBoxUI instacne = null;
        private const string TimerName = "ActOnlineRewardBoxUI";
        /// <summary>
        /// Static, so every instance shares it. It becomes true only when refreshChargeData sees
        /// box state 2. It is cleared on a click, in the hidden states and when the countdown
        /// starts.
        /// </summary>
        private static bool mBtnGetState = false;

        /// <summary>
        /// Home-scene sprite names: the closed box while counting down, the claimable box in state
        /// 2, and the open box during PlayOpenEffect.
        /// </summary>
        private const string SpriteNameClose = "Cube1";
        private const string SpriteNameCanOpen = "Cube2";
        private const string SpriteNameOpening = "Cube3";

        /// <summary>
        /// Set in OpenUI. It decides which button is bound, and whether the sprite and label or the
        /// red point are updated.
        /// </summary>
        private ORBSceneType mSceneType;

        private GameObject mUIRoot;
        private UISprite mUISprite;
        private UILabel mUIStateLabel;
        private UILabel mUIRewardLabel;
        private GameObject mRedPoint;
        /// <summary>
        /// Optional effect children: the half effect is shown while the box is claimable, and the
        /// all effect when it opens.
        /// </summary>
        private GameObject onine_reward_open_half;
        private GameObject onine_reward_open_all;

        [Inject]
        public IActivityModel ActivityModel { get; set; }

        public void OnClickIcon(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1.0f);

            // The red point is hidden on any click, even when the box is not yet claimable.
            if (mRedPoint)
            {
                mRedPoint.SetActive(false);
            }
            // Until the box is claimable, a click only shows a toast. The flag is cleared before
            // the request so that a second click cannot send another request before the next
            // refresh.
            if (mBtnGetState == false)
            {
                MessageManager.GetInstance().Toast("再过一会儿就能领取哦~");
                return;
            }
            mBtnGetState = false;

            // The prize index is the number of boxes opened today plus one. For example, after two
            // opens it asks for prize 3, which is the same config entry that refreshTime reads.
            int[] prizeIndex = new int[] { ActivityModel.OnlineRewardBoxData.iOpenBoxCountToday + 1 };
            GameSvrLogic.Instance().ReqActivityPrize(35, prizeIndex);
        }

        /// <summary>
        /// Swaps the claimable effect for the open effect. Only the home scene also changes the
        /// sprite.
        /// </summary>
        private void PlayOpenEffect()
        {
            if (onine_reward_open_half)
            {
                onine_reward_open_half.SetActive(false);
            }
            if (onine_reward_open_all)
            {
                onine_reward_open_all.SetActive(true);
            }
            if (mSceneType == ORBSceneType.HOMESCENE)
            {
                mUISprite.spriteName = SpriteNameOpening;
            }
        }

        /// <summary>
        /// Identifies where the button lives. OpenUI maps each value to a button object.
        /// </summary>
        public enum ORBSceneType
        {
            HOMESCENE = 0,
            LUCK28_ROOM,
            BLACKJACK_ROOM,
            HUNDRED_ROOM,
            STUFFY_BRAND_ROOM,
        }

        public void OpenUI(ORBSceneType sceneType)
        {
            mSceneType = sceneType;
            if (sceneType == ORBSceneType.HOMESCENE)
            {
                // The home-scene button is found by path under UI Root, while each room view
                // exposes its own button directly.
                var uiRootObj = GameObject.Find("UI Root");
                var btnTrans = uiRootObj.transform.Find("HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/OnlineRewardBox");
                if (btnTrans != null)
                    mUIRoot = btnTrans.gameObject;
            }
            else if (sceneType == ORBSceneType.LUCK28_ROOM)
            {
                if (Luck25GameMainView.Instance != null)
                    mUIRoot = Luck25GameMainView.Instance.btnOnlineReward;
            }
            else if (sceneType == ORBSceneType.BLACKJACK_ROOM)
            {
                if (BlackJackGameMainView.Instance != null)
                    mUIRoot = BlackJackGameMainView.Instance.btnOnlineReward;
            }
            else if (sceneType == ORBSceneType.HUNDRED_ROOM)
            {
                if (HundredGameMainView.Instance != null)
                    mUIRoot = HundredGameMainView.Instance.btnOnlineReward;
            }
            else if (sceneType == ORBSceneType.STUFFY_BRAND_ROOM)
            {
                if (StuffyBrandGameMainView.Instance != null)
                    mUIRoot = StuffyBrandGameMainView.Instance.btnOnlineReward;
            }

            // If no button was found and none was bound earlier, nothing is wired up, and later
            // refreshChargeData calls return early.
            if (mUIRoot == null)
            {
                Log.E(ELogTag.Activity, "ActOnlineRewardBoxUI OpenUI failed. mUIRoot is null.");
                return;
            }

            // Sprite, StateLabel and RewardLabel are looked up without null checks. The red point
            // and both effects are optional.
            mUISprite = mUIRoot.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
            mUIStateLabel = mUIRoot.transform.Find("StateLabel").gameObject.GetComponent<UILabel>();
            mUIRewardLabel = mUIRoot.transform.Find("RewardLabel").gameObject.GetComponent<UILabel>();
            var redPointTf = mUIRoot.transform.Find("RedPoint");
            if (redPointTf)
            {
                mRedPoint = redPointTf.gameObject;
            }
            var effectTf = mUIRoot.transform.Find("effect_open_all");
            if (effectTf)
            {
                onine_reward_open_all = effectTf.gameObject;
            }
            effectTf = mUIRoot.transform.Find("effect_open_half");
            if (effectTf)
            {
                onine_reward_open_half = effectTf.gameObject;
            }

            // The reward label stays hidden and empty until ShowOnlineAward fills it.
            mUIRewardLabel.gameObject.SetActive(false);
            mUIRewardLabel.text = string.Empty;
            UIEventListener.Get(mUIRoot).onClick = OnClickIcon;
            //在线领宝箱每次打开图标时，重新获取当前信息
            GameSvrLogic.Instance().ReqActivityInfo(18);
        }

        /// <summary>
        /// The mediator calls this in OnRegister to publish the instance and to start listening for
        /// Event24.
        /// </summary>
        public void Initialize()
        {
            instacne = this;
            Messenger.AddListener("Event24", OnSecondDayEvent);
        }

        /// <summary>
        /// StopCoroutine by name works because refreshChargeData starts DelayClose by name. Both
        /// timers are unregistered so their callbacks stop once the component is gone.
        /// </summary>
        protected override void OnDestroy()
        {
            StopCoroutine("DelayClose");
            instacne = null;
            Messenger.RemoveListener("Event24", OnSecondDayEvent);

            GameTimer.GetInstance().UnRegister("ShowOnlineAward");
            GameTimer.GetInstance().UnRegister(TimerName);
            base.OnDestroy();
        }

        /// <summary>
        /// Destroys only this component, and Unity then runs OnDestroy.
        /// </summary>
        public void Destroy()
        {
            Destroy(this);
        }

        private void OnTimer(int currCount, float millisecond = 0)
        {
            refreshTime();
        }

        /// <summary>
        /// Called by the mediator on each activity type 18 response. It returns early until OpenUI
        /// has bound a button.
        /// </summary>
        public void refreshChargeData()
        {
            if (mUIRoot == null)
            {
                return;
            }

            Log.D(ELogTag.Activity, string.Format("OnlineRewardBoxData iCurrentBoxState:{0} iOpenBoxCountToday:{1} llCurrentBoxBeginTime:{2}",
                    ActivityModel.OnlineRewardBoxData.iCurrentBoxState,
                    ActivityModel.OnlineRewardBoxData.iOpenBoxCountToday,
                    ActivityModel.OnlineRewardBoxData.llCurrentBoxBeginTime));

            // The button is hidden once today's opened count reaches the number of configured
            // boxes, for example five entries and five opens. It is also hidden outside the home
            // scene while the tutorial runs.
            var infoList = ConfigManager.GetInstance().GetConfigList<global::com.tencent.branevik.happy28.TPackageOnline>();
            if (infoList == null
                || ActivityModel.OnlineRewardBoxData.iOpenBoxCountToday >= infoList.Count)
            {
                mUIRoot.SetActive(false);
                mBtnGetState = false;
                return;
            }
            else
            {
                if (Application.loadedLevelName != "HomeScene"
                    && TutorialSystem.GetInstance().IsTutorial == true)
                {
                    mUIRoot.SetActive(false);
                    mBtnGetState = false;
                    return;
                }
            }

            // Both effects are reset so that each branch below starts with none shown.
            if (onine_reward_open_all)
            {
                onine_reward_open_all.SetActive(false);
            }
            if (onine_reward_open_half)
            {
                onine_reward_open_half.SetActive(false);
            }

            // States 0 and 3 hide the button, and state 3 also clears the red point.
            if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 0)
            {
                mUIRoot.SetActive(false);
                mBtnGetState = false;
            }
            else if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 3)
            {
                mUIRoot.SetActive(false);
                if (mRedPoint)
                {
                    mRedPoint.SetActive(false);
                }
                mBtnGetState = false;
            }
            else if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 2)
            {
                // In the hundred room the button's visibility is left unchanged. In every other
                // scene it is hidden during the tutorial.
                if (mSceneType != ORBSceneType.HUNDRED_ROOM)
                {
                    mUIRoot.SetActive(!TutorialSystem.GetInstance().IsTutorial);
                }
                // The home scene shows the claimable sprite and label, while other scenes show the
                // red point instead.
                if (mSceneType == ORBSceneType.HOMESCENE)
                {
                    mUISprite.spriteName = SpriteNameCanOpen;
                    mUIStateLabel.text = "打开";
                }
                else if (mRedPoint)
                {
                    mRedPoint.SetActive(true);
                    mUIStateLabel.text = string.Empty;
                }
                mBtnGetState = true;

                if (onine_reward_open_half)
                {
                    onine_reward_open_half.SetActive(true);
                }
            }
            else if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 1)
            {
                // State 1 needs an Animation on the reward label. Without one, no countdown
                // starts.
                Animation anim = mUIRewardLabel.gameObject.GetComponent<Animation>();
                if (anim == null)
                {
                    return;
                }
                // If the reward animation is still playing, the switch waits for the rest of the
                // clip plus half a second. For example, a 2 s clip at 0.5 s waits 2.0 s.
                if (anim.isPlaying == true)
                {
                    AnimationState state = anim[anim.clip.name];
                    float deltaTime = anim.clip.length - state.time + 0.5f;
                    StartCoroutine("DelayClose", deltaTime);
                }
                else
                {
                    SwitchStartSatate();
                }
            }
        }

        System.Collections.IEnumerator DelayClose(float delay)
        {
            yield return new WaitForSeconds(delay);
            SwitchStartSatate();
        }

        /// <summary>
        /// Enters the counting-down look. The label is updated once right away, then OnTimer
        /// refreshes it every 1000 ms. Unregistering first keeps only one timer under TimerName.
        /// </summary>
        private void SwitchStartSatate()
        {
            mBtnGetState = false;
            if (mUIRoot && mSceneType != ORBSceneType.HUNDRED_ROOM)
            {
                mUIRoot.SetActive(!TutorialSystem.GetInstance().IsTutorial);
            }
            if (mSceneType == ORBSceneType.HOMESCENE)
            {
                mUISprite.spriteName = SpriteNameClose;
            }
            else if (mRedPoint)
            {
                mRedPoint.SetActive(false);
            }
            refreshTime();
            GameTimer.GetInstance().UnRegister(TimerName);
            GameTimer.GetInstance().Register(TimerName, 1000, 0, OnTimer);
        }

        private void refreshTime()
        {
            // The countdown stays 0 when the config entry is missing, so the end time equals the
            // begin time.
            int countDown = 0;
            var onlineCfg = ConfigManager.GetInstance().GetConfig<global::com.tencent.branevik.happy28.TPackageOnline>(ActivityModel.OnlineRewardBoxData.iOpenBoxCountToday + 1);
            if (onlineCfg != null)
            {
                countDown = onlineCfg.CountDown;
            }
            else
            {
                Log.E(ELogTag.Activity, "ActOnlineRewardBoxUI Can't Find TPackageOnline");
            }
            // The end time is the box's begin time plus the configured seconds. For example, a
            // begin of 10:00:00 with CountDown 300 and a server time of 10:03:20 shows 100 seconds
            // left.
            DateTime dtBegin = TimeHelper.ConvertUtcToDateTime((ulong)ActivityModel.OnlineRewardBoxData.llCurrentBoxBeginTime);
            DateTime dtEnd = dtBegin.AddSeconds(countDown);
            DateTime now = TimeHelper.ServerTime();
            TimeSpan startSpan = dtEnd - now;
            if (startSpan.TotalSeconds > 0)
            {
                mUIStateLabel.text = TimeHelper.FormatDiffTime((int)startSpan.TotalSeconds);
            }
            else
            {
                // At or past the end, fresh data is requested and the timer stops. The response
                // brings the view back through refreshChargeData.
                GameSvrLogic.Instance().ReqActivityInfo(18);
                GameTimer.GetInstance().UnRegister(TimerName);
            }
        }

        /// <summary>
        /// Handles Event24. Fresh data is requested only in states 0 and 3, the states that hide
        /// the button.
        /// </summary>
        private void OnSecondDayEvent()
        {
            if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 0)
            {
                GameSvrLogic.Instance().ReqActivityInfo(18);
            }
            else if (ActivityModel.OnlineRewardBoxData.iCurrentBoxState == 3)
            {
                GameSvrLogic.Instance().ReqActivityInfo(18);
            }
        }

        /// <summary>
        /// Called by the mediator with the first prize item's iPara.
        /// </summary>
        public void ShowOnlineAward(int prize)
        {
            PlayOpenEffect();
            GameSound.Instance.Play("GetReward", 1.0f);

            mUIRewardLabel.gameObject.SetActive(true);
            mUIRewardLabel.text = "+" + prize.ToString();

            Animation anim = mUIRewardLabel.gameObject.GetComponent<Animation>();
            if (anim == null)
            {
                return;
            }

            // The delay defaults to one second and becomes the clip length when the
            // HomeSceneMenu_OnlineReward state exists. Every scene type plays that same clip.
            float delay = 1f;
            if (mSceneType == ORBSceneType.HOMESCENE)
            {
                // 播放 领取飞的特效/换箱子动作 
                AnimationState state = anim["HomeSceneMenu_OnlineReward"];
                if (state)
                {
                    anim.Play(state.name);
                    delay = state.length;
                }
            }
            else if (mSceneType == ORBSceneType.LUCK28_ROOM
                || mSceneType == ORBSceneType.BLACKJACK_ROOM
                || mSceneType == ORBSceneType.HUNDRED_ROOM
                || mSceneType == ORBSceneType.STUFFY_BRAND_ROOM)
            {
                AnimationState state = anim["HomeSceneMenu_OnlineReward"];
                if (state)
                {
                    anim.Play(state.name);
                    delay = state.length;
                }
            }

            // The delay is in seconds but the timer takes milliseconds, so a 1.5 s clip gives
            // 1500. The callback hides the label and requests data, which moves the box into its
            // next state.
            GameTimer.GetInstance().Register("ShowOnlineAward", delay * 1000, 1, (int count, float millisecond) =>
              {
                  mUIRewardLabel.gameObject.SetActive(false);
                  GameSvrLogic.Instance().ReqActivityInfo(18);
              });
        }
    }
}
