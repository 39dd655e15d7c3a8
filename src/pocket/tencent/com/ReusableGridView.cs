/*
 * Shows a one-dimensional list of equally sized cells inside an NGUI scroll view and gives a
 * GameObject only to cells whose index falls inside the panel's clip region. Cells leaving that
 * range are deactivated and queued for reuse. CreateReusableGridView adds the component and builds
 * a child root widget whose length is cell count times cell size, and the panel's onClipMove
 * callback recomputes the visible index range. For each index in that range, the handler is asked
 * to fill a pooled or new object. Cell positions come from the index along the scroll axis and
 * from the cell pivot and content size across it. ResetUI and UpdateGridView(true) force every
 * visible cell to be refilled and repositioned, and RemoveItemAt slides later cells back by one
 * slot with tweens.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using System.Linq;

namespace pocket.tencent.com
{
    [RequireComponent (typeof(UIScrollView))]
    public class ReusableGridView : MonoBehaviour
    {
        /// <summary>
        /// Instances are meant to come from CreateReusableGridView, which adds the component and
        /// then calls Initialize.
        /// </summary>
        private ReusableGridView ()
        {
        }

        GameObject _root;
        UIWidget _rootWidget;
        /// <summary>
        /// While true, OnClipMove does nothing. ResetUI sets it, and UpdateGridView(true) or the
        /// IgnoreUpdate setter clears it.
        /// </summary>
        bool _ignoreUpdate;
        public bool IgnoreUpdate {
            set {
                _ignoreUpdate = value;
            }
        }

        bool _isHor;
        IResuableGridHandler _handler;
        UIScrollView _scrollView;
        UIPanel _uiPanel;
        UIWidget.Pivot _cellPivot = UIWidget.Pivot.Center;
        /// <summary>
        /// Clip extent across the scroll axis at the last root reset (height when horizontal, width
        /// when vertical). OnClipMove compares against it to detect a resized panel.
        /// </summary>
        int _contentBaseSize;
        /// <summary>
        /// The visible range is start inclusive, end exclusive.
        /// </summary>
        int _startIndex;
        int _endIndex;
        /// <summary>
        /// When true, the next OnClipMove also refills and repositions cells that are already
        /// shown. Every OnClipMove that passes its guard clears it.
        /// </summary>
        bool _updateAllCell = true;

        readonly Queue<GameObject> _reusableGameObjects = new Queue<GameObject> ();
        readonly Dictionary<int, GameObject> _usableGameObjects = new Dictionary<int, GameObject> ();

        /// <summary>
        /// Total length along the scroll axis, for example 20 cells of 100 gives 2000, or 0 without
        /// a handler.
        /// </summary>
        public float Size {
            get {
                if (_handler != null) {
                    return _handler.GetCellSize () * _handler.GetCellCount ();
                }
                return 0;
            }
        }

        public GameObject Root {
            get {
                return _root;
            }
        }

        /// <summary>
        /// Clip size minus the softness on both sides, so a 600x400 region with softness 10,10
        /// gives 580x380.
        /// </summary>
        public Vector2 ContentSize {
            get {
                Vector4 region = _uiPanel.baseClipRegion;
                Vector2 soft = _uiPanel.clipSoftness;
                return new Vector2 (region.z - soft.x * 2, region.w - soft.y * 2);
            }
        }

        public static ReusableGridView CreateReusableGridView (UIScrollView parent,
                                                               IResuableGridHandler handler,
                                                               UIWidget.Pivot cellPivot = UIWidget.Pivot.Center)
        {
            var gridView = parent.gameObject.AddComponent<ReusableGridView> ();
            gridView.Initialize (parent, handler, cellPivot);
            return gridView;
        }

        /// <summary>
        /// _isHor must be set before InitWidget, which sizes the root by orientation, and the root
        /// must exist before ResetRootPosition. ResetUI lays out the first cells. Assigning
        /// onClipMove replaces any callback already on the panel.
        /// </summary>
        void Initialize (UIScrollView parent, IResuableGridHandler handler, UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            _handler = handler;
            _scrollView = parent;
            _cellPivot = pivot;
            _uiPanel = parent.transform.GetComponent<UIPanel> ();
            _isHor = _scrollView.movement == UIScrollView.Movement.Horizontal;
            InitWidget ();

            ResetRootPosition ();

            UpdateRootWidgetDimensions ();

            ResetUI ();

            _uiPanel.onClipMove = OnClipMove;
        }

        /// <summary>
        /// Turns a cell index into a drag amount by dividing the offset by the scrollable length
        /// (root size minus view size). Example: vertical, cell 100, index 5, view 400 high, root
        /// 2000 high gives pos.y 500, viewSize 1600 and subSize.y 300. Center gives 500 - 150 =
        /// 350, and 350 / 1600 = 0.21875, which centres the cell's middle at 550.
        /// </summary>
        public void ScrollTo (int index, UIWidget.Pivot anchorPivot)
        {
            int cellCount = _handler.GetCellCount ();

            if (index < 0 || index >= cellCount || cellCount == 0) {
                return;
            }

            Vector2 pos = Vector2.zero;

            int cellSize = index * _handler.GetCellSize ();
            Vector2 contentSize = ContentSize;
            Vector2 subSize = contentSize;

            int indexSize = _handler.GetCellSize ();

            float viewSize = 0;

            if (_isHor) {
                pos.x = cellSize;
                viewSize = _rootWidget.width - contentSize.x;

                subSize.x -= indexSize;
                subSize.y = 0;
            } else {
                pos.y = cellSize;
                viewSize = _rootWidget.height - contentSize.y;

                subSize.y -= indexSize;
                subSize.x = 0;
            }

            // When the content fits in the view there is nothing to scroll, and this check also
            // prevents division by zero.
            if (viewSize <= 0) {
                return;
            }

            // subSize is the view length left beside the cell. Its cross-axis part is zeroed, so
            // only the pivot's component along the scroll axis has an effect.
            switch (anchorPivot) {
            case UIWidget.Pivot.TopLeft:
                break;
            case UIWidget.Pivot.Top:
                pos.Set (pos.x - subSize.x * 0.5f, pos.y);
                break;
            case UIWidget.Pivot.TopRight:
                pos.Set (pos.x - subSize.x, pos.y);
                break;
            case UIWidget.Pivot.Left:
                // This case subtracts half the remaining size like the other middle rows.
                pos.Set (pos.x, pos.y - subSize.y * 0.5f);
                break;
            case UIWidget.Pivot.Center:
                pos.Set (pos.x - subSize.x * 0.5f, pos.y - subSize.y * 0.5f);
                break;
            case UIWidget.Pivot.Right:
                pos.Set (pos.x - subSize.x, pos.y - subSize.y * 0.5f);
                break;
            case UIWidget.Pivot.BottomLeft:
                pos.Set (pos.x, pos.y - subSize.y);
                break;
            case UIWidget.Pivot.Bottom:
                pos.Set (pos.x - subSize.x * 0.5f, pos.y - subSize.y);
                break;
            case UIWidget.Pivot.BottomRight:
                pos.Set (pos.x - subSize.x, pos.y - subSize.y);
                break;
            }

            if (_isHor) {
                pos.x /= viewSize;
            } else {
                pos.y /= viewSize;
            }

            _scrollView.SetDragAmount (pos.x, pos.y, false);
        }

        /// <summary>
        /// Runs when the panel's cross size changed: the root is re-placed and resized, then every
        /// visible cell is refreshed.
        /// </summary>
        void updateContentBaseSize ()
        {
            ResetRootPosition ();
            UpdateRootWidgetDimensions ();
            UpdateGridView (true);
        }

        void OnClipMove (UIPanel panel)
        {
            if (panel == null || panel.gameObject == null || _ignoreUpdate == true || _root == null) {
                return;
            }

            int size;
            Vector4 region = panel.baseClipRegion;

            // The compared extent is the one across the scroll axis.
            if (_isHor) {
                size = (int)region.w;
            } else {
                size = (int)region.z;
            }

            if (size != _contentBaseSize) {
                updateContentBaseSize ();
            }

            // A zero cell size is treated as 1 so the index divisions below cannot divide by zero.
            int cellSize = _handler.GetCellSize ();
            if (cellSize == 0) {
                cellSize = 1;
            }

            int cellCount = _handler.GetCellCount ();

            Vector4 fregion = _uiPanel.finalClipRegion;

            float panelSize = 0;
            float viewX;
            int startIndex;

            Transform theRoot = _root.transform;

            // viewX is how far the clip edge lies past the root's start along the scroll axis, so
            // dividing by cell size gives the first visible index. Example: cell 100, panel 400,
            // viewX 250 gives start 2 and end ceil(650 / 100) = 7, which shows cells 2 to 6.
            if (_isHor) {
                panelSize = fregion.z;
                float panelLeft = panelSize / 2 - fregion.x;
                viewX = theRoot.localPosition.x - panelLeft;
                startIndex = (int)Math.Floor (viewX / cellSize);
            } else {
                panelSize = fregion.w;
                float panelTop = panelSize / 2 + fregion.y;
                viewX = -panelTop + theRoot.localPosition.y;
                startIndex = (int)Math.Floor (viewX / cellSize);
            }

            // With zero cells the start clamps to -1 and then to 0, while the end clamps to 0, so
            // no cell is added.
            if (startIndex >= cellCount) {
                startIndex = cellCount - 1;
            }

            if (startIndex < 0) {
                startIndex = 0;
            }

            int endIndex = (int)Math.Ceiling ((viewX + panelSize) / cellSize);

            if (endIndex > cellCount) {
                endIndex = cellCount;
            }

            // Work is done only when the range moved or a full update is pending. Keys are copied
            // with ToArray because removeUsedWidget edits the dictionary during the loop.
            if (startIndex != _startIndex || endIndex != _endIndex || _updateAllCell) {

                _startIndex = startIndex;
                _endIndex = endIndex;

                int[] allRegisterIndex = _usableGameObjects.Keys.ToArray ();
                int num = allRegisterIndex.Length;
                for (int i = 0; i < num; ++i) {
                    int key = allRegisterIndex [i];

                    if (key < startIndex || key >= endIndex) {
                        removeUsedWidget (key);
                    }
                }

                // For indices that already have an object, AddItemWidget does nothing unless a
                // full update is pending.
                for (int index = startIndex; index < endIndex; ++index) {
                    AddItemWidget (index);
                }
            }

            _updateAllCell = false;
        }

        /// <summary>
        /// Reuses the object already bound to the index, or otherwise a reactivated pooled object,
        /// or passes null so the handler must supply one. If the handler returns null, the index
        /// stays unregistered.
        /// </summary>
        void AddItemWidget (int index)
        {
            GameObject gObj = null;
            bool updatePos = true;

            if (_usableGameObjects.ContainsKey (index)) {
                gObj = _usableGameObjects [index];
                updatePos = _updateAllCell;
                if (!_updateAllCell) {
                    return;
                }
            } else {
                if (_reusableGameObjects.Count > 0) {
                    gObj = _reusableGameObjects.Dequeue ();
                    NGUITools.SetActiveSelf (gObj, true);
                }
            }

            GameObject widget = _handler.CellForIndex (_rootWidget, index, gObj);
            if (widget == null) {
                return;
            }

            // Pooled and new objects alike are placed under the root at unit scale, so their
            // positions are relative to the root.
            widget.transform.parent = _root.transform;
            widget.transform.localScale = Vector3.one;

            if (updatePos) {
                CalcItemPosition (index, widget);
            }

            _usableGameObjects [index] = widget;       
        }

        /// <summary>
        /// DOKill stops a running move tween, such as one from RemoveItemAt, so it cannot override
        /// the position set here.
        /// </summary>
        void CalcItemPosition (int index, GameObject obj)
        {
            Vector3 pos = CalcItemPositionPos (index);

            obj.transform.DOKill ();
            obj.transform.localPosition = pos;
        }

        /// <summary>
        /// The pivot factor runs 0 to 1 on x and 0 to -1 on y. Vertical example: cell 100, index 3,
        /// Center, content width 580 gives startP -300, y -300 + 100 * -0.5 = -350 and x 290.
        /// Horizontal example: the cell becomes -100, startP 300 and x 300 + 50 = 350.
        /// </summary>
        Vector3 CalcItemPositionPos (int index)
        {
            int cellSize = _handler.GetCellSize ();
            var contentSize = ContentSize;
            if (_isHor) {
                // With the negation, horizontal cells advance toward +x while vertical cells
                // advance toward -y, matching the root's TopLeft pivot.
                cellSize = -cellSize;
            }

            float startP = -index * cellSize;

            var pos = new Vector3 ();
            switch (_cellPivot) {
            case UIWidget.Pivot.Top:
                pos.Set (0.5f, 0, 0);
                break;
            case UIWidget.Pivot.TopLeft:
                pos.Set (0, 0, 0);
                break;
            case UIWidget.Pivot.TopRight:
                pos.Set (1, 0, 0);
                break;
            case UIWidget.Pivot.Left:
                pos.Set (0f, -0.5f, 0);
                break;
            case UIWidget.Pivot.Center:
                pos.Set (0.5f, -0.5f, 0);
                break;
            case UIWidget.Pivot.Right:
                pos.Set (1f, -0.5f, 0);
                break;
            case UIWidget.Pivot.Bottom:
                pos.Set (0.5f, -1f, 0);
                break;
            case UIWidget.Pivot.BottomLeft:
                pos.Set (0, -1f, 0);
                break;
            case UIWidget.Pivot.BottomRight:
                pos.Set (1, -1f, 0);
                break;
            }
            
            if (_isHor) {
                pos.x = startP - cellSize * pos.x;
                pos.y = pos.y * contentSize.y;
            } else {
                pos.x = pos.x * contentSize.x;
                pos.y = startP + cellSize * pos.y;
            }

            return pos;
        }

        /// <summary>
        /// The object is deactivated and pooled. A null entry is only unregistered, and an unknown
        /// key is ignored.
        /// </summary>
        void removeUsedWidget (int key)
        {
            if (!_usableGameObjects.ContainsKey (key)) {
                return;
            }

            GameObject widget = _usableGameObjects [key];
            if (widget != null) {
                NGUITools.SetActiveSelf (widget.gameObject, false);
                _reusableGameObjects.Enqueue (widget);
            }

            _usableGameObjects.Remove (key);
        }

        /// <summary>
        /// Acts only when the index currently has an object. Keys are sorted ascending, so moving
        /// key k to k-1 always lands on a slot already vacated. Each shifted cell is tweened to its
        /// new slot. The dimensions are updated right away, and again when the last tween
        /// completes.
        /// </summary>
        public void RemoveItemAt (int index, bool animate = false)
        {
            if (_usableGameObjects.ContainsKey (index)) {
                removeUsedWidget (index);
                Tweener tempTween = null;

                List<int> usedList = _usableGameObjects.Keys.ToList ();
                usedList.Sort ();

                int num = usedList.Count;
                for (int i = 0; i < num; ++i) {
                    int key = usedList[i];
                    if (key > index) {
                        GameObject obj = _usableGameObjects [key];
                        tempTween = AddMoveWidgetTween (obj, key - 1);

                        _usableGameObjects.Remove (key);
                        _usableGameObjects [key - 1] = obj;
                    }
                }

                // The last slot of the old range is filled. The new object is first placed one
                // slot further on and then tweened in, so it slides like the others.
                int indexToAdd = _endIndex - 1;

                if (indexToAdd >= 0 && indexToAdd < _handler.GetCellCount ()) {
                    AddItemWidget (indexToAdd);

                    GameObject newObj = _usableGameObjects [indexToAdd];
                    CalcItemPosition (_endIndex, newObj);

                    tempTween = AddMoveWidgetTween (newObj, indexToAdd);
                }

                if (tempTween != null) {
                    tempTween.OnComplete (UpdateRootWidgetDimensions);
                }
            }

            UpdateRootWidgetDimensions ();
        }

        /// <summary>
        /// The cell moves to its slot for the index over 0.3 s. The tween is returned so the caller
        /// can attach a completion callback.
        /// </summary>
        DG.Tweening.Tweener AddMoveWidgetTween (GameObject widget, int index)
        {
            Vector3 to = CalcItemPositionPos (index);
            Transform t = widget.gameObject.transform;
            return t
                .DOLocalMove (to, 0.3f)
                .SetEase (Ease.OutQuart);
        }

        [ContextMenu ("ResetUI")]
        public void ResetUI ()
        {
            ResetUI (false);
        }

        /// <summary>
        /// Root local position recorded by the last ResetRootPosition. PlayFadeIn uses it.
        /// </summary>
        public Vector3 RootPos {
            get {
                return rootPos;
            }
        }

        /// <summary>
        /// When the scroll view is inactive, the fade is skipped with a log entry.
        /// </summary>
        public void PlayFadeIn (UiUtil.FadeInType type = UiUtil.FadeInType.RightToLeft, float movement = 800)
        {
            if (!_scrollView.gameObject.activeSelf) {
                Log.D (ELogTag.UI, "ReusableGridVIew scroll view is inactive");
                return;
            }

            UiUtil.FadeIn (_root, rootPos, type, movement);
        }

        /// <summary>
        /// Clears the range and pools all cells, then blocks OnClipMove so clip moves during the
        /// scroll view reset are ignored. UpdateGridView(true) unblocks it and rebuilds the cells.
        /// </summary>
        public void ResetUI (bool updatePos)
        {
            _startIndex = 0;
            _endIndex = 0;
            _ignoreUpdate = true;
            SetAllCellInvisible ();
            if (updatePos) {
                ResetRootPosition ();
            }

            _scrollView.ResetPosition ();

            UpdateGridView (true);
        }

        Vector3 rootPos;

        [ContextMenu ("ResetRootPosition")]
        public void ResetRootPosition ()
        {
            Vector4 region = _uiPanel.finalClipRegion;
            Vector2 contentSize = ContentSize;

            if (_isHor) {
                _contentBaseSize = (int)region.w;
                _root.transform.localPosition = new Vector3 (0, contentSize.y / 2 + region.y);
            } else {
                _root.transform.localPosition = new Vector3 (-contentSize.x / 2 + region.x, 0);
                _contentBaseSize = (int)region.z;
            }
            rootPos = _root.transform.localPosition;
        }

        /// <summary>
        /// Keys are copied first because entries are removed inside the loop.
        /// </summary>
        void SetAllCellInvisible ()
        {
            var allRegisterIndex = _usableGameObjects.Keys.ToArray ();

            int num = allRegisterIndex.Length;
            for (int i = 0; i < num; ++i) {
                var key = allRegisterIndex [i];
                var value = _usableGameObjects [key];

                if (value != null) {
                    NGUITools.SetActiveSelf (value, false);
                    _reusableGameObjects.Enqueue (value);
                }

                _usableGameObjects.Remove (key);
            }
        }

        /// <summary>
        /// The length along the axis is cell count times cell size, at least 1 and at least the
        /// view, so 3 cells of 100 in a view 400 high give 400. The cross size stays equal to the
        /// content size.
        /// </summary>
        void UpdateRootWidgetDimensions ()
        {
            if (_root == null) {
                return;
            }

            int cellSize = _handler.GetCellSize ();
            int cellCount = _handler.GetCellCount ();


            Vector2 contentSize = ContentSize;

            int width = (int)contentSize.x, height = (int)contentSize.y;

            if (_isHor) {
                width = cellCount * cellSize;
                if (width == 0) {
                    width = 1;
                }

                if (width < contentSize.x) {
                    width = (int)contentSize.x;
                }
            } else {
                height = cellCount * cellSize;
                if (height == 0) {
                    height = 1;
                }

                if (height < contentSize.y) {
                    height = (int)contentSize.y;
                }
            }

            if (_rootWidget == null || _scrollView == null) {
                return;
            }

            _rootWidget.SetDimensions (width, height);
            _rootWidget.ResizeCollider ();
            _scrollView.Press (false);
        }

        [ContextMenu ("UpdateGridView")]
        public void UpdateGridView ()
        {
            UpdateGridView (false);
        }

        /// <summary>
        /// Only a full update lifts _ignoreUpdate, so after ResetUI partial updates stay blocked.
        /// The root is resized before OnClipMove so the range uses the current cell count.
        /// </summary>
        public void UpdateGridView (bool updateAll)
        {
            _updateAllCell = updateAll;

            if (updateAll && _ignoreUpdate) {
                _ignoreUpdate = false;
            }

            UpdateRootWidgetDimensions ();

            OnClipMove (_uiPanel);
        }

        /// <summary>
        /// The root starts 1 unit long along the scroll axis and spans the content across it.
        /// TopLeft matches the cell position math. The collider and UIDragScrollView let drags on
        /// the root move the scroll view, and autoResizeBoxCollider keeps the collider sized to the
        /// widget.
        /// </summary>
        void InitWidget ()
        {
            var tempObj = new GameObject ("ReusableGridView");

            Transform parent = _scrollView.transform;
            UiUtil.AddToParent (tempObj, parent);

            _root = tempObj;
            _rootWidget = _root.AddComponent<UIWidget> ();
            if (_isHor) {
                _rootWidget.SetDimensions (1, (int)ContentSize.y);
            } else {
                _rootWidget.SetDimensions ((int)ContentSize.x, 1);
            }

            _rootWidget.pivot = UIWidget.Pivot.TopLeft;

            _root.AddComponent<BoxCollider> ();


            _root.AddComponent<UIDragScrollView> ();

            _rootWidget.autoResizeBoxCollider = true;
        }


    }
}
