/*
 * Base for the game's state nodes: on each entry it runs the subclass's Enter, or its Refresh when
 * IsRefresh is set, and the flag is cleared once used or on exit.
 */
using UnityEngine;

public abstract class StateBase : NodeCanvas.StateMachines.FSMState
{
    /// <summary>
    /// 是否重置
    /// 注意该功能只能用于状态 0-1-1 其他状态方式无法保证协议到达时，正确的面板已经显示
    /// </summary>
    [HideInInspector]
    public bool IsRefresh { get; set; }
    /// <summary>
    /// 接口类
    /// </summary>
    [Inject, HideInInspector]
    public pocket.tencent.com.IHundredModel HundModel { get; set; }
    /// <summary>
    /// 主界面
    /// </summary>
    [Inject, HideInInspector]
    public HundredGameMainView HundredView { get; set; }
    /// <summary>
    /// 相对于NodeCanvas的FSMState类，Execute改为OnExecute，让子类无需覆盖Execute方法
    /// </summary>
    protected override NodeCanvas.Status OnExecute()
    {
        // Only a resting or running node starts work; any other status is returned unchanged.
        if (status == NodeCanvas.Status.Resting || status == NodeCanvas.Status.Running)
        {
            status = NodeCanvas.Status.Running;
            enabled = true;
            // IsRefresh is set by FSMSystem.SwitchState just before entering; it is consumed here
            // so the next entry runs Enter again.
            if(IsRefresh)
            {
                Refresh();
                IsRefresh = false;
            }
            else
                Enter();
        }
        return status;
    }

    /// <summary>
    /// 退出时还原一下
    /// </summary>
    protected override void Exit()
    {
        // Clearing on exit stops a flag that was never consumed from carrying into the next entry.
        IsRefresh = false;
    }

    public abstract void Refresh();
}
