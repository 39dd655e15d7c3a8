/// <summary>
/// Why activity data is requested (GameSvrLogic.RequestActivityData): the activity panel, the
/// pop-up on entering the home screen, or neither.
/// </summary>
public enum ActivityOPenType
{
    NONE = 0,
    ACTIVITY = 1,
    ACTIVITY_POPUP = 2,
}
