/*
 * Shows the bet-multiple picker and countdown for a betting phase. Initialize fills up to five
 * multiple buttons from the config's first bet list. StartCountDown computes the remaining time
 * from a server start timestamp, then either hides the buttons for the banker or enables those the
 * player can afford. Update ticks the countdown each frame, chooses the tip text and sprite, and
 * lays out the tip. A click sends the chosen multiple and switches to the waiting tip.
 */
using System;
using System.Text;
using Pocket;
using pocket.tencent.com;
using UnityEngine;


public class StuffyBrandXiaZhuView : MonoBehaviour
{
    /// <summary>
    /// Set once a multiple is sent and cleared by StartCountDown; it selects the waiting tip.
    /// </summary>
    private bool _hasXZ;
    private float _timeLeft;
    private bool _isBanker;

    public GameObject TipsObj;

    public UILabel tipsLab;

    public UISprite tipsBg;

    public UISprite tipsLeft;
    public UILabel tipsNum;

    public GameObject multiObjRoot;
    public GameObject[] multipleObj;
    public UIButton[] multipleBtn;
    public UILabel[] multipleLab;

    private readonly StringBuilder _builder = new StringBuilder();

    public void Initialize()
    {
        var model = DataReader.GetInstance().GetStuffyBrandModel();
        if (model != null)
        {
            var config = model.GetGameConfigData();
            if (config != null)
            {
                // Five slots are walked, so multipleObj, multipleBtn and multipleLab need at least
                // five entries. Slots at or past bMultiCount are hidden.
                for (int i = 0; i < 5; i++)
                {
                    if (i < config.astBetListArray[0].bMultiCount)
                    {
                        multipleObj[i].SetActive(true);
                        UIEventListener.Get(multipleBtn[i].gameObject).onClick = this.ReqXiaZhu;
                        string text = config.astBetListArray[0].MultiArray[i].ToString();
                        text = text + "倍";
                        multipleLab[i].text = text;
                    }
                    else
                    {
                        multipleObj[i].SetActive(false);
                    }
                }
            }
        }
    }

    public void StartCountDown(bool isBanker, uint startTime, float durTime)
    {
        _hasXZ = false;
        _isBanker = isBanker;
        gameObject.SetActive(true);
        DateTime beginTime = TimeHelper.ConvertUtcToDateTime(startTime);
        var nowtime = TimeHelper.ServerTime();
        TimeSpan ts = nowtime - beginTime;
        // Duration minus time already elapsed on the server clock; for example, durTime 15 with a
        // start 4 seconds ago leaves 11. If the result is zero or negative, Update does nothing.
        _timeLeft = durTime - (float) ts.TotalSeconds;
        if (isBanker)
        {
            multiObjRoot.SetActive(false);
        }
        else
        {
            multiObjRoot.SetActive(true);
            CheckButtonEnable();
        }
        // Called once directly so the tip is filled before the next frame.
        Update();
    }

    private void CheckButtonEnable()
    {
        var stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        if (stuffyBrandModel == null)
        {
            return;
        }

        CFBPlayerInfo playerInfo = stuffyBrandModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        var tableData = stuffyBrandModel.GetTableData();
        var gameConfig = stuffyBrandModel.GetGameConfigData();

        if (tableData == null || gameConfig == null)
        {
            return;
        }

        // The required coins are the current level's base times each multiple; for example, base 2
        // and multiple 5 need 10 coins.
        int curBetBase = gameConfig.astBetListArray[0].MultiArray[tableData.chCurXZIndex];
        for (int i = 0; i < multipleBtn.Length; ++i)
        {
            if (i >= gameConfig.astBetListArray[0].bMultiCount)
            {
                continue;
            }
            int tmpBet = curBetBase * gameConfig.astBetListArray[0].MultiArray[i];
            bool enable = playerInfo.llCoinNum >= tmpBet;
            EnableBtn(multipleBtn[i], enable);
        }
    }

    /// <summary>
    /// Sets alpha to 1 or 0.4 on all three state colors as well as isEnabled, so a disabled button
    /// looks dimmed in every state.
    /// </summary>
    private void EnableBtn(UIButton btn, bool enable)
    {
        if (enable)
        {
            Color color = btn.defaultColor;
            color.a = 1;
            btn.defaultColor = color;
            color = btn.pressed;
            color.a = 1;
            btn.pressed = color;
            color = btn.disabledColor;
            color.a = 1;
            btn.disabledColor = color;
            btn.isEnabled = true;
        }
        else
        {
            Color color = btn.defaultColor;
            color.a = 0.4f;
            btn.defaultColor = color;
            color = btn.pressed;
            color.a = 0.4f;
            btn.pressed = color;
            color = btn.disabledColor;
            color.a = 0.4f;
            btn.disabledColor = color;
            btn.isEnabled = false;
        }
    }

    private void Update()
    {
        if (_timeLeft > 0)
        {
            _timeLeft -= Time.deltaTime;
            // Truncated to whole seconds and clamped at 0 for display.
            int leftSeconds = Mathf.Max(0, (int) _timeLeft);
            if (_isBanker)
            {
                _builder.Length = 0;
                _builder.AppendFormat("等待闲家下注:{0}", leftSeconds);
                tipsLeft.spriteName = "text_ddxjxz";
            }
            else
            {
                _builder.Length = 0;
                if (_hasXZ)
                {
                    _builder.AppendFormat("还有玩家下注中：{0}", leftSeconds);
                    tipsLeft.spriteName = "text_hywjxzz";
                }
                else
                {
                    multiObjRoot.SetActive(true);
                    _builder.AppendFormat("请选择下注倍数：{0}", leftSeconds);
                    tipsLeft.spriteName = "text_qxzxzbs";
                }

                // Only the non-banker view hides itself at zero. The banker view stays active but
                // stops updating once _timeLeft reaches zero.
                if (_timeLeft <= 0)
                {
                    _timeLeft = 0;
                    Hide();
                }
            }

            // The layout follows the current sprite's size: the background is 120 wider, and the
            // number sits half the width plus 10 to the right. If the sprite is missing from the
            // atlas, nothing is resized.
            UISpriteData spriteData = tipsLeft.atlas.GetSprite(tipsLeft.spriteName);
            if (spriteData == null)
            {
                Log.I(ELogTag.StuffyBrand,"StuffyBrandXiaZhuView::Updata spriteData==null");
                return;
            }
            tipsLeft.SetDimensions(spriteData.width, spriteData.height);
            tipsBg.width = spriteData.width + 120;
            tipsNum.text = leftSeconds.ToString();
            tipsNum.transform.localPosition = new Vector3(spriteData.width /2 + 10,tipsNum.transform.localPosition.y);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        _timeLeft = 0;
    }

    /// <summary>
    /// Looks for the clicked button among the first bMultiCount buttons and sends its multiple for
    /// the room. The buttons hide and _hasXZ is set even when no model, config or match was found.
    /// </summary>
    private void ReqXiaZhu(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm.wav");
        var stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        if (stuffyBrandModel != null)
        {
            var config = stuffyBrandModel.GetGameConfigData();
            if (config != null)
            {
                for (int i = 0; i < config.astBetListArray[0].bMultiCount; i++)
                {
                    if (go == multipleBtn[i].gameObject)
                    {
                        GameSvrLogic.Instance()
                                    .ReqFBUserXiazhu(DataReader.GetInstance().GetStuffyBrandModel().RoomId,
                                                     config.astBetListArray[0].MultiArray[i],
                                                     false);
                        break;
                    }
                }
            }
        }
        multiObjRoot.SetActive(false);
        _hasXZ = true;
    }
}
