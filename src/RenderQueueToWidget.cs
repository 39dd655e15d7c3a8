/*
 * Gives renderers the render queue of an NGUI widget's draw call plus an offset, and copies the
 * draw call's sorting layer and order to them. Start fills in the renderer list and the widget
 * when they are missing. LateUpdate acts only when the queue changes, and only in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
class RenderQueueToWidget : MonoBehaviour {

    public UIWidget Widget;
    public int RendererQ_Offset;
    public Renderer[] renderCache;
    
    /// <summary>
    /// The -1 makes the first LateUpdate that finds a draw call apply its values.
    /// </summary>
    int _currentWidgetRendererQ = -1;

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
        if (_currentWidgetRendererQ == Widget.drawCall.renderQueue)
        {
            return;
        }

        _currentWidgetRendererQ = Widget.drawCall.renderQueue;
        // A queue of 3000 with an offset of 1 gives 3001; a result of zero or less is skipped, but
        // the queue has still been cached.
        int newRendererQ = Widget.drawCall.renderQueue + RendererQ_Offset;

        if(newRendererQ <= 0){
			return;
		}
        if (Application.isPlaying)
        {
            for (int i = 0; i < renderCache.Length; i++ )
            {
                if (renderCache[i] == null)
                {
                    continue;
                }
                // Using material rather than sharedMaterial gives each renderer its own material
                // instance, so the queue is set per renderer.
                renderCache[i].material.renderQueue = newRendererQ;
                renderCache[i].renderer.sortingLayerName = Widget.drawCall.sortingLayerName;
                renderCache[i].renderer.sortingOrder = Widget.drawCall.sortingOrder;
            }
        }
    }
}
