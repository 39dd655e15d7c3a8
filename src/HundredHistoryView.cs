/*
 * Shows a popup with three trend grids and a rule page. Show wires the events once through InitUI,
 * replays the Root scale-in animation and opens the trend tab. Refresh rebuilds the grids from a
 * CRspHPGetXianJiaTrend response: one sprite per trend entry, followed by a trailing "Buqued"
 * item. It then moves the Current and Next markers to the x positions of the first grid's
 * "TrendPrefab0" and "Buqued" children. Because those markers are found by child name and child
 * count, ResetAllGrid must empty every grid first.
 */
using System.Collections.Generic;
using UnityEngine;
using pocket.tencent.com;

public class HundredHistoryView : MonoBehaviour 
{
	public GameObject CloseButton;
	public GameObject TrendTableTab;
	public GameObject RuleTab;
	public GameObject TrendTableRoot;
	public GameObject RuleRoot;
	public GameObject Mask;
	public GameObject ItemPrefab;
	public GameObject Current;
	public GameObject Next;

	public UIGrid [] AllTrendGrid;

	/// <summary>
	/// Set once InitUI finishes, so listeners are wired only once even though Show calls InitUI
	/// every time.
	/// </summary>
	private bool _inited;
	private readonly List<Transform> _childList = new List<Transform>();

	public void InitUI()
	{
		if (_inited)
		{
			return;
		}

		RuleRoot.SetActive(false);

		UIEventListener.Get(Mask).onClick  = OnBackClick;
		UIEventListener.Get(CloseButton).onClick = OnBackClick;
		UIEventListener.Get(TrendTableTab).onClick = OnClickTrendTableTab;
		UIEventListener.Get(RuleTab).onClick = OnClickRuleTab;

		_inited = true;
	}

	private void OnDestroy()
	{
		GameTimer.GetInstance().UnRegister("OnClickTrendTableTab");
	}

	public void Show()
	{
		InitUI();

		gameObject.SetActive(true);

		// Root starts invisible and at zero scale, so nothing flashes before the animation's first
		// frame is applied.
		UIWidget changeWidget = transform.Find("Root").GetComponent<UIWidget>();
		changeWidget.alpha = 0;
		transform.Find("Root").localScale = Vector3.zero;

		Animation changeAni = transform.Find("Root").GetComponent<Animation>();
		changeAni.playAutomatically = false;
		changeAni["tongyongfangda"].time = 0;
		changeAni.Play("tongyongfangda");
		// Sample applies the rewound clip's first frame at once instead of waiting for the next
		// animation update.
		changeAni.Sample();

		TrendTableTab.GetComponent<UIToggle>().value = true;
		RuleTab.GetComponent<UIToggle>().value = false;
		OnClickTrendTableTab(null);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Refresh(Pocket.CRspHPGetXianJiaTrend data)
	{
		Log.D(ELogTag.Hundred, "Refresh hundred trend {0} {1}", data.nXianJiaCount, data.astXianJiaTrend[0].nTrendCount);
		if (!gameObject.activeSelf)
		{
			return;
		}

		//先将所有的格子重置
		ResetAllGrid();

		// Only a response with exactly three entries is drawn; any other count leaves the grids
		// empty after the reset above.
		if (data.nXianJiaCount != 3)
		{
			Log.W(ELogTag.Hundred, "CRspHPGetXianJiaTrend nXianJiaCount:{0}", data.nXianJiaCount);
			return;
		}

		for (int i = 0; i < data.nXianJiaCount; i++)
		{
			RefreshTrendGrid(AllTrendGrid[i], data.astXianJiaTrend[i]);
		}

		int childCount = AllTrendGrid[0].transform.childCount;

		// A filled grid also holds the "Buqued" item, so more than one child means at least one
		// trend entry was drawn.
		if (childCount > 1)
		{
			Current.SetActive(true);
			Transform item = AllTrendGrid[0].transform.Find("TrendPrefab0");
			Vector3 pos = Current.transform.position;
			pos.x = item.position.x;
			Current.transform.position = pos;
		}
		else
		{
			Current.SetActive(false);
		}

		Transform nextItem = AllTrendGrid[0].transform.Find("Buqued");
		Vector3 nextPos = Next.transform.position;
		nextPos.x = nextItem.position.x;
		Next.transform.position = nextPos;
	}

	private void RefreshTrendGrid(UIGrid grid, Pocket.CXianJiaTrend trendData)
	{
		if (trendData.nTrendCount < 0 || trendData.nTrendCount > 12)
		{
			Log.E(ELogTag.Hundred, "RefreshTrendGrid trendData.nTrendCount:{0}", trendData.nTrendCount);
			return;
		}
		// Entries are created from last to first. With nTrendCount 3 the children are
		// TrendPrefab2, TrendPrefab1, TrendPrefab0, then Buqued, so TrendPrefab0 is the child just
		// before Buqued.
		for (int i = trendData.nTrendCount - 1; i >= 0; i--)
		{
			sbyte value = trendData.szTrendArray[i];
			GameObject item = Instantiate(ItemPrefab) as GameObject;
			if (item == null)
			{
				continue;
			}
			item.SetActive(true);
			item.name = "TrendPrefab" + i;
			Transform item_tran = item.transform;
			item_tran.parent = grid.transform;
			item_tran.localPosition = Vector3.zero;
			item_tran.localScale = Vector3.one;
			
			UISprite itemLabel = item.GetComponent<UISprite>();
			// Values 0 and 1 each pick their own sprite; any other value, including a negative
			// one, falls to the third sprite.
			if (value == 0)
			{
				itemLabel.spriteName = "dade";
			}
			else if (value == 1) 
			{
				itemLabel.spriteName = "xiaode";
			}
			else
			{
				itemLabel.spriteName = "pingshou";
			}
		}

		GameObject buElement = Instantiate(ItemPrefab) as GameObject;
		if (buElement != null)
		{
			buElement.SetActive(true);
			buElement.name = "Buqued";
			Transform item_tran = buElement.transform;
			item_tran.parent = grid.transform;
			item_tran.localPosition = Vector3.zero;
			item_tran.localScale = Vector3.one;
			
			UISprite bu = buElement.GetComponent<UISprite>();
			bu.spriteName = "buqued";
		}
		grid.Reposition();
	}

	private void ResetAllGrid()
	{
		_childList.Clear();

		for (int i = 0; i < AllTrendGrid.Length; i++)
		{
			Transform trans = AllTrendGrid[i].transform;
			// Children are collected first and destroyed in a second pass, because destroying
			// while indexing would shift the remaining children and skip every other one.
			for (int j = 0; j < trans.childCount; j++)
			{
				Transform item = trans.GetChild(j);
				_childList.Add(item);
			}
		}

		for (int i = 0; i < _childList.Count; i++)
		{
			// DestroyImmediate removes the children within this frame, so the childCount checks
			// and Find calls that follow in Refresh see only the new items.
			DestroyImmediate(_childList[i].gameObject);
		}
	}

	private void OnClickTrendTableTab(GameObject go)
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f);
		TrendTableRoot.SetActive(true);
		if (RuleRoot)
		{
			RuleRoot.SetActive(false);
		}

		int childCount = AllTrendGrid[0].transform.childCount;
		
		if (childCount > 1)
		{
			Current.SetActive(true);


			// The timer key matches the one OnDestroy unregisters. When the timer fires, its
			// callback moves Current onto TrendPrefab0 of the first grid.
			GameTimer.GetInstance().Register("OnClickTrendTableTab", 1f, 0, (int count, float mss)=> 
			{
				Transform item = AllTrendGrid[0].transform.Find("TrendPrefab0");
				Vector3 pos = Current.transform.position;
				pos.x = item.position.x;
				Current.transform.position = pos;
			});


		}
		else
		{
			Current.SetActive(false);
		}
	}
	
	private void OnClickRuleTab(GameObject go)
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f);
		TrendTableRoot.SetActive(false);
		if (RuleRoot)
		{
			RuleRoot.SetActive(true);
		}
	}

	private void OnBackClick(GameObject obj)
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f);
		Hide();
	}
}
