/*
 * Runs the betting phase on one panel. Initialize builds up to five multiple buttons from the game
 * config. StartCountDown records whether the local player is banker, works out the seconds left
 * and shows the buttons only to non-bankers, and Update counts down each frame and lays out the
 * tip. A click sends the chosen multiple to the game server and switches the tip to the waiting
 * text. Button i maps directly to entry i of the configured bet multiple array.
 */
using UnityEngine;
using System;
using System.Text;
using pocket.tencent.com;

public class BlackJackXiaZhuView : MonoBehaviour
{
    public GameObject TipsObj;
    public UILabel tipsLab;                                 // 提示标签
    public UISprite tipsBg;
    public UISprite tipsLeft;
    public UILabel tipsNum;                                         // 倒计时标签

    public GameObject multiObjRoot;                 // 下注按钮根节点
    public GameObject[] multipleObj;                                // 5个下注倍数按钮对象
    public UIButton[] multipleBtn;                                  // 5个下注倍数按钮
    public UILabel[] multipleLab;                                       // 5个下注倍数文本

    /// <summary>
    /// Set by a click and cleared by StartCountDown; it chooses between the choose-multiple tip and
    /// the waiting tip for non-bankers.
    /// </summary>
    bool _hasXZ = false;                                                    // 是否已经下注
    float _timeLeft;
    /// <summary>
    /// When true, Update shows only the waiting-for-bets tip and never hides the panel itself at
    /// timeout.
    /// </summary>
    bool _isBanker = false;
    readonly StringBuilder _builder = new StringBuilder();

    public void Initialize()
    {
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
                // 显示倍数按钮
                for (int i = 0; i < 5; i++)
                {
                    // Buttons beyond bXiaZhuMultiCount are hidden. Unlike the banker bid panel,
                    // every shown entry is labelled as a multiple, including zero.
                    if (i < gameConfig.bXiaZhuMultiCount)
                    {
                        multipleObj[i].SetActive(true);
                        UIEventListener.Get(multipleBtn[i].gameObject).onClick = this.ReqXiaZhu;
                        string str;

                        str = gameConfig.XiaZhuMultiArray[i].ToString();
                        str += "倍";
                        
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
    public void StartCountDown(bool isBanker, uint startTime, float durTime)
    {
        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            TipsObj.SetActive(true);
        }
        _hasXZ = false;
        _isBanker = isBanker;
        this.gameObject.SetActive(true);

        DateTime startDate = TimeHelper.ConvertUtcToDateTime(startTime);
        DateTime now = TimeHelper.ServerTime();
        TimeSpan spanTime = now - startDate;
        // Seconds left equal the phase length minus the server-clock time since the start stamp,
        // so a 15-second phase that started 4 seconds ago leaves 11.
        _timeLeft = durTime - (float)spanTime.TotalSeconds;

        if (isBanker)
        {
            multiObjRoot.SetActive(false);
        }
        else
        {
            multiObjRoot.SetActive(true);

            CheckButtonEnable();
        }
        // Update is called once here so the tip and number are laid out before the first frame.
        // This also takes one frame's deltaTime off the count.
        Update();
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
        // The requirement is base score times the banker's multiple times the bet multiple. Base
        // 10, banker multiple 2 and bet multiple 5 need 100, and exactly 100 coins keeps the
        // button enabled.
        int tablebase = gameConfig.iBasicScore * (int)table.bBankerMulti;

        for (int i = 0; i < multipleBtn.Length; ++i)
        {
            int index = i;
            if (index >= gameConfig.bXiaZhuMultiCount) { continue; }
            int requireCoin = tablebase * (int)gameConfig.XiaZhuMultiArray[index];
            bool enable = player.llCoinNum >= requireCoin;
            EnableBtn(multipleBtn[i], enable);
        }
    }
    private void EnableBtn(UIButton btn, bool enable)
    {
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
            int showTime = Mathf.Max(0, (int)_timeLeft);
            if (_isBanker)
            {
                _builder.Length = 0;
                _builder.AppendFormat("等待闲家下注:{0}", showTime);

                tipsLeft.spriteName = "text_ddxjxz";
                
            }
            else
            {
                _builder.Length = 0;
                if (_hasXZ)
                {
                    _builder.AppendFormat("还有玩家下注中：{0}", showTime);
                    tipsLeft.spriteName = "text_hywjxzz";
                }
                else
                {
                    // While the player has not bet, the button root is switched on again every
                    // frame.
                    multiObjRoot.SetActive(true);
                    _builder.AppendFormat("请选择下注倍数：{0}", showTime);
                    tipsLeft.spriteName = "text_qxzxzbs";
                }
                // Only non-bankers hide at timeout, and not in the guided game, where the panel
                // stays up showing zero.
                if (_timeLeft <= 0)
                {
                    _timeLeft = 0;
                    if (!TutorialSystem.GetInstance().IsGuideGame)
                    {
                        Hide();
                    }
                }
            }
            // The layout matches the banker panel: the background is 120 wider than the tip sprite
            // and the number sits 10 past its half width. A sprite missing from the atlas skips
            // the layout for this frame.
            UISpriteData spriteData = tipsLeft.atlas.GetSprite(tipsLeft.spriteName);
            if (spriteData == null)
            {
                Log.I(ELogTag.BlackJack, "BalckJackXiaZhuView::Updata spriteData==null");
                return;
            }
            tipsLeft.SetDimensions(spriteData.width, spriteData.height);
            tipsBg.width = spriteData.width + 120;
            tipsNum.text = showTime.ToString();
            tipsNum.transform.localPosition = new Vector3(spriteData.width / 2 + 10, tipsNum.transform.localPosition.y);
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        _timeLeft = 0;
    }

    // 请求下注
    private void ReqXiaZhu(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model != null)
        {
            Pocket.CTOGameConfig gameConfig = model.GetGameConfigData();
           
            if (gameConfig != null)
            {
                // Only the configured buttons are compared, so index i sends entry i of the
                // multiple array.
                for (int i = 0; i < gameConfig.bXiaZhuMultiCount; i++)
                {
                    if (go == multipleBtn[i].gameObject)
                    {
                        GameSvrLogic.Instance().ReqTOUserXiazhu(DataReader.GetInstance().GetBJackModel().RoomId, gameConfig.XiaZhuMultiArray[i]);
                        break;
                    }
                }
            }
        }
        // The buttons hide and _hasXZ is set even if no request was sent.
        multiObjRoot.SetActive(false);
        _hasXZ = true;
    }
}
