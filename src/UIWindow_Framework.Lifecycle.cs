using UnityEngine;

public partial class UIWindow_Framework : BaseUI
{
    #region 变量定义
	#endregion

	#region 生命周期
	/// <summary>
	/// 窗口创建触发事件
	/// </summary>
	public override void ReceiveSetPanel(GameObject obj)
        {
            // obj is not read. Receiving the panel only sets both types to 1.
            T3InitType = 1;
            PingFrameType = 1;
        }

    /// <summary>
    /// Unity的Start事件
    /// <remarks>在创建后第一帧更新前调用。使用Start()是为了延迟初始化，让主要的初始化工作不会在Awake()方法中进行</remarks>
    /// </summary>
    void Start()
    {
       
    }

    /// <summary>
    /// 窗口关闭触发事件
    /// </summary>
    void OnDestroy()
        {
     
        }

	/// <summary>
	/// 窗口刷新时触发事件
	/// </summary>
	public override void Refresh()
        {
        }

    #endregion
}
