/*
 * A lazily created singleton front end for the UI's message popups. It owns one controller for
 * each kind of popup: loading, toast, dialog, award, light award and queued tips. Most methods
 * forward straight to one controller. Others first build a DialogMessage or AwardMessage from
 * plain arguments. NewLoading is the exception: it returns a separate LoadingController whose show
 * state is kept apart from the shared one behind Loading and UnLoading.
 */
using UnityEngine;
using System.Collections.Generic;
using Pocket;

public class MessageManager
{
    private MessageManager()
    {
        _loadingController = new LoadingController();       
        _toastController = new ToastController();
        _dialogController = new DialogController();
        _awardMsgController = new AwardMsgController();
		_lightAwardMsgController = new LightAwardMsgController();
        _tipsQueueController = new TipsQueueController();
    }

    private static MessageManager _instance = null;
    // 锁 确保单例多线程可用
    private static object _lockHelper = new object();
    private LoadingController _loadingController;
    private ToastController _toastController;
    private DialogController _dialogController;
    private AwardMsgController _awardMsgController;
	private LightAwardMsgController _lightAwardMsgController;
    private TipsQueueController _tipsQueueController;

    public static MessageManager GetInstance()
    {
        // Double-checked locking. The outer test skips the lock once the instance exists, and the
        // inner test stops a second thread that waited on the lock from building another instance.
        if( _instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new MessageManager();
                }
            }
        }
        return _instance;
    }

    /// <summary>
    /// default delayShowUITime=0
    /// </summary>    
    /// <param name="delayShowUITime"></param>
    public void Loading(float delayShowUITime = 0)            
    {
        _loadingController.Show(delayShowUITime);
    }

    public void UnLoading()          
    {
        _loadingController.Hide();
    }

    public bool LoadingIsShow()
    {
        return _loadingController.IsShow;
    }

    /// <summary>
    /// The caller owns the returned controller and is expected to pass it to DeleteLoading. Its
    /// isShow flag and panel are independent of the shared loading controller's.
    /// </summary>
    public LoadingController NewLoading(float delay = 0)
    {
        LoadingController loading = new LoadingController();
        loading.Show(delay);
        return loading;
    }

    public void DeleteLoading(LoadingController loading)
    {
        // Only Hide has an effect here. Assigning null to the parameter does not clear the
        // caller's reference.
        loading.Hide();
        loading = null;
    }

    public void Toast(string key, params object[] args)          
    {
        _toastController.Show(key, args);
    }

    /// <summary>
    /// 显示文字 在某个位置出现一段时间
    /// </summary>    
    /// <param name="key"></param>
    /// <param name="last"></param>
    /// <param name="pos"></param>
    /// <param name="args"></param>
    public void ToastLast(string key,float last,Vector2 pos, params object[] args)          
    {
        _toastController.ShowLast(key, last, pos, args);
    }

    /// <summary>
    /// 依次显示排队的tips
    /// </summary>
    /// <param name="key"></param>
    /// <param name="pos"></param>
    public void TipsQueue(string key,int pos = 0)
    {
        _tipsQueueController.Show(key, pos);
    }

    /// <summary>
    /// 移出所有的Toast
    /// </summary>
    public void RemoveAllToast()
    {
        _toastController.RemoveAllToast();
    }

    public void ReConnectTip(ToastController.OnToastByTimeOut callback, int timer, string message, bool isLeft, params object[] args)
    {
        _toastController.ReConnectTip(callback, timer, message, isLeft, args);
    }

    public void CloseReConnectTip()
    {
        _toastController.CloseReConnectTip();
    }

    public void Dialog(string message, EventDelegate.Callback actionConfirm = null, EventDelegate.Callback actionCancel = null, DialogMessage.CloseBtnCB closeBtnCb = DialogMessage.CloseBtnCB.None, params object[] args)
    {
        // An explicit close-button choice is kept. With None, confirm alone maps to CallBack1, any
        // cancel maps to Callback2 whether or not confirm is set, and with neither callback the
        // choice stays None.
        if (closeBtnCb == DialogMessage.CloseBtnCB.None)
        {
            if (actionConfirm != null && actionCancel == null)
                closeBtnCb = DialogMessage.CloseBtnCB.CallBack1;
            else if (actionCancel != null)
                closeBtnCb = DialogMessage.CloseBtnCB.Callback2;
        }

        DialogMessage dialogMessage = new DialogMessage();
        dialogMessage.Content = message;
        dialogMessage.CallBack1 = actionConfirm;
        dialogMessage.CallBack2 = actionCancel;
        dialogMessage.MCloseBtnCB = closeBtnCb;
        dialogMessage.Args = args;

        _dialogController.Show(dialogMessage);
    }

    /// <summary>
    /// The passed message is changed in place: its Args are replaced by this call's args.
    /// </summary>
    public void Dialog(DialogMessage dialogMessage, params object[] args)
    {
        dialogMessage.Args = args;
        _dialogController.Show(dialogMessage);
    }

    public void CloseDialog()
    {
        if (_dialogController != null)
            _dialogController.CloseAll();
    }

    public void AwardMsg(List<CPrizeItem> awardList, string tips = null, string title = null, EventDelegate.Callback callback = null, bool showvip = false, int itemID = 0, params object[] args)
    {
        Log.D(ELogTag.Item, "MessageManager::AwardMsg");
        AwardMessage awardMessage = new AwardMessage();
        awardMessage.Title = title;
        awardMessage.Tips = tips;
        awardMessage.AwardList = awardList;
        awardMessage.CallBack1 = callback;
        awardMessage.ShowVIP = false;
        awardMessage.ItemID = itemID;
        _awardMsgController.Show(awardMessage, args);
    }

    public void AwardMsg(AwardMessage awardMessage, params object[] args)         
    {
        _awardMsgController.Show(awardMessage, args);
    }

	/// <summary>
	/// The light variant sets only the title, list and callback. The controller drops null or empty
	/// lists and splits lists longer than six into several panels.
	/// </summary>
	public void LightAwardMsg(List<CPrizeItem> awardList,string title = null, EventDelegate.Callback callback = null, params object[] args)
	{
        AwardMessage awardMessage = new AwardMessage();
        awardMessage.Title = title;
        awardMessage.AwardList = awardList;
        awardMessage.CallBack1 = callback;
        _lightAwardMsgController.Show(awardMessage, args);
	}

    public void ShowRule(string msg)
    {
        string prefabName = "TextRulePanel";
        Asset asset = AssetManager.GetInstance().LoadAsset(prefabName, eAssetType.UIPrefab);
        // Each call instantiates a new panel from the prefab.
        GameObject item = asset.Instantiate() as GameObject;
        item.name = prefabName;
        TextRulePanel trp = item.GetComponent<TextRulePanel>();
        trp.setRuleLabelText(msg);
        trp.Show();
    }

    public AwardMsgController GetAwardMsgController()
    {
        return _awardMsgController;
    }
}
