// Stand-in for GAv4's EventHitBuilder: collects the fields of one event hit.
public class EventHitBuilder
{
    public string EventCategory { get; private set; }
    public string EventAction { get; private set; }
    public string EventLabel { get; private set; }
    public long EventValue { get; private set; }

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        EventCategory = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        EventAction = eventAction;
        return this;
    }

    public EventHitBuilder SetEventLabel(string eventLabel)
    {
        EventLabel = eventLabel;
        return this;
    }

    public EventHitBuilder SetEventValue(long eventValue)
    {
        EventValue = eventValue;
        return this;
    }
}
