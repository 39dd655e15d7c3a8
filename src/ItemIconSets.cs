/*
 * Component on an item icon prefab that keeps references to the icon sprite, count label, frame
 * and count background. SetItemIconData fills the label and icon from the item config, and
 * SetItemCountBg lays out the label and anchors its background for a full-width or compact style.
 */
using UnityEngine;
using com.tencent.branevik.happy28;

/// <summary>
///  挂在预设上的脚本______XXXTableLogic.cs的Load函数注册Click事件时会使用它
/// </summary>
public class ItemIconSets : MonoBehaviour
{
    #region 控件
    public UISprite itemIconSprite = null; //热项图标
    public UILabel itemCountLab = null;  // 物品数量
    public UISprite ItemFrameSprite = null;  //Icon框
    public UISprite ItemCountBg = null;  // 物品数量文字底图
    #endregion

    public void SetItemIconData(int nItemId, int nCount, int nExpiredTime)
    {
        TItemInfoCfg itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(nItemId) as TItemInfoCfg;
        // An unknown item hides the whole icon instead of showing empty widgets.
        if (null == itemInfo)
        {
            gameObject.SetActive(false);
            return;
        }

        #region 数据

        // Items with Limit 1 show the time left from the expiry value instead of a count; others
        // show "x" and the formatted count.
        if (itemInfo.Limit == 1)
        {
            itemCountLab.text = TimeHelper.ConvertPrizeDuration(nExpiredTime);
        }
        else
        {
            string itemCountStr = PlayerDataUtil.GetItemCountString(nCount);
            itemCountLab.text = "x" + itemCountStr;
        }

        #endregion

        IconUtil.SetItemIcon(itemIconSprite, nItemId, eIconSize.MINI);
    }

    public void SetItemCountBg(bool full, bool min)
    {
        if (null == ItemCountBg)
        {
            return;
        }
        // Full style centres the label and stretches the background across the icon, with its
        // bottom at -40 when min and -70 otherwise.
        if (full)
        {
            Vector3 pos = itemCountLab.transform.localPosition;
            pos.x = 0f;
            itemCountLab.pivot = UIWidget.Pivot.Center;
            itemCountLab.transform.localPosition = pos;
            ItemCountBg.SetAnchor(itemIconSprite.gameObject, 0, 0, 0, min ? -40 : -70);
        }
        else
        {
            // Compact style right-aligns the label at x 25 or 40 and pads the background around
            // it, by 4 by 2 when min and 10 by 5 otherwise.
            itemCountLab.pivot = UIWidget.Pivot.Right;
            Vector3 pos = itemCountLab.transform.localPosition;
            pos.x = min ? 25 : 40;
            itemCountLab.transform.localPosition = pos;
            if (min)
            {
                ItemCountBg.SetAnchor(itemCountLab.gameObject, -4, -2, 4, 2);
            }
            else
            {
                ItemCountBg.SetAnchor(itemCountLab.gameObject, -10, -5, 10, 5);
            }
        }
    }
}
