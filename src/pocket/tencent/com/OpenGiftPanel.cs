/*
 * Shows a dialog for opening gift items (item type 11) in batches. Show fills in the item's
 * details and sets the quantity to the owned count capped at 10. It also subscribes to "Event17",
 * which delivers the prizes. Plus and Minus keep the quantity between 1 and that cap. Confirm
 * sends a use request for the chosen quantity and starts the closing animation. When prizes
 * arrive, OnOpenedGifr merges them, shows the award message and subtracts the opened amount.
 * AnimationEnd fades and shrinks the panel and calls Hide after the clip's length; Hide removes
 * the listener and the fade tween.
 */
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;
using Pocket;

namespace pocket.tencent.com
{
public class OpenGiftPanel
{
    private Transform _mainPanel;
    private Animation _uiAnimation;
    private UISprite _iconSprite;
    private UILabel _name;
    private UILabel _desc;
    private UILabel _number;
    private UILabel _own;

    /// <summary>
    /// Number of this gift the player owns; it is reduced after each batch is opened.
    /// </summary>
    private int _count;//总数
    private TItemInfoCfg _config;

    public OpenGiftPanel(Transform root)
    {
        _mainPanel = root.Find("OpenGiftPanel");
        if (_mainPanel != null)
        {
            _iconSprite = _mainPanel.transform.Find("Root/Icon").GetComponent<UISprite>();
            _name = _mainPanel.transform.Find("Root/Name").GetComponent<UILabel>();
            _desc = _mainPanel.transform.Find("Root/Desc").GetComponent<UILabel>();
            _number = _mainPanel.transform.Find("Root/Count/Number").GetComponent<UILabel>();
            _own = _mainPanel.transform.Find("Root/Own").GetComponent<UILabel>();

            UIEventListener.Get(_mainPanel.transform.Find("Root/Confirm Button").gameObject).onClick = OnClick;
            UIEventListener.Get(_mainPanel.transform.Find("Root/Close Button").gameObject).onClick = OnClick;
            UIEventListener.Get(_mainPanel.transform.Find("Root/Minus Button").gameObject).onClick = OnClick;
            UIEventListener.Get(_mainPanel.transform.Find("Root/Plus Button").gameObject).onClick = OnClick;

            _uiAnimation = _mainPanel.transform.Find("Root").gameObject.animation;
        }
    }

    /// <summary>
    /// Buttons are told apart by their GameObject name, so renaming a button in the prefab sends
    /// its clicks to the default branch, which closes the panel.
    /// </summary>
    private void OnClick(GameObject button)
    {
        switch (button.name)
        {
            case "Minus Button":
				GameSound.Instance.Play("CommonSelect.wav", sdType: SoundType.Type_Sound);
                int num1 = int.Parse(_number.text);
                // Floors at 1: a quantity of 1 stays 1.
                _number.text = ((num1 - 1) <= 0 ? 1 : num1 - 1).ToString();
                break;
            case "Plus Button":
				GameSound.Instance.Play("CommonSelect.wav", sdType: SoundType.Type_Sound);
                int num2 = int.Parse(_number.text);
                // The quantity is capped at 10 and at the number owned.
                _number.text = (num2 < 10 && num2 < _count ? num2 + 1 : num2).ToString();
                break;
            case "Confirm Button":
                List<CostItemInfo> costList = new List<CostItemInfo>();
                CostItemInfo cost = new CostItemInfo();
                cost.iItemID = _config.ID;
                cost.iItemCnt = int.Parse(_number.text);
                costList.Add(cost);
                GameSvrLogic.Instance().UseItem(GameInfo.Instance().Uin, costList, 0, null);
                AnimationEnd();
                break;
            case "Close Button":
				GameSound.Instance.Play("CommonSelect.wav", sdType: SoundType.Type_Sound);
                AnimationEnd();
                break;
            default:
                AnimationEnd();
                break;
        }
    }

    /// <summary>
    /// Prizes with iDuration 0 are merged by iID, and their iPara values are summed into the first
    /// occurrence. Timed prizes stay separate. For example, A(2), B(timed), A(3) becomes A(5), B.
    /// </summary>
    private void OnOpenedGifr(List<CPrizeItem> list)
    {
        List<CPrizeItem> reduced = new List<CPrizeItem>();
        Dictionary<int, int> dict = new Dictionary<int, int>();
        int listCount = list.Count;
        for (int i = 0; i < listCount; i++)
		{
            CPrizeItem item = list[i];
            if (item.iDuration == 0)
            {
                if (!dict.ContainsKey(item.iID))
                {
                    reduced.Add(item);
                    dict[item.iID] = reduced.Count - 1;
                }
                else
                {
                    reduced[dict[item.iID]].iPara += item.iPara;
                }
            }
            else
            {
                reduced.Add(item);
            }
		}
        MessageManager.GetInstance().AwardMsg(reduced, null, "领取成功");

        // Subtracts the quantity shown in the field. For example, owning 15 and opening 10 leaves
        // 5, and the quantity resets to 5. Owning 3 and opening 3 leaves 0, which hides the panel.
        _count -= int.Parse(_number.text);
        if (_count <= 0)
        {
            Hide();
        }
        else
        {
            _number.text = (_count > 10 ? 10 : _count).ToString();
            _own.text = "[8278E1]拥有[-][FAD255]" + _count + "[-][8278E1]个[-]";
        }
    }

    /// <summary>
    /// Fades Container from 1 to 0 over one second and queues the shrink clip. A one-shot timer
    /// then calls Hide after the clip's length converted to milliseconds, so a 0.5-second clip
    /// hides the panel after 500 ms.
    /// </summary>
    private void AnimationEnd()
    {
        TweenAlpha tween;
        tween = _mainPanel.transform.Find("Container").gameObject.AddComponent<TweenAlpha>();
        tween.from = 1;
        tween.to = 0;
        tween.duration = 1;
        tween.enabled = true;

        _uiAnimation.PlayQueued("tongyongsuoxiao");
        GameTimer.GetInstance().Register("OpenGiftPanel", _uiAnimation.GetClip("tongyongsuoxiao").length*1000, 1, delegate(int timeCount, float millisecond) {
            Hide();
            return;
        });
    }

    /// <summary>
    /// Root's alpha is set to 0 before the id is checked. An id without a config, or one that is
    /// not item type 11, is logged and the panel is left inactive without subscribing.
    /// </summary>
    public void Show(int id, int count)
    {
        _count = count;

        GameObject animObj = _mainPanel.transform.Find("Root").gameObject;
        animObj.GetComponent<UIWidget>().alpha = 0f;
        
        _config =  ConfigManager.GetInstance().GetConfig <TItemInfoCfg>(id);
        if (_config == null || IDUtil.GetItemTypeByID(id) != 11)
        {
            Log.D(ELogTag.Gift, "Wrong Id");
            return;
        }

        IconUtil.SetItemIcon(_iconSprite, _config.ID);
        _name.text = _config.Name;
        _desc.text = _config.Desc;
        _own.text = "[8278E1]拥有[-][FAD255]" + _count + "[-][8278E1]个[-]";
        _number.text = (_count > 10 ? 10 : _count).ToString();

        Messenger<List<CPrizeItem>>.AddListener("Event17", OnOpenedGifr);
        _mainPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Removing the "Event17" listener here means prizes that arrive after the panel is hidden are
    /// not handled by OnOpenedGifr.
    /// </summary>
    public void Hide()
    {
        Messenger<List<CPrizeItem>>.RemoveListener("Event17", OnOpenedGifr);

        TweenAlpha tween = _mainPanel.transform.Find("Container").gameObject.GetComponent<TweenAlpha>();
        if (tween != null)
        {
            GameObject.Destroy(tween);
        }
        _mainPanel.gameObject.SetActive(false);
    }
}
}
