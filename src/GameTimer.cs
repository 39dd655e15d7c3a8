/*
 * Keeps named timers and drives them from a Ticker component on the scene object named
 * GlobalObject, which calls OnTimerManager once per fixed step. Register adds a TimerItem under an
 * unused name and enables the Ticker when the first timer arrives. UnRegister removes a timer and
 * disables the Ticker once none remain. The singleton is created lazily under a lock, and its
 * constructor looks up GlobalObject at that moment, so the Ticker exists only if that object is
 * already in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTimer
{
    private static GameTimer m_instance = null;
    private static System.Object m_lockHelper = new System.Object();

    public static GameTimer GetInstance()
    {
        if (m_instance == null)
        {
            lock (m_lockHelper)
            {
                if (m_instance == null)
                    m_instance = new GameTimer();
            }
        }

        return m_instance;
    }


    /// <summary>
    /// Holds timers by name, while m_listKey holds the same names in registration order so
    /// OnTimerManager can walk them by index and remove them as it goes.
    /// </summary>
    private Dictionary<string, TimerItem> m_dicTimer;
    private List<string> m_listKey;

    private Ticker m_ticker;

    private GameTimer()
    {
        m_dicTimer = new Dictionary<string, TimerItem>();
        m_listKey = new List<string>();

        GameObject go = GameObject.Find("GlobalObject");
        if (go != null)
        {
            m_ticker = go.GetComponent<Ticker>();
            if (!m_ticker)
            {
                m_ticker = go.AddComponent<Ticker>();
                m_ticker.enabled = false;
            }
        }
    }

    public bool Contains(string name)
    {
        if (m_dicTimer.ContainsKey(name))
            return true;

        return false;
    }

    /// <summary>
    /// ms is compared with time accumulated as fixedDeltaTime × 1000, so it is in milliseconds, and
    /// a repeatCount of 0 keeps the timer until UnRegister. A taken name returns false and leaves
    /// the existing timer untouched.
    /// </summary>
    public bool Register(string name, float ms, int repeatCount, OnTimerDelegate callback)
    {
        if (!m_dicTimer.ContainsKey(name))
        {
            m_listKey.Add(name);
            m_dicTimer.Add(name, new TimerItem(name, ms, repeatCount, callback));

            // Only the first timer enables the Ticker, because with more timers it is already on.
            if (m_listKey.Count == 1)
            {
                StartTick();
            }
			return true;
        }
		return false;
    }

    public void UnRegister(string name)
    {
        if (m_dicTimer != null && m_dicTimer.ContainsKey(name))
        {
            m_listKey.Remove(name);
            m_dicTimer.Remove(name);

            if (m_dicTimer.Count == 0)
            {
                StopTick();
            }
        }
    }

    public void OnTimerManager()
    {
        if (m_listKey == null || m_listKey.Count == 0)
            return;

        for (int i = 0; i < m_listKey.Count; i++)
        {
            if(m_dicTimer.ContainsKey(m_listKey[i]))
            {
                TimerItem item = m_dicTimer[m_listKey[i]];

				// With a fixed step of 0.02 s each call adds 20, so a 100 ms timer fires on its
				// fifth step.
				item.TimeElapse += Time.fixedDeltaTime * 1000f;
                item.Handler();

                if (item.RepeatCount != 0 && item.CurrCount == item.RepeatCount)
                {
                    UnRegister(item.Name);
                    // UnRegister removed this key and shifted later keys down one place, so the
                    // index steps back to visit the key that moved into slot i.
                    i--;
                }
            }
        }
    }

    private void StartTick()
    {
        if (m_ticker)
        {
            m_ticker.enabled = true;
        }
    }

    private void StopTick()
    {
        if (m_ticker) {
            
            m_ticker.enabled = false;
        }
    }

    public TimerItem TryGetTimerItem(string key)
    {
        TimerItem t = null;
        if (m_dicTimer.ContainsKey(key))
        {
            t = m_dicTimer[key];
        }
        return t;
    }
}
