/*
 * Drives one pair of tiles through moving, flipping and revealing their points. Init stores the
 * index and destination and closes the tiles, and PlayMove hands the move itself to targetMove.
 * StartShowPoint sets each tile's point texture and computes the result text and score. It then
 * either opens everything at once, or chains GameTimer steps: an optional start delay, one swing
 * per tile, a tween sliding MajiangChild into place, then the result label and sound. After that
 * wait, the finish callback runs once. timerKey names the single pending timer step, and
 * PauseShowPoint/ContinueShowPoint can suspend only the initial delay.
 */
using UnityEngine;
using DG.Tweening;
using System;
using pocket.tencent.com;

/// <summary>
/// 一对麻将动画,移动+翻牌+点数变化
/// </summary>
public class HundredMahjongPairMono : MonoBehaviour
{
    private const string ANIM_NAME_SWING = "Swing";
    private const string ANIM_NAME_CLOSE = "Close";
    private const string ANIM_NAME_OPEN = "Open";

    private int _index;
    public int Index { get { return _index; } }

    public HundredTargetMove targetMove;

    public Transform MajiangChild;

    /// <summary>
    /// 点数表现
    /// </summary>
    public Texture[] textruePoints;

    public AnimationClip swingAnimClip;

    public Animator[] mahjongAnimator;

    /// <summary>
    /// 所有的点数表现时间
    /// </summary>
    public float showPointDuration = 0.3f;

    /// <summary>
    /// 结果文本
    /// </summary>
    public UILabel lb_ShowAllPoints;

    public UIWidget widget_RenderQRefWidget;

    /// <summary>
    /// timerKey holds the GUID of the one GameTimer step currently pending and is empty when none
    /// is; IsWaitShowPointsAnim and the pause logic read it, and every timer callback clears it
    /// before doing its work.
    /// </summary>
    private string _allPoint = string.Empty,timerKey = string.Empty;

    /// <summary>
    /// Seconds still left of the initial reveal delay; the delayed-start timer and
    /// ContinueShowPoint zero it when they fire, and PauseShowPoint shrinks it by the elapsed time.
    /// </summary>
    private float _startShowPointDelay = 0f;

    /// <summary>
    /// Horizontal offset from toTarget where the pair comes to rest after revealing; Init uses -0.1
    /// for index 0 instead of -0.16.
    /// </summary>
    private float _slideDistance = -0.16f;

    private Action<HundredMahjongPairMono> _OnPairShowPointFinish;

    /// <summary>
    /// Score from MJPoints2Point: -1 for equal tiles, -2 for 2 followed by 8, otherwise the sum mod
    /// 10 (e.g. 7 and 5 give 12 % 10 = 2); StartAllPointAnim picks the sound from it.
    /// </summary>
    private int _curPoint = 0;

    private int[] _mjPoints;

    /// <summary>
    /// Position of the next animator to swing; StartSwingAnim advances it one tile per timer step
    /// and slides the pair once it passes the last animator.
    /// </summary>
    private int _currentSwingMJIndex = 0;

    public void Init(int index, Transform toTarget)
    {
        _index = index;
        // Pair 0 rests closer to its target and has its result label moved to x = 70.
        if (index == 0)
        {
            _slideDistance = -0.1f;

            Vector3 sumPointPos = lb_ShowAllPoints.transform.localPosition;
            sumPointPos.x = 70;
            lb_ShowAllPoints.transform.localPosition = sumPointPos;
        }
        gameObject.name = "MahjongPair_" + index;
        SetMoveToTarget(toTarget);
        targetMove.Stop();
        ResetShowPoint();
    }

    private void SetMoveToTarget(Transform toTarget)
    {
        targetMove.toTarget = toTarget;
    }

    public void SetMoveDelay(float delay)
    {
        targetMove.delay = delay;
    }

    public void PlayMove(Transform from, bool needAnim,Action<HundredTargetMove> cb = null)
    {
        targetMove.fromTarget = from;
        if(cb != null)
        {
            targetMove.SetMoveFinishCB(cb);
        }
        Log.D(ELogTag.Hundred, "PlayMove {0}", Time.time);
        targetMove.StartMove(needAnim);
    }

    public void StopMove()
    {
        targetMove.Stop();
    }

    public void SetUIDepths(int depthLayer)
    {
        // Only the reference widget depth depends on the layer, e.g. depthLayer 2 gives 5 + 2 = 7;
        // the label and its child Sprite get fixed depths 16 and 15 for every pair.
        widget_RenderQRefWidget.depth = 5 + depthLayer * 1;
        lb_ShowAllPoints.transform.Find("Sprite").GetComponent<UIWidget>().depth = 15;
        lb_ShowAllPoints.depth = 16;
    }

    public void ResetShowPoint()
    {
        // Dropping the pending timer stops a delay, swing step or point display left over from an
        // earlier reveal from firing into the new one.
        if (!string.IsNullOrEmpty(timerKey))
        {
            GameTimer.GetInstance().UnRegister(timerKey);
            timerKey = string.Empty;
        }
        _startShowPointDelay = 0;
        lb_ShowAllPoints.gameObject.SetActive(false);
        for (int i = 0;i< mahjongAnimator.Length;i++)
        {
            mahjongAnimator[i].Play(ANIM_NAME_CLOSE);
        }
    }

    public void StartShowPoint(int[] mjPoints, bool needAnim, float startDelay = 0f, Action<HundredMahjongPairMono> onShowPointsFinish = null)
    {
        // Reset runs before the null check, so a null array still closes the tiles and hides the
        // label, then returns without calling the callback.
        ResetShowPoint();
        string pointStr = string.Empty;
        if (mjPoints != null)
        {
            for(int i =0;i < mjPoints.Length; i++)
            {
                pointStr += " " + mjPoints[i];
            }
        }
        else 
        {
            Log.E(ELogTag.Hundred, "HundredMahjongPairMono->StartShowPoint() mjPoints is null");
            return;
        }
        
        Log.D(ELogTag.Hundred, "HundredMahjongPairMono->StartShowPoint() index={0}, mjPoints={1},startDelay={2}， finishCB={3}", _index, pointStr, startDelay, onShowPointsFinish);
        _allPoint = Points2ShowResult(mjPoints);
       _curPoint = MJPoints2Point(mjPoints);
       _mjPoints = mjPoints;
       _OnPairShowPointFinish = onShowPointsFinish;
       _startShowPointDelay = startDelay;

       lb_ShowAllPoints.text = _allPoint;

        // Extra animators beyond the data are only logged; the loop below gives those tiles a null
        // texture.
        if (mahjongAnimator.Length > mjPoints.Length)
        {
            Log.E(ELogTag.Hundred, "HundredMahjongPairMono->StartShowPoint() mjPoints data length invalid, index={0}, mjPoints length={1}, mahjongSwings length={2}", _index, mjPoints.Length, mahjongAnimator.Length);
        }

        for (int i = 0; i < mahjongAnimator.Length; i++)
        {
            Transform trans = mahjongAnimator[i].transform;
            //设置文理
            Material mat = trans.Find("Point").GetComponent<Renderer>().material;
            // Point p uses textruePoints[p - 1] (e.g. point 3 uses index 2); point 0, negative
            // points, points past the array and missing entries all clear the texture.
            if (i < mjPoints.Length && mjPoints[i] - 1 >= 0 && mjPoints[i] - 1 < textruePoints.Length)
            {
                mat.mainTexture = textruePoints[mjPoints[i] - 1];
            }
            else
            {
                mat.mainTexture = null;
            }
        }


        if (needAnim)
        {
            _currentSwingMJIndex = 0;


            // Delays of 0.1 s or less are ignored and the swing starts at once; longer ones are
            // converted to milliseconds for GameTimer.
            if (startDelay > 0.1f)
            {
                //还需延迟开牌
                timerKey = System.Guid.NewGuid().ToString();
                GameTimer.GetInstance().Register(timerKey, startDelay * 1000, 1, (count, millisecond) =>
                {
                    timerKey = string.Empty;
                    _startShowPointDelay = 0f;
                    StartSwingAnim();
                });
            }
            else
            {
                StartSwingAnim();
            }
        }
        else
        {
            //直接显示结果
            _startShowPointDelay = 0;
            // Without animation the whole pair is placed directly at the resting offset, while the
            // animated path tweens MajiangChild there instead.
            transform.position = targetMove.toTarget.position + new Vector3(_slideDistance, 0f, 0f);
            for (int i = 0; i < mahjongAnimator.Length; i++)
            {
                mahjongAnimator[i].Play(ANIM_NAME_OPEN);
            }
            lb_ShowAllPoints.gameObject.SetActive(true);
            // The callback runs synchronously here and is cleared so it cannot fire a second time.
            if (_OnPairShowPointFinish != null)
            {
                _OnPairShowPointFinish(this);
                _OnPairShowPointFinish = null;
            }
        }
    }

    private DG.Tweening.Tweener _slideTweener;

    /// <summary>
    /// Runs once per tile through timer callbacks: play the flip sound and swing, wait
    /// swingAnimClip.length, then recurse. With 2 animators and a 0.5 s clip, swings start at 0 and
    /// 0.5 s, the 0.25 s slide starts at 1.0 s, and StartAllPointAnim runs at 1.25 s.
    /// </summary>
    private void StartSwingAnim()
    {
        if (mahjongAnimator.Length > _currentSwingMJIndex)
        {
            pocket.tencent.com.GameSound.Instance.Play("sound_zfb_fanpai");
            mahjongAnimator[_currentSwingMJIndex].Play(ANIM_NAME_SWING);
            float animTime = swingAnimClip.length;
            _currentSwingMJIndex ++;
            timerKey = System.Guid.NewGuid().ToString();
            GameTimer.GetInstance().Register(timerKey, animTime * 1000, 1, (count, milsecond) => {
                timerKey = string.Empty;
                StartSwingAnim(); });
        }
        else
        {
            //全部还原
            _slideTweener = MajiangChild.DOMove(targetMove.toTarget.position + new Vector3(_slideDistance, 0f, 0f), 0.25f).SetEase(DG.Tweening.Ease.Linear).OnComplete(OnSlideCompelete);
        }
    }

    private void OnSlideCompelete()
    {
        StartAllPointAnim();
    }

    private void StartAllPointAnim()
    {
        lb_ShowAllPoints.gameObject.SetActive(true);
        // Only -1, -2 and 0–9 have sounds; with non-negative points MJPoints2Point never returns
        // anything else.
        if (_curPoint == -1)
        {
            pocket.tencent.com.GameSound.Instance.Play("sound_zfb_dotbaozi");
        }
        else if (_curPoint == -2)
        {
            pocket.tencent.com.GameSound.Instance.Play("sound_zfb_dottiangang");
        }
        else if (_curPoint < 10)
        {
            pocket.tencent.com.GameSound.Instance.Play("sound_zfb_dot" + _curPoint);
        }

        timerKey = System.Guid.NewGuid().ToString();
        // The label stays visible for showPointDuration seconds before the finish callback, e.g.
        // 0.3 s gives a 300 ms timer.
        GameTimer.GetInstance().Register(timerKey, showPointDuration * 1000, 1, (count, milsecond) => {
            timerKey = string.Empty;
            AllAnimFinish(); });
    }

    private void AllAnimFinish()
    {
        if (_OnPairShowPointFinish != null)
        {
            _OnPairShowPointFinish(this);
            _OnPairShowPointFinish = null;
        }
    }

    /// <summary>
    /// Only two-tile arrays are scored, and anything else scores 0. The equal check runs first, and
    /// the 2/8 rule depends on order: 8 then 2 is summed as 10 % 10 = 0.
    /// </summary>
    private int MJPoints2Point(int[] points)
    {
        if (points == null || points.Length != 2)
        {
            return 0;
        }
        if (points[0] == points[1])
        {
            return -1;
        }
        if (points[0] == 2 && points[1] == 8)
        {
            return -2;
        }
        int result = 0;
        for (int i = 0; i < points.Length; i++)
        {
            result += points[i];
        }
        return result % 10;
    }

    /// <summary>
    /// Same rules as MJPoints2Point but produces the label text: a fixed label for equal tiles or 2
    /// then 8, the digit otherwise, and an empty string for invalid input.
    /// </summary>
    private string Points2ShowResult(int[] points)
    {
        if(points == null || points.Length != 2)
        {
            return string.Empty;
        }
        if(points[0] == points[1])
        {
            return "豹子";
        }
        if(points[0] == 2 && points[1] == 8)
        {
            return "28杠";
        }
        int result = 0;
        for (int i = 0; i < points.Length; i++)
        {
            result += points[i];
        }
        return (result % 10).ToString();
    }

    /// <summary>
    /// 是否在等待播放开牌
    /// </summary>
    /// <returns></returns>
    public bool IsWaitShowPointsAnim()
    {
        // True while any timer step is pending, whether the start delay, a swing step or the point
        // display, not only the initial delay.
        return !string.IsNullOrEmpty(timerKey);
    }

    public bool IsPause()
    {
        // True only in the state PauseShowPoint leaves behind: some delay remains but no timer is
        // pending.
        return _startShowPointDelay > 0.001 && !IsWaitShowPointsAnim();
    }

    public bool PauseShowPoint()
    {
        if(!IsWaitShowPointsAnim())
        {
            return false;
        }
        TimerItem tempItem = GameTimer.GetInstance().TryGetTimerItem(timerKey);
        if(tempItem == null)
        {
            return false;
        }

        // Delay 2 s with 500 ms elapsed leaves 1.5 s. During swing steps after a delay longer than
        // 0.1 s the field is already 0, the result goes negative and the method returns false, so
        // the running step is left alone.
        _startShowPointDelay = _startShowPointDelay - (tempItem.TimeElapse / 1000f);
        if(_startShowPointDelay < 0f)
        {
            return false;
        }

        GameTimer.GetInstance().UnRegister(timerKey);
        timerKey = string.Empty;
        return true;
    }

    public bool ContinueShowPoint()
    {
        // Refuses when no delay remains or a timer is already pending, so calling it twice cannot
        // register two reveals.
        if(_startShowPointDelay <= 0.001 || IsWaitShowPointsAnim())
        {
            return false;
        }
        timerKey = System.Guid.NewGuid().ToString();
        GameTimer.GetInstance().Register(timerKey, (_startShowPointDelay) * 1000, 1, (count, millisecond) =>
        {
            timerKey = string.Empty;
            _startShowPointDelay = 0f;
            StartSwingAnim();
        });
        return true;
    }
}
