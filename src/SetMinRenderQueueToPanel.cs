/*
 * Polls every 0.1 s until the widget has a draw call. If that draw call's render queue is at or
 * below MinRenderQueue, the panel is switched to start its render queues at MinRenderQueue.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
class SetMinRenderQueueToPanel : MonoBehaviour 
{
    public UIWidget Widget;
	public UIPanel panel;

    public int MinRenderQueue = 3400;

    public void OnEnable()
    {
        Invoke("DelaySetRenderQueue", 0.1f);
    }

	void DelaySetRenderQueue() 
	{
        if (Widget == null)
            return;
        if (Widget.drawCall == null)
        {
            // Polling continues until the draw call exists. It stops for good only when Widget is
            // null.
            Invoke("DelaySetRenderQueue", 0.1f);
            return;
        }

        if (Widget.drawCall.renderQueue <= MinRenderQueue && panel)
        {
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = MinRenderQueue;
        }
    }
}
