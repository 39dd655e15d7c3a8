using UnityEngine;

public class UIWindow_ConsoleNew2 : BaseUI
{
    #region 定义
    // 显示大小
    private Vector2 winSize2;

    // 是否显示
    private bool bConShowCtrl;
    #endregion
       

    #region 创建窗口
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

	/// <summary>
	/// 刷新
	/// </summary>
	public override void ReceiveSetPanel(GameObject obj)
    {
    }

    #endregion

    #region 鼠标点击处理
    /// <summary>
    /// 为了控制鼠标的触发
    /// </summary>
    public void OnDragTips(GameObject go, Vector2 delta)
    {
    }

	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	void OnClickCtrl()
    {
        // The first click marks the window shown. The next one hides it and calls OnDestroy, which
        // here is empty, so nothing is removed.
        bConShowCtrl = !bConShowCtrl;
        if (false == bConShowCtrl)
        {
            OnDestroy();
        }
    }
    #endregion
}
