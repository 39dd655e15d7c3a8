/*
 * Runs the bid-for-banker phase on one panel. Initialize builds the choice buttons from the game
 * config, StartCountDown opens the panel and works out the seconds left, and Update counts down
 * each frame, lays out the tip sprite and number and hides the panel at zero. A click sends the
 * pick to the game server and switches the tip to the waiting text. Button 0 is always the no-bid
 * choice, and buttons 1 to 4 map to entries 0 to 3 of the configured multiple array.
 */
using UnityEngine;
using System;
using System.Text;
using pocket.tencent.com;

public class BlackJackQiangZhuangView : MonoBehaviour
{
    public GameObject TipsObj;
    public UILabel tipsLab;                                 // 提示标签
    public UISprite tipsLeft;
    public UILabel tipsNum;                                         // 倒计时标签
    public UISprite tipsBg;

    public GameObject qzMultiRoot;                      // 抢庄根节点
    public GameObject[] multipleObj;                                // 四个抢庄倍数按钮对象
    public UIButton[] multipleBtn;                                  // 四个抢庄倍数按钮
    public UILabel[] multipleLab;                                       // 四个抢庄倍数文本

    /// <summary>
    /// Cleared by StartCountDown and set by a click; it selects which tip sprite Update shows.
    /// </summary>
    bool _hasQZ = false;                                                    // 是否已经抢庄
    /// <summary>
    /// Seconds remaining in the phase; Update does nothing while this is zero or less.
    /// </summary>
    float _timeLeft;
    readonly StringBuilder _builder = new StringBuilder();

	public void Initialize () {
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            TipsObj.SetActive(false);
        }
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model != null)
        {
            Pocket.CTOGameConfig gameConfig = model.GetGameConfigData();
            if (gameConfig != null)
            {
                multipleObj[0].SetActive(true);
                multipleLab[0].text = "不抢";
                // Button 0 is the fixed no-bid choice, and its click sends a multiple of 0.
                UIEventListener.Get(multipleBtn[0].gameObject).onClick = this.ReqQiangZhuang;
                // 显示倍数按钮
                for (int i = 1; i < 5; i++)
                {
                    int index = i-1;
                    // Only as many multiple buttons as bQiangZhuangMultiCount are shown: with a
                    // count of 2, buttons 1 and 2 show and buttons 3 and 4 are hidden. An entry of
                    // 0 or less is labelled as no bid instead of as a multiple.
                    if (index < gameConfig.bQiangZhuangMultiCount)
                    {
                        multipleObj[i].SetActive(true);
                        UIEventListener.Get(multipleBtn[i].gameObject).onClick = this.ReqQiangZhuang;
                        string str;
                        if (gameConfig.QiangZhuangMultiArray[index] > 0)
                        {
                            str = gameConfig.QiangZhuangMultiArray[index].ToString();
                            str += "倍";
                        }
                        else
                        {
                            str = "不抢";
                        }
                        multipleLab[i].text = str;
                    }
                    else
                    {
                        multipleObj[i].SetActive(false);
                    }
                }
            }
        }
	}

    //--------------------------------------------------------------------
    // 说明：开始倒计时
    //--------------------------------------------------------------------
    public void StartCountDown(uint startTime, float durTime)
    {
        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            TipsObj.SetActive(true);
        }
        _hasQZ = false;
        this.gameObject.SetActive(true);
        qzMultiRoot.SetActive(true);
        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            GameSound.Instance.Play("21_Game_BankerTime_famale", 1, false, SoundType.Type_Sound);
        }
        // Time left is the phase length minus the seconds already elapsed on the server clock
        // since the start stamp, so a 10-second phase that began 3 seconds ago leaves 7. A late
        // start can give zero or less, and Update then skips the countdown.
        DateTime startDate = TimeHelper.ConvertUtcToDateTime(startTime);
        DateTime now = TimeHelper.ServerTime();
        TimeSpan spanTime = now - startDate;
        _timeLeft = durTime - (float)spanTime.TotalSeconds;

        CheckButtonEnable();
    }
    private void CheckButtonEnable()
    {
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (null == model) { return; }
        Pocket.CTOPlayerInfo player = model.GetPlayerByUin(GameInfo.Instance().Uin);
        if (null == player) { return; }
        Pocket.CTOTableData table = model.GetTableData();
        Pocket.CTOGameConfig gameConfig = model.GetGameConfigData();
        if (table == null || gameConfig == null) { return; }
        // A bid needs more coins than base score times player count times the multiple. Base 10, 4
        // players and multiple 3 require more than 120, so exactly 120 coins keeps the button
        // disabled. Buttons beyond the configured count are left as they are.
        int tablebase = gameConfig.iBasicScore * (int)table.bPlayerCount;

        for (int i = 1; i < multipleBtn.Length; ++i )
        {
            int index = i - 1;
            if (index >= gameConfig.bQiangZhuangMultiCount) { continue; }
            int requireCoin = tablebase * (int)gameConfig.QiangZhuangMultiArray[index];
            bool enable = player.llCoinNum > requireCoin;
            EnableBtn(multipleBtn[i], enable);
        }
    }
    private void EnableBtn(UIButton btn, bool enable)
    {
        // A disabled button is dimmed by setting the alpha of its normal, pressed and disabled
        // colours to 0.4. Enabling it restores them to 1, and isEnabled is toggled alongside.
        if (enable)
        {
            Color c = btn.defaultColor;
            c.a = 1;
            btn.defaultColor = c;
            c = btn.pressed;
            c.a = 1;
            btn.pressed = c;
            c = btn.disabledColor;
            c.a = 1;
            btn.disabledColor = c;
            btn.isEnabled = true;
        }
        else
        {
            Color c = btn.defaultColor;
            c.a = 0.4f;
            btn.defaultColor = c;
            c = btn.pressed;
            c.a = 0.4f;
            btn.pressed = c;
            c = btn.disabledColor;
            c.a = 0.4f;
            btn.disabledColor = c;
            btn.isEnabled = false;
        }
    }

    //--------------------------------------------------------------------
    // 说明：逻辑更新
    //--------------------------------------------------------------------
    void Update()
    {
        if (_timeLeft > 0)
        {
            _timeLeft -= Time.deltaTime;
            // The shown number is the whole seconds left, truncated and floored at 0, so 6.8
            // seconds shows 6.
            int showTime = Mathf.Max(0, (int)_timeLeft);
            _builder.Length = 0;
            if (_hasQZ)
            {
                _builder.AppendFormat("还有玩家激烈抢庄中：{0}", showTime);
                tipsLeft.spriteName = "text_hywjj";
            }
            else
            {
                _builder.AppendFormat("请抢庄：{0}", showTime);
                tipsLeft.spriteName = "text_qqz";
            }
            // If the sprite is missing from the atlas, the layout and the timeout check below are
            // skipped for this frame.
            UISpriteData spriteData = tipsLeft.atlas.GetSprite(tipsLeft.spriteName);
            if (spriteData == null)
            {
                Log.I(ELogTag.BlackJack, "BalckJackQiangZhuangView::Updata spriteData==null");
                return;
            }
            // The tip sprite takes its atlas size, the background is 120 wider, and the number
            // sits 10 past the sprite's half width. A 200-wide sprite gives a 320-wide background
            // and puts the number at x 110.
            tipsLeft.SetDimensions(spriteData.width, spriteData.height);
            tipsBg.width = spriteData.width + 120;
            tipsNum.text = showTime.ToString();
            tipsNum.transform.localPosition = new Vector3(spriteData.width / 2 + 10, tipsNum.transform.localPosition.y);
            if (_timeLeft <= 0)
            {
                _timeLeft = 0;
                // At timeout the panel hides itself, except in tutorial mode, where it stays up
                // showing zero.
                if (!TutorialSystem.GetInstance().IsTutorial)
                {
                    Hide();
                }
            }
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        _timeLeft = 0;
    }

    // 请求抢庄
    private void ReqQiangZhuang(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model != null)
        {
            Pocket.CTOGameConfig gameConfig = model.GetGameConfigData();
            if (gameConfig != null)
            {
                // The clicked object is matched against the button array. Index 0 sends 0 and
                // index i sends multiple array entry i-1, matching how Initialize labelled it.
                for (int i = 0; i < multipleBtn.Length; i++)
                {
                    if (go == multipleBtn[i].gameObject)
                    {
                        if (0 == i)
                        {
                            GameSvrLogic.Instance().ReqTOUserQiangZhuang(model.RoomId, 0);
                        }
                        else
                        {
                            GameSvrLogic.Instance().ReqTOUserQiangZhuang(model.RoomId, gameConfig.QiangZhuangMultiArray[i - 1]);
                        }
                        break;
                    }
                }
            }
        }
        // The buttons hide and the waiting tip starts even when no model or config was found and
        // no request went out.
        qzMultiRoot.SetActive(false);
        _hasQZ = true;
    }
}
