using UnityEngine;
using System;

/// <summary>
/// Tween value lets you tween a float and receive it through a callback.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Value")]
public class G_TweenValue : UITweener
{
    public System.Action<float> BackValue;
    /// <summary>
    /// Range only limits the Inspector slider; Begin stores any value.
    /// </summary>
    [Range(0f, 1f)]
    public float from = 1f;
    [Range(0f, 1f)]
    public float to = 1f;
    protected override void OnUpdate(float factor, bool isFinished) 
    {
        // With no BackValue the tween switches itself off, so set BackValue before the first
        // update.
        if (BackValue == null) 
        {
            enabled = false;
        }
        if (BackValue != null) 
        {
            // Mathf.Lerp clamps factor to 0..1. For example, from 0.2 to 1 at factor 0.5 gives
            // 0.6.
            BackValue(Mathf.Lerp(from, to, factor));
        }

    }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public G_TweenValue Begin(GameObject go, float duration, float from, float to)
    {
        G_TweenValue comp = UITweener.Begin<G_TweenValue>(go, duration);
        comp.from = from;
        comp.to = to;
           
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
