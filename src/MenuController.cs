/*
 * Builds and animates one drop-down menu under the "UI Root" object, where each entry runs an
 * Action when clicked. InitMenuItem and InitImageMenuItem load the MenuUI prefab on first use and
 * build entries from text labels or sprite names, then size the panel to fit them. ShowMenu slides
 * the panel down into place. HideMenu slides it back up and then destroys the whole menu through
 * Unit, so the next Init call rebuilds it. The _menuShowed and _menuAnimating flags drop calls
 * that arrive mid-tween.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MenuController
{
    public enum eMenuType
    {
        StringType = 0,
        ImageType,
    }

    /// <summary>
    /// Each entry is this wide and tall; the panel height, the background and the colliders are all
    /// multiples of it.
    /// </summary>
    public readonly Vector2 MENU_ITEM_SIZE = new Vector2(210f, 75f);
    public readonly Vector2 MENU_ITEM_IMG_SIZE = new Vector2(116f, 34f);
    public readonly Vector2 MENU_BG_SIZE = new Vector2(210f, 232f);
    public const float MENU_ANI_DURATION = 0.4f;

    #region Members
    private GameObject _menuRoot;

    public GameObject MenuPanel;
    public GameObject MaskPanel;
    private UIGrid _menuuGrid;
    private UISprite _menuBGSprite;
    private Vector3 _menuStartPos;
    private Dictionary<string, Action> _itemDic;
    /// <summary>
    /// Distance the panel sits above its resting spot before ShowMenu and after HideMenu; it equals
    /// the total height of all items.
    /// </summary>
    private float _menuMoveY;
    private bool _menuShowed;
    /// <summary>
    /// True while a show or hide tween runs; ShowMenu, HideMenu and item clicks do nothing until
    /// the tween's OnComplete clears it.
    /// </summary>
    private bool _menuAnimating;
    private Vector2 _panelSize;
    #endregion

    private MenuController()
    {
    }

    private static MenuController _instance = null;
    private static System.Object _lockHelper = new System.Object();

    /// <summary>
    /// Checks again inside the lock so that two threads passing the first check still create only
    /// one instance.
    /// </summary>
    public static MenuController GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new MenuController();
            }
        }

        return _instance;
    }

    private void InitUI()
    {
        GameObject rootObj = GameObject.Find("UI Root");
        // Builds only once per menu lifetime; Unit clears _menuRoot so this runs again. Without a
        // "UI Root" object nothing is loaded.
        if (rootObj != null && _menuRoot == null)
        {
            _panelSize = rootObj.GetComponent<UIPanel>().GetViewSize();
            Transform parent = rootObj.transform;
            _menuShowed = false;
            _menuAnimating = false;

            Asset menuUI = AssetManager.GetInstance().LoadAsset("MenuUI", eAssetType.UIPrefab);
            if (menuUI == null || menuUI.Value == null)
                return;

            _menuRoot = menuUI.Instantiate() as GameObject;
            _menuRoot.name = "MenuUI";
            _menuRoot.transform.parent = parent;
            _menuRoot.transform.localScale = Vector3.one;

            Transform moduleTran = _menuRoot.transform;
            MenuPanel = moduleTran.Find("MenuPanel").gameObject;
            MaskPanel = moduleTran.Find("BlockPanel").gameObject;
            _menuuGrid = MenuPanel.GetComponent<UIGrid>();
            _menuBGSprite = MenuPanel.GetComponent<UISprite>();
            _menuStartPos = MenuPanel.transform.localPosition;
            SetBlockPanelAction(HideMenu);
        }
    }
    
    private void SetVisible(bool visible)
    {
        MaskPanel.SetActive(visible);
        MenuPanel.SetActive(visible);

        if (!visible)
            Unit();
    }

    public void SetBlockPanelAction(Action blockPanelAction)
    {
        if (blockPanelAction == null)
            return;

        // Replaces any earlier handler; a null action leaves the old one in place.
        UIEventListener.Get(MaskPanel).onClick = (a) => { blockPanelAction(); };
    }

    public void InitMenuItem(Dictionary<string, Action> itemDic)
    {
        InitUI();
        if (SetItemDic(itemDic))
        {
            AddStringItems(itemDic);
        }
    }

    private bool SetItemDic(Dictionary<string, Action> itemDic)
    {
        // Dictionary does not override Equals, so this compares references. Passing the same
        // instance again skips the rebuild even if its entries changed, while a new instance with
        // identical entries rebuilds.
        if (_itemDic != null && _itemDic.Equals(itemDic))
            return false;

        _itemDic = itemDic;
        // Each child is detached before Destroy because Destroy only takes effect at the end of
        // the frame; otherwise childCount would never drop and the loop would not end.
        while (MenuPanel.transform.childCount > 0)
        {
            Transform t = MenuPanel.transform.GetChild(0);
            t.transform.parent = null;
            GameObject.Destroy(t.gameObject);
        }

        int count = itemDic.Count;
        _menuMoveY = MENU_ITEM_SIZE.y * count;
        float height = MENU_ITEM_SIZE.y * count;
        BoxCollider boxCollider = MenuPanel.GetComponent<BoxCollider>();
        boxCollider.size = new Vector3(MENU_ITEM_SIZE.x, height);
        _menuBGSprite.SetDimensions((int) MENU_ITEM_SIZE.x, (int) height);

        // Aligns the panel to the view's top-left corner. For a 1280x720 view and 3 items, height
        // is 225, x is -(1280-210)/2 = -535 (then -538), and y is (720-225)/2 = 247.5.
        _menuStartPos = new Vector3(-(_panelSize.x - MENU_ITEM_SIZE.x) / 2f, (_panelSize.y - height) / 2f);
        _menuStartPos.x -= 3; //因为有背景板，菜单右边会透出背景板，加上3个像素偏移
        // Tells the UIGrid to lay out the new children on its next update, which moves them from
        // the off-screen spot they are created at.
        _menuuGrid.repositionNow = true;

        return true;
    }

    private void AddStringItems(Dictionary<string, Action> itemDic)
    {
        Asset menuItem = AssetManager.GetInstance().LoadAsset("MenuItem", eAssetType.UIPrefab);
        if (menuItem == null || menuItem.Value == null)
            return;

        int i = 0;
        int width = (int) MENU_ITEM_SIZE.x;
        int height = (int) MENU_ITEM_SIZE.y;
        foreach (KeyValuePair<string, Action> item in itemDic)
        {
            GameObject go = menuItem.Instantiate() as GameObject;
            go.transform.parent = MenuPanel.transform;
            go.transform.localScale = Vector3.one;
            UILabel label = go.GetComponent<UILabel>();
            label.text = item.Key;
            label.depth = 200;
            go.transform.localPosition = new Vector3(-1000, -1000);

            BoxCollider boxCollider = go.GetComponent<BoxCollider>();
            boxCollider.size = new Vector3(width, height, 0);
            Action action = item.Value;
            BindItemAction(go, action);
            i++;
        }
    }

    public void InitImageMenuItem(Dictionary<string, Action> itemDict)
    {
        InitUI();
        if (SetItemDic(itemDict))
        {
            AddImageItems(itemDict);
        }
    }

    private void AddImageItems(Dictionary<string, Action> itemDict)
    {
        Asset imageMenuItem = AssetManager.GetInstance().LoadAsset("ImageMenuItem", eAssetType.UIPrefab);
        if (imageMenuItem == null || imageMenuItem.Value == null)
            return;

        int i = 0;
        int width = (int) MENU_ITEM_SIZE.x;
        int height = (int) MENU_ITEM_SIZE.y;
        GameObject lastGo = null;
        foreach (KeyValuePair<string, Action> item in itemDict)
        {
            GameObject go = imageMenuItem.Instantiate() as GameObject;
            go.transform.parent = MenuPanel.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(-1000, -1000);
            UIButton btn = go.GetComponent<UIButton>();
            btn.normalSprite = item.Key;
            go.GetComponent<UISprite>().MakePixelPerfect();
            BoxCollider boxCollider = go.GetComponent<BoxCollider>();
            boxCollider.size = new Vector3(width, height, 0);
            Action action = item.Value;
            BindItemAction(go, action);
            i++;
            lastGo = go;
        }

        // Hides the LineImage child on the final entry only.
        if (lastGo != null)
        {
            GameObject lineImg = lastGo.transform.Find("LineImage").gameObject;
            lineImg.SetActive(false);
        }
    }

    private void BindItemAction(GameObject item, Action itemAction)
    {
        // Clicks during a tween are ignored; otherwise the item's action runs first and then the
        // menu hides.
        UIEventListener.Get(item).onClick = (a) =>
        {
            if (_menuAnimating)
                return;

            if (itemAction != null)
                itemAction();
            HideMenu();
        };
    }

    public void ShowMenu()
    {
        if (_menuShowed || _menuAnimating)
            return;

        _menuShowed = true;
        _menuAnimating = true;

        // Starts one full menu height above rest, e.g. y 472.5 for the 3-item example, and tweens
        // down to 247.5.
        MenuPanel.transform.localPosition = new Vector3(_menuStartPos.x, _menuStartPos.y + _menuMoveY, 0);
        SetVisible(true);

        MenuPanel.transform.DOLocalMoveY(_menuStartPos.y, MENU_ANI_DURATION)
            .SetEase(Ease.OutQuad)
            .OnComplete(() => { _menuAnimating = false; });
    }

    public void HideMenu()
    {
        if (!_menuShowed || _menuAnimating)
            return;

        if (MenuPanel == null)
            return;

        _menuShowed = false;
        _menuAnimating = true;
        MenuPanel.transform.DOLocalMoveY(_menuStartPos.y + _menuMoveY, MENU_ANI_DURATION)
            .SetEase(Ease.OutQuad)
            .OnComplete(() =>
            {
                _menuAnimating = false;
                // Deactivates the panels and calls Unit, which destroys the menu root, so after
                // every hide the next Init rebuilds the whole UI.
                SetVisible(false);
            });
    }

    public void Unit()
    {
        // Clearing _itemDic stops SetItemDic from skipping the rebuild when the same dictionary is
        // passed again.
        GameObject.Destroy(_menuRoot);
        _menuRoot = null;
        _itemDic = null;
    }
}
