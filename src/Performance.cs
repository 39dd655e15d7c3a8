using UnityEngine;

/// <summary>
/// Rates the device once for the graphics level (EffectManagerMediator): a score from its
/// processors and memory, where 1200 or less counts as a weak device.
/// </summary>
public class Performance
{
    public static Performance defaultPerformance = new Performance();

    private int _rank = -1;

    public int getRank()
    {
        if (_rank < 0)
        {
            // 4 cores and 2 GB of memory with 512 MB of video memory score 2112.
            _rank = SystemInfo.processorCount * 200 + SystemInfo.systemMemorySize / 4 + SystemInfo.graphicsMemorySize;
        }
        return _rank;
    }
}
