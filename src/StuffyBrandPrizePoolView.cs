/*
 * Shows the base bet range, a round counter and a row of prize pools, all read from the
 * StuffyBrand model. While enabled it listens to two Messenger events: Event_4432 refreshes the
 * round and pools, and Event_4434 also rewrites the bet range and shows the pools when the table
 * is dealing. Pool entries are cloned from a hidden template under a UIGrid. They are reused
 * across refreshes and hidden when not needed, never destroyed. _lastShowPoolsNum holds how many
 * pools were shown last, so a growing count can slide the pools into their new grid slots.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;
using com.tencent.branevik.happy28;
using System.Collections.Generic;
using DG.Tweening;
public class StuffyBrandPrizePoolView : MonoBehaviour
{
    /// <summary>
    /// 底注，
    /// 奖池轮数
    /// </summary>
    public UILabel lb_baseBet;
    public UILabel lb_round;

    public UIGrid grid_pools;
    public GameObject template_onePool;
    /// <summary>
    /// Pool count from the previous refresh; comparing it with the new count decides whether the
    /// grid repositions.
    /// </summary>
    private int _lastShowPoolsNum = 0;

    private IStuffyBrandModel _stuffyBrandModel;
    private List<StuffyBrandOnePool> _poolsList = new List<StuffyBrandOnePool>();

    /// <summary>
    /// Wraps one cloned pool object; the clone must have a child named HandGoldLab with a UILabel.
    /// </summary>
    private class StuffyBrandOnePool
    {
        private GameObject _root;
        private Transform _trsm;
        public Transform Trsm { get { return _trsm; } }

        /// <summary>
        /// 奖池金钱数
        /// </summary>
        private UILabel lb_gold;

        private int _index;

        public StuffyBrandOnePool(Transform root, int index)
        {
            _root = root.gameObject;
            _trsm = root;
            _index = index;

            lb_gold = root.Find("HandGoldLab").GetComponent<UILabel>();
        }

        public void UpdateGold(long gold)
        {
            // The amount is formatted through PlayerDataUtil with argument 4 and wrapped in bold
            // markup.
            lb_gold.text = string.Format("[b]{0}[/b]", PlayerDataUtil.MoneyToString(gold, 4));
        }

        public void ShowHide(bool show)
        {
            _root.SetActive(show);
        }
    }


    void Awake()
    {
        // The model is fetched here, before OnEnable registers the handlers that read it. Hiding
        // the template means clones start inactive until ShowHide(true).
        _stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        template_onePool.SetActive(false);
    }

    void OnEnable()
    {
        InitEvnetListener();
    }

    void OnDisable()
    {
        // Removing with the same names and handlers used in InitEvnetListener keeps a disabled
        // view from receiving events.
        UninitEvnetListener();
    }

    void InitEvnetListener()
    {
        Messenger<bool>.AddListener("Event_4432", RefreshRoundPoolView);
        Messenger.AddListener("Event_4434", OnSitTableUpdateView);
    }

    void UninitEvnetListener()
    {
        Messenger<bool>.RemoveListener("Event_4432", RefreshRoundPoolView);
        Messenger.RemoveListener("Event_4434", OnSitTableUpdateView);
    }

    private void OnSitTableUpdateView()
    {
        UpdateBaseTip();
        RefreshRoundPoolView(false);
        CFBTableData tableData = _stuffyBrandModel.GetTableData();
        if (tableData != null)
        {
            // Pools are forced visible only while the table is dealing; in any other state the
            // grid's visibility is left as it was.
            if (tableData.bTableStatus == (int)Pocket.GameEnum.ECFBTableState.CFB_TABLE_DEALING)
            {
                ShowHidePools(true);
            }
        }
    }

    private void UpdateBaseTip()
    {
        CFBGameConfig gameConfigData = _stuffyBrandModel.GetGameConfigData();
        TPVPMatchCfg configNode = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
        if (gameConfigData == null || configNode == null)
        {
            return;
        }

        // The bet range runs from the first to the last entry (index bMultiCount-1) of the first
        // bet list's multipliers. For example, multipliers [100, 500, 1000] with count 3 give 100
        // to 1000.
        string strMinRange = PlayerDataUtil.MoneyToString(gameConfigData.astBetListArray[0].MultiArray[0], 4);
        string strMaxRange = PlayerDataUtil.MoneyToString(gameConfigData.astBetListArray[0].MultiArray[gameConfigData.astBetListArray[0].bMultiCount - 1], 4);
        lb_baseBet.text = string.Format(ConfigManager.GetInstance().GetLanguage("#150001"), strMinRange, strMaxRange);

        // The round is written as 0 here; OnSitTableUpdateView calls RefreshRoundPoolView right
        // after, which fills in the real round index.
        lb_round.text = string.Format(ConfigManager.GetInstance().GetLanguage("#150002"), configNode.Name.Substring(4), 0, gameConfigData.iMaxGameRound);
    }

    private void RefreshRoundPoolView(bool needPoolAnim = false)
    {
        CFBTableData tableData = _stuffyBrandModel.GetTableData();
        CFBGameConfig gameConfigData = _stuffyBrandModel.GetGameConfigData();
        TPVPMatchCfg configNode = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
        if (tableData == null || gameConfigData == null || configNode == null)
        {
            return;
        }

        lb_round.text = string.Format(ConfigManager.GetInstance().GetLanguage("#150002"), configNode.Name.Substring(4), tableData.bRoundIdx, gameConfigData.iMaxGameRound);

        var poolGolds = new List<long>();
        // Only the first bPrizePoolCount entries are read. Non-positive ones are logged and
        // dropped, so [500, 0, 300] yields two pools, 500 and 300.
        for (int i = 0; i < tableData.bPrizePoolCount; ++i)
        {
            if (tableData.PrizePoolInfo[i] > 0)
            {
                poolGolds.Add(tableData.PrizePoolInfo[i]);
            }
            else
            {
                Log.D(ELogTag.StuffyBrand, "StuffyBrandPrizePoolView->RefreshRoundPoolView() pools has invalid value,index={0}, value={1}"
                    , i, tableData.PrizePoolInfo[i]);
            }
        }
        RefreshPools(poolGolds, needPoolAnim);
    }

    private void RefreshPools(List<long> poolsGold, bool needAnim)
    {
        bool flyit = false;
        // The slide is enabled only when the count grows past the last shown and at least two
        // pools exist. Going from 1 pool to 2 triggers it, but a first single pool never does.
        if (poolsGold.Count > _lastShowPoolsNum && poolsGold.Count > 1)
        {
            flyit = true;
        }
        // This is updated before the loops, so below it already equals the new count.
        _lastShowPoolsNum = poolsGold.Count;

        //init pools
        if (_poolsList.Count < poolsGold.Count)
        {
            // Only the shortfall is cloned, each named by its list index (for example Pool_03).
            // Each clone is parented to the grid with position and scale reset.
            int clonenum = poolsGold.Count - _poolsList.Count;
            Transform gridtrsm = grid_pools.transform;
            for (int i = 0; i < clonenum; ++i)
            {
                int index = _poolsList.Count;
                GameObject pool = Instantiate(template_onePool) as GameObject;
                Transform pooltrsm = pool.transform;
                pool.name = string.Format("Pool_{0:D2}", index);
                pooltrsm.parent = gridtrsm;
                pooltrsm.localPosition = Vector3.zero;
                pooltrsm.localScale = Vector3.one;
                StuffyBrandOnePool bp = new StuffyBrandOnePool(pooltrsm, index);
                _poolsList.Add(bp);
            }
        }

        //update pool golds info, hide unused ones.
        for (int i = 0; i < _poolsList.Count; ++i)
        {
            StuffyBrandOnePool bp = _poolsList[i];
            // Pools beyond the current count are hidden rather than destroyed, so later refreshes
            // can reuse them.
            if (i < poolsGold.Count)
            {
                bp.ShowHide(true);
                bp.UpdateGold(poolsGold[i]);
            }
            else
            {
                bp.ShowHide(false);
            }
        }

        //fly new added pools.
        if (flyit)
        {
            if (needAnim)
            {
                // Old positions are recorded, Reposition computes the new slots, and each pool is
                // put back where it was and tweened to its slot over 0.3 s. The newest pool starts
                // from its neighbour's old spot (oldpos[i-1], valid because flyit needs at least
                // two pools), so it appears to emerge from there. DOKill stops any earlier tween
                // on that transform so moves don't stack.
                List<Vector3> oldpos = new List<Vector3>();
                for (int i = 0; i < _lastShowPoolsNum; ++i)
                {
                    oldpos.Add(_poolsList[i].Trsm.localPosition);
                }
                grid_pools.Reposition();
                for (int i = 0; i < _lastShowPoolsNum; ++i)
                {
                    Vector3 curp = _poolsList[i].Trsm.localPosition;
                    if (i == _lastShowPoolsNum - 1)
                    {
                        _poolsList[i].Trsm.localPosition = oldpos[i - 1];
                    }
                    else
                    {
                        _poolsList[i].Trsm.localPosition = oldpos[i];
                    }

                    _poolsList[i].Trsm.DOKill();
                    _poolsList[i].Trsm.DOLocalMove(curp, 0.3f);
                }
            }
            else
            {
                // Without animation the pools snap straight to their new grid slots.
                grid_pools.Reposition();
            }
        }
    }

    public void ShowHidePools(bool show)
    {
        grid_pools.gameObject.SetActive(show);
        // Hiding also resets the round text to 0, moves the first pool back to the origin and
        // clears _lastShowPoolsNum, so the next growth to two or more pools animates again.
        if (show)
        {
            RefreshRoundPoolView(false);
        }
        else
        {
            CFBGameConfig gameConfigData = _stuffyBrandModel.GetGameConfigData();
            TPVPMatchCfg configNode = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_stuffyBrandModel.RoomCfg.ID);
            if (gameConfigData != null && configNode != null)
            {
                lb_round.text = string.Format(ConfigManager.GetInstance().GetLanguage("#150002"), configNode.Name.Substring(4), 0, gameConfigData.iMaxGameRound);
            }

            if (_poolsList.Count > 0)
            {
                _poolsList[0].Trsm.localPosition = Vector3.zero;
            }
            _lastShowPoolsNum = 0;
        }
    }
}
