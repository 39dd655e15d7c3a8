/*
 * Builds a horizontally paged carousel inside an NGUI scroll view, with one indicator dot per page
 * and previous and next buttons. InitDragViewPanel must run first: it sizes grid cells to the clip
 * region, attaches a centering component whose finish callback tracks the current page, and wires
 * the buttons. AddItem and AddList put items into the grid and create a dot pair for each, and
 * Reposition then lays out both grids and refreshes dots and buttons. A button click asks the
 * centering component to center a neighbour, and only when centering ends does OnDragFinish read
 * the centered child back into _currentIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Policy;
using Random=System.Random;

namespace pocket.tencent.com
{
    public class DragViewPanel : MonoBehaviour
    {

        public UIScrollView ItemScrollView;

        /// <summary>
        /// Width and height of the scroll view's clip region, set in InitDragViewPanel; grid cells
        /// and item colliders all use this size so one item fills the view.
        /// </summary>
        private Vector2 _mViewSize;
        private UIGrid _itemGrid;
        private UICenterOnChild _itemCenter;

        public GameObject DotPanel;
        public GameObject ActiveDot;
        public GameObject InActiveDot;
        private UIGrid _dotGrid;

        public GameObject PageButtonPanel;
        public UIButton PrePage;
        public UIButton NextPage;

        /// <summary>
        /// Items in insertion order; an item's position in this list is the page number that
        /// _currentIndex and the button handlers use.
        /// </summary>
        private readonly List<GameObject> _itemList = new List<GameObject>();
        private readonly List<GameObject> _dotList = new List<GameObject>();

        /// <summary>
        /// Zero-based page that UpdateDotState highlights and ShowPageButton tests; set from the
        /// centered child in OnDragFinish.
        /// </summary>
        private int _currentIndex;

        public void InitDragViewPanel()
        {
            // NGUI's baseClipRegion holds center x, center y, width and height, so z and w give
            // the clip size.
            _mViewSize = new Vector2(ItemScrollView.panel.baseClipRegion.z,ItemScrollView.panel.baseClipRegion.w);
            _itemGrid = ItemScrollView.gameObject.AddComponent<UIGrid>();
            _itemGrid.arrangement = UIGrid.Arrangement.Horizontal;
            _itemGrid.pivot = UIWidget.Pivot.Left;
            _itemGrid.cellWidth = _mViewSize.x;
            _itemGrid.cellHeight = _mViewSize.y;
            _itemCenter = ItemScrollView.gameObject.AddComponent<UICenterOnChild>();
            // Half a page: with an 800-wide view, a drag longer than 400 moves on to the
            // neighbouring page instead of snapping back.
            _itemCenter.nextPageThreshold = _mViewSize.x / 2;
            _itemCenter.onFinished = OnDragFinish;

            _itemList.Clear();
            _dotList.Clear();
            _currentIndex = 0;

            // A grid already on DotPanel keeps its own settings; only a newly added grid gets the
            // horizontal, centered, 50-wide layout.
            _dotGrid = DotPanel.GetComponent<UIGrid>();
            if (_dotGrid == null)
            {
                _dotGrid = DotPanel.AddComponent<UIGrid>();
                _dotGrid.arrangement = UIGrid.Arrangement.Horizontal;
                _dotGrid.pivot = UIWidget.Pivot.Center;
                _dotGrid.cellWidth = 50;
            }

            // Both dots act as templates cloned for each item, so the originals are hidden.
            InActiveDot.SetActive(false);
            ActiveDot.SetActive(false);

            EventDelegate.Add(PrePage.onClick, PrePageClick);
            EventDelegate.Add(NextPage.onClick, NextPageClick);
            // The buttons stay hidden until Reposition or OnDragFinish calls ShowPageButton.
            PrePage.gameObject.SetActive(false);
            NextPage.gameObject.SetActive(false);
        }

        public void AddList(List<GameObject> list)
        {
            if(list == null)
            {
                return;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                AddItem(list[i]);
            }
           
        }

        public void AddItem(GameObject item)
        {
            if (item != null)
            {
                //拖动滑动条
                item.AddComponent<UIDragScrollView>().scrollView = ItemScrollView;
                // A page-sized collider gives the whole item a surface that UIDragScrollView can
                // receive drags on.
                item.AddComponent<BoxCollider>().size = new Vector3(_mViewSize.x, _mViewSize.y, 0);
                item.SetActive(true);
                Transform itemTransform = item.transform;
                // Parenting under the grid lets the next Reposition place the item; AddItem itself
                // does no layout.
                itemTransform.parent = _itemGrid.transform;
                itemTransform.localScale = Vector3.one;
               
                _itemList.Add(item);
                //添加圆点
                GameObject parent = NGUITools.AddChild(DotPanel);
                if (parent)
                {
                    parent.name = "Dot";
                    parent.SetActive(true);
                    GameObject InActive = NGUITools.AddChild(parent, InActiveDot);
                    InActive.SetActive(false);
                    InActive.name = "InActiveDot";
                    GameObject Active = NGUITools.AddChild(parent, ActiveDot);
                    Active.SetActive(false);
                    Active.name = "ActiveDot";
                    _dotList.Add(parent);
                }
                
            }
        }

        public Vector2 ViewSize
        {
            get
            {
                return _mViewSize;
            }

        }

        /// <summary>
        /// Call after adding items; dots are refreshed before both grids are laid out.
        /// </summary>
        public void Reposition()
        {
            UpdateDotState();
            _itemGrid.Reposition();
            _dotGrid.Reposition();
            ShowPageButton();
        }

        private void OnDragFinish()
        {
            // FindIndex returns -1 when the centered object is not one of the items, which falls
            // back to page 0.
            _currentIndex = _itemList.FindIndex((item) => item == _itemCenter.centeredObject);
            if(_currentIndex<0)
            {
                _currentIndex = 0;
            }
            UpdateDotState();
            ShowPageButton();
            Log.D(ELogTag.Test, "OnDragFinish CurrentIndex = " + _currentIndex);
        }

        private void UpdateDotState()
        {
            for (int i = 0; i < _dotList.Count; ++i)
            {
                SetDotActive(i,i==_currentIndex);
            }
        }

        private void SetDotActive(int index, bool isActive )
        {
            Transform parent = _dotList[index].transform;
            parent.FindChild("ActiveDot").gameObject.SetActive(isActive);
            parent.FindChild("InActiveDot").gameObject.SetActive(!isActive);
            
        }

        /// <summary>
        /// Re-enables both buttons that the click handlers disabled. With three items, page 0 shows
        /// only Next, page 2 only Prev, page 1 both.
        /// </summary>
        private void ShowPageButton()
        {
            PrePage.enabled = true;
            NextPage.enabled = true;
            PrePage.gameObject.SetActive(_itemList.Count > 0 && _currentIndex > 0);          
            NextPage.gameObject.SetActive(_itemList.Count > 0 && _currentIndex < _itemList.Count - 1);
        }

        private void PrePageClick()
        {
            // Disabled until the next ShowPageButton, which blocks repeated clicks while centering
            // is still moving.
            PrePage.enabled = false;
            if (_itemList.Count == 0)
            {
                return;
            }
            // Clamped at the first page; _currentIndex itself is only updated in OnDragFinish, so
            // the logged value is the page before the move.
            int index = (_currentIndex<=0)?(0):(_currentIndex - 1);
            _itemCenter.CenterOn(_itemList[index].transform);
            Log.D(ELogTag.Test, "PrePageClick CurrentIndex = " + _currentIndex);
        }

        private void NextPageClick()
        {
            NextPage.enabled = false;
            if (_itemList.Count == 0)
            {
                return;
            }
            // Clamped at the last page: with four items on page 3 the target stays 3.
            int index = (_currentIndex >= _itemList.Count-1) ? (_itemList.Count - 1) : (_currentIndex + 1);
            _itemCenter.CenterOn(_itemList[index].transform);
            Log.D(ELogTag.Test, "NextPageClick CurrentIndex = " + _currentIndex);
        }
    }
}
