/*
 * Copies the sorting layer and order of an NGUI widget's draw call renderer onto a set of
 * renderers, adding an offset to the order. Start fills in the renderer list and the widget when
 * they are not assigned. LateUpdate keeps the last values it saw and writes again only when the
 * layer or order changes, and only in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
class RenderOrderToWidget : MonoBehaviour {

    public UIWidget Widget;
    public int SortingOrder_Offset;
	public Renderer[] renderCache;

	/// <summary>
	/// The -1 and the null name make the first LateUpdate that finds a draw call see a change.
	/// </summary>
	protected int _currentWidgetSortingOrder = -1;
	protected string _currentWidgetSortingLayerName;

	void Start () {
        if (renderCache == null || renderCache.Length == 0)
        {
            renderCache = GetComponentsInChildren<Renderer>(true);
        }
        if (Widget == null)
        {
            Widget = GetComponent<UIWidget>();
        }
    }

	void LateUpdate () {
        if (Widget == null || Widget.drawCall == null || renderCache == null || renderCache.Length == 0)
        {
            return;
        }
		if(_currentWidgetSortingLayerName == Widget.drawCall.renderer.sortingLayerName 
		   && _currentWidgetSortingOrder == Widget.drawCall.renderer.sortingOrder)
		{
			return;
		}

		_currentWidgetSortingLayerName = Widget.drawCall.renderer.sortingLayerName;
        _currentWidgetSortingOrder = Widget.drawCall.renderer.sortingOrder;


        // A draw call order of 3 with an offset of 2 gives 5. A result of zero or less is not
        // applied, and because the cache has already been updated, it is not retried until the
        // widget's values change.
        int newOrder = Widget.drawCall.renderer.sortingOrder + SortingOrder_Offset;

		if(newOrder <= 0){
			return;
		}
        if (Application.isPlaying)
        {
            for (int i = 0; i < renderCache.Length; i++)
            {
                if (renderCache[i] == null)
                {
                    continue;
                }
                renderCache[i].sortingLayerName = _currentWidgetSortingLayerName;
                renderCache[i].sortingOrder = newOrder;
            }
        }
    }
}
