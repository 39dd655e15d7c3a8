/*
 * Drives a quest panel that unfolds by tweening its root scale from zero to one and folds back
 * when a timer fires. Callers push a quest ID through ShowQuest, UpdateQuest or ShowGameEndReward.
 * The ID is cached, and ReflushView fills the description, prize count and prize icon from the
 * quest config, choosing the prize by the room ID of the model given to SetLuck25Model. Each path
 * that unfolds the panel first calls ClearTimer, so at most one fold timer and one set of tweens
 * is pending. Clicking the bottom mask folds the panel at once, and Hide returns it to the folded
 * state with every mask off.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using com.tencent.branevik.happy28;
using pocket.tencent.com;
using Pocket;

public class RoundQuestMono : MonoBehaviour
{
    // 普通添加任务的界面 展示时间
    private const float TIME_NEW_QUEST_SHOW_VIEW = 3f;
    /// <summary>
    /// How long a finished-quest panel stays open; like the other show times, the fold timer adds
    /// TIME_TWEEN_UNFOLD so the hold starts after the unfold tween ends.
    /// </summary>
    private const float TIME_FINISH_QUEST_SHOW_VIEW = 1.5f;
    // 收回或者出现的 时间 
    private const float TIME_TWEEN_UNFOLD = 0.3f;
    // 点击之后展示界面的时间
    private const float TIME_CLICK_SHOW_VIEW = 1 * 60 * 60 * 24f;
    // 成功完成任务后 那个图标的放大缩小的表现时间 
    private const float TIME_FINISH_FLAG_TWEEN = 0.5f;

    // 折叠View的Timer
    private const string TIMER_KEY_FOLD_VIEW = "TIMER_KEY_FOLD_VIEW";
    /// <summary>
    /// Key of the one-shot timer that starts the finish-flag pop after the unfold tween; ClearTimer
    /// unregisters it together with the fold timer.
    /// </summary>
    private const string TIMER_KEY_FINISH_FLAG_SHOW = "TIMER_KEY_FINISH_FLAG_SHOW";


    // 任务面板的根GO
    public GameObject go_mainView;
    // 为了点击出现任务 面板时的 下方点击区域
    public GameObject go_clickMask;
    // 面板下方的特效背景
    public GameObject go_bgMask;
    // 完成任务之后的mask
    public GameObject go_finishMask;

    /// <summary>
    /// Quest description, filled from the config's DescAll.
    /// </summary>
    public UILabel lb_questDes;
    /// <summary>
    /// Prize count; ReflushView writes the configured amount and ShowGameEndReward overwrites it
    /// with the server reward.
    /// </summary>
    public UILabel lb_prizeNum;
    /// <summary>
    /// Prize icon, named through IconFlagSpriteNameMap with the gold icon as fallback.
    /// </summary>
    public UISprite sp_prizeGoldFlag;
    /// <summary>
    /// Finish flag that pops from double size back to normal once a reward panel has unfolded.
    /// </summary>
    public Transform trsm_finish_flag;

    //缓存的 任务ID
    private int _buffQuestID = 0;

    /// <summary>
    /// Supplies RoomId for picking the scene prize; it is dereferenced in ReflushView, so it must
    /// be set before a quest with a valid config is shown.
    /// </summary>
    private ILuck25Model _buffLuck25Model;

    private float _currentViewShowTime;

    // 奖励道具ID 对应的图标
    private readonly Dictionary<int, string> IconFlagSpriteNameMap = new Dictionary<int, string>()
    {
        { IDUtil.ID_POCKET_GOLD, "Coin_Icon" },
        { IDUtil.ID_POCKET_DIAMOND, "Diamond_Icon" }
    };

	/// <summary>
	/// Starts folded, and makes a click on the bottom mask cancel any pending fold timer and
	/// tweens, hide the mask and fold immediately.
	/// </summary>
	void Awake()
    {
        ResetView();
        UIEventListener.Get(go_clickMask).onClick += (GameObject go) => {
            ClearTimer();
            go_clickMask.SetActive(false);
            ExecuteFoldView(0);
        };
    }

    /// <summary>
    /// Kills the tweens and unregisters the named timers so their callbacks do not run against a
    /// destroyed object.
    /// </summary>
    void OnDestroy()
    {
        ClearTimer();
    }

    public void SetLuck25Model(ILuck25Model luck25Model)
    {
        _buffLuck25Model = luck25Model;
    }

    /// <summary>
    /// 点击 幸运轮左下方任务图标的响应
    /// </summary>
    public void ClickLuckGameQuestIconShowQuest()
    {
        // Zero or a negative ID means no quest is cached, so a toast is shown instead of the
        // panel.
        if (_buffQuestID <=0)
        {
            MessageManager.GetInstance().Toast("#130001");
            return;
        }
        // A scale near zero means the panel is folded; a panel that is open or still opening
        // ignores the click, so repeated taps do not restart the timer.
        if (go_mainView.transform.localScale.x <= 0.001f) //如果折叠了任务面板 才行动画
        {
            Log.D(ELogTag.RoundQuest, "RoundQuestMono->ClickLuckGameQuestIconShowQuest() play click icon anim");
            ClearTimer();
            go_mainView.SetActive(true);
            go_clickMask.SetActive(true);
            ExecuteUnfoldView();
            // The click hold is a day plus the tween: (86400 + 0.3) * 1000 = 86400300 ms, so in
            // practice the panel stays open until the mask is clicked.
            GameTimer.GetInstance().Register(TIMER_KEY_FOLD_VIEW, (TIME_CLICK_SHOW_VIEW + TIME_TWEEN_UNFOLD) * 1000, 1, (int currCount,float millisecond) =>
            {
                go_clickMask.SetActive(false);
                ExecuteFoldView(0);
            });
        }
        
    }

    /// <summary>
    /// 展示任务
    /// </summary>
    /// <param name="needAnim"> 是否需要动画 </param>
    /// <param name="questID">任务ID</param>
    public void ShowQuest(bool needAnim, int questID)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowQuest() isNewQuest={0}, questID={1}, buffQuestID={2}", needAnim, questID, _buffQuestID);
        // A newly shown quest is not finished, so the finish overlay is hidden first.
        go_finishMask.SetActive(false);
        if (needAnim)
        {
            // The auto-unfold runs only for an ID that has a config; an unknown ID still reaches
            // the cache update below.
            var questCfg = ConfigManager.GetInstance().GetConfig<TRandomQuestInTFCfg>(questID);
            if (questCfg != null)
            {
                go_clickMask.SetActive(false);
                Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowQuest() play new quest anim");
                ClearTimer();
                ExecuteUnfoldView();
                // Folds after 3 s of display plus the 0.3 s unfold: (3 + 0.3) * 1000 = 3300 ms.
                GameTimer.GetInstance().Register(TIMER_KEY_FOLD_VIEW, (TIME_NEW_QUEST_SHOW_VIEW + TIME_TWEEN_UNFOLD) * 1000, 1, ExecuteFoldView);
            }
            
        }
        // Labels are rebuilt only when the ID changes, so a repeated ID with needAnim only replays
        // the animation.
        if (_buffQuestID != questID)
        {
            _buffQuestID = questID;
            ReflushView();
        }
        
    }

    /// <summary>
    /// 点击 或者 不需要自动动画时的 刷新
    /// </summary>
    private void ReflushView()
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->UpdateData()  _buffQuestID={0}", _buffQuestID);
        var questCfg = ConfigManager.GetInstance().GetConfig<TRandomQuestInTFCfg>(_buffQuestID);
        // A missing config folds the panel instead of leaving the old quest's labels on show.
        if (questCfg == null)
        {
            Log.E(ELogTag.RoundQuest, "RoundQuestMono->UpdateData() not find quest id=" + _buffQuestID);
            ResetView();
            return;
        }
        //根据房间ID 获取目标 场景ID
        int sceneIdx = (_buffLuck25Model.RoomId - 1) % questCfg.SceneCount;

        int prizeNum = questCfg.ScenePrize[sceneIdx].PrizeItemCnt;
        string spriteName = string.Empty;
        // A prize item without a known icon shows the gold icon with a count of 0, so an unknown
        // prize is not shown as a gold amount.
        if (IconFlagSpriteNameMap.ContainsKey(questCfg.PrizeItem))
        {
            spriteName = IconFlagSpriteNameMap[questCfg.PrizeItem];
        }
        else
        {
            spriteName = IconFlagSpriteNameMap[IDUtil.ID_POCKET_GOLD];
            prizeNum = 0;
            Log.E(ELogTag.RoundQuest, "RoundQuestMono->UpdateData() not find prize id={0}", questCfg.PrizeItem);
        }
        lb_questDes.text = questCfg.DescAll;
        lb_prizeNum.text = prizeNum.ToString();
        sp_prizeGoldFlag.spriteName = spriteName;
    }

    /// <summary>
    /// 获得奖励 
    /// </summary>
    /// <param name="gameEndPrizeInfo"> 游戏结束的奖励信息</param>
    public void ShowGameEndReward(CTFPlayerResInfo gameEndPrizeInfo)
    {
        // Nothing is shown unless the server reports a finished quest.
        if (gameEndPrizeInfo == null || gameEndPrizeInfo.chHasQuestFinished == 0)
        {
            return;
        }
        //奖励数量
        int rewardNum = gameEndPrizeInfo.astPrizeArray[0].iPara;
        // Only the first prize entry is used: its iPara is the count and its iID chooses the icon.
        int prizeItemID = gameEndPrizeInfo.astPrizeArray[0].iID;

        string spriteName = string.Empty;

        // An unknown prize ID falls back to the gold icon but keeps the server count.
        if (IconFlagSpriteNameMap.ContainsKey(prizeItemID))
        {
            spriteName = IconFlagSpriteNameMap[prizeItemID];
        }
        else
        {
            spriteName = IconFlagSpriteNameMap[IDUtil.ID_POCKET_GOLD];

            Log.E(ELogTag.RoundQuest, "RoundQuestMono->ShowGameEndReward() not find server prize id={0}", prizeItemID);
        }
        //服务器执行刷新了当前任务
        if (gameEndPrizeInfo.iQuestID <=0)
        {
            Log.E(ELogTag.RoundQuest, "RoundQuestMono->ShowGameEndReward() game end new rsp iQuestID invalid");
        }
        else if(_buffQuestID != gameEndPrizeInfo.iQuestID)
        {
            // When the server has already moved on to another quest, the labels switch to it
            // before the reward replaces the count and icon.
            Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowGameEndReward() game end reward quest is changed,old={0}, new={1}", _buffQuestID, gameEndPrizeInfo.iQuestID);
            _buffQuestID = gameEndPrizeInfo.iQuestID;
            ReflushView();
        }

        // Written after ReflushView so the reward amount and icon replace the new quest's
        // configured prize.
        lb_prizeNum.text = rewardNum.ToString();
        sp_prizeGoldFlag.spriteName = spriteName;
        go_clickMask.SetActive(false);
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowGameEndReward() play reward anim");
        ClearTimer();
        ExecuteUnfoldView();
        // Folds after 1.5 s of display plus the 0.3 s unfold: 1800 ms.
        GameTimer.GetInstance().Register(TIMER_KEY_FOLD_VIEW, (TIME_FINISH_QUEST_SHOW_VIEW + TIME_TWEEN_UNFOLD) * 1000, 1, ExecuteFoldView);
        go_finishMask.SetActive(true);
        // The flag stays hidden until the unfold tween has ended; the second timer fires after 300
        // ms to pop it in.
        trsm_finish_flag.gameObject.SetActive(false);
        GameTimer.GetInstance().Register(TIMER_KEY_FINISH_FLAG_SHOW, TIME_TWEEN_UNFOLD * 1000, 1, ExecuteFinishFlagTween);
        
    }

    /// <summary>
    /// Stops the panel and flag tweens without completing them and drops both timers, so the next
    /// unfold starts from the current scale with no fold pending.
    /// </summary>
    private void ClearTimer()
    {
        go_mainView.transform.DOKill(false);
        trsm_finish_flag.DOKill(false);
        GameTimer.GetInstance().UnRegister(TIMER_KEY_FOLD_VIEW);
        GameTimer.GetInstance().UnRegister(TIMER_KEY_FINISH_FLAG_SHOW);
    }

    /// <summary>
    /// 更新 任务ID
    /// </summary>
    /// <param name="questID"></param>
    public void UpdateQuest(int questID)
    {
        // Silent refresh with no animation; the finish overlay is cleared only when the quest
        // really changes.
        if (_buffQuestID != questID)
        {
            go_finishMask.SetActive(false);
            _buffQuestID = questID;
            ReflushView();
        }
    }

    /// <summary>
    /// Tweens the root to full scale over 0.3 s; ClickLuckGameQuestIconShowQuest reads this scale
    /// to tell whether the panel is folded.
    /// </summary>
    private void ExecuteUnfoldView()
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteUnfoldView()");
        go_mainView.transform.DOScale(Vector3.one, TIME_TWEEN_UNFOLD);
        go_bgMask.SetActive(true);
    }

    /// <summary>
    /// The signature matches the GameTimer callback so it can be registered directly; the mask
    /// click calls it with 0.
    /// </summary>
    private void ExecuteFoldView(int currCount, float millisecond=0)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteFoldView()");
        go_mainView.transform.DOScale(Vector3.zero, TIME_TWEEN_UNFOLD);
        go_bgMask.SetActive(false);
    }

    private readonly Vector3 FINISH_FLAG_BIG_SCALE = Vector3.one * 2f;
    /// <summary>
    /// Starts at double size and shrinks to normal in 0.5 s.
    /// </summary>
    private void ExecuteFinishFlagTween(int currCount, float millisecond=0)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteFinishFlagTween()");
        trsm_finish_flag.gameObject.SetActive(true);
        trsm_finish_flag.localScale = FINISH_FLAG_BIG_SCALE;
        trsm_finish_flag.DOScale(Vector3.one, TIME_FINISH_FLAG_TWEEN);
    }

    /// <summary>
    /// Folds at once by setting the scale to zero with no tween; the root stays active so that
    /// later scale tweens can show it.
    /// </summary>
    private void ResetView()
    {
        go_mainView.SetActive(true);
        go_mainView.transform.localScale = Vector3.zero;
        go_finishMask.SetActive(false);
        go_clickMask.SetActive(false);
        go_bgMask.SetActive(false);

    }

    /// <summary>
    /// Used when there is no quest; the cached quest ID is left as it is.
    /// </summary>
    public void Hide()
    {
        ResetView();
    }
}
