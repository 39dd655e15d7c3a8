/*
 * Display hooks for the making window. CheckInput runs the add, save, delete, boss-creation and
 * fairy-refresh display steps in that order, the progress helpers forward to IconSucc, and
 * CreateIcon lays out a score icon and its children.
 */
using UnityEngine;


public partial class UIWindow_Making : CommonWindowBase,IUIWindow
{
    #region 展示
    /// <summary>
	/// 检测输入内容
	/// </summary>
	public void CheckInput()
    {
        ShowAddItemResult();
        ShowSaveItemResult();
        ShowDeleteItemResult();
        // Passes the current MakingType, which ShowCreateBoss2 may reset to 0 through
        // HideCreateBoss2 before ShowFairyRefresh2 runs.
        ShowCreateBoss2(MakingType);
        ShowFairyRefresh2();
        
    }
    #endregion

    #region 进度条
    /// <summary>
    /// 成功
    /// </summary>
    public void CheckInputSucc()
    {
        IconSucc.CheckInputSucc();
    }

    /// <summary>
    /// 失败
    /// </summary>
    public void CheckInputFail()
    {
        IconSucc.CheckInputFail();
    }
    /// <summary>
	/// 合成动画
	/// </summary>
	public void CheckMakingReady()
    {
        IconSucc.OnMakingReady();
    }
    /// <summary>
	/// 创建Icon
	/// </summary>
	/// <param name="uiWin"></param>
	/// <param name="parent"></param>
	/// <param name="Title"></param>
	/// <param name="Back"></param>
	/// <param name="IconAnimating"></param>
	/// <param name="Icon"></param>
	/// <param name="mScale"></param>
	void CreateIcon(ref Transform uiWin, ref Transform parent, ref Transform Title, ref Transform Back, ref Transform IconAnimating, ref Transform Icon, ref Transform mScale)
    {
        uiWin.name = "MakingScore_Icon";
        uiWin.parent = parent;
        // Places the icon 448 units from the left edge and 68 below the top of a centred layout;
        // at 1280x720 that gives (-192, 292).
        uiWin.localPosition = new Vector3(448 - Got.mResolution.x * 0.5f, Got.mResolution.y * 0.5f - 68, 0);
        uiWin.localScale = Vector3.one;

        Title.name = "Title";
        Title.parent = uiWin;
        Title.localPosition = new Vector3(0, -18, 0);
        Title.localScale = Vector3.one;
        // The title appends the text of mScale's label, so mScale must carry a UILabel.
        Title.GetComponent<UILabel>().text = "本套装装备碎片收集" + mScale.GetComponent<UILabel>().text;

        Back.name = "Back";
        Back.parent = uiWin;
        Back.localPosition = new Vector3(0, -18, 0);
        Back.localScale = Vector3.one;

        IconAnimating.name = "IconAnimating_Icon";
        IconAnimating.parent = uiWin;
        IconAnimating.localPosition = new Vector3(0, 0, 0);
        IconAnimating.localScale = Vector3.one;

        Icon.name = "Icon";
        Icon.parent = uiWin;
        Icon.localPosition = new Vector3(0, 0, 0);
        Icon.localScale = Vector3.one;
    }
    #endregion
}
