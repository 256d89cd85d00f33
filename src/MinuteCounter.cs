using UnityEngine;

/// <summary>
/// Counts the time taken on a level, upward; penalties are added to timer by the callers.
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{
    [Tooltip("The time taken on this level in seconds")]
    public float timer;
    [Tooltip("Off in practice, so the timer stands still and its label is left alone")]
    public bool canCount;
    public UILabel timerLabel;
    //counts beside the timer for the analytics
    private float analyticsTimer;

    void Update()
    {
        analyticsTimer += Time.deltaTime;
        if (!canCount)
            return;
        timer += Time.deltaTime;
        timerLabel.text = string.Format("{0:00}:{1:00}", (int)timer / 60, (int)timer % 60);
    }

    public void ResetAnalyticsTimer()
    {
        analyticsTimer = 0;
    }
}
