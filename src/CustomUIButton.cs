/*
 * Disables or re-enables a button: turning it off stops clicks through its collider, grays the
 * sprite and shows the mask. The chosen state is kept for GetEnable.
 */
using UnityEngine;

public class CustomUIButton : MonoBehaviour
{
    public UISprite btnSprite;
    public BoxCollider colider;
    public GameObject enableMask;
    /// <summary>
    /// Starts true, so GetEnable reports enabled until SetButtonEnable is first called.
    /// </summary>
    private bool mbEnable = true;

    public void SetButtonEnable(bool bEnable)
    {
        if (colider != null)
            colider.enabled = bEnable;

        if (btnSprite != null)
            btnSprite.ShowInGray = !bEnable;
        
        if (enableMask != null)
            enableMask.SetActive(!bEnable);
        
        mbEnable = bEnable;
    }

    public bool GetEnable()
    {
        return mbEnable;
    }

    public void SetSpriteName(string spriteName)
    {
        if (btnSprite != null)
            btnSprite.spriteName = spriteName;
    }
}
