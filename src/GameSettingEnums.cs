/// <summary>
/// Values the settings screen stores in PlayerPrefs (GameSetting.SaveIntData). LoginSceneUI
/// writes 1 for a first run and GameSound treats a stored -1 as muted, so on is 1 and off is -1.
/// </summary>
public enum EMusicEnable
{
    Disable = -1,
    Enable = 1,
}

public enum ESoundEnable
{
    Disable = -1,
    Enable = 1,
}

/// <summary>
/// "Shadow": LoginSceneUI's first-run value 1 shows shadows.
/// </summary>
public enum EShowShadow
{
    Show = 1,
}

/// <summary>
/// "LockScreen": Pocket3DProjectRoot locks rotation only for a stored 1 and writes -1 on a first
/// run.
/// </summary>
public enum ELockStatus
{
    unlock = -1,
    lock_horizontal = 1,
}

/// <summary>
/// "Agile": GameSettingMediator keeps 1 to 3 and writes 2 as the initial setting, the one the
/// settings screen stores when nothing was saved.
/// </summary>
public enum EAgile
{
    NotOpen = 2,
}

/// <summary>
/// TQuestionCfg.Type: the FAQ tabs of the settings screen; any other type goes to "other".
/// </summary>
public enum eQuestionType
{
    Login = 1,
    Topup = 2,
    Shop = 3,
}
