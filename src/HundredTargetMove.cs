/*
 * Moves and scales this transform from fromTarget to toTarget with DOTween, optionally after a
 * delay run through GameTimer. When the move ends it fires a one-shot finish callback. StartMove
 * calls Stop first, so a restart cancels the pending timer and both tweens before snapping to the
 * start state.
 */
using UnityEngine;
using DG.Tweening;
using System;
using pocket.tencent.com;

public class HundredTargetMove : MonoBehaviour 
{
    public float delay;
    public Transform fromTarget;
    public Transform toTarget;

    public float duration = 0.2f;
    public float fromScale = 1.0f;
    public float toScale = 1.0f;

    private string timerKey = string.Empty;
    private Transform trsm;
    /// <summary>
    /// Called once and then cleared, so SetMoveFinishCB must be set again before each StartMove
    /// that needs it.
    /// </summary>
    private Action<HundredTargetMove> _onMoveFinishCB;
    private Tweener _curMoveTweener;
    private Tweener _curScaleTweener;

    void Awake()
    {
        trsm = transform;
    }

    public void SetMoveFinishCB(Action<HundredTargetMove> cb)
    {
        _onMoveFinishCB = cb;
    }

    public void StartMove(bool needAnim)
    {
        Stop();
        if (needAnim)
        {
            trsm.position = fromTarget.position;            
            trsm.localScale = fromScale * Vector3.one;
            // The delay is converted from seconds to milliseconds for a single fire: 0.5 becomes
            // 500 ms. Delays of 0.01 or less start the tween at once.
            if (delay > 0.01f)
            {
                // A fresh GUID key per run lets Stop unregister exactly this timer.
                timerKey = Guid.NewGuid().ToString();
                GameTimer.GetInstance().Register(timerKey, delay * 1000, 1,
                    (int count, float millisecond) =>
                {
                    // Cleared before moving, so a later Stop does not unregister a timer that has
                    // already fired.
                    timerKey = string.Empty;
                    ExecuteMove();
                });
            }
            else
            {
                ExecuteMove();
            }
        }
        else
        {
            // Without animation it jumps straight to the end state and fires the callback
            // immediately.
            trsm.position = toTarget.position;
            trsm.localScale = toScale * Vector3.one;
            if (_onMoveFinishCB != null)
            {
                _onMoveFinishCB(this);
                _onMoveFinishCB = null;
            }
        }
    }

    private void ExecuteMove()
    {
        Vector3 target = toTarget.position;
        // Only the move's completion fires the callback; the scale tween runs for the same
        // duration with the default ease.
        _curMoveTweener = trsm.DOMove(target, duration)
            .SetEase(Ease.OutQuart)
            .OnComplete(new TweenCallback(MoveTweenCompleted));
        _curScaleTweener = trsm.DOScale(toScale * Vector3.one, duration)
            .OnComplete(new TweenCallback(ScaleTweenCompleted));
        GameSound.Instance.Play("sound_zfb_deal");
    }

    private void MoveTweenCompleted()
    {
        _curMoveTweener = null;
        if (_onMoveFinishCB != null)
        {
            _onMoveFinishCB(this);
            _onMoveFinishCB = null;
        }
    }

    private void ScaleTweenCompleted()
    {
        _curScaleTweener = null;
    }

    public void Stop()
    {
        if (!string.IsNullOrEmpty(timerKey))
        {
            GameTimer.GetInstance().UnRegister(timerKey);
            timerKey = string.Empty;
        }
        if (_curMoveTweener != null)
        {
            // Kill() without completing skips OnComplete, so a stopped move never fires the finish
            // callback and the callback stays set.
            _curMoveTweener.Kill();
            _curMoveTweener = null;
        }
        if (_curScaleTweener != null)
        {
            _curScaleTweener.Kill();
            _curScaleTweener = null;
        }
    }
}
