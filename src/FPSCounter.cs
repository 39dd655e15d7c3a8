using UnityEngine;

/// <summary>
/// Frames per second, counted by UpdateTick once a frame (Pocket3DProjectRoot.Update) and worked
/// out again every half second.
/// </summary>
public class FPSCounter
{
    private const float UPDATE_INTERVAL = 0.5f;

    private int _frames;
    private float _lastTime = -1f;
    private float _fps;

    public float FPS
    {
        get { return _fps; }
    }

    public void UpdateTick()
    {
        float now = Time.realtimeSinceStartup;
        if (_lastTime < 0f)
        {
            _lastTime = now;
        }
        _frames++;
        float elapsed = now - _lastTime;
        if (elapsed >= UPDATE_INTERVAL)
        {
            _fps = _frames / elapsed;
            _frames = 0;
            _lastTime = now;
        }
    }
}
