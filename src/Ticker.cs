/*
 * Forwards each fixed update to GameTimer, so timers advance only while GameTimer keeps this
 * component enabled.
 */
using UnityEngine;

public class Ticker : MonoBehaviour 
{
    void FixedUpdate()
    {
        GameTimer.GetInstance().OnTimerManager(); 
    }
}
