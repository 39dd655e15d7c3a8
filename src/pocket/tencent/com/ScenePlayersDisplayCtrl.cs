/*
 * Panel listing every player in the hundred room, richest first, three per row in a reusable grid.
 * ShowView loads the prefab under the main view's people parent, and Awake claims the static
 * instance. OnEnable requests the room data and reveals the grid after the open animation, and the
 * reply fills the rows. Closing plays the shrink animation, then disposes the prefab asset and
 * destroys the object. The HundredNeedCloseOtherPanel message closes it the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
    public class ScenePlayersDisplayCtrl : MonoBehaviour
    {
        public const string VIEW_RES_NAME = "ScenePlayersDisplayView";

        public GameObject CloseBtn;
        public UIScrollView playersScrollView;
        public Animation UIAnimation;
        public UILabel NoneTips;
        public UILabel lb_allPlayersNum;

        /// <summary>
        /// Static singleton; OnDestroy clears it only while it still points at this object.
        /// </summary>
        private static ScenePlayersDisplayCtrl _instance;
        private bool isDestroyed;
        /// <summary>
        /// Set by ShowView just before instantiating and cleared in Awake; together with _instance
        /// it stops the view from opening twice.
        /// </summary>
        private static bool _isLoading = false;

        private HundredModel hundredModel;
        private ReusableGridView playersGridView;
        private ScenePlayersDisplayHandler playersGridHandler;

        [HideInInspector]
        public List<CQuestInfoDetail> DataCache;

        #region MonoBehaviour

        void Awake()
        {
            // A newly created view replaces and destroys an older one.
            if (_instance != null)
            {
                Destroy(_instance.gameObject);
            }
            _instance = this;
            _isLoading = false;
            hundredModel = DataReader.GetInstance().GetHundredModel();
            RegisterEvent();
        }

        void OnEnable()
        {
            // The room request is sent only in HundredScene; in other scenes the list stays empty.
            if (Application.loadedLevelName == "HundredScene")
            {
                GameSvrLogic.Instance().ReqHPUserFetchRoom(DataReader.GetInstance().GetHundredModel().RoomId, OnRspHPRoomProtocol);
            }

            lb_allPlayersNum.text = string.Empty;
            playersScrollView.gameObject.SetActive(false);
            // Cancelled first, so re-enabling does not leave two reveals pending; the grid stays
            // hidden for the open clip's length.
            this.CancelInvoke("ShowGridView");
            this.Invoke("ShowGridView", UIAnimation.GetClip("tongyongfangda").length);
        }

        void Start()
        {
            playersGridHandler = new ScenePlayersDisplayHandler();
            playersGridView = ReusableGridView.CreateReusableGridView(playersScrollView, playersGridHandler, UIWidget.Pivot.Center);
        }

        void OnDestroy()
        {
            UnRegisterEvent();
            if (_instance == this)
            {
                _instance = null;
            }
            // Lets OnRspHPRoomProtocol drop replies that arrive after destruction.
            isDestroyed = true;
        }
        #endregion

        #region BaseHuzi

        private void RegisterEvent()
        {
            UIEventListener uiButtonListener = UIEventListener.Get(CloseBtn);
            uiButtonListener.onClick = OnCloseBtnClick;

            Messenger.AddListener("HundredNeedCloseOtherPanel", OnHundredNeedCloseOtherPanel);
        }

        private void UnRegisterEvent()
        {
            Messenger.RemoveListener("HundredNeedCloseOtherPanel", OnHundredNeedCloseOtherPanel);
        }

        private void OnHundredNeedCloseOtherPanel()
        {
            Close();
        }

        #region MessageHandle
        void OnRspHPRoomProtocol(CRspHPRoomProtocol response)
        {
            if (isDestroyed)
            {
                return;
            }

            // Responses for other commands are ignored, and error results are only logged.
            if (response != null && response.nMsgID == (Int32)pocket.ROOM_CMD.eCmd_READ_HP_FETCH_ROOM)
            {
                Pocket.CRspHPUserFetchRoomMsgPara fetch = response.stHPRoomRspMsg.stCRspHPUserFetchRoomMsgPara;

                if (response.iResult == 0 && fetch != null)
                {
                    Log.D(ELogTag.Hundred, "sceneplayersdisplayctrl->OnRspHPRoomProtocol() tableData={0}, playersNum={1}",
                        fetch.stTableData, (fetch.stTableData == null) ? (-1) : fetch.stTableData.iPlayerCount);
                    RefreshView(fetch.stTableData);
                }
                else
                {
                    Log.E(ELogTag.Hundred, "sceneplayersdisplayctrl->OnRspHPRoomProtocol() iResult={0}, fetch={1}", response.iResult, fetch);
                }
            }
        }

        #endregion

        #endregion

        #region ReusableGridView

        private void ShowGridView()
        {
            playersScrollView.gameObject.SetActive(true);
            if (playersGridView != null)
            {
                playersGridView.ResetUI();
            }
        }

        public void RefreshView(CHPTableData tableData)
        {
            if (tableData == null)
            {
                return;
            }

            // The label is set before the empty check, so zero players shows "0" while the grid
            // keeps its previous list.
            lb_allPlayersNum.text = tableData.iPlayerCount.ToString();

            List<CHPPlayerInfo> AllPlayerList = new List<CHPPlayerInfo>();
            for (int i = 0; i < tableData.iPlayerCount; i++)
            {
                AllPlayerList.Add(tableData.astAllPlayerData[i]);
            }

            if (AllPlayerList.Count <= 0)
            {
                return;
            }

            AllPlayerList.Sort(ComparerPlayer);

            List<CHPPlayerInfo[]> combineList = new List<CHPPlayerInfo[]>();
            // Players are grouped into rows of 3, with the last row padded by null: 7 players give
            // rows [0,1,2], [3,4,5] and [6,null,null].
            for (int i = 0; i < AllPlayerList.Count; i += 3)
            {
                CHPPlayerInfo[] playerInfo = new CHPPlayerInfo[3];
                combineList.Add(playerInfo);
                for (int j = 0; j < 3; j++)
                {
                    if ((i + j) < AllPlayerList.Count)
                    {
                        playerInfo[j] = AllPlayerList[i + j];
                    }
                    else
                    {
                        playerInfo[j] = null;
                    }
                }
            }

            playersGridHandler.SetList(combineList);
            if (playersGridView != null)
            {
                playersGridView.ResetUI();
            }

        }

        /// <summary>
        /// Sorts by coins, highest first. Players with equal coins compare equal and keep no
        /// stable order.
        /// </summary>
        protected virtual int ComparerPlayer(CHPPlayerInfo x, CHPPlayerInfo y)
        {
            int result = 0;
            if (x.llCoinNum > y.llCoinNum)
            {
                result = -1;
            }
            else if (x.llCoinNum < y.llCoinNum)
            {
                result = 1;
            }
            return result;
        }

        #endregion

        #region Button

        public void OnCloseBtnClick(GameObject obj)
        {
            Close();
        }

        public void Close()
        {
            // PlayQueued waits for any clip that is still playing. The destroy is scheduled after
            // the shrink clip's length.
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // CloseUIDelay is called by name, so renaming it silently breaks closing.
            this.Invoke("CloseUIDelay", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        #endregion

        #region ViewManage

        private void CloseUIDelay()
        {
            AssetManager.GetInstance().DisposeAsset(VIEW_RES_NAME, eAssetType.UIPrefab);
            Destroy(gameObject);
        }
        public static void ShowView ()
        {
            // Returns when a view is already loading or open.
            if (_isLoading == true || _instance != null)
            {
                return;
            }

            Asset asset = AssetManager.GetInstance().LoadAsset(VIEW_RES_NAME, eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
            {
                return;
            }
             

            HundredGameMainView mainView = HundredController.GetInstance().GameMainView;
            // Without the main view's people parent nothing is created, and _isLoading stays
            // false.
            if (null == mainView  || mainView.peopleViewParent == null)
            {
                return;
            }
            // Set just before instantiation; the new view's Awake clears it and takes _instance.
            _isLoading = true;

            GameObject rankViewObj = asset.Instantiate() as GameObject;
            if (rankViewObj == null)
            {
                return;
            }

            rankViewObj.name = VIEW_RES_NAME;
            // The view is parented under the people view, and its scale is then reset because
            // assigning transform.parent keeps the world scale.
            rankViewObj.transform.parent = mainView.peopleViewParent;
            rankViewObj.transform.localScale = Vector3.one;  //重置缩放
        }

       
          
        #endregion
    }
}
