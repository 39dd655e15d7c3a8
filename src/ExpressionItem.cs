/*
 * One selectable expression button. Init binds a chat config, a target uin and two callbacks. A
 * click plays a sound, passes the config id and target to the action callback, then runs the close
 * delegate. The cost shown on the button comes from the room config of the current scene.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;
using com.tencent.branevik.happy28;
using com.tencent.pandora;

public class ExpressionItem : MonoBehaviour
{
    public int Index = 0;    
    public UISprite IconSprite = null;
    public UILabel Count = null;
    public GameObject Cost = null;

    private int _chatCfgId;
    private uint _destUin;
    private UIEventListener.VoidDelegate _closeDelegate = null;
    private System.Action<int, uint> _onClick;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickExpression;
    }

    /// <summary>
    /// Takes the room config from whichever model matches the loaded scene name. Returns null for
    /// any scene not listed or when that model is absent.
    /// </summary>
    TPVPMatchCfg getMatchCfg()
    {
        TPVPMatchCfg config = null;
        switch (Application.loadedLevelName)
        {
            case "Luck25Scene":
                {
                    pocket.tencent.com.Luck25Model model = DataReader.GetInstance().GetLuck25Model();
                    if (model == null)
                    {
                        return null;
                    }
                    config = model.RoomCfg;
                    break;
                }
            case "BlackJackScene":
                {
                    pocket.tencent.com.BJackModel model = DataReader.GetInstance().GetBJackModel();
                    if (model == null)
                    {
                        return null;
                    }
                    config = model.RoomCfg;
                    break;
                }
            case "HundredScene":
                {
                    pocket.tencent.com.HundredModel model = DataReader.GetInstance().GetHundredModel();
                    if (model == null)
                    {
                        return null;
                    }
                    config = model.RoomCfg;
                    break;
                }
            case "StuffyBrandScene":
                {
                    pocket.tencent.com.StuffyBrandModel model = DataReader.GetInstance().GetStuffyBrandModel();
                    if (model == null)
                    {
                        return null;
                    }
                    config = model.RoomCfg;
                    break;
                }
            default: break;
        }
        return config;
    }


    /// <summary>
    /// Init must run before a click, or both callbacks are null and the click only plays the sound.
    /// The icon and cost label are set only when VoiceMale is non-empty, and the label is left
    /// unchanged when no room config is found.
    /// </summary>
    public void Init(TChatCfg chatCfg, uint destUin, UIEventListener.VoidDelegate closeDelegate, System.Action<int, uint> action, bool showCost = true)
    {
        _chatCfgId = chatCfg.Key;
        _destUin = destUin;
        _closeDelegate = closeDelegate;
        _onClick = action;

        if (showCost)
        {
            Cost.SetActive(true);
        }
        else
        {
            Cost.SetActive(false);
        }

        if (!string.IsNullOrEmpty(chatCfg.VoiceMale))
        {
            IconSprite.spriteName = chatCfg.VoiceMale;

            TPVPMatchCfg config = getMatchCfg();
            if (config == null)
            {
                return;
            }

            Count.text = config.ExpressionGoldCost.ToString();
        }
    }

    /// <summary>
    /// The action callback fires before the close delegate, which receives this item's GameObject.
    /// </summary>
    private void OnClickExpression(GameObject go)
    {
        GameSound.Instance.Play("CommonSelect.wav");

        if (_onClick != null)
        {
            _onClick(_chatCfgId, _destUin);
        }

        if (_closeDelegate != null)
        {
            _closeDelegate(gameObject);
        }
    }
}
