/*
 * Drives the table animation for a mahjong round in Unity. Four tile pairs move to the numbered
 * slots of one of five stacks and then reveal their points one after another, and a dice throw
 * chooses which pair moves first. InitMahjongLogic clones the pair template four times in Awake,
 * and later calls share _MJPairs, _lastStartIndex and the pause flags. A round runs PlayDice or
 * SetStartIndex, then PlayMJMove, then PlayMJShowPoint; PauseMJShowPoint and ContinueMJShowPoint
 * can hold the reveal. The nested MahjongLogicDataAdapter turns server messages into the point
 * rows, stack counts and dice values these calls take.
 */
using pocket.tencent.com;
using System;
using Pocket;
using UnityEngine;

public class HundredMahjongLogic : MonoBehaviour
{
    /// <summary>
    /// Pairs per stack, and also the number of pair objects. Each stack needs children named "1" to
    /// "4" for PlayMJMove to look up, and MJBetPostion needs at least this many entries.
    /// </summary>
    public const int MJ_PAIR_NUM_IN_ONE_STACK = 4;
    /// <summary>
    /// Expected length of MJStacks. A mismatch is only logged in InitMahjongLogic, and
    /// RemainMJNum2CostStackNum subtracts from this count.
    /// </summary>
    public const int MJ_STACK_NUM = 5;
    /// <summary>
    /// Seconds between the start of one pair's point reveal and the next. PlayMJShowPoint also
    /// multiplies it by the pair count to get the total time it returns.
    /// </summary>
    public float showPointPairSpaceTime = 3.0f;

    public GameObject[] MJStacks;
    public Transform[] MJBetPostion;
    public HundredMahjongPairMono MJPairTemplate;
    public Transform MJPairRoot;
    public GameObject go_Dice;
    public Animation anim_Throw;
    public Animator[] amtr_DiceArray;

    /// <summary>
    /// Key of the pending GameTimer entry for the dice animation. Empty means no timer is
    /// registered, and ResetDice checks this before unregistering.
    /// </summary>
    private string timerDicAnim = "";
    private Action _OnDicFinish = null;
    /// <summary>
    /// Index of the pair that moves first in PlayMJMove. PlayDice or SetStartIndex set it from the
    /// dice sum, and ResetRound sets it back to 0.
    /// </summary>
    private int _lastStartIndex = 0;
    /// <summary>
    /// Set while the reveal is paused. If the last pair finishes during the pause, the all-finished
    /// callback is held and the next flag is set instead, so ContinueMJShowPoint can fire it later.
    /// </summary>
    private bool _isShowPointPause = false;
    /// <summary>
    /// Set when a pause held back the all-finished callback. ContinueMJShowPoint clears it and then
    /// fires the callback.
    /// </summary>
    private bool _isShowPointAllFinishCBPause = false;
    private Action _OnShowPointsAllFinish = null;
    /// <summary>
    /// The four pair clones made in InitMahjongLogic. Index i matches bet position i and row i of
    /// the points passed to PlayMJShowPoint.
    /// </summary>
    private HundredMahjongPairMono[] _MJPairs;

    void Awake()
    {
        this.InitMahjongLogic();
    }

    void OnDestroy()
    {
        // Clears the pairs and the dice timer, then hides every stack.
        this.ResetRound();
        this.ResetMJStack();
    }

    private void InitMahjongLogic()
    {
        // The size checks only log and the method keeps going, so the loop below still indexes
        // MJBetPostion four times.
        if (MJStacks.Length != HundredMahjongLogic.MJ_STACK_NUM)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->InitMahjongLogic() _MJStacks length is invalid ={0}", MJStacks.Length);
        }

        if (MJBetPostion.Length != HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->InitMahjongLogic() _MJBetPostion length is invalid ={0}", MJBetPostion.Length);
        }

        // The template is deactivated first, so each clone is created inactive and stays hidden
        // until PlayMJMove activates it.
        MJPairTemplate.gameObject.SetActive(false);
        this._MJPairs = new HundredMahjongPairMono[HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK];
        for (int i = 0; i < HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK; i++)
        {
            GameObject mj_pair_go = Instantiate(MJPairTemplate.gameObject) as GameObject;
            Transform mj_pair_tran = mj_pair_go.transform;
            mj_pair_tran.parent = this.MJPairRoot;
            mj_pair_tran.localPosition = Vector3.one;
            mj_pair_tran.localScale = Vector3.one;
            this._MJPairs[i] = mj_pair_go.GetComponent<HundredMahjongPairMono>();
            // Each pair gets its fixed index and bet anchor once; later calls only move and reveal
            // these same objects.
            this._MJPairs[i].Init(i, this.MJBetPostion[i]);
        }

        //init scene
        this.ResetBetMJPair();
        // ResetMJStack passes the full stack count as the cost, which hides all stacks at
        // start-up.
        this.ResetMJStack();
        this.ResetDice();
    }

    public void ResetRound()
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->ResetRound()");
        this.ResetBetMJPair();
        this.ResetDice();
        // Stacks are left as they are here; only ResetMJStack or PlayMJMove change them.
        this._lastStartIndex = 0;
    }

    public void ResetBetMJPair()
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->ResetBetMJPair()");
        this._isShowPointPause = false;
        this._isShowPointAllFinishCBPause = false;
        this._OnShowPointsAllFinish = null;
        for (int i = 0; i < HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK; i++)
        {
            // Each pair is stopped, hidden and has its reveal cleared. The pause flags and the
            // all-finished callback are dropped above, so a finish that arrives after this has
            // nothing to call.
            this._MJPairs[i].StopMove();
            this._MJPairs[i].gameObject.SetActive(false);
            this._MJPairs[i].ResetShowPoint();
        }
    }

    public void ResetMJStack()
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->ResetMJStack()");
        this.SetMJStackCost(MJStacks.Length);
    }

    public void ResetDice()
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->ResetDice()");

        // Unregistering the pending timer keeps an earlier throw's callback from running after a
        // reset.
        if (!string.IsNullOrEmpty(this.timerDicAnim))
        {
            GameTimer.GetInstance().UnRegister(this.timerDicAnim);
            this.timerDicAnim = string.Empty;
        }
        this._OnDicFinish = null;
        this.go_Dice.SetActive(false);
    }

    public void PlayMJMove(int costIndex, bool needAnim, Action<HundredTargetMove> onMoveFinish = null)
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->PlayMJMove() costIndex={0}, needAnim={1}, onMoveFinish={2}", costIndex, needAnim, onMoveFinish);

        // costIndex is the zero-based stack the tiles come from, so it must be between 0 and
        // MJStacks.Length - 1.
        if (costIndex < 0 || costIndex > MJStacks.Length - 1)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->PlayMJMove() costIndex is invalid={0}", costIndex);
            return;
        }

        // Turned into a count. For costIndex 1 it becomes 2, SetMJStackCost hides stacks 0 and 1,
        // and MJStacks[1] supplies the targets.
        costIndex++;
        this.SetMJStackCost(costIndex);

        // The order starts at the pair chosen by the dice and wraps around: with _lastStartIndex 2
        // it is 2, 3, 0, 1. An out-of-range start, such as -1 from a dice sum of 0, makes the
        // order fall back to 0, 1, 2, 3.
        int[] orderIndexs = this.GetOrderIndexs(this._lastStartIndex, this._MJPairs.Length);
        if (orderIndexs == null)
        {
            orderIndexs = this.GetOrderIndexs(0, this._MJPairs.Length);
        }
        if (orderIndexs == null)
        {
            return;
        }

        // Pairs start one of pair 0's move durations apart from each other.
        float pairDelay = this._MJPairs[0].targetMove.duration;

        Transform mj_stack_tran = this.MJStacks[costIndex - 1].transform;
        for (int i = 0; i < orderIndexs.Length; i++)
        {
            HundredMahjongPairMono pair = this._MJPairs[orderIndexs[i]];

            // reset mj pair's origin pos id anim was break
            pair.gameObject.SetActive(true);
            // Clearing the child offset restores the tile's start pose if an earlier animation was
            // cut off.
            pair.MajiangChild.localPosition = Vector3.zero;
            pair.SetMoveDelay(i * pairDelay);
            // Depth counts down, so the first mover gets 4 and the last gets 1.
            pair.SetUIDepths(orderIndexs.Length - i);

            // The i-th mover goes to the stack child named i+1, so slots follow move order, not
            // pair index.
            Transform stack_pair_tran = mj_stack_tran.Find((i + 1).ToString());
            // Only the last mover reports completion, so onMoveFinish runs once, for the pair with
            // the longest delay.
            if (i == orderIndexs.Length - 1)
            {
                pair.PlayMove(stack_pair_tran, needAnim, onMoveFinish);
            }
            else
            {
                pair.PlayMove(stack_pair_tran, needAnim, null);
            }
        }
    }

    public float PlayMJShowPoint(int[][] points, bool needAnim, Action<HundredMahjongPairMono> OnMJPairShowPointOneFinish = null, Action OnMJPairShowPointAllFinish = null)
    {
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->PlayMJShowPoint() points={0}, needAnim={1}, OnMJPairShowPointOneFinish={2}, OnMJPairShowPointAllFinish={3}", points, needAnim, OnMJPairShowPointOneFinish, OnMJPairShowPointAllFinish);

        // points is indexed by pair index. Fewer than four rows ends the call and returns 0
        // seconds.
        if (points.Length < HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->PlayMJShowPoint() poins length invalid ={0}, need length={1}", points.Length, HundredMahjongLogic.MJ_PAIR_NUM_IN_ONE_STACK);
            return 0;
        }

        // The reveal always starts at pair 0 and ignores the dice start index.
        int[] orderIndexs = this.GetOrderIndexs(0, this._MJPairs.Length);
        if (orderIndexs == null)
        {
            return 0;
        }

        this._isShowPointPause = false;
        this._isShowPointAllFinishCBPause = false;
        // Stored so that both ShowPointAllFinish and a later ContinueMJShowPoint can call it.
        this._OnShowPointsAllFinish = OnMJPairShowPointAllFinish;

        for (int i = 0; i < orderIndexs.Length; i++)
        {
            Action<HundredMahjongPairMono> onOneFinish = OnMJPairShowPointOneFinish;
            if (i == orderIndexs.Length - 1)
            {
                // If the per-pair callback is null, combining leaves only ShowPointAllFinish, so
                // the all-finished path still runs.
                onOneFinish += this.ShowPointAllFinish;
            }
            // Pair i starts after i * showPointPairSpaceTime seconds. With 3 seconds, the four
            // pairs start at 0, 3, 6 and 9.
            this._MJPairs[orderIndexs[i]].StartShowPoint(points[orderIndexs[i]], needAnim, i * this.showPointPairSpaceTime, onOneFinish);
        }

        // Total estimate: 4 pairs * 3 seconds = 12 seconds with the default spacing.
        return this._MJPairs.Length * this.showPointPairSpaceTime;
    }

    /// <summary>
    /// Hooked only to the last pair's reveal. During a pause it records the finish instead of
    /// firing the callback.
    /// </summary>
    private void ShowPointAllFinish(HundredMahjongPairMono pair)
    {
        if (this._isShowPointPause)
        {
            this._isShowPointAllFinishCBPause = true;
            return;
        }

        if (null != this._OnShowPointsAllFinish)
        {
            this._OnShowPointsAllFinish();
        }
    }

    public void PauseMJShowPoint()
    {
        this._isShowPointPause = true;

        Log.D(ELogTag.Hundred, "HundredMahjongLogic->PauseMJShowPoint()");

        // Only pairs still waiting on their reveal animation are paused; pairs that have finished
        // keep their state.
        for (int i = 0; i < this._MJPairs.Length; i++)
        {
            if (this._MJPairs[i].IsWaitShowPointsAnim())
            {
                this._MJPairs[i].PauseShowPoint();
            }
        }
    }

    public void ContinueMJShowPoint()
    {
        this._isShowPointPause = false;

        Log.D(ELogTag.Hundred, "HundredMahjongLogic->ContinueMJShowPoint()");

        for (int i = 0; i < this._MJPairs.Length; i++)
        {
            // Resumes only the pairs that were paused, then fires the all-finished callback once
            // if the pause held it back.
            if (this._MJPairs[i].IsPause())
            {
                this._MJPairs[i].ContinueShowPoint();
            }
        }

        if (this._isShowPointAllFinishCBPause)
        {
            this._isShowPointAllFinishCBPause = false;
            if (null != this._OnShowPointsAllFinish)
            {
                this._OnShowPointsAllFinish();
            }
        }
    }

    public float PlayDice(int[] points, Action OnDiceFinish = null)
    {
        if (null == points)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->PlayDice() dice points is null");
            return 0;
        }
        // Each value drives one dice animator, so the two counts must match exactly.
        if (points.Length != this.amtr_DiceArray.Length)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->PlayDice() dice points data not match amtr length,point length={0},amtr length={1}", points.Length, this.amtr_DiceArray.Length);
            return 0;
        }

        string str = string.Empty;
        for (int i = 0; i < points.Length; i++)
        {
            str = str + points[i] + " ";
        }
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->PlayDice() points={0}", str);
        
        // The start index is set before the throw begins, so a PlayMJMove made during the throw
        // already uses it.
        this._lastStartIndex = this.CalculateStartIndexFromDices(points);
        
        this.StartThrowDice(points);
        // Stored after the throw starts; the timer callback reads it from the field when it fires.
        this._OnDicFinish = OnDiceFinish;

        this.timerDicAnim = System.Guid.NewGuid().ToString();
        // GameTimer is given milliseconds (clip length * 1000) and a count of 1, so it fires once
        // when the throw clip ends.
        GameTimer.GetInstance().Register(this.timerDicAnim, anim_Throw.clip.length * 1000, 1, (int count, float millisecond) => 
        {
            // The callback is copied before ResetDice nulls the field and hides the dice, and only
            // then is it called.
            Action onDicFinish = this._OnDicFinish;
            this.ResetDice();

            if (null != onDicFinish)
            {
                onDicFinish();
            }
        });

        // Returns seconds, while the timer interval above is in milliseconds.
        return anim_Throw.clip.length;
    }

    /// <summary>
    /// Sets the starting pair from dice values without playing the throw or registering a timer.
    /// </summary>
    public void SetStartIndex(int[] points)
    {
        this._lastStartIndex = this.CalculateStartIndexFromDices(points);
        Log.D(ELogTag.Hundred, "HundredMahjongLogic->SetStartIndex() startMJPairIndex={0}", this._lastStartIndex);
    }

    private void StartThrowDice(int[] points)
    {
        go_Dice.SetActive(true);

        anim_Throw.Stop();
        anim_Throw.Play();
        for (int i = 0; i < points.Length; i++)
        {
            // Values outside 1 to 6 have no matching state name and are skipped, which leaves that
            // die's animator as it was.
            if (points[i] < 1 || points[i] > 6)
            {
                continue;
            }
            amtr_DiceArray[i].Play("Anim_DicePoint_" + points[i]);
        }
    }

    /// <summary>
    /// Hides the first costIndex stacks and shows the rest: 0 shows all five, and MJStacks.Length
    /// hides all of them.
    /// </summary>
    public void SetMJStackCost(int costIndex)
    {
        for (int i = 0; i < MJStacks.Length; i++)
        {
            if (i < costIndex)
            {
                MJStacks[i].SetActive(false);
            }
            else
            {
                MJStacks[i].SetActive(true);
            }
        }
    }

    private int[] GetOrderIndexs(int startIndex, int arrayLength)
    {
        // Returns null for an empty array or an out-of-range start, so callers can fall back or
        // stop.
        if (arrayLength == 0 || startIndex < 0 || startIndex >= arrayLength)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongLogic->GetOrderIndexs() startIndex invalid, startIndex={0},length={1}", startIndex, arrayLength);
            return null;
        }

        int[] orderIndexs = new int[arrayLength];
        for (int i = 0; i < orderIndexs.Length; i++)
        {
            // Rotates 0..n-1 by startIndex. A start of 3 with n = 4 gives 3, 0, 1, 2.
            orderIndexs[i] = (i + startIndex) % orderIndexs.Length;
        }

        return orderIndexs;
    }

    private int CalculateStartIndexFromDices(int[] points)
    {
        int count = 0;
        for (int i = 0; i < points.Length; i++) 
        {
            count += points[i];
        }

        // Counts from 1. Dice of 3 and 5 sum to 8, which gives (8 - 1) % 4 = 3. A sum of 0 gives
        // -1 under the C# remainder, and GetOrderIndexs rejects that.
        return (count - 1) % this._MJPairs.Length;
    }

    // Data Adapter
    public class MahjongLogicDataAdapter
    {
        /// <summary>
        /// Builds one point row per side from the game-end message, banker first and then each
        /// player, copying each card value as an int. The string built first is only logged. With
        /// three players the result has four rows, which is the minimum PlayMJShowPoint accepts.
        /// </summary>
        public static int[][] GameEndData2MJShowPoints(CHPGameEndNotify endData)
        {
            string arrStr = "庄家:";
            for (int i = 0; i < endData.stAllCardArray.stZJCardArray.bCardCount; i++)
            {
                arrStr = arrStr + endData.stAllCardArray.stZJCardArray.szCardCharArray[i] + " ";
            }
            arrStr = arrStr + ";  闲家:";
            for (int i = 0; i < endData.stAllCardArray.bPlayerCount; i++)
            {
                for (int j = 0; j < endData.stAllCardArray.astPlayerCardArray[i].bCardCount; j++)
                {
                    arrStr = arrStr + endData.stAllCardArray.astPlayerCardArray[i].szCardCharArray[j] + " ";
                }
                arrStr = arrStr + ",";
            }
            Log.D(ELogTag.Hundred, "MahjongLogicDataAdapter->GameEndData2MJShowPoints() endData cardPoints data=" + arrStr);

            // ZhuangJia runs in first array
            int[][] points = new int[endData.stAllCardArray.bPlayerCount + 1][];

            // Row 0 holds the banker's cards; row i holds the cards of player i - 1.
            points[0] = new int[endData.stAllCardArray.stZJCardArray.bCardCount];
            for (int i = 0; i < points[0].Length; i++)
            {
                points[0][i] = endData.stAllCardArray.stZJCardArray.szCardCharArray[i];
            }

            for (int i = 1; i < points.Length; i++)
            {
                int cardCount = endData.stAllCardArray.astPlayerCardArray[i - 1].bCardCount;
                points[i] = new int[cardCount];
                for (int j = 0; j < points[i].Length; j++)
                {
                    points[i][j] = endData.stAllCardArray.astPlayerCardArray[i - 1].szCardCharArray[j];
                }
            }

            return points;
        }

        public static int RemainMJNum2CostStackNum(int remainMJNum)
        {
            Log.D(ELogTag.Hundred, "MahjongLogicDataAdapter->RemainMJNum2CostStackNum() remainMJNum={0}", remainMJNum);
            // Each stack holds 4 pairs, which is 8 tiles, so integer division counts the full
            // stacks left. 24 remaining gives 5 - 3 = 2, and 40 remaining gives 0.
            return HundredMahjongLogic.MJ_STACK_NUM - (remainMJNum / 8);
        }

        public static int[] TableData2DicePoints(CHPTableData tableData)
        {
            if (null == tableData)
            {
                Log.E(ELogTag.Hundred, "MahjongLogicDataAdapter->TableData2DicePoints tableData is null");
                return null;
            }

            // Copies the first bDiceCount entries. Null table data gives null, which PlayDice then
            // rejects.
            int[] dicePoints = new int[tableData.bDiceCount];
            for (int i = 0; i < tableData.bDiceCount; i++)
            {
                dicePoints[i] = tableData.szDiceArray[i];
            }

            return dicePoints;
        }
    }
}
