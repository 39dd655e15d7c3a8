/*
 * Panel whose label shows the text ConfigManager returns for a language key; it is destroyed
 * rather than hidden on close.
 */
using UnityEngine;
using pocket.tencent.com;

public class TextRulePanel : BaseMonoCtrl
{
    public UILabel RuleLabel;

    public void setRuleLabelText(string language)
    {
        RuleLabel.text = ConfigManager.GetInstance().GetLanguage(language);
    }

    protected override bool DestoryOnHide()
    {
        return true;
    }

}
