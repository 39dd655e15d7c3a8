/*
 * Shows queued warning messages one at a time on the Info object and makes each one stay up for
 * WaitForClose seconds before a tap can dismiss it. ShowStayWarning queues a message and displays
 * it at once only when nothing is showing. FixedUpdate counts the wait down and refreshes
 * CountLabel. ClickCloseStay, hooked to Info's click in Start, either moves on to the next queued
 * message or hides the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StayWarningDialog : MonoBehaviour
{
    public int WaitForClose = 2;          // 等待玩家确认后才可以关闭
    private float _currentWaitForClose;
    private string _currentWarningMessage;
    private Queue<string> _warningMessage = new Queue<string>();
    public GameObject Info;
    public UILabel ErrorLabel;
    public UILabel CountLabel;
    private bool _showing;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static StayWarningDialog Instance;
    private void Awake()
    {
        Instance = this;
    }

    void Start ()
	{
        UIEventListener.Get(Info).onClick += this.ClickCloseStay;
    }

    public void ShowStayWarning(string warningInfo)
    {
        _warningMessage.Enqueue(warningInfo);
        if (!IsShowing)
        {
            ShowImpl();
        }
    }

    void ShowImpl()
    {
        if (_warningMessage.Count == 0)
        {
            return;
        }

        _currentWarningMessage = _warningMessage.Dequeue();
        // Each message restarts the full wait, including one shown straight after a dismiss.
        _currentWaitForClose = (float)WaitForClose;
        _showing = true;
        ErrorLabel.text = _currentWarningMessage;
        Info.SetActive(true);
    }

    public bool IsShowing { get { return _showing; } }
    void ClickCloseStay(GameObject go)
    {
        // Taps during the countdown do nothing.
        if (_currentWaitForClose <= 0)
        {
            // With messages still queued the panel stays open and the next one is shown.
            if (_warningMessage.Count != 0)
            {
                this.ShowImpl();
                return;
            }
            _currentWaitForClose = 0;
            _showing = false;
            _currentWarningMessage = string.Empty;
            Info.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (!_showing) return;
        if (_currentWaitForClose > 0)
        {
            _currentWaitForClose -= Time.deltaTime;
            // Inside FixedUpdate, Time.deltaTime is the fixed step. A WaitForClose of 2 with 0.5 s
            // passed leaves 1.5, shown as 1 by the int cast.
            CountLabel.text = string.Format("{0} 秒后可关闭信息,当前剩余错误 {1}", (int)_currentWaitForClose, _warningMessage.Count);
        }
        else
        {
            // Only the queued count is placed, because the format references argument {1} alone.
            CountLabel.text = string.Format("点击屏幕关闭当前错误信息,剩余错误 {1}", (int)_currentWaitForClose, _warningMessage.Count);

        }
    }
}
