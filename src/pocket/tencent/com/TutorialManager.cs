/*
 * Singleton that drives tutorial steps. Each step maps to bit (5 + step) of GameInfo's tutorState,
 * and a step counts as done when its bit is set. Showing a step asks the server to set that bit.
 * The main tutorial panel and the two game-specific tutorial managers are loaded lazily under "UI
 * Root" and then reused. ShowTutorialEntry uses a config value to pick which game tutorial opens,
 * and first requests that game's reward, which is granted only while the same step bit is still
 * clear.
 */
using UnityEngine;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class TutorialManager
    {
        private GameObject _tutorialPanelObj = null;
        private TutorialMainView _tutorialMainView = null;
        /// <summary>
        /// Button highlighted by the current step; its click handler is detached in OnClickBtn.
        /// </summary>
        private GameObject _oldBtnObj = null;

        private BlackJackTutorialsMgr _BlackJackTutorialsMgr = null;
        private StuffyBrandTutorialsMgr _StuffyBrandTutorialsMgr = null;

        private static TutorialManager m_instance = null;
        private static object m_lockHelper = new object();

        /// <summary>
        /// Checked only by CheckTutorialStepCanShow, so it gates ShowTutorialMainView but not the
        /// game-specific Show methods.
        /// </summary>
        public bool IsOpenNewTutorial { get; set; }
        /// <summary>
        /// Set by the game-specific Show methods and cleared by the matching Close methods.
        /// </summary>
        public bool IsTutorialIntroductionAndQuestion { get; set; }

        public int BlackJackAnswerNumber { get; set; }

        public int StuffyBrandAnswerNumber { get; set; }

        private TutorialManager() { }

        //这里采用最简单的双重校验（JDK1.5+）方式
        public static TutorialManager GetInstance()
        {
            if (m_instance == null)
            {
                // Double-checked locking: the second null test stops two threads that both passed
                // the first test from creating two instances.
                lock (m_lockHelper)
                {
                    if (m_instance == null)
                        m_instance = new TutorialManager();
                }
            }

            return m_instance;
        }

        /// <summary>
        /// 检查当前步骤，是否可以触发
        /// </summary>
        bool CheckTutorialStepCanShow(TutorialNewStep nowStep)
        {
            if (!IsOpenNewTutorial)
            {
                return false;
            }
            // For example, step value 3 gives 1 << 8 = 256. C# masks ulong shift counts to the
            // range 0-63, so step values above 58 wrap to low bits.
            ulong stepValue = ((ulong)1 << (5 + (int)nowStep));
            bool state = ((GameInfo.Instance().tutorState & (ulong)stepValue) != (ulong)0);
            if (!state)
            {
                // A step may show only when its bit is still clear.
                return true;
            }

            return false;
        }

        public void SaveTutorialState(TutorialNewStep nowStep)
        {
            ulong stepValue = ((ulong)1 << (5 + (int)nowStep));
            bool state = ((GameInfo.Instance().tutorState & (ulong)stepValue) != (ulong)0);
            if (!state)
            {
                // The server receives the full state ORed with the step bit; this method does not
                // change the local tutorState.
                GameSvrLogic.Instance().SyncTutor(Pocket.ClientCommonOperType.CLIENTCOMMON_OPER_SET, GameInfo.Instance().tutorState | stepValue);
            }
        }

        public void ShowTutorialMainView(TutorialNewStep nowStep, Transform newRoot, GameObject newBtnObj, float delayShowTips = -1)
        {
            Log.D(ELogTag.Test, "TutorialTest->want ShowTutorialMainView nowStep=" + nowStep);
            if (!CheckTutorialStepCanShow(nowStep))
            {
                return;
            }
            // The step is saved before the panel loads, so it counts as done even if the panel
            // fails to appear.
            SaveTutorialState(nowStep);

            // The previous step's highlighted objects are cleared before the new step is shown.
            ClearTutorialObjRoot();

            _oldBtnObj = newBtnObj;

            // The panel is created once and reused. If "UI Root" is not found, the panel stays
            // wherever it was instantiated.
            if (_tutorialPanelObj == null)
            {
                GameObject root = GameObject.Find("UI Root");

                Asset asset = AssetManager.GetInstance().LoadAsset("NewTutorialPanel", eAssetType.UIPrefab);
                _tutorialPanelObj = asset.Instantiate() as GameObject;
                if (_tutorialPanelObj != null)
                {
                    if (root != null)
                    {
                        _tutorialPanelObj.transform.parent = root.transform;
                        _tutorialPanelObj.transform.localPosition = Vector3.zero;
                        _tutorialPanelObj.transform.localScale = Vector3.one;
                    }

                    _tutorialMainView = _tutorialPanelObj.GetComponent<TutorialMainView>();
                }
            }

            if (_tutorialMainView != null)
            {
                _tutorialMainView.ShowMainView(nowStep, newRoot, newBtnObj, delayShowTips);
            }

            if (_oldBtnObj != null)
            {
                // The handler is added again every time a step is shown; if the same button is
                // shown twice without a click in between, it is attached twice.
                UIEventListener.Get(_oldBtnObj).onClick += OnClickBtn;
            }
        }      

        public void ClearTutorialObjRoot()
        {
            if (_tutorialMainView != null)
            {
                _tutorialMainView.ClearTutorialObjRoot();
            }
        }

        void OnClickBtn(GameObject go)
        {
            // This assumes the main view exists, which holds because the handler is attached only
            // by ShowTutorialMainView.
            _tutorialMainView.CloseMainView();
            // The handler is detached from the most recently highlighted button, whichever object
            // was clicked.
            UIEventListener.Get(_oldBtnObj).onClick -= OnClickBtn;
            ClearTutorialObjRoot();
        }

        public void CloseMainView()
        {
            if (_tutorialMainView != null)
            {
                _tutorialMainView.CloseMainView();
            }
        }

        public void ShowTutorialBlackJack(TutorialNewStep nowStep)
        {
            Log.D(ELogTag.Test, "TutorialTest->want ShowTutorialBlackJack nowStep=" + nowStep);

            IsTutorialIntroductionAndQuestion = true;
   
            // Unlike ShowTutorialMainView, this method does not check whether the step was already
            // done, so the view is always shown.
            SaveTutorialState(nowStep);

            if (_BlackJackTutorialsMgr == null)
            {
                GameObject root = GameObject.Find("UI Root");

                Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackTutorialsMgr", eAssetType.UIPrefab);
                GameObject obj = UnityEngine.GameObject.Instantiate(asset.Value) as GameObject;
                if (obj != null)
                {
                    if (root != null)
                    {
                        obj.transform.parent = root.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                    }

                    _BlackJackTutorialsMgr = obj.GetComponent<BlackJackTutorialsMgr>();
                }
            }

            if (_BlackJackTutorialsMgr != null)
            {
                _BlackJackTutorialsMgr.ShowMainView(nowStep);
            }
        }

        public void PlayTutorialAutioBlackJack(TutorialNewStep nowStep)
        {
            // Requires ShowTutorialBlackJack to have created the manager first.
            _BlackJackTutorialsMgr.PlayTutorialSound(nowStep);
        }

        public void CloseTutorialsBlackJack(bool closeMgr = false)
        {
            IsTutorialIntroductionAndQuestion = false;
            Log.D(ELogTag.Test, "TutorialTest->want Close TutrialsBlackJack");
            // The flag is cleared on every call, but the manager itself is closed only when
            // closeMgr is true.
            if (_BlackJackTutorialsMgr != null && closeMgr)
            {
                _BlackJackTutorialsMgr.Close();
            }
            GameSound.Instance.ProcessTutorialMusicsVolume();
        }

        /// <summary>
        /// Starts the BlackJack tutorial sequence and then requests entry into fixed room 13. If no
        /// model is available, it stops after starting the sequence.
        /// </summary>
        public void OpenTutorialBlackJackForce()
        {
            TutorialSystem.GetInstance().SetGameIdx(8);
            TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_BLACKJACK);
            SkillViewArgument arg = new SkillViewArgument
            {
                TutorialAssetName = "TutorialSequenceBlackJack"
            };
            SkillViewTrigger.Instance.TriggerSkillView(arg, ref HomeSceneUI.Sequence);
            BJackModel bjModel = DataReader.GetInstance().GetBJackModel();
            if (bjModel == null)
                return;
            bjModel.RoomId = 13;
            GameSvrLogic.Instance().ReqTOUserEnterRoomForTutorial(bjModel.RoomId);
        }

        public void ShowTutorialStuffyBrand(TutorialNewStep nowStep)
        {
            Log.D(ELogTag.Test, "TutorialTest->want ShowTutorialStuffyBrand nowStep=" + nowStep);

            IsTutorialIntroductionAndQuestion = true;

            SaveTutorialState(nowStep);

            if (_StuffyBrandTutorialsMgr == null)
            {
                GameObject root = GameObject.Find("UI Root");

                Asset asset = AssetManager.GetInstance().LoadAsset("StuffyBrandTutorialsMgr", eAssetType.UIPrefab);
                GameObject obj = UnityEngine.GameObject.Instantiate(asset.Value) as GameObject;
                if (obj != null)
                {
                    if (root != null)
                    {
                        obj.transform.parent = root.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                    }

                    _StuffyBrandTutorialsMgr = obj.GetComponent<StuffyBrandTutorialsMgr>();
                }
            }

            if (_StuffyBrandTutorialsMgr != null)
            {
                _StuffyBrandTutorialsMgr.ShowMainView(nowStep);
            }
        }

        /// <summary>
        /// Same flow as OpenTutorialBlackJackForce, but for the StuffyBrand mode, with game index 9
        /// and room 80.
        /// </summary>
        public void OpenTutorialStuffyBrandForce()
        {
            TutorialSystem.GetInstance().SetGameIdx(9);
            TutorialSystem.GetInstance().Start(HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND);
            SkillViewArgument arg = new SkillViewArgument
            {
                TutorialAssetName = "TutorialSequenceStuffyBrand"
            };
            SkillViewTrigger.Instance.TriggerSkillView(arg, ref HomeSceneUI.Sequence);
            StuffyBrandModel slwModel = DataReader.GetInstance().GetStuffyBrandModel();
            if (slwModel == null)
                return;
            slwModel.RoomId = 80;
            GameSvrLogic.Instance().ReqFBUserEnterRoomForTutorial(slwModel.RoomId);
        }

        public void CloseTutorialsStuffyBrand(bool closeMgr = false)
        {
            IsTutorialIntroductionAndQuestion = false;
            Log.D(ELogTag.Test, "TutorialTest->want Close TutrialsStuffyBrand");
            // The flag is cleared on every call, but the manager is closed only when closeMgr is
            // true.
            if (_StuffyBrandTutorialsMgr != null && closeMgr)
            {
                _StuffyBrandTutorialsMgr.Close();
            }
            GameSound.Instance.ProcessTutorialMusicsVolume();
        }

        public void PlayTutorialAutioStuffyBrand(TutorialNewStep nowStep)
        {
            // Requires ShowTutorialStuffyBrand to have created the manager first.
            _StuffyBrandTutorialsMgr.PlayTutorialSound(nowStep);
        }

        public void ShowTutorialEntry()
        {
            Log.D(ELogTag.Test, "TutorialTest->want ShowTutorialEntry ");

            SaveTutorialState(TutorialNewStep.TutorialNewStep_1);
            var cfg = ConfigManager.GetInstance().GetConfig<TTutorialCfg>(1);
            if (cfg == null)
            {
                return;
            }

            // A config value of 3 selects BlackJack; any other value falls through to StuffyBrand.
            if (cfg.Value == 3)//BlackJack
            {
                // The reward is requested before the Show call, which asks the server to set the
                // same step bit that the reward check tests.
                ReqGameReward(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
                GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
            }
            else//StuffyBrand
            {
                ReqGameReward(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
                GetInstance().ShowTutorialStuffyBrand(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
            }
            GameSound.Instance.ProcessTutorialMusicsVolume();
        }

        public void ReqGameReward(TutorialNewStep nowStep)
        {
            // Each reward step is granted only while its bit is clear.
            if (!CheckTutorialStepCanGameReward(nowStep))
            {
                return;
            }

            ClientOperItemProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<ClientOperItemProtocolHandler>();
            if (protocol != null)
            {
                Pocket.CReqClientOperItem para = protocol.GenRequestParam();
                para.iItemID = IDUtil.ID_POCKET_GOLD;
                para.chOperType = (sbyte)Pocket.ItemOper.ITEM_OPER_INC;
                para.chOperReason = (sbyte)Pocket.OperItemReason.OPER_ITEM_REASON_TUTORIAL_REWARD;
                // Only four steps carry a reward: 5776 gold for each welcome step and 6666 for
                // steps 38 and 39. Every other step returns without sending anything.
                if (nowStep == TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome)
                {
                    para.iItemCnt = 5776;
                    para.chSetFreshManFlag = (sbyte)Pocket.ClientFreshManSetFlag.CLIENT_FRESH_MAN_SET_FLAG_BJ;
                }
                else if (nowStep == TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome)
                {
                    para.iItemCnt = 5776;
                    para.chSetFreshManFlag = (sbyte)Pocket.ClientFreshManSetFlag.CLIENT_FRESH_MAN_SET_FLAG_FB;
                }
                else if (nowStep == TutorialNewStep.TutorialNewStep_38)
                {
                    para.iItemCnt = 6666;
                    para.chSetFreshManFlag = (sbyte)Pocket.ClientFreshManSetFlag.CLIENT_FRESH_MAN_SET_FLAG_BJ2;
                }
                else if (nowStep == TutorialNewStep.TutorialNewStep_39)
                {
                    para.iItemCnt = 6666;
                    para.chSetFreshManFlag = (sbyte)Pocket.ClientFreshManSetFlag.CLIENT_FRESH_MAN_SET_FLAG_FB2;
                }
                else
                {
                    return;
                }
                Log.D(ELogTag.Tutorial, "ReqGameReward  iItemCnt:{0} chOperType:{1} para.chSetFreshManFlag:{2}", para.iItemCnt, para.chOperType, para.chSetFreshManFlag);

                ProtocolChannelManager channelMgr = ProtocolChannelManager.Instance();
                // The reply is handled by the protocol handler's own callback, not by this class.
                channelMgr.SendProtocol(protocol, protocol.GetCallback(), ProtocolConfig.ProtocolType.Default);
            }
        }

        public bool CheckTutorialStepCanGameReward(TutorialNewStep nowStep)
        {
            // Uses the same bit test as CheckTutorialStepCanShow, but ignores IsOpenNewTutorial.
            ulong stepValue = ((ulong)1 << (5 + (int)nowStep));
            bool state = ((GameInfo.Instance().tutorState & (ulong)stepValue) != (ulong)0);
            Log.D(ELogTag.Tutorial, "CheckTutorialStepCanGameReward stepValue:{0}, GameInfo.Instance().tutorState:{1}, state:{2}",
                stepValue, GameInfo.Instance().tutorState, state);
            if (!state)
            {
                return true;
            }

            return false;
        }
    }
}
