/*
 * Flips a card by turning its faces on the Y axis: a face at 0° is seen flat, while at 90° it is
 * edge-on and invisible. A swing first turns the visible face to 90° over half the duration, then
 * after half the duration turns the other face from 90° to 0°, so the card appears to turn over.
 * IsOpen holds the target state and is read by SwingPositive and SwingReverse to choose angles,
 * and by StopSwingAnimDirectSet to snap. Open ends with positive showing, and Close ends with
 * reverse showing.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 这个类被用作翻牌动画。
/// </summary>
public class PokerSwing : MonoBehaviour {
	
    /// <summary>
    /// 正面显示
    /// </summary>
    public GameObject positive;
    /// <summary>
    /// 反面显示
    /// </summary>
    public GameObject reverse;
    /// <summary>
    /// mask(高光层)
    /// </summary>
    public GameObject mask;

    public float duration = 0.3f;

    private bool IsOpen = true;
	/// <summary>
	/// Kills running tweens on positive and the mask before resetting rotations, so an unfinished
	/// flip does not overwrite them. Both faces stay active, and only the angles decide which one
	/// is seen.
	/// </summary>
	public void Close( bool swing = true )
    {
        IsOpen = false;
        positive.SetActive(true);
        reverse.SetActive(true);
        positive.transform.DOKill();

        if (mask != null)
        {
            mask.transform.DOKill();
        }
       
        if (swing)
        {
            positive.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            reverse.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            if (mask)
            {
                mask.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
            SwingPositive();
            // The second half starts after half the duration, which is 0.15 s with the default
            // 0.3, when positive has reached its edge-on angle.
            Invoke("SwingReverse", duration / 2f);
        }
        else
        {
            // Without a swing, the final closed pose is set directly.
            positive.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            reverse.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            
            if (mask)
            {
                mask.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }
    }
    public void Open( bool swing )
    {
        IsOpen = true;
        positive.SetActive(true);
        reverse.SetActive(true);
        reverse.transform.DOKill();

        if (mask != null)
        {
            mask.transform.DOKill();
        }
        
        if (swing)
        {
            positive.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            reverse.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            
            if (mask)
            {
                mask.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
            SwingReverse();
            Invoke("SwingPositive", duration / 2f);
        }
        else
        {
            positive.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            reverse.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            if (mask)
            {
                mask.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }
    }

    private void SwingPositive()
	{
        // Opening turns positive to 0° so it shows. Closing turns it to 90° so it disappears. The
        // mask follows the same angle.
        float value = IsOpen ? 0 : 90;
        Vector3 angle = new Vector3(0,value, 0);
        Tweener tween1 = positive.transform.DORotate(angle, duration / 2f);
        tween1.SetEase(Ease.Unset);

        if (mask)
        {
            Tweener tween2 = mask.transform.DORotate(angle, duration / 2f);
            tween2.SetEase(Ease.Unset);
        }
    }

	private void SwingReverse()
	{
        // This mirrors SwingPositive: opening turns reverse edge-on, and closing brings it flat.
        float value = IsOpen ? 90 : 0;
        Vector3 angle = new Vector3(0, value, 0);
        Tweener tween1 = reverse.transform.DORotate(angle, duration/2f);
        tween1.SetEase((Ease.Unset));
        
        if(mask)
        {
            Tweener tween2 = mask.transform.DORotate(angle,duration/2f);
            tween2.SetEase(Ease.Unset);
        }
    }

    /// <summary>
    /// Affects tweens and Invoke delays started after this call.
    /// </summary>
    public void SetDuration(float time)
    {
        duration = time;
    }
    /// <summary>
    /// Snaps to the final pose of the last Open or Close without animating.
    /// </summary>
    public void StopSwingAnimDirectSet()
    {
        if (IsOpen)
        {
            Open(false);
        }
        else
        {
            Close(false);
        }
    }
}
