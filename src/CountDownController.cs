/*
 * Animates a countdown frame of five sprite segments that empty one after another through
 * fillAmount, with a particle trail paced by the total duration. Awake turns segment lengths into
 * shares of the perimeter. StartCountDown stores the duration and refills everything.
 * UpdateCountDown then takes the remaining time and empties the segment it falls on, zeroing the
 * ones already passed.
 */
using UnityEngine;

public class CountDownController : MonoBehaviour
{
    public UISprite TopRight;
    public UISprite Right;
    public UISprite bottom;
    public UISprite left;
    public UISprite Topleft;

    float TotalLen;
    float TopRightLen;
    float RightLen;
    float BottomLen;
    float LeftLen;
    float TopLeftLen;

    float[] point;
    float[] perLen;

    private float TotalTime;

    private ParticleSystem suiWei;

    void Awake()
    {
        TopRightLen = TopLeftLen = TopRight.width;
        // The curved sides are measured as half the circumference of a circle whose diameter is
        // the sprite height.
        RightLen  =LeftLen = Right.height * Mathf.PI / 2.0f;
        BottomLen = bottom.width;
        TotalLen = BottomLen * 2 + RightLen * 2;

        // Cumulative boundaries as fractions of TotalLen, counted from the end of the countdown;
        // UpdateCountDown tests the remaining fraction against them from point[3] down.
        point = new float[4];
        point[0] = TopLeftLen / TotalLen;
        point[1] = (TopLeftLen + LeftLen) / TotalLen;
        point[2] = (TopLeftLen + LeftLen + BottomLen) / TotalLen;
        point[3] = (TopLeftLen+ LeftLen + BottomLen + RightLen) / TotalLen;
        // Each segment's share of TotalLen, subtracted from the elapsed fraction to get progress
        // inside the current segment.
        perLen = new float[5];
        perLen[0] = TopRightLen / TotalLen;
        perLen[1] = RightLen / TotalLen;
        perLen[2] = BottomLen / TotalLen;
        perLen[3] = LeftLen / TotalLen;
        perLen[4] = TopLeftLen / TotalLen;
        suiWei = transform.Find("effect_CountDowmFrame_anim/suipian").GetComponent<ParticleSystem>();
    }
    // Use this for initialization
    void Init()
    {
        TopRight.fillAmount = 1;
        Right.fillAmount = 1;
        bottom.fillAmount = 1;
        left.fillAmount = 1;
        Topleft.fillAmount = 1;
        // Longer countdowns get fewer, longer-lived particles: over 10 seconds, over 5, otherwise
        // the fastest setting.
        if (TotalTime > 10)
        {
            suiWei.startLifetime = 1.0f;
            suiWei.emissionRate = 20;
        }
        else if (TotalTime > 5)
        {
            suiWei.startLifetime = 0.35f;
            suiWei.emissionRate = 70;
        }
        else
        {
            suiWei.startLifetime = 0.15f;
            suiWei.emissionRate = 80;
        }

    
    }
    /// <summary>
    /// Must run before UpdateCountDown, which divides by TotalTime.
    /// </summary>
    public void StartCountDown(float totalTime)
    {
        TotalTime = totalTime;
        Init();
    }
    public void UpdateCountDown(float time)    
    {
        // t is elapsed time and pT the remaining fraction: 8 left of 10 gives t = 2, pT = 0.8.
        float t = TotalTime - time;
        float pT = time / TotalTime;
        if (pT > point[3])
        {
            // With perLen[4] = 0.1 and 5% elapsed, p = (0.1 - 0.05) / 0.1 = 0.5; perLen[4] matches
            // TopRight's share because Awake gives both top pieces the same width.
            float p = (perLen[4] - t/TotalTime) / perLen[4];
            TopRight.fillAmount = p;
        }
        else if (pT > point[2])
        {
            Right.fillAmount = 1 - (t / TotalTime - perLen[4]) / perLen[3];
            TopRight.fillAmount = 0;
        }
        else if (pT > point[1])
        {
            bottom.fillAmount = 1 - (t / TotalTime - perLen[4]- perLen[3]) / perLen[2];
            TopRight.fillAmount = 0;
            Right.fillAmount = 0;
        }
        else if (pT > point[0])
        {
            left.fillAmount = 1 - (t / TotalTime - perLen[4]- perLen[3] -perLen[2]) / perLen[1];
            TopRight.fillAmount = 0;
            Right.fillAmount = 0;
            bottom.fillAmount = 0;
        }
        else
        {
            Topleft.fillAmount = 1 - (t / TotalTime - perLen[4]- perLen[3] -perLen[2] - perLen[1]) / perLen[0];
            TopRight.fillAmount = 0;
            Right.fillAmount = 0;
            bottom.fillAmount = 0;
            left.fillAmount = 0;
        }
    }
}
