// Stand-in for the Google Analytics Plugin for Unity (GAv4): takes the hits the game logs, keeps none and sends nothing.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
    }

    public void LogEvent(EventHitBuilder builder)
    {
    }

    public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
    {
    }

    public void LogTiming(TimingHitBuilder builder)
    {
    }
}
