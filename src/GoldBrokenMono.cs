/*
 * Drives the gold broken popup panel. It starts hidden, and ShowUI activates it and fills three
 * labels from config values and the player model. RefreshUI reads the player model, so
 * SetPlayerModel must be called before ShowUI. Clicking the confirm button plays the closing clip
 * if an Animation is set, then dispatches "CloseUI" on UISignal after a one-shot timer lasting the
 * clip's length. Without an animation it dispatches at once. Destroying the panel is left to
 * whoever listens to UISignal.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

public class GoldBrokenMono : MonoBehaviour
{
    public UILabel lb_desc;
    public UILabel lb_getNum;
    public UILabel lb_remainCount;

    public GameObject go_confirmBtn;
    public Animation anim_root;

    private IPlayerModel _playerModel;

    public Signal<string, object> UISignal = new Signal<string, object>();

    private void Awake()
    {
        gameObject.SetActive(false);
        UIEventListener.Get(go_confirmBtn.gameObject).onClick += CloseUI;
    }

    public void SetPlayerModel(IPlayerModel model)
    {
        _playerModel = model;
    }

    public void ShowUI()
    {
        gameObject.SetActive(true);
        
        RefreshUI();
    }

    public void RefreshUI()
    {
        TNumberCfg numCfg_broken = ConfigManager.GetInstance().GetConfig<TNumberCfg>((int)eNumberType.BrokenSystem);
        // If the number config is missing, the description falls back to 1000.
        lb_desc.text = ConfigManager.GetInstance().GetLanguage("#140001", numCfg_broken == null ? 1000 : numCfg_broken.Value);

        TMiscKeyValueCfg cfg_dailyBroken = ConfigManager.GetInstance().GetConfig<TMiscKeyValueCfg>((int)eMiscKeyValueType.DailyBreakTimes);
        // DayOfWeek counts Sunday as 0, so subtracting 1 gives a Monday-first index: Wednesday is
        // 3, giving 2, and Sunday is -1, which is remapped to 6 below.
        int dailyBrokenCount = (int)TimeHelper.ServerTime().DayOfWeek - 1;
        int broken_defaultTotalCount = 3;
        if (dailyBrokenCount < 0)
            dailyBrokenCount = 6;
        // Missing config, or an index past the end of the daily list, logs an error and keeps the
        // default total of 3.
        if (cfg_dailyBroken == null || dailyBrokenCount >= cfg_dailyBroken.Count)
            Log.E(ELogTag.Res, "GoldBrokenMono->RefreshUI() config error config={0}", cfg_dailyBroken);
        else
            broken_defaultTotalCount = cfg_dailyBroken.Values[dailyBrokenCount];
        lb_remainCount.text = ConfigManager.GetInstance().GetLanguage("#140002", _playerModel.BrokenLeft, broken_defaultTotalCount);

        TNumberCfg numCfg_getNum = ConfigManager.GetInstance().GetConfig<TNumberCfg>((int)eNumberType.BrokenGetCount);
        // Falls back to 10000 when the get-count config is missing.
        lb_getNum.text = "x" + (numCfg_getNum == null ? 10000 : numCfg_getNum.Value);
    }

    // 特效播放完毕后关闭object
    private void CloseUI(GameObject go)
    {
        // Unsubscribing first means further clicks during the closing animation do nothing.
        UIEventListener.Get(go).onClick -= CloseUI;

        if (anim_root != null)
        {
            anim_root.PlayQueued("tongyongsuoxiao");
            // Clip length is in seconds and the timer takes milliseconds, so a 0.5 s clip gives
            // 500. The timer is registered to fire once under a fixed key, which CloseUIDelay
            // unregisters.
            GameTimer.GetInstance().Register("GoldBrokenUI_CloseUIDelay", anim_root.GetClip("tongyongsuoxiao").length * 1000, 1, CloseUIDelay);
        }
        else
        {
            ExecuteClose();
        }
    }

    private void CloseUIDelay(int currCount, float millisecond = 0)
    {
        GameTimer.GetInstance().UnRegister("GoldBrokenUI_CloseUIDelay");
        ExecuteClose();
    }

    private void ExecuteClose()
    {
        UISignal.Dispatch("CloseUI", null);
    }
}
