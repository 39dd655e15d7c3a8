using UnityEngine;

/// <summary>
/// Base of the UIWindow_* windows, which come from another program's UI framework and which nothing
/// in this client opens. A window gets its panel (ReceiveSetPanel), is refreshed (Refresh) and
/// cleans up when it goes (OnDestroy).
/// </summary>
public class BaseUI : MonoBehaviour
{
    /// <summary>
    /// The root object of the hierarchy the window hangs in.
    /// </summary>
    protected GameObject GameObjectRoot
    {
        get { return transform.root.gameObject; }
    }

    protected Vector2 ScreenSize
    {
        get { return new Vector2(Screen.width, Screen.height); }
    }

    public virtual void ReceiveSetPanel(GameObject obj)
    {
    }

    public virtual void Refresh()
    {
    }

    public virtual void OnDestroy()
    {
    }
}
