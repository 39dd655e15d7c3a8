// Stand-in for NGUI (UIGrid, UIScrollView, UIDragScrollView, UICenterOnChild): layout of children and scroll offsets, nothing drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	/// <summary>
	/// Inactive children take no cell.
	/// </summary>
	public bool hideInactive = true;

	bool mReposition = false;

	/// <summary>
	/// Asks for a Reposition on the next Update.
	/// </summary>
	public bool repositionNow
	{
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (mReposition)
		{
			mReposition = false;
			Reposition();
		}
	}

	/// <summary>
	/// The children that take a cell, in their order under the grid.
	/// </summary>
	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
			{
				list.Add(t);
			}
		}
		return list;
	}

	/// <summary>
	/// Places the children in rows (Horizontal) or columns (Vertical) of maxPerLine cells
	/// (0: one line), cellWidth apart across and cellHeight apart downwards, the block then
	/// shifted so that its pivot point sits on the grid's origin.
	/// </summary>
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0;
		int y = 0;
		int maxX = 0;
		int maxY = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			Vector3 pos = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			t.localPosition = pos;
			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (pivot != UIWidget.Pivot.TopLeft)
		{
			Vector2 po = NGUIMath.GetPivotOffset(pivot);
			float fx;
			float fy;
			if (arrangement == Arrangement.Horizontal)
			{
				fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
				fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
			}
			else
			{
				fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
				fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
			}
			for (int i = 0; i < list.Count; ++i)
			{
				Transform t = list[i];
				Vector3 pos = t.localPosition;
				pos.x -= fx;
				pos.y -= fy;
				t.localPosition = pos;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;

	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
	}

	/// <summary>
	/// The rectangle of the widgets under the scroll view, in its local space: (xMin, yMin,
	/// xMax, yMax). Returns false when there are none.
	/// </summary>
	bool CalculateBounds(out Vector4 b)
	{
		b = Vector4.zero;
		Transform myTrans = transform;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		bool any = false;
		for (int i = 0; i < widgets.Length; i++)
		{
			UIWidget w = widgets[i];
			if (!w.enabled || !w.gameObject.activeInHierarchy)
			{
				continue;
			}
			Vector3 p = myTrans.InverseTransformPoint(w.transform.position);
			Vector2 po = NGUIMath.GetPivotOffset(w.pivot);
			float x0 = p.x - po.x * w.width;
			float y0 = p.y - po.y * w.height;
			float x1 = x0 + w.width;
			float y1 = y0 + w.height;
			if (!any)
			{
				b = new Vector4(x0, y0, x1, y1);
				any = true;
			}
			else
			{
				b = new Vector4(Mathf.Min(b.x, x0), Mathf.Min(b.y, y0), Mathf.Max(b.z, x1), Mathf.Max(b.w, y1));
			}
		}
		return any;
	}

	/// <summary>
	/// Scrolls so that the view shows the content at x (0 left .. 1 right) and y (0 top ..
	/// 1 bottom): the scroll view moves and the panel's clip offset moves back by as much, so the
	/// clipped area stays where it is on screen.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		Vector4 b;
		if (p == null || !CalculateBounds(out b))
		{
			return;
		}
		Vector4 clip = p.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.x + hx;
		float right = b.z - hx;
		float bottom = b.y + hy;
		float top = b.w - hy;
		Vector2 soft = p.clipSoftness;
		left -= soft.x;
		right += soft.x;
		bottom -= soft.y;
		top += soft.y;
		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);
		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (canMoveHorizontally)
			{
				pos.x += clip.x - ox;
			}
			if (canMoveVertically)
			{
				pos.y += clip.y - oy;
			}
			transform.localPosition = pos;
		}
		Vector4 cr = p.baseClipRegion;
		Vector2 co = p.clipOffset;
		if (canMoveHorizontally)
		{
			co.x = ox - cr.x;
		}
		if (canMoveVertically)
		{
			co.y = oy - cr.y;
		}
		p.clipOffset = co;
	}

	/// <summary>
	/// A press on (true) or release of (false) the scroll view. No drag or momentum is ever in
	/// progress here (nothing is dragged), so there is nothing to end.
	/// </summary>
	public void Press(bool pressed)
	{
	}

	/// <summary>
	/// Back to the start of the content (top left).
	/// </summary>
	public void ResetPosition()
	{
		if (gameObject.activeInHierarchy)
		{
			SetDragAmount(0f, 0f, false);
		}
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished();

	public float nextPageThreshold = 0f;
	public OnFinished onFinished;

	GameObject mCenteredObject;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	/// <summary>
	/// Scrolls the panel at once so the target sits at the centre of its clipped area, then
	/// calls onFinished (NGUI springs there over a few frames).
	/// </summary>
	public void CenterOn(Transform target)
	{
		UIScrollView sv = GetComponent<UIScrollView>();
		UIPanel panel = sv != null ? sv.panel : GetComponent<UIPanel>();
		if (panel == null || target == null)
		{
			return;
		}
		Transform panelTrans = panel.transform;
		Vector4 clip = panel.finalClipRegion;
		Vector3 local = panelTrans.InverseTransformPoint(target.position);
		Vector3 offset = new Vector3(local.x - clip.x, local.y - clip.y, 0f);
		if (sv != null)
		{
			if (!sv.canMoveHorizontally)
			{
				offset.x = 0f;
			}
			if (!sv.canMoveVertically)
			{
				offset.y = 0f;
			}
		}
		panelTrans.localPosition = panelTrans.localPosition - offset;
		Vector2 co = panel.clipOffset;
		co.x += offset.x;
		co.y += offset.y;
		panel.clipOffset = co;
		mCenteredObject = target.gameObject;
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
