/// <summary>
/// Login steps reported through ReportProtocol.ReportLoginStep (1 start, 6 main scene reached,
/// 11 version update; the resource step follows the update).
/// </summary>
public enum EnumLoginStep
{
    EnumHomeSceneFinish = 6,
    EnumLoginStepDownloadAssetBundle = 12,
}
