/*
 * Queues dialog messages and shows them one at a time in a popup with up to three buttons and an
 * optional corner close button. Show builds the UI only when the message enters an empty queue,
 * and the shown message stays at the head until a button calls OnClose. OnClose waits one frame in
 * a coroutine and then dequeues the head. It then either reuses the same UI for a next message
 * with the same PrefabName, rebuilds the UI for a different prefab, or fades out and disposes it
 * when the queue is empty. _asset, _dialogUI, _bgAlpha, UIAnimation and _button1Pos describe the
 * current popup.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pocket;
using UnityEngine;
using pocket.tencent.com;

public class DialogMessage
{
	public string PrefabName;
	public string Title;
	public string Content;

	/// <summary>
	/// Selects which callback the corner close button runs after closing; None runs no callback.
	/// </summary>
	public enum CloseBtnCB
    {
        None,
        CallBack1,  //CallBack1;回调
        Callback2,  //Callback2;回调
    }

    public CloseBtnCB MCloseBtnCB = CloseBtnCB.None;//右上角关闭按钮回调模式

	public EventDelegate.Callback CallBack1;
	public string ButtonText1;

	public EventDelegate.Callback CallBack2;
	public string ButtonText2;

	public EventDelegate.Callback CallBack3;
	public string ButtonText3;

	/// <summary>
	/// Format arguments passed with Content to the language lookup.
	/// </summary>
	public object[] Args = new object[] { };
};

public class DialogController
{
	public static int MaxStringLen = 17;

	private Asset _asset;
	private GameObject _dialogUI;
	/** 弹窗动画 */
	Animation UIAnimation;

	/// <summary>
	/// Fade added to the popup's Mask on creation; OnDestory drives it from 1 to 0.
	/// </summary>
	private TweenAlpha _bgAlpha;

	/// <summary>
	/// Button_1's prefab position, recorded for each new instance. It is restored when a second
	/// button is shown, because single-button dialogs move Button_1 to x = 0.
	/// </summary>
	private Vector3 _button1Pos;

	private Queue<DialogMessage> _msgQueue = new Queue<DialogMessage>();

    /// <summary>
    /// Fills the popup from dialogMessage. With needInstanceUI it first loads and clones the prefab
    /// and registers the clone as a popup. Without it, the current _dialogUI is reused and only the
    /// texts and button handlers are rebound.
    /// </summary>
    private void Refresh(DialogMessage dialogMessage, bool needInstanceUI)
    {
        //作为弹窗的模板提示界面
        if (needInstanceUI)
        {
            if(dialogMessage.PrefabName != null)
            {
                _asset = AssetManager.GetInstance().LoadAsset(dialogMessage.PrefabName, eAssetType.UIPrefab);
                if (_asset == null || _asset.Value == null)
                {
                    // A prefab that fails to load drops this message and recursively tries the
                    // next, until one loads or the queue is empty.
                    _msgQueue.Dequeue();
                    if (_msgQueue.Count > 0) Refresh(_msgQueue.Peek(), true);
                    return;
                }
                _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
            }
            else
            {
                //加载对象实例
                _asset = AssetManager.GetInstance().LoadAsset("DialogUI", eAssetType.UIPrefab);
                if (_asset == null || _asset.Value == null)
                {
                    _msgQueue.Dequeue();
                    if (_msgQueue.Count > 0) Refresh(_msgQueue.Peek(), true);
                    return;
                }
                //禁止释放，增加内存占用文件可释放的可能性
                _asset.IsStay = true;
                _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
            }
			// The fade starts disabled at full opacity and runs only when OnDestory enables it.
			_bgAlpha = _dialogUI.transform.Find("Mask").gameObject.AddComponent("TweenAlpha") as TweenAlpha;
			_bgAlpha.enabled = false;
			_bgAlpha.value = 1;

			UIAnimation = _dialogUI.transform.Find("root").animation;
        }

		if (!string.IsNullOrEmpty(dialogMessage.Title))
		{
			UILabel title = _dialogUI.transform.Find("root/Title").GetComponent<UILabel>();
			title.text = dialogMessage.Title;
		}

        //设置文本内容，需要传入可变参数
		UILabel content = _dialogUI.transform.Find("root/Content").GetComponent<UILabel>();
        string langContent = ConfigManager.GetInstance().GetLanguage(dialogMessage.Content, dialogMessage.Args);

        /* 判断是否有/n */
        string tmpStr = string.Empty;
        // The text may contain a literal backslash followed by n; it is turned into a real line
        // break and centered.
        if (langContent.IndexOf("\\n") != -1)
        {
            tmpStr = langContent.Replace("\\n", "\n");
            content.text = tmpStr;
            content.alignment = NGUIText.Alignment.Center;
        }
        else
        {
            content.text = langContent;

            // Without explicit breaks, a label taller than 34 is left-aligned and a shorter one is
            // centered.
            if (content.GetComponent<UIWidget>().height > 34)
            {
                content.alignment = NGUIText.Alignment.Left;
            }
            else
            {
                content.alignment = NGUIText.Alignment.Center;
            }
        }
        
        UIButton button1 = _dialogUI.transform.Find("root/Button_1").GetComponent<UIButton>();
        // Re-enabled because a reused UI may still have the button disabled from the previous
        // click.
        button1.isEnabled = true;
        if (needInstanceUI) _button1Pos = button1.transform.localPosition;
        // Set clears handlers left over from a previous message, so callbacks do not pile up on a
        // reused UI. The click order is close, confirm sound, CallBack1, then disable.
        EventDelegate.Set(button1.onClick, OnClose);
        EventDelegate.Add(button1.onClick, PlayConfirmSound);

        if (dialogMessage.CallBack1 != null)
        {
            EventDelegate.Add(button1.onClick, dialogMessage.CallBack1);
        }
        // Once clicked, the button is disabled so the close and callback cannot fire again
        // during the close.
        EventDelegate.Add(button1.onClick, delegate
        {
            button1.isEnabled = false;
        });

        if (!string.IsNullOrEmpty(dialogMessage.ButtonText1))
        {
            UILabel btnText1 = button1.transform.Find("Label").GetComponent<UILabel>();
            btnText1.text = dialogMessage.ButtonText1;
        }

        if (needInstanceUI)
        {
            PopUpManager.GetInstance().AddPopUp(_dialogUI, true);
            _dialogUI.transform.localScale = Vector3.one;
        }

		Transform button2Root = _dialogUI.transform.Find("root/Button_2");
		if (dialogMessage.CallBack2 != null)
		{
            button2Root.gameObject.SetActive(true);
            // Restores the recorded position in case an earlier single-button message on this
            // reused UI centered Button_1.
            button1.transform.localPosition = _button1Pos;
            UIButton button2 = button2Root.GetComponent<UIButton>();
            button2.isEnabled = true;
            EventDelegate.Set(button2.onClick, OnClose);
            EventDelegate.Add(button2.onClick, dialogMessage.CallBack2);
            EventDelegate.Add(button2.onClick, PlayCancelSound);
            EventDelegate.Add(button2.onClick, delegate
            {
                button1.isEnabled = false;
                button2.isEnabled = false;
            });

            EventDelegate.Add(button1.onClick, delegate
            {
                button2.isEnabled = false;
            });

			if (!string.IsNullOrEmpty(dialogMessage.ButtonText2))
			{
				UILabel btnText2 = button2.transform.Find("Label").GetComponent<UILabel>();
				btnText2.text = dialogMessage.ButtonText2;
			}

            if (dialogMessage.CallBack3 != null)
            {
                // Button_3 is wired only when CallBack2 is also set.
                UIButton button3 = _dialogUI.transform.Find("root/Button_3").GetComponent<UIButton>();
                button3.isEnabled = true;
                EventDelegate.Set(button3.onClick, OnClose);
                EventDelegate.Add(button3.onClick, dialogMessage.CallBack3);
                EventDelegate.Add(button3.onClick, PlayCancelSound);
                
                EventDelegate.Add(button3.onClick, delegate
                {
                    button1.isEnabled = false;
                    button2.isEnabled = false;
                    button3.isEnabled = false;
                });

                EventDelegate.Add(button2.onClick, delegate
                {
                    button3.isEnabled = false;
                });

                EventDelegate.Add(button1.onClick, delegate
                {
                    button3.isEnabled = false;
                });

                if (!string.IsNullOrEmpty(dialogMessage.ButtonText3))
                {
                    UILabel btnText3 = button3.transform.Find("Label").GetComponent<UILabel>();
                    btnText3.text = dialogMessage.ButtonText3;
                }
            }
		}
        else
        {
            if (button2Root != null)
            {
                button2Root.gameObject.SetActive(false);

                // With no second button, Button_2 is hidden and Button_1 is centered horizontally.
                Vector3 pos = button1.transform.localPosition;
                pos.x = 0;
                button1.transform.localPosition = pos;
            }
        }

        Transform CloseBtn = _dialogUI.transform.Find("root/CloseBtn");
        if (CloseBtn != null)
        {
            UIButton CloseBtnTemp = _dialogUI.transform.Find("root/CloseBtn").GetComponent<UIButton>();

            // The corner button closes without disabling the other buttons. It then runs CallBack1
            // or CallBack2, as MCloseBtnCB selects, if that callback is set.
            EventDelegate.Set(CloseBtnTemp.onClick, delegate
            {
                OnClose();

                //右上角关闭按钮回调
                if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.CallBack1 && dialogMessage.CallBack1 != null)
                {
                    dialogMessage.CallBack1();
                }
                else if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.Callback2 && dialogMessage.CallBack2 != null)
                {
                    dialogMessage.CallBack2();
                }

            });
        }
    }

	/// <summary>
	/// Only a message that enters an empty queue is displayed at once. Others wait for
	/// OnCloseWaitFrame, including messages shown from a button callback while the current dialog
	/// is still queued.
	/// </summary>
	public void Show(DialogMessage dialogMessage)
	{
        Log.W(ELogTag.Report, "Show Title:" + dialogMessage.Title + " Content:" + dialogMessage.Content);
		_msgQueue.Enqueue(dialogMessage);
		if (_msgQueue.Count == 1)
		{
			Refresh(dialogMessage, true);
		}
	}

    public void CloseAll()
    {
        // Does nothing when the queue is empty, so no UI is torn down when nothing is on screen.
        if (_msgQueue.Count > 0)
        {
            _msgQueue.Clear();
            OnDestory(_asset, _dialogUI);
        }
    }

	private void OnClose()
	{
		CoroutineManager.Instance.StartTaskNotQueue(OnCloseWaitFrame());
	}

	private void PlayCancelSound()
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f, false, SoundType.Type_Sound, false, false);
	}

	private void PlayConfirmSound()
	{
		GameSound.Instance.Play("CommonConfirm.wav", 1f, false, SoundType.Type_Sound, false, false);
	}

	private void playSound()
	{
		GameSound.Instance.Play("CommonSelect.wav", 1f, false, SoundType.Type_Sound, false, false);
	}

	private IEnumerator OnCloseWaitFrame()
	{
		// Waiting a frame lets the rest of the same click's handlers, such as the caller's
		// callback, run before the queue changes. A message they Show then becomes the next one in
		// the queue.
		yield return null;

		DialogMessage curMsg = null;
		if (_msgQueue.Count > 0)
		{
			curMsg = _msgQueue.Dequeue();
		}

		if (_msgQueue.Count == 0)
		{
            if (_dialogUI != null)
            {
                OnDestory(_asset, _dialogUI);
            }

		}
		else
		{
			DialogMessage nextMsg = _msgQueue.Peek();
			// A next message with the same PrefabName reuses the open UI; two null names match,
			// both meaning the default DialogUI.
			if (curMsg != null && nextMsg.PrefabName == curMsg.PrefabName)
			{
                //如果是要弹出单步引导提示就不用释放UI界面
				Refresh(nextMsg, false);
			}
			else
			{
				// OnDestory must run before Refresh, which overwrites _bgAlpha and UIAnimation
				// with the new popup's components.
				OnDestory(_asset, _dialogUI);
				Refresh(nextMsg, true);
			}
		}
	}

	/// <summary>
	/// Fades the mask out over 0.5 seconds and plays the shrink clip. After the clip length times
	/// 1000, it removes and disposes the given popup. The asset and UI are passed in, so a later
	/// Refresh that replaces the fields does not change what gets disposed.
	/// </summary>
	private void OnDestory(Asset asset, GameObject dialogUI)
	{
		_bgAlpha.from = 1;
		_bgAlpha.to = 0;
		_bgAlpha.duration = 0.5f;
		_bgAlpha.enabled = true;

		UIAnimation.PlayQueued("tongyongsuoxiao");
        GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), (float)(UIAnimation.GetClip("tongyongsuoxiao").length * 1000)
        , 1, (int count, float second) =>
        {
            PopUpManager.GetInstance().RemovePopUp(dialogUI);
            //清除对象实例
            AssetManager.GetInstance().DisposeAssetInstance(asset, dialogUI, true);
        }
        );
	}
};
