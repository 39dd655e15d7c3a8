/// <summary>
/// What the Hundred table's operation buttons allow (HundredGameMainView.RefreshOptBtnStatus):
/// nothing, or betting while the bet phase runs.
/// </summary>
public enum ControlType
{
    NONE = 0,
    XIAZHU = 1,
}
