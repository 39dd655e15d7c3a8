/*
 * Abstract base for a tabbed popup whose content is a reusable grid inside a scroll view.
 * GetBasePopupUI finds or instantiates the shared prefab under a UI root, attaches the concrete
 * subclass, and runs Init. Init wires the close controls, reads the show and hide clip lengths,
 * and builds the scroll view and then the tabs. Subclasses supply the title sprite, tab names and
 * size, and the grid's cell count, size and cells. Toggling a tab flows through OnTabChanged to
 * SetTabIndex, which refills content and resets the grid. SetVisible animates in, or animates out
 * and then destroys the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace pocket.tencent.com
{
	public abstract class PopupTableUI : strange.extensions.mediation.impl.View , IResuableGridHandler
	{
		/// <summary>
		/// These two arrays run in parallel and are indexed by tab. They stay null when the
		/// subclass returns no tab names.
		/// </summary>
		protected UIToggle[] tabButtons;
		protected GameObject[] redIcons;
		protected UIScrollView scrollView;
		protected UISprite titleSrpite;
		protected UILabel tipsLabel;
		protected UIButton pageUpButton;
		protected UIButton pageDownButton;
		protected GameObject loadingLabel;
		protected UIGrid actionButtonGrid;
		private bool _pageUp;
		/// <summary>
		/// Records whether the scroll view is currently shrunk for the tip, so showTip changes the
		/// geometry only when the tip goes from hidden to shown or back.
		/// </summary>
		private bool _tipsShowed;
		private float _tipsBgHeight;
		protected float pageBgHeight;
		protected ReusableGridView gridView;
		protected GameObject contentTipsObj;
		protected UILabel contentTipsLabel;
		private float _showAnimDuration;
		private float _hideAnimDruation;
		private Animation _animation;
		private TweenAlpha _bgAlpha;
		/// <summary>
		/// -1 means no tab is selected yet, so the first selection of tab 0 is not treated as a
		/// repeat.
		/// </summary>
		public int CurrentTabIndex = -1;
		protected enum BgType
		{
			TypeNormal,
			TypeButton}


		;
		/// <summary>
		/// The name doubles as the child's object name. A later call with the same name finds and
		/// reuses that child instead of loading the prefab again.
		/// </summary>
		public static T GetBasePopupUI<T>(string name, GameObject parent = null) where T : PopupTableUI
		{
			if (name == null)
			{
				return null;
			}
			if (parent == null)
			{
				// When no parent is given, the popup goes under "UI Root(2D)".
				parent = GameObject.Find("UI Root(2D)");
			}
			var popupTR = parent.transform.Find(name);
			if (popupTR == null)
			{
				var asset = AssetManager.GetInstance().LoadAsset("PopupTableUI", eAssetType.UIPrefab);
				if (asset == null || asset.Value == null)
				{
					return null;
				}
				var popupUIGo = asset.Instantiate() as GameObject;
				if (popupUIGo == null)
				{
					return null;
				}
				var tr = popupUIGo.transform;
				popupUIGo.name = name;
				tr.parent = parent.transform;
				tr.localPosition = Vector3.zero;
				tr.localScale = Vector3.one;
				popupUIGo.SetActive(true);
				popupTR = tr;
			}
			
			var popupTable = popupTR.GetComponent<T>();
			// Init runs only when the component is first added, so a reused popup is not
			// initialised twice.
			if (popupTable == null)
			{
				popupTable = popupTR.gameObject.AddComponent<T>();
				popupTable.Init();
			}
			return popupTable;
		}

		/// <summary>
		/// Each concrete popup type gets its own toggle group id, counting up from 100. The first
		/// type seen gets 100 and the second 101. Instances of the same type share a group.
		/// </summary>
		private static Dictionary<Type, int> tabGrounpDic = new Dictionary<Type, int>();
		private static int GetTabGround(Type t)
		{
			if (!tabGrounpDic.ContainsKey(t))
			{
				tabGrounpDic[t] = tabGrounpDic.Count + 100;
			}
			return tabGrounpDic[t];
		}
		public virtual void Init() 
		{
			gameObject.GetComponent<UIPanel>().depth = 4;
			Animation _root = transform.Find("root").GetComponent<Animation>();
			AnimationClip clip = _root.GetClip("tongyongfangda");
			_showAnimDuration = clip.length;
			clip = _root.GetClip("tongyongsuoxiao");
			_hideAnimDruation = clip.length;
			_animation = _root;
			UIButton close = transform.Find("root/CloseBtn").GetComponent<UIButton>();
			// The close button and a click on the mask both lead to BackButtonClick.
			EventDelegate.Add(close.onClick, BackButtonClick);
			var blockMaskLayer = transform.Find("BlockMaskLayer").gameObject;
			UIEventListener.Get(blockMaskLayer).onClick = BackButtonOnClick;
			// The fade stays disabled at full alpha and runs only when the popup hides.
			_bgAlpha =  blockMaskLayer.AddComponent<TweenAlpha>();
			_bgAlpha.enabled = false;
			_bgAlpha.value = 1f;
			titleSrpite = transform.Find("root/TitleContainer/TitleSprite").GetComponent<UISprite>();
			titleSrpite.spriteName = GetTitleSpriteName();
			titleSrpite.MakePixelPerfect();
			// Must run before InitTabView, which shrinks the scroll view and moves the tips label
			// that this sets up.
			InitScrollView();
			InitTabView();
			contentTipsLabel = transform.Find("root/ContentTipsObj/Container/Label").GetComponent<UILabel>();
			contentTipsObj = transform.Find("root/ContentTipsObj/Container").gameObject;
			actionButtonGrid = transform.Find("root/ButtonGrid").GetComponent<UIGrid>();
		}

		/// <summary>
		/// Invoked by name from SetVisible(true) once the show clip has played; it reveals the
		/// scroll view that SetVisible hid.
		/// </summary>
		protected virtual void showAnimEnd()
		{
			scrollView.gameObject.SetActive(true);
		}

		protected virtual void hideAnimEnd()
		{
			// Resets the toggles to the first tab before the object is destroyed.
			setButtonState(0);
			Destroy(gameObject);
		}

		public UIButton AddActionButton(string title, UiUtil.LabelButtonBG type = UiUtil.LabelButtonBG.BUTTON_YELLOW)
		{
			// Returns null when Init has not run yet.
			if (actionButtonGrid == null)
			{
				return null;
			}
			var button = UiUtil.AddLabelButton(actionButtonGrid.gameObject, title, type);
			// The grid is laid out again after each added button.
			actionButtonGrid.Reposition();
			return button;
		}

		public UIButton AddActionImageButton(string title, UiUtil.LabelButtonBG type = UiUtil.LabelButtonBG.BUTTON_YELLOW)
		{
			if (actionButtonGrid == null)
			{
				return null;
			}
			var button = UiUtil.AddImageLabelButton(actionButtonGrid.gameObject, title, type);
			actionButtonGrid.Reposition();
			return button;
		}

		protected virtual BgType GetBgType()
		{
			return BgType.TypeNormal;
		}
		private void InitScrollView()
		{
			// scroll view
			scrollView = transform.Find("root/Scroll View").GetComponent<UIScrollView>();
			Transform scollTransform = scrollView.transform;
			// tips
			tipsLabel = transform.Find("root/TipsLabel").GetComponent<UILabel>();
			// The tip takes the label's height plus an 8-unit margin.
			_tipsBgHeight = tipsLabel.height + 8;
			// page up
			pageUpButton = scollTransform.Find("PageUpButton").GetComponent<UIButton>();
			pageBgHeight = pageUpButton.GetComponent<UISprite>().height;
			pageDownButton = scollTransform.Find("PageDownButton").GetComponent<UIButton>();
			loadingLabel = scollTransform.Find("LoadingLabel").gameObject;
			EventDelegate.Add(pageUpButton.onClick, PageUpButtonClicked);
			EventDelegate.Add(pageDownButton.onClick, PageDownButtonClicked);

			if (GetBgType() == BgType.TypeButton)
			{
				scrollView.panel.clipOffset = Vector2.zero;
				// Popups with the button background use a fixed 864x380 clip region centred at the
				// origin.
				scrollView.panel.baseClipRegion = new Vector4(0,0,864, 380);
			}
			// Passes this as the handler, so the grid view calls GetCellCount, GetCellSize and
			// CellForIndex on the subclass.
			gridView = ReusableGridView.CreateReusableGridView(scrollView, this, UIWidget.Pivot.Center);
		}

		protected void showTip(string tips)
		{
			if (tipsLabel == null)
			{
				return;
			}
			if (tips == null)
			{
				tipsLabel.gameObject.SetActive(false);
				if (_tipsShowed)
				{
					modifyScrollViewHeight(_tipsBgHeight);
				}
				_tipsShowed = false;
			}
			else
			{
				tipsLabel.gameObject.SetActive(true);
				tipsLabel.text = tips;
				// When the tip first appears, the scroll view moves down by half the tip height
				// and its clip height shrinks by the full height. With a 30-high label that is 38:
				// 19 down and 38 shorter. Hiding reverses this through modifyScrollViewHeight.
				if (!_tipsShowed)
				{
					Transform tr = scrollView.transform;
					float posY = tr.localPosition.y;
					tr.localPosition = new Vector3(0, posY - _tipsBgHeight / 2);
					Vector4 clipRegion = scrollView.panel.baseClipRegion;
					clipRegion.w -= _tipsBgHeight;
					scrollView.panel.baseClipRegion = clipRegion;
				}
				_tipsShowed = true;
			}
		}

		public void PageDownButtonClicked()
		{
			PageButtonClicked(false);
		}

		public void PageUpButtonClicked()
		{
			PageButtonClicked(true);
		}

		/// <summary>
		/// Only logs; subclasses override it to page their content.
		/// </summary>
		protected virtual void PageButtonClicked(bool pageUp)
		{
			Log.D(ELogTag.Event, "---------------------");
		}

		protected void setPageUpButtonVisible(bool visible)
		{
			pageUpButton.gameObject.SetActive(visible);
			if (visible)
			{
				Vector3 pos = gridView.Root.transform.localPosition;
				// Places the button half its own height above the grid root. With a root y of 100
				// and a height of 40, the button sits at 120.
				pageUpButton.transform.localPosition = new Vector3(0, pos.y + pageBgHeight / 2);
			}
		}

		protected void setPageDownButtonVisible(bool visible)
		{
			pageDownButton.gameObject.SetActive(visible);
			if (visible)
			{
				Vector3 pos = gridView.Root.transform.localPosition;
				// Places the button below the grid's bottom edge. With a root y of 100, a grid
				// size of 300 and a height of 40, that gives 100 - 300 - 20 = -220.
				pageDownButton.transform.localPosition = new Vector3(0, pos.y - gridView.Size - pageBgHeight / 2);
			}
		}

		protected void setLoadingLabelVisible(bool visible)
		{
			if (loadingLabel)
			{
				loadingLabel.SetActive(visible);
				Vector3 pos = gridView.Root.transform.localPosition;
				// The loading label takes the same spot as the page-down button.
				loadingLabel.transform.localPosition = new Vector3(0, pos.y - gridView.Size - pageBgHeight / 2);
			}
		}

		protected abstract string GetTitleSpriteName();
		
		private void InitTabView()
		{
			// tab view
			var tabView = gameObject.transform.Find("root/TabContainer");
			var names = GetTabButtonImageNames();
			// With no tab names, no tabs are built and the scroll view keeps its full height.
			if (names != null)
			{
				//depth传下去
				UIWidget tabWidget = tabView.GetComponent<UIWidget>();
				int depth = tabWidget.depth;
				// group
				int group = GetTabGround(GetType());
				int count = names.Length;
				tabButtons = new UIToggle[count];
				redIcons = new GameObject[count];
				// big
				Vector2 size = GetTabButtonSize();
				// Tabs take their height plus 15 from the scroll view, and the tips label moves
				// down by the same amount.
				float changeHeight = -(size.y + 15);
				modifyScrollViewHeight(changeHeight);
				Transform tipTransform = tipsLabel.transform;
				Vector3 pos = tipTransform.localPosition;
				pos.y += changeHeight;
				tipTransform.localPosition = pos;
				float totalWidth = size.x * count;
				// Tabs are centred on x = 0. With a size of (120, 60) and 3 tabs, the total width
				// is 360 and the tabs sit at -120, 0 and 120.
				float firstPosition = -totalWidth / 2 + size.x / 2;
				int intSizeWidht = (int)size.x;//用到UI长宽必须是整数
				int intSizeY = (int)size.y;//用到UI长宽必须是整数
				var buttonAsset = AssetManager.GetInstance().LoadAsset("PopTablePrefab", eAssetType.Common);
				if (buttonAsset == null || buttonAsset.Value == null)
				{
					return;
				}
				for (int i = 0; i < count; i++)
				{
					string tabIcon = names[i];
					GameObject go = buttonAsset.Instantiate() as GameObject;
					go.name = "tabButton";
					Transform trans = go.transform;
					trans.parent = tabView;
					trans.localScale = Vector3.one;
					trans.localPosition = new Vector3(firstPosition, 0);
					firstPosition += size.x;
					UISprite bgSprite = go.GetComponent<UISprite>();
					string bgName = null;
					UISprite.Flip bgFlip = UISprite.Flip.Nothing;
					// The first tab and the last tab share an end background, and the last one is
					// mirrored and has no separator. Tabs in between use the other background. A
					// single tab takes only the first branch.
					if (i == 0)
					{
						bgName = "btn_tabs_1";
					}
					else if (i == count - 1)
					{
						bgName = "btn_tabs_1";
						bgFlip = UISprite.Flip.Horizontally;
						trans.Find("Separator").gameObject.SetActive(false);
					}
					else
					{
						bgName = "btn_tabs_2";
					}
					// boxcollider
					int addHeight = 20;//此偏移量可能有问题
					BoxCollider collider = go.GetComponent<BoxCollider>();
					// The collider is 20 taller than the tab and centred 10 higher (20 >> 1), so
					// the extra hit area lies above the tab.
					collider.center = new Vector3(0, addHeight >> 1);
					collider.size = new Vector3(intSizeWidht, intSizeY + addHeight);
					// button label
					UILabel text = trans.Find("TextSprite").GetComponent<UILabel>();
					text.text = string.Format("{0}", tabIcon);
					// highlightSprite
					var highlightTransform = trans.Find("HighlightSprite");
					UISprite bgHighlight = highlightTransform.GetComponent<UISprite>();
					bgHighlight.spriteName = string.Format("{0}", bgName);
					bgHighlight.SetDimensions(intSizeWidht, intSizeY);
					bgHighlight.flip = bgFlip;
					UILabel highlightLabel = highlightTransform.Find("label").GetComponent<UILabel>();
					highlightLabel.text = string.Format("{0}", tabIcon);
					// group & value
					UIToggle toggle = go.GetComponent<UIToggle>();
					toggle.group = group;
					// Only the first tab starts switched on.
					toggle.value = (i == 0);
					UIEventListener.Get(toggle.gameObject).onClick = (GameObject clicked) => {
						GameSound.Instance.Play("CommonSelect.wav");
					};
					// Copies the loop index, so each closure keeps its own tab index instead of
					// sharing the loop variable.
					int tempIndex = i;
					// onChange fires on both switching on and switching off; OnTabChanged ignores
					// the off case.
					EventDelegate.Add(toggle.onChange, () => {
						OnTabChanged(toggle, tempIndex);
					});
					tabButtons[i] = toggle;
					// tag
					redIcons[i] = trans.Find("RedSign").gameObject;
				}
			}
		}
		/// <summary>
		/// A positive offset grows the clip height by the offset and raises the centre by half of
		/// it, so the lower edge stays where it was. A negative offset shrinks the view from the
		/// top.
		/// </summary>
		private void modifyScrollViewHeight(float offsetY)
		{
			Transform tr = scrollView.transform;
			float posY = tr.localPosition.y;
			tr.localPosition = new Vector3(0, posY + offsetY * 0.5f);
			Vector4 clipRegion = scrollView.panel.baseClipRegion;
			clipRegion.w += offsetY;
			scrollView.panel.baseClipRegion = clipRegion;
		}
		protected void setRedIconActive(int index, bool active)
		{
			// Indexes past the end, or calls when no tabs exist, are ignored.
			if (redIcons != null && index < redIcons.Length)
			{
				if (redIcons[index] != null)
				{
					redIcons[index].SetActive(active);
				}
			}
		}
		protected void OnTabChanged(UIToggle toggle, int index)
		{
			if (!toggle.value)
			{
				return;
			}
			if (CurrentTabIndex == index)
			{
				return;
			}
			// Hides the page buttons and passes false because the toggle group has already updated
			// the toggle states.
			setPageDownButtonVisible(false);
			setPageUpButtonVisible(false);
			SetTabIndex(index, false);
		}

		/// <summary>
		/// Setting the state here reaches any tab, and a subclass can override it.
		/// </summary>
		protected virtual void SetTabIndex(int index, bool resetButtonState = true)
		{
			CurrentTabIndex = index;
			if (resetButtonState && tabButtons != null)
			{
				setButtonState(index);
			}
			if (scrollView != null)
			{
				// The subclass refills its content before the grid is reset, so the grid rebuilds
				// from the new data.
				UpdateScrollView();

				gridView.ResetUI();
			}
		}

		private void setButtonState(int index)
		{
			if (tabButtons == null)
			{
				return;
			}
			int max = tabButtons.Length;
			for (int i = 0; i < max; i++)
			{
				tabButtons[i].value = (index == i);
			}
		}

		/// <summary>
		/// By default there are no tabs; a subclass overrides this together with
		/// GetTabButtonImageNames.
		/// </summary>
		protected virtual Vector2 GetTabButtonSize()
		{
			return Vector2.zero;
		}

		protected virtual string[] GetTabButtonImageNames()
		{
			return null;
		}

		// Implement this method :
		//     if there are more than one pages, return the specified page's button count
		//     else if there is only one page, return the total button count
		//     else if no item in the page, return 0
		public abstract int GetCellCount();

		// Implement this method as you know the button's height or width, so return it.
		public abstract int GetCellSize();

		// Grid View will use this method to display buttons
		public abstract GameObject CellForIndex(UIWidget grid, int index, GameObject reusable);

		// update scroll view when pressing tab button
		protected virtual void UpdateScrollView()
		{

		}

		/// <summary>
		/// Adapts the mask's click callback signature to BackButtonClick.
		/// </summary>
		private void BackButtonOnClick(GameObject gameObject)
		{
			BackButtonClick();
		}
		protected virtual void BackButtonClick()
		{
			GameSound.Instance.Play("CommonSelect.wav");
			SetVisible(false);
		}
		/// <summary>
		/// Showing resets the scroll position, keeps the scroll view hidden until showAnimEnd, and
		/// restores the mask alpha. Hiding fades the mask from 1 to 0 over one second and plays the
		/// hide clip. hideAnimEnd then destroys the object, so the next GetBasePopupUI call creates
		/// a new one. Both callbacks are invoked by method name, so renaming them breaks this.
		/// </summary>
		public virtual void SetVisible(bool visible)
		{

			if (visible)
			{
				if (scrollView != null)
				{
					scrollView.ResetPosition();
					//不知道怎么的scroll的高度不太对要隐藏一下
					scrollView.gameObject.SetActive(false);
				}
				gameObject.SetActive(true);
				_bgAlpha.value = 1;
				_bgAlpha.enabled = false;
				_animation.Play("tongyongfangda");
				Invoke("showAnimEnd", _showAnimDuration);
			}
			else
			{
				_bgAlpha.from = 1;
				_bgAlpha.to = 0;
				_bgAlpha.duration = 1;
				_bgAlpha.enabled = true;
				_animation.Play("tongyongsuoxiao");
				Invoke("hideAnimEnd", _hideAnimDruation);
			}
		}

		protected override void OnDestroy()
		{
			// Stops any pending showAnimEnd or hideAnimEnd callbacks on a destroyed object.
			CancelInvoke();
			base.OnDestroy();
		}
	}
}
