/*
 * Holds one timer's interval, repeat limit, callback and the time accumulated since it last fired.
 * The owner adds elapsed time through TimeElapse and then calls Handler, and CurrCount and
 * RepeatCount let the owner decide when to drop the timer.
 */
using UnityEngine;

public class TimerItem
{
    public TimerItem(string name, float interval, int repeatCount, OnTimerDelegate callback)
    {
        m_name = name;
        m_interval = interval;
        m_repeatCount = repeatCount;
        m_callback = callback;

        m_timeElapse = 0f;
    }

    public void Handler()
    {
        // Fires at most once per call, and any overshoot past the interval is dropped when elapsed
        // resets to 0. An interval of 0 or less fires on every call.
        if (m_interval <= m_timeElapse)
        {
            float timeElapse = m_timeElapse;
            m_timeElapse = 0f;
            m_currCount++;

            if (m_callback != null)
            {
                // Receives the new firing count and the elapsed time from before the reset.
                m_callback(m_currCount, timeElapse);
            }
        }
    }

    public float TimeElapse
    {
        get { return m_timeElapse; }
        set { m_timeElapse = value; }
    }

    public int CurrCount
    {
        get { return m_currCount; }
    }

    public int RepeatCount
    {
        get { return m_repeatCount; }
    }


    public string Name
    {
        get { return m_name; }
    }

    private string m_name;              // 命名
    private int m_repeatCount;          // 重复次数
    private int m_currCount;            // 当前次数

    private float m_timeElapse;         // 所经历的时间
    private float m_interval;           // 触发间隔

    private OnTimerDelegate m_callback; // 触发回调
}
