/*
 * Shows short text tips one after another using the ToastUI prefab. Show enqueues and starts
 * display only when the queue was empty. ShowLast sizes the popup, parents it to a new UIAnchor
 * object and runs a DOTween sequence: a 0.2 s slide followed by a hold. When the sequence
 * completes, the popup and anchor are destroyed, the head is dequeued and the next tip is shown.
 * The tip on screen stays at the head of the queue until then, and SkipCurrent keeps the chain
 * moving when loading fails.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

struct tipsItem
{
    public string key; //显示的提示文字
    public int pos; //显示的位置

    public tipsItem(string _key, int _pos)
    {
        key = _key; pos = _pos;
    }
}

public class TipsQueueController
{
    private int _screenHeight;
    public static int MaxStringLen = 15;

    private Queue<tipsItem> tipsQueue;
    public TipsQueueController()
    {
        UIRoot root = GameObject.FindObjectOfType<UIRoot>();
        if (root != null)
        {
            // Converts the screen height to UI units. An activeHeight of 720 on a 1080-pixel
            // screen gives 0.667, and 1080 * 0.667 rounds up to 720. Without a UIRoot the height
            // stays 0.
            float rate = (float)root.activeHeight / Screen.height;
            _screenHeight = Mathf.CeilToInt(Screen.height * rate);
        }
        tipsQueue = new Queue<tipsItem>();
    }

    /// <summary>
    /// 依次显示排队的tips
    /// </summary>
    /// <param name="key"></param>
    /// <param name="pos"></param>
    public void Show(string key, int pos = 0)
    {
        tipsItem item = new tipsItem(key, pos);
        tipsQueue.Enqueue(item);
        // A count of 1 means nothing was showing. Otherwise the completion handler of the current
        // tip will reach this one.
        if (tipsQueue.Count == 1)
            ShowLast(item.key, 1, item.pos);
    }

    /// <summary>
    /// 显示文字 在某个位置出现一段时间
    /// </summary>    
    /// <param name="key"></param>
    /// <param name="interval"></param>
    /// <param name="pos"></param>
    public void ShowLast(string key, float interval, int pos)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("ToastUI", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            SkipCurrent();
            return;
        }

        // Keeps the prefab resident so later tips can clone it, since each instance is disposed
        // with its last argument false.
        asset.IsStay = true;

        GameObject toastUI = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        if (toastUI == null)
        {
            SkipCurrent();
            return;
        }

        Transform toastTransform = toastUI.transform;
        UISprite bg = toastTransform.Find("Background").GetComponent<UISprite>();
        UILabel content = toastTransform.Find("Content").GetComponent<UILabel>();

        PopUpManager.GetInstance().AddPopUp(toastUI);
        toastTransform.localScale = Vector3.one;

        float offset = 0;
        int attitude = 0;
        // ResizeFreely lets the label take its natural width, which is then measured.
        content.overflowMethod = UILabel.Overflow.ResizeFreely;       
        content.text = key;

        // Text wider than 300 wraps at 300 inside a 360-wide background, 76 taller than the text.
        // Shorter text stays on one line in a 100-high background: 250 wide gives 330, and
        // anything up to 200 gives 280.
        if (content.width > 300)
        {            
            content.overflowMethod = UILabel.Overflow.ResizeHeight;
            content.width = 300;
            content.alignment = NGUIText.Alignment.Left;
            bg.height = content.GetComponent<UIWidget>().height + 76;
            bg.width = 360;
        }
        else
        {
            content.alignment = NGUIText.Alignment.Center;
            bg.height = 100;
            float w = content.width;
            bg.width = (w > 200 ? (int)w + 80 : 280);
        }

        // Start point just below the screen for pos 1. A height of 720 with a 100-high background
        // gives -360 - 50 = -410.
        float wardHeight = -_screenHeight / 2f - bg.height / 2f;
        float wardWidth = 0;
        GameObject anchor;
        Sequence mySequence = DOTween.Sequence();

        // pos 0 anchors to the left edge and pos 1 to the centre; both slide to y = 0. Any other
        // value anchors top-left and slides to half the background height below the anchor. Every
        // branch creates its own anchor, which is destroyed when the tip completes.
        if (pos == 0)
        {
            toastTransform.localPosition = new Vector3(bg.width/2, (bg.height - Screen.height)/2, toastTransform.localPosition.z);
            anchor = new GameObject();
            anchor.transform.parent = GameObject.Find("UI Root").transform;
            anchor.transform.localScale = Vector3.one;
            anchor.transform.position = Vector3.zero;
            toastUI.transform.parent = anchor.transform;
            anchor.AddComponent<UIAnchor>();
            anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
            mySequence.Append(toastTransform.DOLocalMoveY(attitude + offset, 0.2f));
        }
        else if (pos == 1)
        {
            toastTransform.localPosition = new Vector3(wardWidth, wardHeight, toastTransform.localPosition.z);
            anchor = new GameObject();
            anchor.transform.parent = GameObject.Find("UI Root").transform;
            anchor.transform.localScale = Vector3.one;
            anchor.transform.position = Vector3.zero;
            toastUI.transform.parent = anchor.transform;
            anchor.AddComponent<UIAnchor>();
            anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
            mySequence.Append(toastTransform.DOLocalMoveY(attitude + offset, 0.2f));
        }
        else
        {
            toastTransform.localPosition = new Vector3(bg.width / 2, bg.height / 2, toastTransform.localPosition.z);
            anchor = new GameObject();
            anchor.transform.parent = GameObject.Find("UI Root").transform;
            anchor.transform.localScale = Vector3.one;
            anchor.transform.position = Vector3.zero;
            toastUI.transform.parent = anchor.transform;
            anchor.AddComponent<UIAnchor>();
            anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
            mySequence.Append(toastTransform.DOLocalMoveY((int)(-bg.height/2), 0.2f));
        }
        // The hold comes after the slide. Tips started from Show and the chain always pass 1
        // second.
        mySequence.AppendInterval(interval);



        // The popup is disposed before the dequeue, and the next tip is shown only after the
        // anchor is gone, so two tips are never on screen together.
        mySequence.OnComplete(() =>
        {
            OnDestory(asset, toastUI);
            tipsQueue.Dequeue();
            if (anchor != null)
                GameObject.Destroy(anchor);
            if (tipsQueue.Count != 0)
                ShowLast(tipsQueue.Peek().key, 1, tipsQueue.Peek().pos);
        });
        Log.W(ELogTag.Report, "ShowLast key:" + key + " attitude:" + attitude);
    }

 

    /// <summary>
    /// Drops the tip that failed to load and tries the next one. Each attempt dequeues, so repeated
    /// failures end once the queue is empty.
    /// </summary>
    private void SkipCurrent()
    {
        if (tipsQueue.Count != 0)
            tipsQueue.Dequeue();
        if (tipsQueue.Count != 0)
            ShowLast(tipsQueue.Peek().key, 1, tipsQueue.Peek().pos);
    }

    private void OnDestory(Asset asset, GameObject toastUI)
    {
        PopUpManager.GetInstance().RemovePopUp(toastUI);
        AssetManager.GetInstance().DisposeAssetInstance(asset, toastUI, false);
    }
    public void RemoveAllToast()
    {
        // Matches popups by the name Unity gives clones of the ToastUI prefab. The tips queue
        // itself is not changed.
        List<GameObject> arr = PopUpManager.GetInstance().RemovePopupByName("ToastUI(Clone)");
        for (int i = 0, count = arr.Count; i < count; i++)
        {
            if(arr[i]!=null)
            GameObject.Destroy(arr[i]);
        }
    }
}
