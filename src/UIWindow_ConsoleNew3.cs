/*
 * A pair of console windows whose control flag, toggled by a click, gates both dragging and
 * teardown. While the flag is on, a drag works out where the dragged object would sit in screen
 * coordinates but only logs the result. Turning the flag off destroys the two cloned console
 * halves under the overlap widgets.
 */
using UnityEngine;

public class UIWindow_ConsoleNew3 : BaseUI
{
    #region 定义
    // 显示俩窗口高宽
    public UIWidget overlapWidget;
    public UIWidget overlapWidget2;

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

    /// <summary>
    /// 界面初始化
    /// </summary>
    void Start()
    {
        Debug.Log("UIWindow_ConsoleNew3 Start");
    }
    #endregion

    #region 鼠标点击处理
    /// <summary>
    /// 为了控制鼠标的触发
    /// </summary>
    public void OnDragTips(GameObject go, Vector2 delta)
    {
        if (true == bConShowCtrl)
        {
            Vector3 dragPos = go.transform.localPosition;
            dragPos.x += delta.x;
            dragPos.y += delta.y;

            // Subtracts the UI root node's local position, then scales by the root's x scale times
            // 0.39; for example, with x scale 1 a 100-unit offset becomes 39.
            dragPos = dragPos - GameObjectRoot.transform.Find("GameMain/UI_FirstGame/UI2DCamera/UI2DRootNode").transform.localPosition;
            dragPos = dragPos * (GameObjectRoot.transform.localScale.x * 0.39f);

            Debug.Log("OnDragTips:" + (ScreenSize.x * 0.5f + dragPos.x) + "," + (-1000 + ScreenSize.y * 0.5f + dragPos.y));
        }
    }

	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	void OnClickCtrl()
    {
        bConShowCtrl = !bConShowCtrl;
        if (false == bConShowCtrl)
        {
            OnDestroy();
            // Transform.Find returns null when a child is absent, so both clone children must
            // exist at this point.
            Destroy(overlapWidget.transform.Find("UIWindow_ConsoleWinUp(Clone)").gameObject);
            Destroy(overlapWidget2.transform.Find("UIWindow_ConsoleWinDown(Clone)").gameObject);
        }
    }
    #endregion
}
