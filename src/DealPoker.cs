/*
 * Animates dealing one card. DealOne shows the face or back child, snaps the card transform to the
 * world origin at 0.4 scale, then tweens it back to where it stood, to the requested scale and
 * through one full spin over the set duration. Each tween's completion clears its handle, so Stop
 * kills only tweens still running.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class DealPoker : MonoBehaviour
{
    public GameObject positive;//正面
    public GameObject reverse;//反面
    public float duration = 0.2f;//时间
    public float rate = 0.2f;//延迟

    List<Vector3> multiVec;
    Vector3 curVec = new Vector3(0, 0, 0);
    int index = 0;

    private Tweener _curMoveTweener;       // 纸牌移动动画
    private Tweener _curScaleTweener;      // 纸牌缩放动画
    private Tweener _curRotateTweener;      // 纸牌旋转动画

    void Awake()
    {
     
    }

    public void DealOnePoker(Transform target, bool isPositive, Vector3 scale, float dur)
    {
        // The new duration stays in the field and also applies to later deals.
        this.duration = dur;
        DealOne(target, isPositive,scale);
    }

    private void HideOnePoker()
    {
        if (positive.activeSelf)
        {
            positive.SetActive(false);
        }
        if (reverse.activeSelf)
        {
            reverse.SetActive(false);
        }
    }

    private void DealOne(Transform target, bool isPositive,Vector3 scale)
    {
        // The target's current world position is the landing point, so it must be read before the
        // transform is moved to the origin.
        Vector3 finalLocalPos = target.position;
 
        GameObject showPoker = isPositive ? positive : reverse;
        GameObject missPoker = isPositive ? reverse : positive;

        if(!showPoker.activeSelf)
        {
            showPoker.SetActive(true);
        }

        if (missPoker.activeSelf)
        {
            missPoker.SetActive(false);
        }

        target.position = new Vector3(0, 0, 0);
        target.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        _curMoveTweener = target.DOMove(finalLocalPos, duration).SetEase(Ease.Linear).OnComplete(this.MoveTweenCompleted);
        _curScaleTweener = target.DOScale(scale, duration).OnComplete(this.ScaleTweenCompleted);

        // FastBeyond360 with -360 makes a full turn instead of no motion, since 0 and -360 are the
        // same angle.
        _curRotateTweener = target.DOLocalRotate(new Vector3(0.0f, 0.0f, -360.0f), duration, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(this.RotateTweenCompleted);


    }

    void MoveTweenCompleted()
    {
        _curMoveTweener = null;
    }
    void ScaleTweenCompleted()
    {
        _curScaleTweener = null;
    }
    void RotateTweenCompleted()
    {
        _curRotateTweener = null;
    }

    public void Stop()
    {
        if( _curMoveTweener != null )
        {
            _curMoveTweener.Kill();
            _curMoveTweener = null;
        }

        if (_curScaleTweener != null)
        {
            _curScaleTweener.Kill();
            _curScaleTweener = null;
        }

        if (_curRotateTweener != null)
        {
            _curRotateTweener.Kill();
            _curRotateTweener = null;
        }
    }

}
