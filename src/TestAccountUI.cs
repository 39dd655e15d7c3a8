/*
 * Panel for entering a test account. Enter parses the label text as the player's Uin, starts
 * loading HomeScene and hides the panel.
 */
using UnityEngine;
using System;
using System.Collections;

public class TestAccountUI : MonoBehaviour
{
    /// <summary>
    /// 账号输入
    /// </summary>
    public UILabel AccountLabel;

    /// <summary>
    /// 账号输入界面显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 账号输入界面隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 进入按钮
    /// </summary>
    public void Enter()
    {
        // Convert.ToUInt32 throws on empty, non-numeric or out-of-range text, such as "-1" or
        // "4294967296". In that case Enter stops before the scene load and the panel stays
        // visible.
        uint testUin = Convert.ToUInt32(AccountLabel.text);
        GameInfo.Instance().Uin = testUin;
        StartCoroutine(WaitSwitchScene());
        Hide();
    }

    IEnumerator WaitSwitchScene()
    {
        Application.LoadLevel("HomeScene");

        Log.D(ELogTag.StrangeIoc, "!!!!!!!!!!!!!!!!" + (GameObject.Find("UI Root") != null));
        yield return new WaitForEndOfFrame();
    }
}
