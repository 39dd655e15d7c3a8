/*
 * Shows a share overlay that captures the screen and hands the image to a social share scene.
 * ShowShareUI builds the overlay from its prefab on first use, parents it under the 2D UI root,
 * enables buttons from the ShareResultHidden bit mask and fills the user header. A share click
 * switches to the capture layout. A coroutine then waits for end of frame, captures the camera and
 * dispatches SnsShareSignal with image bytes or a file path, depending on the login platform. The
 * mediator calls ShowShareButton and HiddenShareButton after the result arrives, and DestoryView
 * destroys both overlays.
 */
using System;
using System.Collections;
using Apollo;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

public class SharePhotoFrontendUI : View
{
	/// <summary>
	/// UI root that the overlay is reparented under; looked up in init and again in ShowShareUI if
	/// it is still null.
	/// </summary>
	private GameObject _root;
	private GameObject _sharePhotoUI;
	private GameObject _shareBGUI;
	private GameObject _qSessionBtn;
	private GameObject _qZoneBtn;
	private GameObject _wxSessionBtn;
	private GameObject _wxTimelineBtn;
    private GameObject _closeBtn;
	private GameObject _gameLogo;
	private GameObject _userHead;
	private UISprite _myPhotoSprite;
	private UILabel _myUserNameLabel;
	private UILabel _timeStampLabel;
	/// <summary>
	/// Scene of the last dispatched share, read by HiddenShareButton to decide which buttons a
	/// later success disables.
	/// </summary>
	ApolloShareScene _scene;
	/// <summary>
	/// Dispatched once per capture; the mediator forwards it to the injected SnsShareSignal.
	/// </summary>
	public Signal<SnsInfo> SnsShareSignal = new Signal<SnsInfo>();
	/// <summary>
	/// Raised only when ShareResultHidden reaches 3, after which the mask is reset to 0.
	/// </summary>
	public Signal hiddenShareButtonSignal = new Signal ();
	/// <summary>
	/// Called from the mediator's OnRegister; ShowShareUI repeats the lookup if the root was not
	/// found then.
	/// </summary>
	internal void init(){
		_root = GameObject.Find("UI Root(2D)");
	}
	private void InitFrontendUI()
    {
        Log.D(ELogTag.Share, "init share ui");
        Asset prefab_asset = AssetManager.GetInstance().LoadAsset("ShareFrontendUI", eAssetType.UIPrefab);
        // A missing prefab leaves _sharePhotoUI null, which ShowShareUI checks right after calling
        // this.
        if (prefab_asset == null || prefab_asset.Value == null)
        {
            return;
        }
        
		_sharePhotoUI = GameObject.Instantiate(prefab_asset.Value, Vector3.zero, Quaternion.identity) as GameObject;
        _sharePhotoUI.SetActive(true);
		// These child paths must match the prefab layout: Find returns null on a mismatch and the
		// .gameObject access then throws.
		_qSessionBtn = _sharePhotoUI.transform.Find("BottomAnchor/QQSessionBtn").gameObject;
		_qZoneBtn = _sharePhotoUI.transform.Find("BottomAnchor/QzoneBtn").gameObject;
		_wxSessionBtn = _sharePhotoUI.transform.Find("BottomAnchor/WechatSessionBtn").gameObject;
		_wxTimelineBtn = _sharePhotoUI.transform.Find("BottomAnchor/WechatTimelineBtn").gameObject;
		_closeBtn=  _sharePhotoUI.transform.Find("TopLeftAnchor/CloseBtn").gameObject;
		_gameLogo = _sharePhotoUI.transform.Find("BottomAnchor/GameLogo").gameObject;
		_userHead = _sharePhotoUI.transform.Find("BottomAnchor/UserHead").gameObject;
		// The user head carries a UISprite placeholder; updateFrontendUI later adds a UITexture to
		// the same object and disables this sprite once the head image loads.
		_myPhotoSprite = _userHead.gameObject.GetComponent<UISprite>();
		_myUserNameLabel = _userHead.transform.Find("UserName").gameObject.GetComponent<UILabel>();
		_timeStampLabel = _userHead.transform.Find("InfoLabel").gameObject.GetComponent<UILabel>();

        // All four share buttons use one handler, which tells them apart by reference comparison
        // with the stored fields.
        UIEventListener.Get(_qSessionBtn).onClick = OnClickShareButton;
        UIEventListener.Get(_qZoneBtn).onClick = OnClickShareButton;
        UIEventListener.Get(_wxSessionBtn).onClick = OnClickShareButton;
        UIEventListener.Get(_wxTimelineBtn).onClick = OnClickShareButton;
        UIEventListener.Get(_closeBtn).onClick =OnClickCloseButton;
    }
	private void OnClickShareButton(GameObject buttonType){
		Log.D(ELogTag.Share,"Click Button :"+buttonType.name);
		// True only for a Wechat login; any other login platform selects the Q scenes.
		bool platform = (LoginHelper.GetInstance().GetPlatformType()== ApolloPlatform.Wechat)?true:false;
		// Session buttons map to Session on Wechat and to QSession otherwise, e.g. with a
		// non-Wechat login QQSessionBtn yields QSession.
		if (buttonType == _qSessionBtn||buttonType == _wxSessionBtn)
		{
			SharePhoteWithScene (platform ? ApolloShareScene.Session : ApolloShareScene.QSession);
		}
		else if (buttonType == _qZoneBtn|| buttonType == _wxTimelineBtn)
		{
			SharePhoteWithScene (platform ? ApolloShareScene.TimeLine : ApolloShareScene.TimeLine);
		}
    }
    private void SharePhoteWithScene(ApolloShareScene scene)
	{
		if (_sharePhotoUI == null) 
		{
			Log.D(ELogTag.Share,"sharePhotoUI");
			return;
		}
		// Capturing needs a persistent data path; when it is null or empty a failure toast is
		// shown and nothing is captured.
		if(null == Application.persistentDataPath || Application.persistentDataPath.Equals(string.Empty))
		{
			Log.W(ELogTag.Share, "OnClickFlauntButton  Application.persistentDataPath == null");
			MessageManager.GetInstance().Toast("分享失败");
			return;
		}
		// Switching to the capture layout first means the frame read at end of frame shows the
		// logo and user header instead of the buttons.
		ShowShareButton (false);
		StartCoroutine(SNSShareAction (scene));
    }
	private IEnumerator SNSShareAction(ApolloShareScene scene)
	{
		// Toasts are cleared before the frame renders so they do not end up in the capture.
		MessageManager.GetInstance().RemoveAllToast();
        // Waiting for end of frame lets the layout change and toast removal render before the
        // screen is read.
        yield return new WaitForEndOfFrame();
		SnsInfo snsInfo = new SnsInfo ();
        snsInfo.scene = scene;
        // Wechat shares carry the raw image bytes; any other platform carries the path of a file
        // written by the capture helper.
        if (LoginHelper.GetInstance().GetPlatformType() == ApolloPlatform.Wechat)
        {
            //获取图片data
            snsInfo.imageData = PrintScreen.MakeCameraImgBytes(Camera.current, Screen.width, Screen.height);
            Log.D(ELogTag.Share, "分享到微信！");
        }
        else
        {
			//获取图片path
			snsInfo.imgFilePath = PrintScreen.MakeCameraImg(Camera.current, Screen.width, Screen.height);
			Log.D(ELogTag.Share, "分享到QQ filePath:" + snsInfo.imgFilePath);
		}
		// Remembered so that HiddenShareButton knows which scene a later successful result belongs
		// to.
		_scene= scene;
		SnsShareSignal.Dispatch(snsInfo);
		// Unity's bool conversion is false for a null or destroyed object, e.g. when the view was
		// closed during the wait, so the close button is only shown if it still exists.
		if ((bool)_closeBtn) {
			_closeBtn.SetActive (true);
		}
		yield return 0;
    }

	/// <summary>
	/// For a TimeLine scene this disables both timeline buttons and sets bit 2 of
	/// ShareResultHidden; ShowShareUI reads bit 1 as the session pair.
	/// </summary>
	public void HiddenShareButton()//分享成功后，隐藏分享按钮
	{
		GameInfo info = GameInfo.Instance ();
		if( _scene == ApolloShareScene.TimeLine|| _scene == ApolloShareScene.TimeLine)
		{
			_qZoneBtn.GetComponent<UIButton>().isEnabled = false;
			_wxTimelineBtn.GetComponent<UIButton>().isEnabled = false;
			info.ShareResultHidden |= 2;
		}

		// 3 means both bits are set, e.g. 1 | 2; the hide signal goes out once and the mask starts
		// over at 0.
		if (info.ShareResultHidden == 3) {
			hiddenShareButtonSignal.Dispatch ();
			info.ShareResultHidden = 0;
		}
	}

	/// <summary>
	/// true gives the interactive layout: close button plus the login platform's two share buttons,
	/// with logo and header hidden. false gives the capture layout: every button hidden, logo and
	/// header shown.
	/// </summary>
	public void ShowShareButton(bool isShow)
	{
		if (isShow) {
			_gameLogo.SetActive (false);
			_userHead.SetActive (false);
			_closeBtn.SetActive (true);
			// Only the pair for the logged-in platform is shown: the Wechat pair for Wechat, the Q
			// pair for anything else.
			if (LoginHelper.GetInstance().GetPlatformType() == ApolloPlatform.Wechat) {
				_qSessionBtn.SetActive (false);
				_qZoneBtn.SetActive (false);
				_wxSessionBtn.SetActive (true);
				_wxTimelineBtn.SetActive (true);
			} else {
				_qSessionBtn.SetActive (true);
				_qZoneBtn.SetActive (true);
				_wxSessionBtn.SetActive (false);
				_wxTimelineBtn.SetActive (false);
			}
		} else {
			_gameLogo.SetActive (true);
			_userHead.SetActive (true);
			_qSessionBtn.SetActive (false);
			_qZoneBtn.SetActive (false);
			_wxSessionBtn.SetActive (false);
			_wxTimelineBtn.SetActive (false);
			_closeBtn.SetActive (false);
		}
	}
    /// <summary>
    /// Fills the header with the nickname, today's local date and the head image, then switches to
    /// the interactive button layout.
    /// </summary>
    private void updateFrontendUI()
    {
        //显示微信名称
        string userName = GameInfo.Instance().NickName;
        if (string.IsNullOrEmpty(userName))
        {
            _myUserNameLabel.text = "-";
        }
        else
        {
            _myUserNameLabel.text = userName;
        }
        DateTime dt = DateTime.Now;
        // Month and day are zero-padded to two digits, so month 3 prints as 03.
        _timeStampLabel.text = string.Format("{0}-{1:D2}-{2:D2}", dt.Year, dt.Month, dt.Day);
        UITexture texture = _userHead.GetComponent<UITexture>();
        // The UITexture is added on the first show and reused afterwards, so size 70x70 and depth
        // 3 are set only when it is created.
        if (null == texture)
        {
            texture = _userHead.gameObject.AddComponent<UITexture>();
            texture.SetDimensions(70, 70);
            texture.depth = 3;
        }
        string headUrl = PlayerDataUtil.GetHeadUrl(GameInfo.Instance().HeadUrl);
        // Loads the head image into the texture through the cache loader, keyed from the URL; on
        // success the placeholder sprite is disabled so only the loaded image shows.
        pocket.tencent.com.CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, texture, (bool succ) => 
        {
            if (succ) 
            {
                UISprite sprite = texture.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.enabled = false;
                }
            }
        });
        
		ShowShareButton (true);
    }

	/// <summary>
	/// Builds the overlay on the first call and re-activates it on later calls. It then sets button
	/// enablement from the ShareResultHidden mask, reparents the overlay and refreshes the header.
	/// </summary>
	public void ShowShareUI(pocket.tencent.com.ShareUIInfo shareUIInfo)
	{
		if (_root == null) 
		{
			Log.D(ELogTag.Share,"root is null");
			_root = GameObject.Find("UI Root(2D)");
		}
       
		if(_sharePhotoUI == null)
		{
			InitFrontendUI();
			// InitFrontendUI leaves the field null when the prefab cannot be loaded.
			if (_sharePhotoUI == null)
			{
				Log.D(ELogTag.Share,"sharePhotoUI");
				return;
			}
		} 
		else 
		{
			_sharePhotoUI.SetActive(true);
		}

		{
			GameInfo info = GameInfo.Instance ();
			// A set bit disables its pair: bit 2 disables the timeline buttons, bit 1 the session
			// buttons, e.g. mask 2 disables only the timeline pair.
			bool isShareToSquare = ((info.ShareResultHidden & 2) == 0);
			bool isShareToFriend = ((info.ShareResultHidden & 1) == 0);
			_qZoneBtn.GetComponent<UIButton> ().isEnabled = isShareToSquare;
			_wxTimelineBtn.GetComponent<UIButton> ().isEnabled = isShareToSquare;
			_qSessionBtn.GetComponent<UIButton> ().isEnabled = isShareToFriend;
			_wxSessionBtn.GetComponent<UIButton> ().isEnabled = isShareToFriend;
		}
        // Assigning parent keeps the world transform, so localScale is reset to one to size the
        // overlay in the root's space.
        _sharePhotoUI.transform.parent = _root.transform;
        _sharePhotoUI.transform.localScale=Vector3.one;
        updateFrontendUI();
    }

    /// <summary>
    /// Places a background transform under the overlay at its origin, at unit scale.
    /// </summary>
    private void ResetShareBGParent(Transform bgTrans)
    {
        bgTrans.parent = _sharePhotoUI.transform;
        bgTrans.localScale = Vector3.one;
        bgTrans.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 动态加载分享图片背景的ui
    /// </summary>
    private void InitBGUI(int showBgIndex)
    {
        // A positive index shows the background child named by that number, e.g. 2 activates child
        // "2"; zero or a negative index hides the whole background object. The prefab is
        // instantiated once under the root and reused.
        if (showBgIndex > 0)
        {
            //先创建所有分享背景的ui
            if (_shareBGUI == null)
            {
                var prefab_asset = AssetManager.GetInstance().LoadAsset("ShareBGUI", eAssetType.UIPrefab);
                if (prefab_asset == null || prefab_asset.Value == null)
                {
                    return;
                }
                _shareBGUI = GameObject.Instantiate(prefab_asset.Value) as GameObject;
                if (_shareBGUI)
                {
                    UiUtil.AddToParent(_shareBGUI, _root, null);
                }

            }

            //处理背景是否显示
            if (_shareBGUI != null)
            {
                _shareBGUI.SetActive(true);
                // Children are looked up by the index's decimal string; a name with no match is
                // ignored.
                Transform showBgTrans = _shareBGUI.transform.Find(showBgIndex.ToString());
                if (showBgTrans != null)
                {
                    showBgTrans.gameObject.SetActive(true);

                }
            }
        }
        else
        {
            if (_shareBGUI != null)
            {
                _shareBGUI.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys both overlays but keeps the fields. Unity's == treats destroyed objects as null, so
    /// the next ShowShareUI rebuilds the overlay.
    /// </summary>
    internal void DestoryView()
    {
        if (null != _sharePhotoUI)
        {
            _sharePhotoUI.SetActive(false);
            GameObject.Destroy(_sharePhotoUI);
        }
        if (null != _shareBGUI)
        {
            _shareBGUI.SetActive(false);
            GameObject.Destroy(_shareBGUI);
        }
    }

    /// <summary>
    /// 按下关闭按钮
    /// </summary>
    private void OnClickCloseButton(GameObject buttonType)
	{
		// Closing destroys the overlay instead of hiding it.
		DestoryView ();
	}
}
