using UnityEngine;

/// <summary>
/// The state UIWindow_Framework.Lifecycle.cs sets when the window receives its panel.
/// </summary>
public partial class UIWindow_Framework : BaseUI
{
    private int T3InitType;
    private int PingFrameType;
}
