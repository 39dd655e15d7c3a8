using System.Collections.Generic;
using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// The lobby's strip of activity icons, a part of the HomeSceneMenu prefab. Each registered
/// activity gets an icon made from IconTemplate under IconGrid and named after the activity; a tap
/// sends that name through HomeSceneUI.OpsSignal, which opens the activity
/// (HomeSceneMediator.OnViewSignal: "WHEELPANEL", "SLOTSUI"). ActRootCtrBtn folds the strip in and
/// out; GoldBrokenIcon opens the bankruptcy relief ("GoldBrkenBtn").
/// </summary>
public class ActivityIconCtrl : MonoBehaviour
{
    public static ActivityIconCtrl Instance;

    public GameObject ActRoot;
    public UIGrid IconGrid;
    public GameObject IconTemplate;
    public GameObject ActRootCtrBtn;
    public GameObject GoldBrokenIcon;

    private Dictionary<string, GameObject> _icons = new Dictionary<string, GameObject>();
    private bool _folded = false;

    void Awake()
    {
        Instance = this;
        if (ActRootCtrBtn != null)
        {
            UIEventListener.Get(ActRootCtrBtn).onClick = OnClickCtrBtn;
        }
        if (GoldBrokenIcon != null)
        {
            UIEventListener.Get(GoldBrokenIcon).onClick = OnClickGoldBroken;
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Adds the icon of an activity, or updates it when it is there already; iconName is the
    /// sprite the icon shows.
    /// </summary>
    public void RegisterActivityByName(string name, string iconName)
    {
        GameObject icon;
        if (!_icons.TryGetValue(name, out icon))
        {
            icon = NGUITools.AddChild(IconGrid.gameObject, IconTemplate);
            icon.name = name;
            icon.SetActive(true);
            UIEventListener.Get(icon).onClick = OnClickIcon;
            _icons.Add(name, icon);
        }
        Transform sprite = icon.transform.Find("Icon");
        if (sprite != null && sprite.GetComponent<UISprite>() != null)
        {
            sprite.GetComponent<UISprite>().spriteName = iconName;
        }
        UpdateActivityhint(name, false);
        UpdateRootSize();
    }

    public void UnRegisterActivityByName(string name)
    {
        GameObject icon;
        if (_icons.TryGetValue(name, out icon))
        {
            _icons.Remove(name);
            Destroy(icon);
            UpdateRootSize();
        }
    }

    /// <summary>
    /// Shows or hides the red point on an activity's icon; an activity without an icon is skipped.
    /// </summary>
    public void UpdateActivityhint(string name, bool show)
    {
        GameObject icon;
        if (_icons.TryGetValue(name, out icon))
        {
            Transform hint = icon.transform.Find("RedPoint");
            if (hint != null)
            {
                hint.gameObject.SetActive(show);
            }
        }
    }

    public void UpdateRootSize()
    {
        if (IconGrid != null)
        {
            IconGrid.Reposition();
        }
    }

    /// <summary>
    /// Shows the strip (unless the player folded it in) or hides it.
    /// </summary>
    public void ShowActivity(bool show)
    {
        if (ActRoot != null)
        {
            ActRoot.SetActive(show && !_folded);
        }
    }

    private void OnClickCtrBtn(GameObject go)
    {
        _folded = !_folded;
        ShowActivity(true);
    }

    private void OnClickIcon(GameObject go)
    {
        if (HomeSceneUI.Instacne != null)
        {
            HomeSceneUI.Instacne.OpsSignal.Dispatch(go.name, 0);
        }
    }

    private void OnClickGoldBroken(GameObject go)
    {
        if (HomeSceneUI.Instacne != null)
        {
            HomeSceneUI.Instacne.OpsSignal.Dispatch("GoldBrkenBtn", 0);
        }
    }
}
