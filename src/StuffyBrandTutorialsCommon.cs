/*
 * Drives a rule button and a pop-up rule view that the tutorial screens share. Awake hides both
 * and collapses the view's Bg content to zero scale behind a transparent BlackBG mask, so the
 * first opening animates from nothing. Pressing the rule button scales the content up over 0.3
 * seconds and fades the mask in. Pressing the content scales it back down and fades the mask out,
 * while the view object itself stays active.
 */
using UnityEngine;
using DG.Tweening;

public class StuffyBrandTutorialsCommon : MonoBehaviour
{
    //规则按钮
    public GameObject Rule;
    //规则视图
    public GameObject RuleView;

    //点击区域
    private Transform Content;
    private UISprite Mask;

    private void Awake()
    {
        Rule.SetActive (false);

        Mask = RuleView.transform.Find ("BlackBG").GetComponent<UISprite>();
        Content = RuleView.transform.Find ("Bg");

        RuleView.SetActive (false);

        Content.localScale = Vector3.zero;
        Mask.color = new Color(1, 1, 1, 0);
    }

    public void SetRuleBtShow(bool isShow)
    {
        Rule.SetActive (isShow);
    }

    void Start()
    {
        UIEventListener.Get (Rule).onPress = OnRulePress;
        // onPress fires on press and again on release, and both handlers ignore the state, so each
        // tap runs the handler twice.
        UIEventListener.Get (RuleView.transform.Find ("Bg").gameObject).onPress = OnRuleClose;
    }

    private void OnRuleClose(GameObject go, bool state)
    {
        SetShowRule (false);
    }

    private void OnRulePress(GameObject go, bool state)
    {
        SetShowRule (true);
    }

    private void SetShowRule(bool isShow)
    {
        if (!RuleView.activeSelf && isShow) {
            RuleView.SetActive (true);
        }

        if (isShow) {
            Content.DOScale (Vector3.one, 0.3f);
            RuleView.transform.DOScale (Vector3.one, 0.3f);
            SubTransTweenAlpha(Mask.transform, 0, 1, 0f);
        } else {
            Content.DOScale (Vector3.zero, 0.3f);
            SubTransTweenAlpha(Mask.transform, 1, 0, 0f);
        }
    }

    /// <summary>
    /// Reuses the TweenAlpha already on the transform or adds one. It then restarts the tween
    /// forward between the given alphas over 0.5 seconds with ease-out. The delay defaults to 0.
    /// </summary>
    private void SubTransTweenAlpha(Transform subTrans, float from, float to, float delay = 0)
    {
        TweenAlpha curTweenAlpha = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (null == curTweenAlpha)
        {
            curTweenAlpha = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        curTweenAlpha.from = from;
        curTweenAlpha.to = to;
        curTweenAlpha.delay = delay;
        curTweenAlpha.duration = 0.5f;
        curTweenAlpha.method = UITweener.Method.EaseOut;
        curTweenAlpha.PlayForward();
    }
}
