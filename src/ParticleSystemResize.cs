/*
 * Rescales the particle system on the same object by the screen's aspect ratio compared with
 * 1.775. Narrower screens get a proportionally smaller start size, or a shorter start lifetime
 * when changeTime is set. The scaling runs on enable and again whenever UICamera reports a screen
 * resize. After applying a scale, the component disables itself.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
class ParticleSystemResize : MonoBehaviour
{
    const float perfectRatio = 1.775f;
    public bool changeTime = false;

    private ParticleSystem ps = null;
    private float srcSize;
    private float srcTime;

    [System.NonSerialized]
    [HideInInspector]
    public float sizeScale = 1.0f;

    public void Awake()
    {
        UICamera.onScreenResize += OnScreenResize;
    }

    void OnScreenResize()
    {
        OnEnable();
    }

    public void OnDestroy()
    {
        UICamera.onScreenResize -= OnScreenResize;
    }

    public void OnEnable()
    {
        if (ps == null)
        {
            // The original size and lifetime are captured only once. Later resizes then scale from
            // these values instead of compounding earlier results.
            ps = gameObject.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                srcSize = ps.startSize;
                srcTime = ps.startLifetime;
            }
        }
        if (ps != null)
        {
            int width = Screen.width;
            int height = Screen.height;

            // The sides are swapped so the ratio is always long side over short side, giving the
            // same result in portrait and landscape.
            if (width < height)
            {
                width = Screen.height;
                height = Screen.width;
            }

            if (height == 0)
                height = 1;
            float ratio = (float)width / (float)height;

            // For example, 1920x1080 gives 1.778, which is above 1.775, so nothing changes.
            // 1024x768 gives 1.333, so the value is multiplied by 1.333 / 1.775, about 0.751.
            if( ratio > perfectRatio )
            {
                return;
            }

            if (changeTime)
            {
                ps.startLifetime = srcTime * ratio / perfectRatio;
            }
            else
            {
                ps.startSize = srcSize * sizeScale * ratio / perfectRatio;
            }
            // Clear drops particles already emitted with the old value, so only the rescaled ones
            // remain visible.
            ps.Clear();
        }

        enabled = false;
    }
}
