/*
 * Provides the overlay shared by every tutorial page: a rule button that opens a rule panel with
 * scale and fade tweens, and a countdown label driven by GameTimer. Awake caches the children and
 * puts the panel into its closed state (inactive, zero scale, transparent mask), so the first open
 * animates from nothing. Start wires the press handlers and hides the countdown.
 * BlackJackTutorialsMgr toggles the rule button per step through SetRuleBtShow.
 */
using UnityEngine;
using pocket.tencent.com;
using DG.Tweening;


public class BlackJackTutorialsCommon : MonoBehaviour {
    public GameObject Rule;
    public GameObject RuleView;
    private Transform Content;
    private UISprite Mask;

    private GameObject CountDown;
    private UILabel CountDownLab;

    void Awake()
    {
        CountDown = transform.Find("CountDown").gameObject;
        // The CountDown child must carry a UILabel, because both lookups use the same child name.
        CountDownLab = transform.Find("CountDown").GetComponent<UILabel>();

        Rule.SetActive(false);

        Mask = RuleView.transform.Find("BlackBG").GetComponent<UISprite>();
        Content = RuleView.transform.Find("Bg");

        RuleView.SetActive(false);
        Content.localScale = Vector3.zero;
        Mask.color = new Color(1, 1, 1, 0);
    }

    public void SetRuleBtShow(bool isShow)
    {
        Rule.SetActive(isShow);
    }

    void Start()
    {
        // The bool state is ignored, so with NGUI's onPress the panel opens on both press-down and
        // release.
        UIEventListener.Get(Rule).onPress = OnRulePress;
        UIEventListener.Get(RuleView.transform.Find("Bg").gameObject).onPress = OnRuleClose;

        SetCountDown(false);
    }

    void OnRuleClose(GameObject go, bool state)
    {
        SetShowRule(false);
    }

    void OnRulePress(GameObject go, bool state)
    {
        SetShowRule(true);
    }


    private void SetShowRule(bool isShow)
    {
        // Closing never deactivates RuleView. It only shrinks Content and fades the mask, so the
        // view stays active at zero content scale.
        if(!RuleView.activeSelf && isShow){
            RuleView.SetActive(true);
        }
        if (isShow)
        {
            Content.DOScale(Vector3.one, 0.3f);
            RuleView.transform.DOScale(Vector3.one, 0.3f);
            SubTransTweenAlpha(Mask.transform, 0, 1);
        }
        else
        {
            Content.DOScale(Vector3.zero, 0.3f);

            SubTransTweenAlpha(Mask.transform, 1, 0);
        }
    }

    /// <summary>
    /// Reuses the TweenAlpha already on the object or adds one. Each call overwrites from and to
    /// and replays forward over 0.5 s with ease-out, so a close during an open restarts the fade
    /// from 1.
    /// </summary>
    void SubTransTweenAlpha(Transform subTrans, float from, float to, float delay = 0)
    {
        TweenAlpha t = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (t == null)
        {
            t = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        t.from = from;
        t.to = to;
        t.delay = delay;
        t.duration = 0.5f;
        t.method = UITweener.Method.EaseOut;
        t.PlayForward();
    }

    public void SetCountDown(bool isShow)
    {
        CountDown.SetActive(isShow);
    }

    public delegate void OnTimeOutCallBack();
    /// <summary>
    /// Unregistering the fixed key first means a second call restarts the countdown instead of
    /// running two timers side by side.
    /// </summary>
    public void StartCountDown(OnTimeOutCallBack callBack)
    {
        SetCountDown(true);
        string timerKey = "BlackJackTutorialss";

        GameTimer.GetInstance().UnRegister(timerKey);
        int TotalCount = 6;
        // The repeat count is TotalCount + 2 = 8. If each tick runs the delegate once, the label
        // shows 6 down to 0 over seven ticks. After showing 0, TotalCount becomes -1, so the label
        // hides and the callback fires once. The eighth tick sees -1 and returns.
        GameTimer.GetInstance().Register(timerKey, 1000, TotalCount + 2, delegate(int count, float millisecond)
        {
            if (TotalCount < 0)
            {
                return;
            }
            // The post-decrement shows the current value first, then lowers it.
            CountDownLab.text = "倒计时 : " + TotalCount--;
            if (TotalCount < 0)
            {
                SetCountDown(false);
                if (callBack != null)
                {
                    callBack();
                }
            }
        });
    }
}
