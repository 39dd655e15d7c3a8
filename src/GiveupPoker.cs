/*
 * Animates a folded card. GiveupPokerForFly turns on the mask of the linked card view, then moves
 * the card to the dealer's bet export point, or to the world origin when none is set, while
 * scaling it, spinning it one full turn and fading it out. GiveupPokerForArise brings the card
 * back to its parent's origin. Completion callbacks clear each tween handle, so Stop kills only
 * tweens still running.
 */
using UnityEngine;
using DG.Tweening;

public class GiveupPoker : MonoBehaviour {
    public GameObject positive;//正面
    public GameObject reverse;//反面
    public StuffyBrandPokersView _StuffyBrandPokersView;

    Vector3 curVec = new Vector3(0, 0, 0);
    private Tweener _curMoveTweener;       // 纸牌移动动画
    private Tweener _curScaleTweener;      // 纸牌缩放动画
    private Tweener _curRotateTweener;      // 纸牌旋转动画


    public void GiveupPokerForFly(Vector3 scale, float duration)
    {
        _StuffyBrandPokersView.SetMaskSpActive(true);
        GiveupOne(scale, duration);
    }
    public void GiveupPokerForArise(float duration)
    {
        // Only a move tween is created here; scale, rotation and alpha are not touched.
        _curMoveTweener = transform.DOLocalMove(Vector3.zero, duration).SetEase(Ease.Linear).OnComplete(this.MoveTweenCompleted);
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


    private void GiveupOne(Vector3 scale, float duration)
    {
        if (HeGuanManager.Instance.goHeGuanBetExport != null)
        {
            _curMoveTweener = transform.DOMove(HeGuanManager.Instance.goHeGuanBetExport.transform.position, duration).SetEase(Ease.Linear).OnComplete(this.MoveTweenCompleted);
        }
        else
        {
            _curMoveTweener = transform.DOMove(new Vector3(0, 0, 0), duration).SetEase(Ease.Linear).OnComplete(this.MoveTweenCompleted);
        }
        _curScaleTweener = transform.DOScale(scale, duration).SetEase(Ease.OutSine).OnComplete(this.ScaleTweenCompleted);

        _curRotateTweener = transform.DOLocalRotate(new Vector3(0.0f, 0.0f, -360.0f), duration, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(this.RotateTweenCompleted);

        // Uses a TweenAlpha already on the object, which must exist. The fade is 0.1 seconds
        // shorter than the move, so the card is fully transparent before it arrives.
        TweenAlpha myHideTween = this.gameObject.GetComponent<TweenAlpha>();
        myHideTween.from = 1;
        myHideTween.to = 0;
        myHideTween.duration = duration - 0.1f;
        myHideTween.PlayForward();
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
        if (_curMoveTweener != null)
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
