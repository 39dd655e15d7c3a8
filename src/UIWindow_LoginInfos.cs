using UnityEngine;

public partial class UIWindow_LoginInfos : BaseUI
{
    #region 预定义
    #endregion

    #region 接口定义
    /// <summary>
    /// 初始化配置
    /// </summary>
    void Awake()
    {
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    public override void OnDestroy()
    {      
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public override void Refresh()
    {
    }   
	#endregion
}
