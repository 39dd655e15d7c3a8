using System;
using UnityEngine;

/// <summary>
/// Manages the full-screen loading spinner. IsShow tracks state, so repeated Show calls reuse the
/// existing panel.
/// </summary>
public class LoadingController
{
    private const string TIMER_DELAY_SHOW_UI = "TIMER_DELAY_SHOW_UI";
    private bool isShow;
    private GameObject LoadingUI;
    private Transform LoadingTransform;
    private Transform TextureTrsm;
    private Vector3 _axis = new Vector3(0, 0, -1);

    public bool IsShow
    {
        get { return isShow; }
    }

    private void loadAndShow()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("LoadingUI", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
            return;

        // 需要长驻内存, 避免加载时还未加载 & 关闭时已经卸载
        asset.IsStay = true;

        LoadingUI = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
        if (LoadingUI == null)
            return;

        LoadingTransform = LoadingUI.transform.Find("Loading");
        TextureTrsm = LoadingTransform.Find("Sprite");

        PopUpManager.GetInstance().AddPopUp(LoadingUI);
        LoadingUI.transform.localScale = Vector3.one;
        LoadingUI.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// default = 0 ,show immediately
    /// </summary>    
    /// <param name="delayShowUITime"></param>
    public void Show(float delayShowUITime = 0)
    {
        // The panel is loaded only when none is showing. If loading fails, LoadingTransform can be
        // null and the SetActive calls below throw.
        if (!IsShow || LoadingUI == null)
            loadAndShow();

        isShow = true;

        if (delayShowUITime <= 0)
        {
            LoadingTransform.gameObject.SetActive(true);
            GameTimer.GetInstance().UnRegister(TIMER_DELAY_SHOW_UI);
        }
        else
        {
            // With a delay, the panel exists but its spinner stays hidden. When the delay elapses,
            // the timer shows the spinner.
            LoadingTransform.gameObject.SetActive(false);
            GameTimer.GetInstance().Register(TIMER_DELAY_SHOW_UI, delayShowUITime*1000, 1, (int count, float ms) =>
            {
                LoadingTransform.gameObject.SetActive(true);
            });
        }
    }

    public void Hide()
    {
        if (!IsShow)
            return;

        // Cancels a pending delay timer so it cannot fire on a panel that has been removed.
        GameTimer.GetInstance().UnRegister(TIMER_DELAY_SHOW_UI);

        if (LoadingUI != null)
        {
            PopUpManager.GetInstance().RemovePopUp(LoadingUI);
            GameObject.Destroy(LoadingUI);
        }
        isShow = false;
    }

    private void LoadingUpdate(int count, float second)
    {
        if (TextureTrsm != null)
            TextureTrsm.Rotate(_axis, 10);
    }
}
