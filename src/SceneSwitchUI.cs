/*
 * Builds the loading screen for a scene switch: Show instantiates the SwitchUI prefab, swaps in a
 * date-dependent background, picks a random tip, resets the bar and adds the screen as a popup,
 * and Hide unregisters the progress timer and destroys the screen. Progress reads and writes the
 * bar directly, so it throws if Show returned before the bar was found.
 */
using UnityEngine;
using System.Xml;
using System.IO;


/// <summary>
/// 场景切换界面
/// </summary>
public class SceneSwitchUI
{
    private const string TIMER_PROGRESS_UPDATE = "ProgressUpdateTimer";     //切换进度定时器

    private Asset SwitchAsset = null;
    private GameObject SwitchUI = null;
    private UIProgressBar ProgressBar = null;
    private UILabel TipText = null;


    public float ProgressSpeed = 0.01f;

    public float ProgressSpeedHundred = 0.01f;

    public SceneSwitchUI() { }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show(bool friendBattle = false)
    {

        //加载资源
        SwitchAsset = AssetManager.GetInstance().LoadAsset("SwitchUI", eAssetType.UIPrefab);
        // If the prefab cannot be loaded nothing is created and ProgressBar stays null, which
        // SceneSwitcher detects when it sets Progress.
        if (SwitchAsset == null || SwitchAsset.Value == null)
        {
            return;
        }
        SwitchAsset.IsStay = true;
        SwitchUI = SwitchAsset.Instantiate() as GameObject;

        //加载进度条
        ProgressBar = SwitchUI.transform.Find("Process").GetComponent<UIProgressBar>();

        //更换背景图片
        UpdateBG();

        TipText = SwitchUI.transform.Find("Process/Tips").GetComponent<UILabel>();

        //刷新tips显示
        System.Collections.ArrayList loadingTipsList = ConfigManager.GetInstance().GetConfigList<com.tencent.branevik.happy28.TLoadingTipsCfg>();

        // A random index in the range 0 to Count minus one picks the tip; with no configured tips
        // the label is left blank.
        if (loadingTipsList != null && loadingTipsList.Count > 0)
        {
            System.Random ra = new System.Random();
            int index = ra.Next(0, loadingTipsList.Count);
            if (index >= 0 && index < loadingTipsList.Count)
            {
                TipText.text = ((com.tencent.branevik.happy28.TLoadingTipsCfg)loadingTipsList[index]).Tips;
            }
            else
            {
                TipText.text = ((com.tencent.branevik.happy28.TLoadingTipsCfg)loadingTipsList[0]).Tips;
            }
        }
        else
        {
            TipText.text = string.Empty;
        }

        //刷新进度条
        Progress = 0f;

        //添加ui
        PopUpManager.GetInstance().AddPopUp(SwitchUI, true);
        SwitchUI.transform.localScale = Vector3.one;
        SwitchUI.transform.localPosition = Vector3.zero;
    }


    /// <summary>
    /// 刷新背景图片
    /// </summary>
    public void UpdateBG()
    {
        Asset LoadingBGConfigAsset = AssetManager.GetInstance().LoadAsset("LoadingBgConfig", eAssetType.Config);

        if (LoadingBGConfigAsset == null || LoadingBGConfigAsset.Value == null)
        {
            return;
        }
        TextAsset textAsset = LoadingBGConfigAsset.Value as TextAsset;
        if (textAsset == null)
        {
            return;
        }

        XmlReader xmlReader = XmlReader.Create(new StringReader(textAsset.text));
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(xmlReader);

        // The config has a data root with bg children carrying start_time, end_time and
        // background_texture attributes; without the root the prefab's own background stays.
        XmlNode xmlnode = xmlDoc.SelectSingleNode("data");

        if (xmlnode == null)
        {
            return;
        }

        XmlNodeList xnl = xmlnode.SelectNodes("bg");

        if (xnl == null)
        {
            return;
        }

        for (int i = 0; i < xnl.Count; i++)
        {
            XmlNode node = xnl[i];

            string startTime = node.Attributes["start_time"].Value;
            string endTime = node.Attributes["end_time"].Value;
            int curTime = TimeHelper.GetNowDateTimeStamp();

            // The first bg entry for which TimeHelper.JudgeTheTime returns a positive value at the
            // current timestamp wins, and later entries are not checked.
            if (TimeHelper.JudgeTheTime(startTime, endTime, curTime) > 0)
            {
                Asset BgTextureAsset = AssetManager.GetInstance().LoadAsset(node.Attributes["background_texture"].Value, eAssetType.BigTexture);
                // If the chosen texture fails to load the method returns without trying later
                // entries, keeping the prefab's background.
                if (BgTextureAsset == null || BgTextureAsset.Value == null)
                {
                    return;
                }
                Texture tex = BgTextureAsset.Value as Texture;
                if (tex == null)
                {
                    return;
                }

                // This needs SwitchUI, so UpdateBG only works after Show has instantiated the
                // screen.
                SwitchUI.transform.Find("Background").GetComponent<UITexture>().mainTexture = tex;
                break;
            }
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Hide()
    {
        GameTimer.GetInstance().UnRegister(TIMER_PROGRESS_UPDATE);
        // Without a created screen only the timer is unregistered.
        if (SwitchUI != null)
        {
            PopUpManager.GetInstance().RemovePopUp(SwitchUI);
            GameObject.Destroy(SwitchUI);
        }
    }


    /// <summary>
    /// 进度
    /// </summary>
    public float Progress
    {
        // Throws NullReferenceException when ProgressBar was never found; SceneSwitcher.LoadLevel
        // catches that and loads without the screen.
        get { return ProgressBar.value; }
        set { ProgressBar.value = value; }
    }

    private void ProgressUpdate(int count, float sec)
    {
        // At the default ProgressSpeed of 0.01, 100 calls move the bar from 0 to 1.
        Progress += ProgressSpeed;
    }
}
