/// <summary>
/// 技能触发器参数
/// </summary>
public class SkillViewArgument
{
    /// <summary>
    /// 遥感技能教程动画资源
    /// </summary>
    public string TutorialAssetName;
}
