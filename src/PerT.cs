/*
 * Reports time since this singleton's Awake from a stopwatch started there. Time gives
 * milliseconds and TimeSec seconds, so 2500 ms reads as 2.5.
 */
using UnityEngine;
using System.Diagnostics;

public class PerT : ALRORIOSingleton<PerT>
{

    private readonly Stopwatch _stopwatch = new Stopwatch();

    protected override void Awake()
    {
        base.Awake();
        _stopwatch.Start();
    }

    public float Time
    {
        get
        {
            return _stopwatch.ElapsedMilliseconds;
        }
    }

    public float TimeSec
    {
        get
        {
            return _stopwatch.ElapsedMilliseconds * 0.001f;
        }
    }
}
