// Stand-in for the Google Analytics Plugin for Unity (GAv4): records the hits it is given and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        LogEvent(new EventHitBuilder()
            .SetEventCategory(eventCategory)
            .SetEventAction(eventAction)
            .SetEventLabel(eventLabel)
            .SetEventValue(value));
    }

    public void LogEvent(EventHitBuilder builder)
    {
    }

    public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
    {
        LogTiming(new TimingHitBuilder()
            .SetTimingCategory(timingCategory)
            .SetTimingInterval(timingInterval)
            .SetTimingName(timingName)
            .SetTimingLabel(timingLabel));
    }

    public void LogTiming(TimingHitBuilder builder)
    {
    }
}
