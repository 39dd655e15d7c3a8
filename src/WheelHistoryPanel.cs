/*
 * Shows one past wheel round in a list row: UpdateInfo writes the round number, whether the player
 * joined, the coin reward, winner name, lucky number and settle time into the labels, and reloads
 * the head image only when the avatar URL changes. Awake must run first so the placeholder texture
 * is captured.
 */
using UnityEngine;
using pocket.tencent.com;

public class WheelHistoryPanel : MonoBehaviour {

    public UITexture HeadTex;
    public UILabel RoundLabel;
    public UILabel JoinInfoLabel;
    public UILabel RewardLabel;
    public UILabel NameLabel;
    public UILabel BallNumLabel;
    public UILabel TimeLabel;

    public Pocket.CWheelSvrHistoryRoundInfo Info { get; private set; }

    private Texture _defaultTex;
    public void Awake() {
        _defaultTex = HeadTex.mainTexture;
    }

    public void UpdateInfo(Pocket.CWheelSvrHistoryRoundInfo info,bool join) {
        var conf = ConfigManager.GetInstance();
        if (RoundLabel) {
            RoundLabel.text = conf.GetLanguage("#91004", info.ullRoundID);
        }
        if (JoinInfoLabel) {
            JoinInfoLabel.text = conf.GetLanguage(join?"#91009":"#91010");
        }
        if (RewardLabel != null) {
            RewardLabel.text = string.Format("{0}金币", PlayerDataUtil.GetItemCountString(info.iCoinReward, true));
        }
        // Info still holds the previously shown round here, so a row reused for the same avatar
        // keeps its loaded texture; otherwise the placeholder shows until the cached loader fills
        // HeadTex.
        if (Info == null || !Info.stProfile.szHeadUrl.Equals(info.stProfile.szHeadUrl)) {
            HeadTex.mainTexture = _defaultTex;
            string headUrl = PlayerDataUtil.GetHeadUrl(info.stProfile.szHeadUrl);
            string key = PlayerDataUtil.GetKeyFromHeadUrl(headUrl);
            CacheImageLoader.LoadCacheImage(key, headUrl, HeadTex);
        }
        if (NameLabel != null) {
            NameLabel.text = PlayerDataUtil.GetPlayerName(info.stProfile.szNick,true);
        }
        if (BallNumLabel != null) {
            // Pads to eight digits, so 123 becomes 00000123.
            BallNumLabel.text = string.Format("{0:d8}", info.iLuckySeq);
        }
        var dateTime = TimeHelper.ConvertUtcToDateTime(info.dwBalanceTime);
        TimeLabel.text = conf.GetLanguage("#91008", string.Format("{0:MM月dd日 HH:mm}", dateTime));
        Info = info;
    }
}
