/*
 * Shows short sliding tip popups built from prefab clones. The text comes from language config
 * entries, and each entry's Attitude value picks the layout: 1 is a narrow strip offset to one
 * side, and 0 or 2 is a centered box. Each popup is registered with PopUpManager, animated with a
 * DOTween sequence, and passed to OnDestory when its sequence ends. ReConnectTip keeps at most one
 * countdown tip in its three fields, shared with CloseReConnectTip. That tip is hidden at first,
 * and it triggers reconnect attempts on each GameTimer tick.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using com.tencent.branevik.happy28;
using Object = UnityEngine.Object;

public class ToastController
{
	private int _screenHeight;
	/// <summary>
	/// Reads the UIRoot's active height, so the animations below work in UI units rather than
	/// pixels. With no UIRoot in the scene, _screenHeight stays 0 and start positions fall back to
	/// around y = 0.
	/// </summary>
	public ToastController()
	{
		var uiRoot = Object.FindObjectOfType<UIRoot>();
		if (uiRoot != null)
		{
			// For example, activeHeight 720 on a 1080-pixel screen gives a rate of 0.667, and 1080
			// times that rate comes back to 720.
			var rate = (float)uiRoot.activeHeight / (float)Screen.height;
			_screenHeight = Mathf.CeilToInt(Screen.height * rate);
		}
	}

	/// <summary>
	/// Tip字符串最大长度
	/// </summary>
	public static int MaxStringLen = 15;

    /// <summary>
    /// Uses a 1-second hold and Vector2.zero, which ShowLast takes to mean the default position.
    /// </summary>
    public void Show(string key, params object[] args)
    {
        ShowLast(key, 1, Vector2.zero, args);
    }

    public void ShowLast(string key, float interval, Vector2 pos, params object[] args)
    {
		var asset = AssetManager.GetInstance().LoadAsset("ToastUI", eAssetType.UIPrefab);
		if (asset == null || asset.Value == null) { return; }
		asset.IsStay = true;
		var toastUI = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
		if (toastUI == null) { return; }
		var toastTf = toastUI.transform;

        var background = toastTf.Find("Background").GetComponent<UISprite>();
		var content = toastTf.Find("Content").GetComponent<UILabel>();
		PopUpManager.GetInstance().AddPopUp(toastUI);
		toastTf.localScale = Vector3.one;

		// A key missing from TLanguageCfg is treated as attitude 0.
		var languageCfg = ConfigManager.GetInstance().GetConfig<TLanguageCfg>(key);
		int attitude = 0;
		if (languageCfg != null)
		{
			attitude = languageCfg.Attitude;
		}
		if (attitude == 1)
		{
			content.overflowMethod = UILabel.Overflow.ResizeHeight;
			content.width = 350;
			content.text = ConfigManager.GetInstance().GetLanguage(key, args);

			// Text wrapped taller than 24 units is left-aligned, and the background gets 24 units
			// of padding; anything shorter sits centered in a fixed 48-high strip.
			if (content.GetComponent<UIWidget>().height > 24)
			{
				content.alignment = NGUIText.Alignment.Left;
				background.height = content.GetComponent<UIWidget>().height + 24;
			}
			else
			{
				content.alignment = NGUIText.Alignment.Center;
				background.height = 48;
			}
			background.width = 360;

			// Starts the toast centered half its own height below the bottom edge. With 720 and a
			// 48-high background that is -384; it rises to -336, holds for 1.5 s, then drops to
			// -432. The interval argument is ignored in this branch.
			float posY = -_screenHeight / 2f - background.height / 2f;
			float posX = 215;
			// Only pos.y is used. A zero vector counts as no position given.
			if (pos != Vector2.zero)
			{
				posY = pos.y;
			}
			toastTf.localPosition = new Vector3(posX, posY, toastTf.localPosition.z);
			var seq = DOTween.Sequence();
			seq.Append(toastTf.DOLocalMoveY(posY + background.height, 0.5f));
			seq.AppendInterval(1.5f);
			seq.Append(toastTf.DOLocalMoveY(posY - background.height, 0.2f).OnComplete(
				() => {
					OnDestory(asset, toastUI);
				}));
		}
		else if (attitude == 0 || attitude == 2)
		{
			content.overflowMethod = UILabel.Overflow.ResizeFreely;
			content.text = ConfigManager.GetInstance().GetLanguage(key, args);

			// ResizeFreely has just sized the label to its text on one line, so a width over 300
			// means the text is switched to wrapping inside 300 units.
			if (content.width > 300)
			{
				content.overflowMethod = UILabel.Overflow.ResizeHeight;
				content.width = 300;
				content.alignment = NGUIText.Alignment.Left;
				background.height = content.GetComponent<UIWidget>().height + 76;
				background.width = 360;
			}
			else
			{
				content.alignment = NGUIText.Alignment.Center;
				background.height = 100;
				// Short text gets a minimum 280-wide box, and longer text adds 80 of padding: a
				// 150-wide label gives 280, a 250-wide label gives 330.
				background.width = content.width > 200 ? content.width + 80 : 280;
			}
			float posY = -_screenHeight / 2f - background.height / 2f;
			float posX = 0;
			toastTf.localPosition = new Vector3(posX, posY, toastTf.localPosition.z);
			var seq = DOTween.Sequence();
			if (pos != Vector2.zero)
			{
				seq.Append(toastTf.DOLocalMoveY(pos.y, 0.2f));
			}
			else
			{
				seq.Append(toastTf.DOLocalMoveY(0, 0.2f));
			}
			// After the 0.2 s slide, the toast holds for interval seconds and is then disposed in
			// place, without an exit slide.
			seq.AppendInterval(interval);
			seq.OnComplete(() => {
				OnDestory(asset, toastUI);
			});
		}

		Log.W (ELogTag.Report, "ShowLast key:" + key + " attitude:" + attitude);
	}
		
	/// <summary>
	/// 重连提示
	/// </summary>
	private GameObject _timerToastUI;
	/// <summary>
	/// 重连提示资源
	/// </summary>
	private Asset _timerAsset;
	/// <summary>
	/// 重连提示计时器
	/// </summary>
	private string _timerID;
	public delegate void OnToastByTimeOut();
	/// <summary>
	/// Shows a single countdown tip in which "[timer]" in the message is replaced by the seconds
	/// left. It retries the connection on a schedule and calls callback when the count reaches
	/// zero.
	/// </summary>
	public void ReConnectTip(OnToastByTimeOut callback,int timer,string key,bool isLeft,params object[] args)
	{
		Log.I (ELogTag.NetSys, "ReConnectTip start.");
		// A second call while the tip exists is ignored, so only one countdown runs at a time.
		if (_timerToastUI == null) 
		{
			_timerAsset = AssetManager.GetInstance().LoadAsset("ToastUI", eAssetType.UIPrefab);
			if (_timerAsset == null || _timerAsset.Value == null) { return; }
			_timerAsset.IsStay = true;
			_timerToastUI = AssetManager.GetInstance().CloneAsset(_timerAsset) as GameObject;
		}
		else 
		{			
			Log.I (ELogTag.NetSys, "ReConnectTip is show.");
			return;
		}
		if (_timerToastUI == null) { return; }
		var toastTf = _timerToastUI.transform;

		UISprite background = null;
		UILabel content = null;

		var bgTemp = toastTf.Find("Background");
		if (bgTemp != null) 
		{
			background = bgTemp.GetComponent<UISprite>();
		}
		var contentTemp = toastTf.Find("Content");
		if (contentTemp != null) 
		{
			content = contentTemp.GetComponent<UILabel>();
		}

		// Unlike ShowLast, it checks for missing child objects before touching them.
		if (background == null || content == null)
			return ;

		PopUpManager.GetInstance().AddPopUp(_timerToastUI);
		toastTf.localScale = Vector3.one;
		var languageCfg = ConfigManager.GetInstance().GetConfig<TLanguageCfg>(key);
		int attitude = 0;
		if (languageCfg != null)
		{
			attitude = languageCfg.Attitude;
		}
		string msg = ConfigManager.GetInstance().GetLanguage(key, args);
		if (attitude == 0)
		{
			content.overflowMethod = UILabel.Overflow.ResizeFreely;
			content.text = msg.Replace("[timer]", timer.ToString());

			if (content.width > 300)
			{
				content.overflowMethod = UILabel.Overflow.ResizeFreely;
				content.width = 400;
				content.alignment = NGUIText.Alignment.Center;
				background.height = content.GetComponent<UIWidget>().height + 76;
				background.width = 410;
			}
			else
			{
				content.alignment = NGUIText.Alignment.Center;
				background.height = 100;
				background.width = content.width > 200 ? content.width + 80 : 280;
			}
			float posY = -_screenHeight / 2f - background.height / 2f;
			toastTf.localPosition = new Vector3(0, posY, toastTf.localPosition.z);
			content.transform.localPosition=new Vector3(0,0,content.transform.localPosition.z);

			var seq = DOTween.Sequence();
			seq.Append(toastTf.DOLocalMoveY(0, 0.2f));
			seq.AppendInterval(timer);
			seq.Append(toastTf.DOLocalMoveY(0, 0.2f).OnComplete(
				() => {
					OnDestory(_timerAsset, _timerToastUI);
				}));
		}
		else if (attitude == 1)
		{
			content.overflowMethod = UILabel.Overflow.ResizeHeight;
			content.width = 350;
			content.text = msg.Replace("[timer]", timer.ToString());

			if (content.GetComponent<UIWidget>().height > 24)
			{
				content.alignment = NGUIText.Alignment.Left;
				background.height = content.GetComponent<UIWidget>().height + 24;
			}
			else
			{
				content.alignment = NGUIText.Alignment.Center;
				background.height = 48;
			}
			background.width = 360;
			// The attitude 1 layout anchors near the top edge, 110 units down. isLeft mirrors the
			// x offset to -215.
			float posY =  _screenHeight / 2f - background.height - 110;
			float posX = 215;
			if (isLeft) {
				posX = -215;
			}
			toastTf.localPosition = new Vector3(posX, posY, toastTf.localPosition.z);
			var seq = DOTween.Sequence();
			seq.Append(toastTf.DOLocalMoveY(posY + background.height, 0.5f));
			seq.AppendInterval(timer);
			seq.Append(toastTf.DOLocalMoveY(posY + background.height, 0.2f).OnComplete(
				() => {
					OnDestory(_timerAsset, _timerToastUI);
				}));
		}

		// Kept hidden until three ticks have passed, so a quick reconnect never flashes the tip.
		_timerToastUI.SetActive (false);
		Log.D (ELogTag.NetSys, "ReConnectTip");
		// Drops any timer left over from an earlier tip before the fresh GUID-based id replaces
		// it.
		if (_timerID != null) {
			Log.D (ELogTag.NetSys, "UnRegister(_timerID) 1");
			GameTimer.GetInstance ().UnRegister (_timerID);
		}
		_timerID = "ShowByTimer" + System.Guid.NewGuid ().ToString ();
		int totoal = timer;
		// Reconnect attempts fire when passed reaches connCount*interval+1. With timer 9, interval
		// is 3, so attempts fall on ticks 1, 4 and 7. With timer below 3, interval is 0 and every
		// tick attempts.
		int interval = totoal / 3;
		int connCount = 0;
		int passed = 0;
		GameTimer.GetInstance ().Register(_timerID, 1000, timer, (int count, float millisecond) =>
		{
			totoal--;
			passed++;
			Log.I (ELogTag.NetSys, "ReConnectTip count down {0}", totoal);
			if (content != null) 
			{
				content.text = msg.Replace ("[timer]", totoal.ToString ());
				Log.D (ELogTag.NetSys, "ReConnectTip {0}",content.text);
				if(passed>=connCount*interval+1)
				{
					Log.I (ELogTag.NetSys, "NetworkAdaptorCallBack.DoReConnectLotusSvr");
					NetworkAdaptorCallBack.DoReConnectLotusSvr (null);
					connCount++;
				}
				if (passed >= 3) 
				{
					_timerToastUI.SetActive (true);
				}
				// callback runs once, on the tick that brings the countdown to zero.
				if (totoal == 0 && callback!=null) 
				{
					callback ();
				}
			} else if (_timerID != null) {
				Log.D (ELogTag.NetSys, "UnRegister(_timerID) 2");
				GameTimer.GetInstance ().UnRegister (_timerID);
			}
		});
	}
	public void CloseReConnectTip()
	{
		// Unity's bool conversion is false for both null and destroyed objects.
		if (_timerToastUI)
		{
			if(_timerID!=null)
			GameTimer.GetInstance ().UnRegister (_timerID);
			OnDestory(_timerAsset, _timerToastUI);
		}
	}
	/// <summary>
	/// 桌子第一个球
	/// </summary>
	/// <param name="arrIndexBall"></param>
	public void ShowWithBall(List<int> arrIndexBall)
	{
		var asset = AssetManager.GetInstance().LoadAsset("FirstShootTip", eAssetType.UIPrefab);
		if (asset == null || asset.Value == null) { return; }
		var firstShootTip = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
		if (firstShootTip == null) { return; }
		PopUpManager.GetInstance().AddPopUp(firstShootTip);
		var toastTf = firstShootTip.transform;
		toastTf.localScale = Vector3.one;
		var background = toastTf.Find("Background").GetComponent<UISprite>();

		float posY = -_screenHeight / 2f - background.height / 2f;
		toastTf.localPosition = new Vector3(215, posY, toastTf.localPosition.z);
		for (int i = 0; i < 6; i++) 
		{  
			var ball = toastTf.Find ("Ball_" + i).GetComponent<UISprite> ();
			// Slots with no matching list entry are hidden, so an empty list shows the background
			// alone.
			if (i<arrIndexBall.Count) 
			{ 
				ball.gameObject.SetActive (true);
				ball.spriteName = "Ball_"+arrIndexBall[i];
			} 
			else 
			{
				ball.gameObject.SetActive (false);
			}
		}

		var seq = DOTween.Sequence();
		// Uses the same rise, 1.5 s hold and drop timing as the attitude 1 toast.
		seq.Append(toastTf.DOLocalMoveY(posY + background.height, 0.5f));
		seq.AppendInterval(1.5f);
		seq.Append(toastTf.DOLocalMoveY(posY - background.height, 0.2f).OnComplete(
			() => {
				OnDestory(asset, firstShootTip);
			}));
	}

	/// <summary>
	/// Unregisters the popup before handing the instance back to AssetManager for disposal.
	/// </summary>
	private void OnDestory(Asset asset, GameObject toastUI)
	{
		PopUpManager.GetInstance().RemovePopUp(toastUI);
		AssetManager.GetInstance().DisposeAssetInstance(asset, toastUI);
	}

	/// <summary>
	/// 移除界面上已经存在的tips，避免堆积，一串套在一起
	/// </summary>
	public void RemoveAllToast()
	{
		// Collects every popup whose name matches the cloned ToastUI, then destroys each one that
		// is non-null. No DOTween sequence is stopped here.
		List<GameObject> listGo = PopUpManager.GetInstance().RemovePopupByName ("ToastUI(Clone)");
		for (int i = 0, len = listGo.Count; i < len; i++) 
		{
			GameObject toastUI = listGo [i];
			if (toastUI != null) {
				UnityEngine.Object.Destroy (toastUI);
			}
		}
	}
}
